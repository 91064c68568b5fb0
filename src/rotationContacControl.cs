using UnityEngine;

/// <summary>
/// mac dinh se ko xoay,vc cho phep xoay
/// </summary>
public class rotationContacControl : MonoBehaviour
{
    public float speed;
    private float StartOri;
    public bool isroll;
    // Use this for initialization
    void Start()
    {
        StartOri = transform.eulerAngles.z;
        //neu la am thi tinh them goc xoay
        if (StartOri < 0) {
            StartOri = 360 - StartOri;
        }
    }//end
    void Update()
    {
        if (isroll)
        {
            // speed is in degrees per second, and its sign sets the spin direction.
            transform.eulerAngles += new Vector3(0f, 0f, speed * Time.smoothDeltaTime);
        }
        else {
            //quay ve diem goc
            transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, new Vector3(0,0,StartOri), Mathf.Abs(speed) * Time.smoothDeltaTime);
        }//chuyen toi vi tri go bang toc do speed
    }
    /// <summary>
    /// Call event,change :isroll
    /// </summary>
    public void Change() {
        // Turning isroll off sends the part back to StartOri at the absolute value of speed per
        // second.
        isroll = !isroll;
    }

}
