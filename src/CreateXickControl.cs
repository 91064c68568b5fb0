/*
 * Builds a chain of countXich copies of xich. The first link goes at the origin, and each later
 * link is placed at the previous link's first child and joined to its Rigidbody2D.
 */
using UnityEngine;

public class CreateXickControl : MonoBehaviour
{
    public GameObject xich;
    public int countXich;
    /// <summary>
    /// Persists between calls, so a second CreateXich call continues the existing chain instead of
    /// starting at the origin.
    /// </summary>
    GameObject LastXich;
    public void CreateXich()
    {
        for(var i = 0; i < countXich; i++)
        {
            GameObject tg = Instantiate(xich);
            if(LastXich == null)
            {
                tg.transform.position = Vector3.zero;
                LastXich = tg;
            }
            else
            {
                tg.transform.position = LastXich.transform.GetChild(0).position;
                // Both joints link to the same previous body, and xich must carry HingeJoint2D,
                // DistanceJoint2D and Rigidbody2D.
                tg.GetComponent<HingeJoint2D>().connectedBody = LastXich.GetComponent<Rigidbody2D>();
                tg.GetComponent<DistanceJoint2D>().connectedBody = LastXich.GetComponent<Rigidbody2D>();
                LastXich = tg;
            }
        }
    }
}
