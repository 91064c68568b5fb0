/*
 * Forwards OnIdle and CallEndDie calls to the linked PlayerControl.
 */
using UnityEngine;

public class BodiControl : MonoBehaviour
{
    public PlayerControl _pl;

    private void OnIdle()
    {
        _pl.OnIdle();
    }

    private void CallEndDie()
    {
        _pl.CallEndDie();
    }
}
