/*
 * Destroys the object DelayDes seconds after Start; zero leaves it alive.
 */
using UnityEngine;

public class destroyDelay : MonoBehaviour
{
    public float DelayDes;
    void Start(){
        if (DelayDes != 0) {
            Destroy(gameObject,DelayDes);
        }//end delay
    }
    private void des() {
        Destroy(gameObject);
    }
}
