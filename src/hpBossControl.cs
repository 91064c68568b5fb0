/*
 * ChangeHp shows the first _hp icons and hides the rest; _hp 2 of 5 shows indices 0 and 1.
 */
using UnityEngine;

public class hpBossControl : MonoBehaviour
{
    public GameObject[] hp;
    public void ChangeHp(int _hp) {
        for(int t = 0; t < hp.Length; t++)
        {
            if (t < _hp)
            {
                hp[t].SetActive(true);
            }
            else
            {
                hp[t].SetActive(false);
            }
        }
    }
}
