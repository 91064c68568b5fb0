/*
 * Level-select button. Start labels it index+1 as two digits, picks the sprite for a passed,
 * current or locked level by comparing index with the saved unlock value, and for reachable levels
 * whitens the first N star images, N read from key startlevel plus index, hiding stars on locked
 * levels. ClickMe, for reachable levels, loads scene index+2 and shows a banner unless removeads
 * is set, or activates MenuDemoControl's cms object past scene 41.
 */
using UnityEngine;
using UnityEngine.UI;
using SDK.Api;

public class levelControl : MonoBehaviour
{
    public Image _bt;
    public Sprite[] _spr;
    public Image[] star;
    public Text lv;
    public int index;
    private BannerAdControl banner;
    void Start()
    {
        lv.text = (index + 1).ToString("00");
        if (index < PlayerPrefs.GetInt("unlock"))
        {
            _bt.sprite = _spr[0];
        }
        else if (index == PlayerPrefs.GetInt("unlock"))
        {
            _bt.sprite = _spr[1];
        }
        else
        {
            _bt.sprite = _spr[2];
        }
        if (index <= PlayerPrefs.GetInt("unlock")) {
            for(int t = 0; t < star.Length; t++)
            {
                if (t < PlayerPrefs.GetInt("startlevel" + index))
                {
                    star[t].color = Color.white;
                }
                else {
                    star[t].color = Color.black;
                }
            }//end 
        }//color star
        else {
            for(int t = 0; t < star.Length; t++)
            {
                star[t].gameObject.SetActive(false);
            }
        }
        banner = new BannerAdControl();
    }//end start

    public void ClickMe()
    {
        if (index <= PlayerPrefs.GetInt("unlock"))
        {
            // Index 39 loads scene 41, the highest allowed; index 40 would need 42, so cms opens
            // instead.
            if (index + 2 > 41)
            {
                MenuDemoControl.Instance.cms.SetActive(true);
            }
            else {
                Application.LoadLevel(index + 2);
                if (PlayerPrefs.GetInt("removeads") == 0)
                    banner.showBanner(2);
            }
            AudioControl.Instance.OpenSound("bt");
        }//end check 
    }
}
