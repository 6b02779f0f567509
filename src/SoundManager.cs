using UnityEngine;

/// <summary>
/// Plays one-off effects such as the crash on its AudioSource. Reached through the static instance.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public void Play_Sfx_With_Force(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
