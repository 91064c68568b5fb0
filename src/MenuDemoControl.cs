using UnityEngine;

/// <summary>
/// Menu scene; cms is the panel that levelControl opens past the last level.
/// </summary>
public class MenuDemoControl : MonoBehaviour
{
    public static MenuDemoControl Instance;
    public GameObject cms;
    void Awake()
    {
        Instance = this;
    }
}
