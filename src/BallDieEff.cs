/*
 * When EndAni runs, destroys this object and calls GameManagerDemo's LoseCall.
 */
using UnityEngine;

public class BallDieEff : MonoBehaviour
{
    private void EndAni()
    {
        Destroy(this.gameObject);
        GameManagerDemo.Instance.LoseCall();
    }
}
