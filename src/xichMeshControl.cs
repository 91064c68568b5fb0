/*
 * Scrolls the sprite material's texture horizontally by speed per second while visible, resetting
 * the offset to zero once its magnitude reaches 1. Change reverses defSpeed once, and speed then
 * moves toward it at the size of defSpeed per second before Change works again.
 */
using UnityEngine;

public class xichMeshControl : MonoBehaviour
{
    public float speed;

    public float defSpeed;
    private bool isChange;

    public SpriteRenderer render;
    private Material _mar;
    private void Awake()
    {
        // render.material gives this renderer its own material copy, so scrolling leaves other
        // sprites untouched.
        _mar = render.material;
    }
    void Start(){
        defSpeed = speed;
    }//start
    void Update(){
        if (isChange)
        {
            speed = Mathf.MoveTowardsAngle(speed, defSpeed, Mathf.Abs(defSpeed) * Time.smoothDeltaTime);
            if(speed == defSpeed)
            {
                isChange =false;
            }
        }//change check

        if (render.isVisible) {
            _mar.mainTextureOffset -= new Vector2(speed * Time.smoothDeltaTime, 0);
            if (Mathf.Abs(_mar.mainTextureOffset.x) >= 1)
            {
                _mar.mainTextureOffset = Vector2.zero;
            }
        }

    }//update

    public void Change()
    {
        if (!isChange)
        {
            isChange = true;
            defSpeed = -defSpeed;
        }
    }
}
