/*
 * Animates a SpriteRenderer's size along one axis toward startpos or endpos, and keeps a
 * BoxCollider2D the same size with an offset of minus half that size, so the box spans from the
 * pivot to minus the size. Start snaps the size to startpos. Each Update then moves the size
 * toward endpos while isMove is true and toward startpos otherwise. With autoMove set, isMove
 * flips on arrival, so the size swings back and forth.
 */
using UnityEngine;

public class TilingObject : MonoBehaviour
{
    /// <summary>
    /// When true, the width (x) is resized; when false, the height (y) is resized.
    /// </summary>
    public bool isY;
    public float startpos;
    public float endpos;
    public bool isMove;
    public float speed;
    public SpriteRenderer _render;
    public bool autoMove;
    public BoxCollider2D _box;
    // Start is called before the first frame update
    void Start()
    {
        if (isY)
        {
            _render.size = new Vector2(startpos, _render.size.y);
            _box.size = new Vector2(startpos, _box.size.y);
            _box.offset = new Vector2(-startpos / 2, _box.offset.y);
        }
        else
        {

            _render.size = new Vector2(_render.size.x, startpos);
            _box.size = new Vector2(_render.size.x, startpos);
            _box.offset = new Vector2(_box.offset.x, -startpos / 2);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isY)
        {
            if (isMove)
            {
                // The step is speed times smoothDeltaTime: with speed 3 and 0.02 s, a height of 2
                // heading for 5 becomes 2.06.
                _render.size = Vector2.MoveTowards(_render.size, new Vector2(_render.size.x, endpos), speed * Time.smoothDeltaTime);
                _box.size = _render.size;
                _box.offset = new Vector2(_box.offset.x, -_render.size.y / 2);
                if (autoMove)
                {
                    // Exact equality is reached because MoveTowards returns the target itself once
                    // it is within one step.
                    if (_render.size.y == endpos)
                    {
                        isMove = false;
                    }
                }
            }
            else
            {
                // With isMove false, the height moves back toward startpos at the same rate.
                _render.size = Vector2.MoveTowards(_render.size, new Vector2(_render.size.x, startpos), speed * Time.smoothDeltaTime);
                _box.size = _render.size;
                _box.offset = new Vector2(_box.offset.x, -_render.size.y / 2);
                if (autoMove)
                {
                    if (_render.size.y == startpos)
                    {
                        isMove = true;
                    }
                }
            }
        }
        else
        {
            if (isMove)
            {
                // This mirrors the height branch on the width, leaving the y component as it is.
                _render.size = Vector2.MoveTowards(_render.size, new Vector2(endpos, _render.size.y), speed * Time.smoothDeltaTime);
                _box.size = _render.size;
                _box.offset = new Vector2(-_render.size.x / 2, _box.offset.y);
                if (autoMove)
                {
                    if (_render.size.x == endpos)
                    {
                        isMove = false;
                    }
                }
            }
            else
            {
                _render.size = Vector2.MoveTowards(_render.size, new Vector2(startpos, _render.size.y), speed * Time.smoothDeltaTime);
                _box.size = _render.size;
                _box.offset = new Vector2(-_render.size.x / 2, _box.offset.y);
                if (autoMove)
                {
                    if (_render.size.x == startpos)
                    {
                        isMove = true;
                    }
                }
            }
        }
    }
}
