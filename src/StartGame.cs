/*
 * Runs a main-menu screen. On Start it finds the object tagged SoundManager, picks its child named
 * BGAudioSource as background music, and reads the SoundManager component's soundCheck flag. It
 * then sets three audio sources to volume 1 or 0 and swaps the sound button's sprite to match. The
 * button handlers flip that flag, open or close the quit panel, quit the app, open a store page,
 * or show the loading screen and load a level after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    public Image soundBtn;
    public GameObject quitMenu;
    public AudioSource audioSources;
    public GameObject soundManager;
    public GameObject bg_Music;
    public Sprite soundOff;
    public Sprite soundOn;
    public GameObject loadingScreen;

    void Start()
    {
        soundManager = GameObject.FindGameObjectWithTag("SoundManager");

        // If several children are named BGAudioSource the last one found wins; if none match,
        // bg_Music keeps its Inspector value.
        for (int i = 0; i < soundManager.transform.childCount; i++)
        {
            if (soundManager.transform.GetChild(i).gameObject.name == "BGAudioSource")
            {
                bg_Music = soundManager.transform.GetChild(i).gameObject;
            }
        }

        if (soundManager.GetComponent<SoundManager>().soundCheck == true)
        {
            Enable_Sound();
            soundBtn.sprite = soundOn;
        }
        else
        {
            Desable_Sound();
            soundBtn.sprite = soundOff;
        }
    }

    void Enable_Sound()
    {
        soundManager.GetComponent<AudioSource>().volume = 1;
        bg_Music.GetComponent<AudioSource>().volume = 1;
        audioSources.volume = 1;
        soundBtn.sprite = soundOn;
    }

    void Desable_Sound()
    {
        soundManager.GetComponent<AudioSource>().volume = 0;
        bg_Music.GetComponent<AudioSource>().volume = 0;
        audioSources.volume = 0;
        soundBtn.sprite = soundOff;
    }

    public void Start_Game()
    {
        SoundManager.Instance.Play_Click();
        loadingScreen.SetActive(true);
        StartCoroutine(LoadLevelAfter());
    }

    public void Quit()
    {
        quitMenu.SetActive(true);
        AdsCallerManager.Instance.LevelFailedAdCall();
    }

    public void Yes()
    {
        Application.Quit();
    }

    public void No()
    {
        quitMenu.SetActive(false);
    }

    /// <summary>
    /// Each press flips soundCheck and applies the matching volumes, so two presses restore the
    /// first state.
    /// </summary>
    public void Disable_Sound()
    {
        if (soundManager.GetComponent<SoundManager>().soundCheck == true)
        {
            soundManager.GetComponent<SoundManager>().soundCheck = false;
            Desable_Sound();
        }
        else
        {
            Enable_Sound();
            soundManager.GetComponent<SoundManager>().soundCheck = true;
        }
    }

    IEnumerator LoadLevelAfter()
    {
        // The loading screen stays visible for four seconds of scaled game time before the scene
        // changes.
        yield return new WaitForSeconds(4f);
        // The build index comes from the saved CompletedLevels key, or 1 when absent; a stored 3
        // loads build index 3.
        SceneManager.LoadScene(PlayerPrefs.GetInt("CompletedLevels", 1));
    }

    public void Rate_Us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
    }
}
