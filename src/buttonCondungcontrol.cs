/*
 * Exposes two public methods that activate or deactivate the referenced Obj.
 */
using UnityEngine;

public class buttonCondungcontrol : MonoBehaviour
{
    public GameObject Obj;

    public void active()
    {
        Obj.SetActive(true);
    }
    public void deactive()
    {
        Obj.SetActive(false);
    }
}
