/*
 * One chain link driven by a parent xichdichuyen: it slides from starPos to endPos at speed scaled
 * by the parent's speed. A fresh link grows out of starPos until 0.54 wide, then asks the parent
 * to Create the next, keeping the chain continuous. On reaching endPos it swaps to imgPhu, steps
 * 0.64 back toward the start, and shrinks its sprite and collider into endPos until it is
 * destroyed.
 */
using UnityEngine;
public class matxichControl : MonoBehaviour
{
    public Vector3 starPos,endPos;
    public float speed;
    public float OOriSize;
    public SpriteRenderer render;
    private bool isCreate;
    public BoxCollider2D _box;
    private bool isEnd;
    private xichdichuyen pa;
    public Sprite imgPhu;
    private bool ischeckPos;
    public void Init(Vector3 _star,Vector3 _end, bool _isCreate = false) {
        starPos = _star;
        endPos = _end;
        transform.position = starPos;
        // The right axis points back toward starPos, so positive local x lies behind the link; the
        // box offsets below depend on this.
        transform.right = starPos - endPos;
        if (!_isCreate) render.size = new Vector2(0,render.size.y);
        isCreate = _isCreate;
        isEnd = _isCreate;
        pa = transform.parent.GetComponent<xichdichuyen>();
    }

    void Update(){
        // A negative parent speed freezes every link in place.
        if (pa.speed < 0) return;
        transform.position = Vector3.MoveTowards(transform.position, endPos, speed * Time.smoothDeltaTime * pa.speed);
        if (ischeckPos)
        {
            if (!render.flipX) {
                render.flipX = true;
                render.sprite = imgPhu;
                ++render.sortingOrder;
                transform.position += Vector3.Normalize(transform.right) * 0.64f;
            }
            render.size = new Vector2(Vector3.Distance(transform.position, endPos), render.size.y);
            _box.size = new Vector2(render.size.x, _box.size.y);
            // The negative offset keeps the shrinking box between the link and endPos.
            _box.offset = new Vector2(-_box.size.x / 2, 0);
            //check
            if (render.size.x <= 0) {
                Destroy(gameObject);
            }
            isEnd = true;
        }//is end
        else
        {
            if (transform.position == endPos)
            {
                ischeckPos = true;
            }
            // isEnd starts true for prebuilt links, so only a fresh link stretches behind itself
            // toward starPos.
            if (render.size.x <= OOriSize && !isEnd)
            {

                render.size = new Vector2(Vector3.Distance(transform.position, starPos), render.size.y);
                _box.size = new Vector2(render.size.x, _box.size.y);
                _box.offset = new Vector2(_box.size.x / 2, 0);
            }
            if (!isCreate) {
                if (render.size.x >= 0.54f)
                {
                    render.size = new Vector2(0.54f, render.size.y);
                    _box.size = new Vector2(render.size.x, _box.size.y);
                    _box.offset = new Vector2(_box.size.x / 2, 0);
                    isCreate = true;
                    pa.Create();
                //create new
            }
        }//create
        }
        
    }//end upd
}
