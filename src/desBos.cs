/*
 * Des destroys this object, then calls GameManagerDemo's WinCall.
 */
using UnityEngine;

public class desBos : MonoBehaviour
{

    public void Des() {
        Destroy(gameObject);
        GameManagerDemo.Instance.WinCall();
    }
}
