using UnityEngine;

/// <summary>
/// Pressable item. Any tag but Untagged, ground or star wakes the animator and clears isTat. On
/// the exit of such a tag, isTat is set after delayTime.
/// </summary>
public class ContacParControl : MonoBehaviour
{
    public Animator _ani;
    public Transform con; // vật thể bên trong item
    public bool NotBack;// Animator k còn tác dụng lên 
    public float delayTime = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        // con is always taken from the first child, replacing any Inspector value, and is reset to
        // the parent's origin.
        con = this.transform.GetChild(0);
        con.localPosition = Vector2.zero;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Untagged"
            && col.gameObject.tag != "ground" 
            && col.gameObject.tag != "star")
        { // cham phai player va enemy
            if (_ani.enabled == false)
            {
                _ani.enabled = true;
            }
            if (!NotBack)
            {
                // Cancelling the pending Tat keeps a quick re-entry from releasing the item.
                CancelInvoke("Tat");
            }
            _ani.SetBool("isTat", false);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag != "Untagged" && col.gameObject.tag != "ground" && col.gameObject.tag != "star" && !NotBack)
        {
            Invoke("Tat", delayTime);
        }
    }

    void Tat()
    {
        if (!NotBack)
        {
            _ani.SetBool("isTat", true);
        }
    }
}
