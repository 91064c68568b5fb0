using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level score, win and lose panels. The level index is loadedLevel - 2, as levelControl loads
/// index + 2. bi holds the level's breakable objects, put back by CheckBi on every respawn.
/// </summary>
public class GameManagerDemo : MonoBehaviour
{
    public static GameManagerDemo Instance;
    public Text scoreText;
    public GameObject winPanel, losePanel;
    public biControl[] bi;
    public int score;
    Vector3[] biPos;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        biPos = new Vector3[bi.Length];
        for (int i = 0; i < bi.Length; i++)
        {
            biPos[i] = bi[i].transform.position;
        }
    }
    public void ChangeScore(int n)
    {
        score += n;
        scoreText.text = score.ToString();
    }
    /// <summary>
    /// Unlocks the next level and keeps the stars (hp left, 1 to 3) when more than before.
    /// </summary>
    public void WinCall()
    {
        winPanel.SetActive(true);
        int index = Application.loadedLevel - 2;
        if (PlayerPrefs.GetInt("unlock") < index + 1)
        {
            PlayerPrefs.SetInt("unlock", index + 1);
        }
        int stars = (int)Mathf.Clamp(PlayerControl.Instance.hp, 1, 3);
        if (stars > PlayerPrefs.GetInt("startlevel" + index))
        {
            PlayerPrefs.SetInt("startlevel" + index, stars);
        }
    }
    public void LoseCall()
    {
        losePanel.SetActive(true);
    }
    public void CheckBi()
    {
        for (int i = 0; i < bi.Length; i++)
        {
            if (!bi[i].gameObject.activeSelf)
            {
                bi[i].transform.position = biPos[i];
                bi[i].gameObject.SetActive(true);
            }
        }
    }
}
