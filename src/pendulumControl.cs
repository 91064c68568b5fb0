/*
 * Swings the object about z with LeanTween in an endless chain of tweens, each completion starting
 * the next. It moves toward angle 0 with ease in, then out to LeftPush or RightPush with ease out,
 * alternating sides, each leg lasting speed seconds. isPush picks whether the first swing starts
 * from RightPush or LeftPush.
 */
using UnityEngine;

public class pendulumControl : MonoBehaviour
{
    public Rigidbody2D rb2d;
    public float LeftPush,RightPush;
    public float CurrentAngle;
    public float TargetAngle; 
    public float speed;
    public bool isPush,isRight; 
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        if (isPush) {
            CurrentAngle = RightPush;
            isRight = true;
        } else
        {
            CurrentAngle = LeftPush;
            isRight = false;
        }
        TargetAngle = 0;
        CallLeantween();//start bung
    }//end start
    private void CallLeantween()
    {
        // With isPush, RightPush 60 and LeftPush -60, the legs run 60 to 0, 0 to -60, -60 to 0, 0
        // to 60, then repeat.
        if (TargetAngle == 0)
        {
            LeanTween.value(gameObject, change, CurrentAngle, TargetAngle, speed).setEase(LeanTweenType.easeInQuad).setOnComplete(() =>
            {
                CurrentAngle = TargetAngle;
                if (isRight)
                {
                    TargetAngle = LeftPush;
                    isRight = false;
                }
                else {
                    TargetAngle = RightPush;
                    isRight = true;
                }
                CallLeantween();
            });//end target
        }
        else {

            LeanTween.value(gameObject, change, CurrentAngle, TargetAngle, speed).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
            {
                CurrentAngle = TargetAngle;
                TargetAngle = 0;
                CallLeantween();
            });
        }
    }
    private void change(float value){
        transform.eulerAngles = new Vector3(0,0,value);
    }
}
