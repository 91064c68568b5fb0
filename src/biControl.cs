/*
 * On a collision with an object tagged "cua", this object hides itself and spawns effDes at its
 * position and rotation.
 */
using UnityEngine;

public class biControl : MonoBehaviour
{
    public GameObject effDes;
    void OnCollisionEnter2D(Collision2D col)
    {
 
        if(col.gameObject.tag == "cua")
        {
            gameObject.SetActive(false);
            Instantiate(effDes, this.transform.position, this.transform.rotation);
        }
    }
}
