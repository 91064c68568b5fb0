using UnityEngine;

/// <summary>
/// Character shop: holds every character tile, so all can be relabelled after a change.
/// </summary>
public class SelectNvControl : MonoBehaviour
{
    public static SelectNvControl Instance;
    public nvControl[] nv;
    void Awake()
    {
        Instance = this;
        PlayerPrefs.SetInt("unlocknv0", 1);
    }
    public void ChangeTextAll()
    {
        for (int i = 0; i < nv.Length; i++)
        {
            nv[i].changeText();
        }
    }
}
