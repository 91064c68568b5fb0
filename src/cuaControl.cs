/*
 * Slides the object along x to LimitSpeed[1], then back to LimitSpeed[0], then hides it and calls
 * Boss2Control.Instance.EnenCheck.
 */
using UnityEngine;

public class cuaControl : MonoBehaviour
{
    public float[] LimitSpeed;
    private int indexPos = 1;
    public float speed;

    // Update is called once per frame
    void Update()
    {

        transform.position = Vector3.MoveTowards(transform.position,  new Vector3(LimitSpeed[indexPos], transform.position.y, transform.position.z), speed * Time.deltaTime);
        
        // indexPos is reset to 1 before hiding, so a re-enabled object repeats the same trip;
        // LimitSpeed needs at least two entries.
        if (Mathf.Approximately(transform.position.x, LimitSpeed[indexPos]))
        {
            if(indexPos == 1)
            {
               indexPos = 0;
            }
            else
            {
                indexPos = 1;
                gameObject.SetActive(false);
                Boss2Control.Instance.EnenCheck();
            }
        }
    }
}
