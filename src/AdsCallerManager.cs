using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads that the menu and the levels ask for.
/// </summary>
public class AdsCallerManager : MonoBehaviour
{
    private static AdsCallerManager instance;

    public static AdsCallerManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LevelFailedAdCall()
    {
        Advertisement.Show();
    }

    public void LevelCompleteAdCall()
    {
        Advertisement.Show();
    }
}
