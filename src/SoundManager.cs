using UnityEngine;

/// <summary>
/// Plays the game's sounds on its own AudioSource; the background music plays on the child named
/// BGAudioSource. soundCheck is true while sound is on and, like the manager, outlives scene loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public bool soundCheck = true;

    public AudioClip clickSound;
    public AudioClip correctSound;
    public AudioClip wrongSound;
    public AudioClip doorSound;
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // The menu scene loaded again brings a second copy, which removes itself.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Play_Click()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }

    public void Play_Correct()
    {
        GetComponent<AudioSource>().PlayOneShot(correctSound);
    }

    public void Play_Wrong()
    {
        GetComponent<AudioSource>().PlayOneShot(wrongSound);
    }

    public void Play_Door()
    {
        GetComponent<AudioSource>().PlayOneShot(doorSound);
    }
}
