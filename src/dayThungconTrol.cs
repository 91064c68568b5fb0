/*
 * Each frame, points this object's right axis at _joint and stretches the sprite's width to the
 * distance, drawing a link between them.
 */
using UnityEngine;

public class dayThungconTrol : MonoBehaviour
{
    public Transform _joint;
    public SpriteRenderer _render;
    void Start() {
        DrawDay();
    }
    void Update() {
        DrawDay();
    }
    private void DrawDay() {
        float distance = Vector2.Distance(transform.position, _joint.position);
        transform.right = _joint.position - transform.position;
        _render.size = new Vector2(distance, _render.size.y);
    }
}
