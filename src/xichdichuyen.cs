/*
 * Builds and feeds a chain of matxich links between starPos and endPos. Start fills the line with
 * links every 0.54 units, of which only the first grows; after that, each link reaching full width
 * calls Create to spawn a fresh one at starPos.
 */
using UnityEngine;

public class xichdichuyen : MonoBehaviour
{
    public Vector3 starPos,endPos;
    public GameObject matxich;
    public float speed = 1;
    void Start(){
        CreateStart();
    }
    private void CreateStart() {
        Ray2D ray = new Ray2D();
        ray.origin = starPos;
        ray.direction = endPos - starPos;
        // A distance of 1.2 places links at t 0, 1 and 2, that is at 0, 0.54 and 1.08.
        for(int t = 0; t * 0.54f < Vector3.Distance(starPos, endPos); t++)
        {
            GameObject go = Instantiate(matxich);
            go.transform.parent = transform;
            if (t== 0) go.GetComponent<matxichControl>().Init(starPos, endPos);
            else go.GetComponent<matxichControl>().Init(starPos, endPos,true);
            go.transform.position = ray.GetPoint(t * 0.54f);
            go.transform.right = starPos-endPos;
        }
    }
    public void Create()
    {
        GameObject go = Instantiate(matxich);
        go.transform.parent = transform;
        go.GetComponent<matxichControl>().Init(starPos, endPos);
    }
}
