using UnityEngine;

/// <summary>
/// Buys characters from the store. A paid "ball" plus index unlocks that character
/// (unlocknv plus index) and relabels the tiles; an unpaid one changes nothing.
/// </summary>
public class IapControl : MonoBehaviour
{
    public static IapControl Instance;
    void Awake()
    {
        Instance = this;
    }
    public void BuyProductID(string productId)
    {
        if (Store.Purchase(productId) && productId.StartsWith("ball"))
        {
            PlayerPrefs.SetInt("unlocknv" + productId.Substring(4), 1);
            SelectNvControl.Instance.ChangeTextAll();
        }
    }
}
