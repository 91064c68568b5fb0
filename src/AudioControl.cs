using UnityEngine;

/// <summary>
/// Plays a sound by the name of its clip (jump, hitpl, diepl, win, checkpoint, diedie, star,
/// eexplo, e1die, bt).
/// </summary>
public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource source;
    public AudioClip[] clips;
    void Awake()
    {
        Instance = this;
    }
    public void OpenSound(string name)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == name)
            {
                source.PlayOneShot(clips[i]);
            }
        }
    }
}
