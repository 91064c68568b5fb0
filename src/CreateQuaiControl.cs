/*
 * Keeps an enemy under this object: once it has no children, it spawns E[0] a second later at its
 * position and parents the new enemy here.
 */
using UnityEngine;

public class CreateQuaiControl : MonoBehaviour
{
    public GameObject[] E;
    public float[] LimitPos;
    bool isCreat;
    // Update is called once per frame
    void Update()
    {
        if (this.transform.childCount == 0 && !isCreat)
        {
            // Stays true during the one-second wait, so Update does not queue more spawns.
            isCreat = true;
            Invoke("CreateEnemy", 1f);
        }
    }
    void CreateEnemy()
    {
        GameObject a = Instantiate(E[0]);
        if (LimitPos != null && LimitPos.Length > 0)
        {
            a.transform.position = this.transform.position;
            // Non-empty LimitPos is handed to the spawned EControl as ListPos.
            a.GetComponent<EControl>().ListPos = LimitPos;
        }
        else
        {
            a.transform.position = this.transform.position;
        }
        // Parenting makes childCount nonzero, which pauses Update's respawn check.
        a.transform.parent = this.transform;
        isCreat = false;
    }
}
