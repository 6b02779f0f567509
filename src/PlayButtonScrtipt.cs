using UnityEngine;

/// <summary>
/// Plays the click sound of every button on its AudioSource. Reached through the static instance.
/// </summary>
public class PlayButtonScrtipt : MonoBehaviour
{
    public static PlayButtonScrtipt instance;

    public AudioClip clickClip;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public void PlayButton()
    {
        GetComponent<AudioSource>().PlayOneShot(clickClip);
    }
}
