using UnityEngine;

/// <summary>
/// The player's hearts: CreateHp makes them under this object, ChangeHp shows the first n.
/// </summary>
public class HpControl : MonoBehaviour
{
    public static HpControl Instance;
    GameObject[] hearts = new GameObject[0];
    void Awake()
    {
        Instance = this;
    }
    public void CreateHp(int n, GameObject heart)
    {
        hearts = new GameObject[n];
        for (int i = 0; i < n; i++)
        {
            hearts[i] = Instantiate(heart);
            hearts[i].transform.parent = this.transform;
        }
    }
    public void ChangeHp(int n)
    {
        for (int i = 0; i < hearts.Length; i++)
        {
            hearts[i].SetActive(i < n);
        }
    }
}
