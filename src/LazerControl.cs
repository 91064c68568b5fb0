using UnityEngine;

/// <summary>
/// Laser that a floor switch turns on through checkRayCast. While it is on, a ray along the
/// laser's right, distance long, that meets the player (layer 8) hits the player.
/// </summary>
public class LazerControl : MonoBehaviour
{
    public bool checkRayCast;
    public float distance;
    void Update()
    {
        if (checkRayCast)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, distance, 256);
            if (hit.collider != null)
            {
                PlayerControl.Instance.hit();
            }
        }
    }
}
