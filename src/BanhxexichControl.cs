using UnityEngine;

public class BanhxexichControl : MonoBehaviour
{
    public xichMeshControl xichmesh;
    public float speed;
    // Update is called once per frame
    void Update()
    {
        // Spin rate follows the linked chain mesh's speed, scaled by this wheel's own speed
        // factor.
        this.transform.Rotate(new Vector3(0, 0f, 1f) * (xichmesh.speed * speed) * Time.smoothDeltaTime);
    }
}
