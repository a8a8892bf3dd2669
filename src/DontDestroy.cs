using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps what outlives the levels: its first child is the canvas with the completed-level menu, the
/// coins display, the watch-video screen and the door splash. It also holds the coins ("_coins"),
/// how many answer letters are revealed (index) and the build index of the last level (maxLevel).
/// </summary>
public class DontDestroy : MonoBehaviour
{
    public GameObject completedMenu;
    public Text coinsText;
    public GameObject watchVideoScreen;
    public GameObject doorSplash;

    public int index;
    public int maxLevel;
    private static DontDestroy instance;

    public static DontDestroy Instance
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

    private void Start()
    {
        coinsText.text = PlayerPrefs.GetInt("_coins", 5).ToString();
    }

    public void Spawn_Coins(int coins)
    {
        PlayerPrefs.SetInt("_coins", PlayerPrefs.GetInt("_coins", 5) + coins);
        coinsText.text = PlayerPrefs.GetInt("_coins", 5).ToString();
    }

    public void deductCoins(int coins)
    {
        Spawn_Coins(-coins);
    }

    public void Show_WatchVideoScreen()
    {
        watchVideoScreen.SetActive(true);
    }

    public void Load_Anwer()
    {
        index = index + 1;
        UIManager.Instance.Clear_Boxes();
    }

    public void Next()
    {
        completedMenu.SetActive(false);
    }

    public void Spawn_Door_Closed_Splash(Transform door, string text)
    {
        doorSplash.SetActive(true);
        doorSplash.transform.position = door.position;
        doorSplash.GetComponentInChildren<Text>().text = text;
        Invoke("Hide_Door_Splash", 1f);
    }

    private void Hide_Door_Splash()
    {
        doorSplash.SetActive(false);
    }
}
