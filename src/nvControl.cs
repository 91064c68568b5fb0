/*
 * One character entry in a selection list, keyed by index in PlayerPrefs. Its label and button
 * sprite show equipped when slnv equals index, otherwise a Buy price while unlocknv plus index is
 * zero, or Select. ClickMe starts a purchase of ball plus index when locked, or saves slnv, plays
 * Jump and calls SelectNvControl.ChangeTextAll.
 */
using UnityEngine;
using UnityEngine.UI;

public class nvControl : MonoBehaviour
{
    public Animator _ani;
    public int index;
    public Text _textTus;
    public Image _bt;
    public Sprite[] _spr;
    public float prices;
    // Use this for initialization
    void Start()
    {
        _ani.Play("Idle", 0, 0);
        if (PlayerPrefs.GetInt("slnv") == index)
        {
            _textTus.text = "Equied";
            _bt.sprite = _spr[0];
        }
        else
        {
            if (PlayerPrefs.GetInt("unlocknv" + index) == 0)
            {
                // prices prints with default float formatting, so 0.99 shows as Buy 0.99$.
                _textTus.text = "Buy " + prices + "$";
            }
            else
            {
                _textTus.text = "Select";
            }
            _bt.sprite = _spr[1];
        }
    }//end star
    /// <summary>
    /// Same branches as Start, so an entry can be relabeled after the saved selection changes.
    /// </summary>
    public void changeText()
    {
        if (PlayerPrefs.GetInt("slnv") == index)
        {
            _textTus.text = "Equied";
            _bt.sprite = _spr[0];
        }
        else
        {
            if (PlayerPrefs.GetInt("unlocknv" + index) == 0)
            {
                _textTus.text = "Buy " + prices + "$";
            }
            else
            {
                _textTus.text = "Select";
            }
            _bt.sprite = _spr[1];
        }
    }
    /// <summary>
    /// Replays Idle from the start each time visibility is set.
    /// </summary>
    public void ChackActive(bool value)
    {
        _ani.gameObject.SetActive(value);
        _ani.Play("Idle",0,0);
    }
    public void ClickMe()
    {
        if (PlayerPrefs.GetInt("slnv") != index)
        {
            if (PlayerPrefs.GetInt("unlocknv" + index) == 0)
            {
                IapControl.Instance.BuyProductID("ball" + index);
            }
            else
            {
                //khac ma da dc mo                
                PlayerPrefs.SetInt("slnv", index);
                _ani.Play("Jump", 0, 0);
                SelectNvControl.Instance.ChangeTextAll();
            }
        }
    }
}
