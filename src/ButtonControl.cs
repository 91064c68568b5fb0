/*
 * Scales this object to 1.1 in OnBtDown and back to 1 in OutBtDown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonControl : MonoBehaviour
{
    public void OnBtDown()
    {
        this.transform.localScale = new Vector2(1.1f, 1.1f);
    }

    public void OutBtDown()
    {
        this.transform.localScale = Vector2.one;
    }
}
