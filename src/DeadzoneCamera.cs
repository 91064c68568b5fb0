using UnityEngine;

/// <summary>
/// On the main camera. smoothPos follows the target only as far as it takes to keep the target
/// inside the dead zone (zone holds its half-width and half-height about the view's centre); the
/// camera is set to smoothPos each frame.
/// </summary>
public class DeadzoneCamera : MonoBehaviour
{
    public static DeadzoneCamera Instance;
    public Transform target;
    public Vector2 zone;
    public Vector3 smoothPos;
    void Awake()
    {
        Instance = this;
        smoothPos = new Vector3(transform.position.x, transform.position.y, -10);
    }
    void LateUpdate()
    {
        Vector3 d = target.position - smoothPos;
        smoothPos.x += d.x - Mathf.Clamp(d.x, -zone.x, zone.x);
        smoothPos.y += d.y - Mathf.Clamp(d.y, -zone.y, zone.y);
        smoothPos.z = -10;
        transform.position = smoothPos;
    }
}
