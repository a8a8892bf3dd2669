/*
 * Drives one level's UI. It shows and hides the named screens in gameScreen, opens and closes the
 * answer, question and hint panels with iTween scale-and-move animations, and checks the text in
 * inputBox against answer. It also keeps score, lives and a coin balance in PlayerPrefs. Screens
 * are matched by GameObject name and are either added on top (Show_Screen) or shown alone
 * (Show_Only_Screen). A correct answer opens the door, records progress under CompletedLevels, and
 * after timed delays spawns coins and shows the completed menu owned by the persistent DontDestroy
 * object. Awake captures the home positions that every panel animation returns to, so it must run
 * before any of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set once the hint has been paid for, and never cleared in this class, so later hint clicks
    /// cost nothing while this component lives.
    /// </summary>
    private bool hintTaken;

    public int count;
    public bool Rotate;
    public float rotateTo;

    public GameObject movebtn;
    public GameObject door;
    public string[] answer;
    public GameObject writeBtn;
    public GameObject textBox;
    /// <summary>
    /// Resting position of the door, captured in Awake; Door_Clicked shakes the door around it and
    /// returns it there.
    /// </summary>
    private Vector2 doorPos;
    public GameObject[] inputBox;
    public GameObject question;
    public GameObject QuestionBtn;
    public GameObject completedLevelMenu;
    public GameObject hintBtn;

    public bool moveRight = true;
    /// <summary>
    /// X position of movebtn at Awake, the centre that Move_Btn slides away from and back to.
    /// </summary>
    private float startMoveBtnXPos;

    public GameObject hint;
    public GameObject wrongSplash;
    public int noOfHints = 1;

    //Testing
    public Vector2 boxpos;

    /// <summary>
    /// Target position the question panel flies to when opened; Awake takes it from textBox, so the
    /// question opens where the text box sits.
    /// </summary>
    private Vector2 questionPosition;
    private Vector2 hintPosition;

    public bool levelCompleted = false;

    public GameObject titleLetters;

    public Text lifeTxt;
    public GameObject[] cameras;

    public int lives = 5;
    /// <summary>
    /// Lives granted by Get_Extra_Lives, fewer than the 5 a fresh game starts with.
    /// </summary>
    private int maxLivesOnAd = 3;

    public GameObject[] enviroments;

    public Text remainBallsTxt;
    public int maxBalls = 5;

    public GameObject noAdPopUp;

    public Text[] DiamondsTxt;

    public Image continueFilledImage;

    [Header("Pause Properties")]
    public Image pauseBtn;

    public Sprite pauseIcon;
    public Sprite playIcon;

    [Header("Game Screens")]
    public GameObject[] gameScreen;

    public Text gameOverscoreText;
    public Transform chanceBtn;

    public int scoreInt;
    public Text highestscoreText;
    public int highestScoreInt;
    public Text levelNoTxt;

    [Header("Sound Button Properties")]
    public Sprite sound_OnState;

    public Sprite sound_OffState;
    public Image soundButton;

    public Sprite music_OnState;
    public Sprite music_OffState;
    public Image musicButton;

    public Text gameOnScoreText;
    public Text collectableTxtGameOn;
    public GameObject scoreUpBoast;
    public Transform boastParent;

    private int showRateUsAfter = 5;

    private int showAdAfter = 2;

    public int gameOverCounter;
    public bool gameOverMenuShown = false;

    private int increamentCoins;
    private bool coinsAnimation;
    private int coinsToAdd;
    private int coinsToSub;
    private float timer;

    private bool addCoins;
    public Transform uiCoinParent;
    public GameObject _AuiCoin;
    public Transform destination;
    public Transform UICoinDistinationSub;
    private bool deductCoins;
    public Text[] reqCoinsText;
    public Vector2 mouseDownPosition;
    /// <summary>
    /// Last UIManager whose Awake ran; other scripts reach this component through Instance.
    /// </summary>
    private static UIManager instance;

    public static UIManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Cleared by Show_Game_On_Screen for half a second so Hide_Btn_Clicked cannot close the demo
    /// overlay right after it opens.
    /// </summary>
    private bool clickAble = true;

    public float overMenuTC = 10;
    /// <summary>
    /// Value overMenuTC is reset to each time the extra-life menu is shown.
    /// </summary>
    private float overMenuMaxTime = 10;

    private float timerTH = 0.05f;

    private bool firstTime = true;
    public bool animationCompleted = true;
    private float scoreUpTimer;
    private float scoreUpTimeTh = 0.2f;
    private int collectedCoins = 0;
    private bool pattenInatiated = false;

    // Use this for initialization
    private void Awake()
    {
        // movebtn is optional, but textBox, hint and door must be assigned, because their
        // positions are read unguarded below.
        if (movebtn != null)
        {
            startMoveBtnXPos = movebtn.transform.position.x;
        }

        boxpos = textBox.transform.position;
        questionPosition = textBox.transform.position;
        hintPosition = hint.transform.position;
        doorPos = door.transform.position;
        instance = this;
    }

    private void Start()
    {
        // Hides the completed-level menu held by the persistent object, so it does not stay
        // visible when this scene starts.
        DontDestroy.Instance.completedMenu.SetActive(false);
    }

    //=============Lifes For Balls===========
    public void Get_Extra_Lives()
    {
        // Sets lives to maxLivesOnAd (3) rather than adding to them, then returns to the in-game
        // screen and refreshes the label.
        lives = maxLivesOnAd;
        Show_Game_OnScreen();
        AsighnLifeText();
    }

    //============Required Coins==========
    private void ResetReq_Coins_Txt()
    {
        // Resets every required-coin label to normal scale and shows the stored Ro_Ve_Collected
        // value, or 5 when the key is absent.
        for (int i = 0; i < reqCoinsText.Length; i++)
        {
            reqCoinsText[i].transform.localScale = new Vector2(1, 1);
            reqCoinsText[i].text = PlayerPrefs.GetInt("Ro_Ve_Collected", 5).ToString();
        }
    }

    private void Update()
    {
    }

    //============UPDATE BALLS==============
    public void Update_RemainBalls()
    {
        remainBallsTxt.text = maxBalls.ToString();
    }

    public void AsighnLifeText()
    {
        lifeTxt.text = lives.ToString();
    }

    // ================DIAMONDS===========
    public void Update_Diamond_Text()
    {
        // The balance defaults to 5 when the key has never been written, and every diamond label
        // shows the same number.
        int coins = PlayerPrefs.GetInt("Target_Collected_Diamond", 5);
        for (int i = 0; i < DiamondsTxt.Length; i++)
        {
            DiamondsTxt[i].text = coins.ToString();
        }
    }

    public void Coin_Subtracted(int coins)
    {
        // Refuses the whole charge when the balance is too small: with 80 stored and 100
        // requested, nothing changes and no flags are set.
        if (PlayerPrefs.GetInt("Target_Collected_Diamond", 5) < coins)
        {
            return;
        }
        // Flags a deduction animation and records the amount; the stored balance is updated right
        // away, e.g. 150 - 100 stores 50.
        increamentCoins = coins;
        deductCoins = true;
        addCoins = false;
        coinsAnimation = true;
        coinsToSub = coins;
        collectedCoins = PlayerPrefs.GetInt("Target_Collected_Diamond", 5) - coins;
        PlayerPrefs.SetInt("Target_Collected_Diamond", collectedCoins);
    }

    public void CoinCollected(int coins, bool spawnUICoin)
    {
        // Either way the new balance is saved at once, e.g. 10 + 30 stores 40. With spawnUICoin
        // the labels are left to the coin animation flags; without it they are refreshed
        // immediately.
        if (spawnUICoin)
        {
            increamentCoins = coins;
            addCoins = true;
            deductCoins = false;
            coinsAnimation = true;
            coinsToAdd = coins;
            coinsAnimation = true;
            collectedCoins = PlayerPrefs.GetInt("Target_Collected_Diamond", 5) + coins;
            PlayerPrefs.SetInt("Target_Collected_Diamond", collectedCoins);
        }
        else
        {
            collectedCoins = PlayerPrefs.GetInt("Target_Collected_Diamond", 5) + coins;
            PlayerPrefs.SetInt("Target_Collected_Diamond", collectedCoins);
            Update_Diamond_Text();
        }
    }

    /// <summary>
    /// animationCompleted blocks a second 100-coin deduction while a coin animation is still
    /// running. A balance below 100 is left as it is.
    /// </summary>
    public void Deduct_Amount()
    {
        if (animationCompleted)
        {
            Coin_Subtracted(100);
            mouseDownPosition = Input.mousePosition;
        }
    }

    //========GameOver============

    public void GameOver()
    {
        // The extra-life menu appears after a 0.1 s scaled-time delay, so it waits while the game
        // is paused at timeScale 0.
        Invoke("Show_Extra_Life_Menu", 0.1f);
    }

    //========SCORE================
    public void AddScore()
    {
        // The high score is saved as soon as it is passed: with 7 stored, reaching 8 writes 8 to
        // targets_Max_Score.
        scoreInt = scoreInt + 1;
        gameOnScoreText.text = scoreInt.ToString();
        if (scoreInt > PlayerPrefs.GetInt("targets_Max_Score", 0))
        {
            UpdateHighestScore(scoreInt);
        }
    }

    public void UpdateHighestScore(int newScore)
    {
        highestScoreInt = newScore;
        PlayerPrefs.SetInt("targets_Max_Score", highestScoreInt);
    }

    //==============SHOW_HIDE=======================
    public void Show_ExitConfirmation_Menu()
    {
        Show_Only_Screen("ExitConfirmationMenu");
    }

    //============For Ball Consumption Gemes
    private void playOverSound()
    {
    }

    public void Show_Extra_Life_Menu()
    {
        // Restarts the countdown at overMenuMaxTime and overlays ExtraLifeScreen without hiding
        // the screens beneath it.
        overMenuTC = overMenuMaxTime;
        Show_Screen("ExtraLifeScreen");
        gameOverMenuShown = true;
    }

    public void Show_GameOver_Screen()
    {
        Show_Only_Screen("GameOverMenu");
    }

    public void Show_Screen(string menuName)
    {
        // Activates every entry whose name matches and leaves the others untouched, so it layers
        // one screen over the current ones.
        for (int i = 0; i < gameScreen.Length; i++)
        {
            if (gameScreen[i].gameObject.name == menuName)
            {
                gameScreen[i].SetActive(true);
            }
        }
    }

    public void Show_Only_Screen(string menuName)
    {
        // Exactly the entries named menuName end up active and all others are deactivated; an
        // unknown name hides every screen.
        for (int i = 0; i < gameScreen.Length; i++)
        {
            if (gameScreen[i].gameObject.name == menuName)
            {
                gameScreen[i].SetActive(true);
            }
            else
            {
                gameScreen[i].SetActive(false);
            }
        }
    }

    public void Hide_Screen(string menuName)
    {
        // Closing the demo overlay also brings back the pause button.
        if (menuName == "DemoMenu")
        {
            Enable_Pause_Btn();
        }
        for (int i = 0; i < gameScreen.Length; i++)
        {
            if (gameScreen[i].gameObject.name == menuName)
            {
                gameScreen[i].SetActive(false);
            }
        }
    }

    public void Show_Game_Start_Screen()
    {
        // Restores normal time in case the start screen is reached from the paused menu.
        Time.timeScale = 1;
        Show_Only_Screen("GameStartMenu");
    }

    public void Start_Game()
    {
    }

    public void Show_Game_Demo_Screen()
    {
        Show_Screen("DemoMenu");
    }

    public void Hide_Game_Demo_Screen()
    {
        Hide_Screen("DemoMenu");
    }

    public void Show_Game_On_Screen()
    {
        // Shows the in-game screen alone, then overlays the demo menu on top of it.
        Show_Only_Screen("GameOnMenu");
        clickAble = false;
        Invoke("Click_Able", 0.5f);
        Show_Game_Demo_Screen();
    }

    private void Enable_Pause_Btn()
    {
        pauseBtn.gameObject.SetActive(true);
    }

    private void Click_Able()
    {
        clickAble = true;
    }

    //==========>For Hide Demo Menu

    public void Hide_Btn_Clicked()
    {
        if (clickAble)
        {
            Hide_Game_Demo_Screen();
        }
    }

    public void Show_Shop_Screen()
    {
        Show_Only_Screen("ShopMenu");
    }

    /// <summary>
    /// Assumes the in-game screen is gameScreen[0]: index 0 is switched on and every other screen
    /// off.
    /// </summary>
    private void Show_Game_OnScreen()
    {
        for (int i = 0; i < gameScreen.Length; i++)
        {
            if (i == 0)
            {
                gameScreen[i].SetActive(true);
            }
            else
            {
                gameScreen[i].SetActive(false);
            }
        }
    }

    public void OnPlayButtonClick()
    {
        Time.timeScale = 1;
        // Only the environment at the saved Selected_Enviroment index stays active; a saved index
        // beyond the array leaves none active.
        for (int i = 0; i < enviroments.Length; i++)
        {
            if (PlayerPrefs.GetInt("Selected_Enviroment", 0) == i)
            {
                enviroments[i].SetActive(true);
            }
            else
            {
                enviroments[i].SetActive(false);
            }
        }
        Show_Game_OnScreen();
    }

    public void Reset_UI()
    {
        // Lives go back to 5 and the lives label is updated; the score is zeroed but its on-screen
        // text is not rewritten here.
        lives = 5;
        AsighnLifeText();
        scoreInt = 0;
    }

    //=================

    public void Pause_Btn_Clicked()
    {
        Show_Only_Screen("PausedMenu");
        // Stopping time also freezes the Invoke calls and WaitForSeconds coroutines used for the
        // panel and splash delays.
        Time.timeScale = 0;
    }

    //===============RESUME TOP BTN====================
    public void Resume_Btn_Clicked()
    {
        Show_Game_OnScreen();
        Time.timeScale = 1;
    }

    //=========MODE_SEL_GAME_DEMO=================
    public void Mode_Btn_CLikced()
    {
        Hide_Screen("DemoMenu");
        Show_Screen("ModeSelectionMenu");
    }

    public void Hard_Btn_CLikced()
    {
        Hide_Screen("ModeSelectionMenu");
        Show_Screen("DemoMenu");
    }

    public void Easy_Btn_CLikced()
    {
        Hide_Screen("ModeSelectionMenu");
        Show_Screen("DemoMenu");
    }

    //=====MS_MOde
    public void MS_Hide_Btn_CLikced()
    {
        Hide_Screen("ModeSelectionMenu");
        Show_Screen("DemoMenu");
    }

    //====================SHOP CALL BACKS====================

    public void Rate_USBtnClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wordpuzzle");
    }

    public void FB_BtnClicked()
    {
        Application.OpenURL("https://m.facebook.com/examplestudio/");
    }

    public void Insta_BtnClicked()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }

    public void Twitter_BtnClicked()
    {
        Application.OpenURL("https://mobile.twitter.com/examplestudio");
    }

    public void Add_CoinsBtnClicked()
    {
        Show_Screen("InAppMenu");
    }

    public void Hide_InAppAcreen()
    {
        Hide_Screen("InAppMenu");
    }

    public void Back_BtnClicked()
    {
        // Drops any coin animation amounts still pending before leaving for the start screen.
        coinsToAdd = 0;
        coinsToSub = 0;
        coinsAnimation = false;
        Show_Only_Screen("GameStartMenu");
    }

    //=========Get Extra Lives=================
    public void Get_Extra_LivesBtn_Clicked()
    {
    }

    //=================================
    public void UpdateLevelNo(string levelNo)
    {
        levelNoTxt.text = levelNo;
    }

    public void Exit_Btn()
    {
        Show_ExitConfirmation_Menu();
    }

    public void Continue()
    {
        Show_Game_On_Screen();
    }

    public void Continue_Btn_Clicked()
    {
    }

    public void ShowMessage()
    {
        // Skips the call while the pop-up is already showing, so repeated taps do not queue extra
        // hide calls; it hides after 1 s.
        if (!noAdPopUp.activeSelf)
        {
            noAdPopUp.SetActive(true);
            Invoke("Disable_Pop_Up", 1);
        }
    }

    private void Disable_Pop_Up()
    {
        noAdPopUp.SetActive(false);
    }

    //=============Exit_Confirmation_Screen==================

    public void Yes_QuitBtn()
    {
        Application.Quit();
    }
    
    public void No_QuitBtn()
    {
        Show_Game_Start_Screen();
    }

    //==============Get_Extra_Balls

    public void GetExtraBalls()
    {
        // Sets the ball count to 3 rather than adding to it, then returns to the in-game screen.
        maxBalls = 3;
        Show_Game_OnScreen();
    }

    public void GetExtraBalls_BtnClicked()
    {
    }

    public void Show_EnviromentSel_Menu()
    {
        Show_Only_Screen("EnviromentSelectionMenu");
    }

    public void Enviroment_Sel_Btn1(int enNo)
    {
        // Each selector writes its own index (0, 1 or 2) and then lets OnPlayButtonClick reapply
        // the saved choice; all three need at least three entries in enviroments.
        enviroments[1].SetActive(false);
        enviroments[0].SetActive(true);
        enviroments[2].SetActive(false);
        PlayerPrefs.SetInt("Selected_Enviroment", 0);
        OnPlayButtonClick();
    }

    public void Enviroment_Sel_Btn2(int enNo)
    {
        enviroments[1].SetActive(true);
        enviroments[0].SetActive(false);
        enviroments[2].SetActive(false);
        PlayerPrefs.SetInt("Selected_Enviroment", 1);
        OnPlayButtonClick();
    }

    public void Enviroment_Sel_Btn3(int enNo)
    {
        enviroments[1].SetActive(false);
        enviroments[0].SetActive(false);
        enviroments[2].SetActive(true);
        PlayerPrefs.SetInt("Selected_Enviroment", 2);
        OnPlayButtonClick();
    }

    public void Hide_RateUs()
    {
        Hide_Screen("RateUsMenu");
    }

    public void Mediam_BtnClicked()
    {
        // Game_Mode stores 0 for easy, 1 for medium and 2 for hard; hard first shows
        // HardSelectedMenu, and Play_Hard then starts the game.
        PlayerPrefs.SetInt("Game_Mode", 1);
        OnPlayButtonClick();
    }

    public void Easy_BtnClicked()
    {
        PlayerPrefs.SetInt("Game_Mode", 0);
        OnPlayButtonClick();
    }

    public void Hard_BtnClicked()
    {
        PlayerPrefs.SetInt("Game_Mode", 2);
        Show_Only_Screen("HardSelectedMenu");
    }

    public void Play_Hard()
    {
        PlayerPrefs.SetInt("Game_Mode", 2);
        OnPlayButtonClick();
    }

    public void Write_Btn_Clicked()
    {
        SoundManager.Instance.Play_Click();
        // The text box starts small at the write button and grows to full size at boxpos over 0.5
        // s, while the question and hint shrink back onto their buttons.
        writeBtn.SetActive(false);
        textBox.SetActive(true);
        textBox.transform.localScale = new Vector2(0.25f, 0.25f);
        textBox.transform.position = writeBtn.transform.position;
        iTween.ScaleTo(textBox, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(textBox, iTween.Hash("x", boxpos.x, "y", boxpos.y, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
        // The 0.5 s wait inside Disable and Enable matches the tween time, so panels are hidden
        // only after they finish shrinking.
        StartCoroutine(Disable(question, hint));
        StartCoroutine(Enable(QuestionBtn, hintBtn));
        MakeObjectSmall(hint, hintBtn.transform, 0.25f, 0.25f);
        MakeObjectSmall(question, QuestionBtn.transform, 0.25f, 0.5f);
    }

    public void Input_BtnClicked()
    {
        // Writes "1" into the first Text found under this component's own GameObject.
        GetComponentInChildren<Text>().text = 1.ToString();
    }

    public void Adjust_InputBox()
    {
        // Every box must match its answer entry; the loop stops at the first mismatch. For answer
        // C,A,T with boxes C,A,X it stops at index 2 and counts as wrong. With no input boxes the
        // result stays false.
        bool answerSolved = false;
        for (int i = 0; i < inputBox.Length; i++)
        {
            if (answer[i] == inputBox[i].GetComponentInChildren<Text>().text)
            {
                answerSolved = true;
            }
            else
            {
                answerSolved = false;
                break;
            }
        }
        if (answerSolved)
        {
            word_Correct();
            // Resets the revealed-letter count kept by DontDestroy once the word is solved.
            DontDestroy.Instance.index = 0;
        }
        else
        {
            word_False();
        }
    }

    private void word_Correct()
    {
        SoundManager.Instance.Play_Correct();
        OpenDoor();
        Spawn_Splash("Correct!!!");
        StartCoroutine(LoadCompletedMenu());
        // Progress only moves forward and is capped by maxLevel. With 3 stored and buildIndex 3, 3
        // <= 4 so 4 is written; replaying buildIndex 1 gives 3 <= 2, which is false, so nothing
        // changes.
        if (PlayerPrefs.GetInt("CompletedLevels", 1) <= (SceneManager.GetActiveScene().buildIndex + 1) && (PlayerPrefs.GetInt("CompletedLevels", 1) < DontDestroy.Instance.maxLevel))
        {
            PlayerPrefs.SetInt("CompletedLevels", (SceneManager.GetActiveScene().buildIndex + 1));
        }
        levelCompleted = true;
        // Sequence after a correct answer: the door swings for 1 s, coins spawn at 1 s, and the
        // completed menu appears at 4 s.
        Invoke("Aftertime", 1f);
    }

    private void Aftertime()
    {
        DontDestroy.Instance.Spawn_Coins(30);
    }

    private IEnumerator LoadCompletedMenu()
    {
        yield return new WaitForSeconds(4);
        // Activates the persistent object's first child, requests the level-complete ad, then
        // switches on any child of it named CompletedLevelMenu.
        GameObject activeAtPlayeTime = FindObjectOfType<DontDestroy>().gameObject;
        activeAtPlayeTime.transform.GetChild(0).gameObject.SetActive(true);
        AdsCallerManager.Instance.LevelCompleteAdCall();

        for (int i = 0; i < activeAtPlayeTime.transform.GetChild(0).childCount; i++)
        {
            if (activeAtPlayeTime.transform.GetChild(0).GetChild(i).gameObject.name == "CompletedLevelMenu")
            {
                activeAtPlayeTime.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    private void word_False()
    {
        SoundManager.Instance.Play_Wrong();
        Spawn_Splash("Wrong!!!");

        // The wrong splash shows for about a second before the boxes are reset.
        Invoke("Clear_Boxes", 1);
    }

    public void Spawn_Splash(string text)
    {
        wrongSplash.SetActive(true);
        wrongSplash.GetComponentInChildren<Text>().text = text;
        wrongSplash.transform.localScale = new Vector2(1, 1);
        // The splash starts at full size and, after 0.3 s, shrinks to 0.5 by 0.25 over 0.5 s;
        // DisableAgain hides it at 1 s.
        iTween.ScaleTo(wrongSplash, iTween.Hash("x", 0.5f, "y", 0.25f, "time", 0.5f, "delay", 0.3f, "easeType", iTween.EaseType.easeInOutSine));
        Invoke("DisableAgain", 1f);
    }

    private void DisableAgain()
    {
        wrongSplash.SetActive(false);
    }

    public void Clear_Boxes()
    {
        // The first DontDestroy.index boxes show their answer letter faded and italic, and the
        // rest show "-". With index 2, boxes 0 and 1 show answer[0] and answer[1]; with index 0
        // every box shows "-". Box 0 is always marked active again.
        for (int i = 0; i < inputBox.Length; i++)
        {
            if (i == 0)
            {
                inputBox[i].GetComponent<InputBox>().isActive = true;
            }
            if (i > DontDestroy.Instance.index - 1)
            {
                inputBox[i].GetComponentInChildren<Text>().text = "-";
            }
            else
            {
                inputBox[i].GetComponentInChildren<Text>().text = answer[i];
                inputBox[i].GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0.15f);
                inputBox[i].GetComponentInChildren<Text>().fontStyle = FontStyle.Italic;
            }
        }
    }

    private void Show_LevelCompletedMenu()
    {
        completedLevelMenu.SetActive(true);
    }

    public void Cross_Btn_Clicked()
    {
        // Plays the click only when at least one of the three panels is open.
        if (textBox.activeSelf || question.activeSelf || hint.activeSelf)
        {
            SoundManager.Instance.Play_Click();
        }

        // After the level is solved, the panels are left in place.
        if (!levelCompleted)
        {
            StartCoroutine(Disable(textBox, question, hint));
            StartCoroutine(Enable(writeBtn, QuestionBtn, hintBtn));
            MakeObjectSmall(textBox, writeBtn.transform, 0.25f, 0.25f);
            MakeObjectSmall(question, QuestionBtn.transform, 0.175f, 0.35f);
            MakeObjectSmall(hint, hintBtn.transform, 0.175f, 0.35f);
        }
    }

    private IEnumerator Disable(params GameObject[] array)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < array.Length; i++)
        {
            array[i].SetActive(false);
        }
    }

    private IEnumerator Enable(params GameObject[] array)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < array.Length; i++)
        {
            array[i].SetActive(true);
        }
    }

    public void ShowQuestion_Btn_Clicked()
    {
        // Clicking toggles the question's active state and then runs the open animation in both
        // cases.
        SoundManager.Instance.Play_Click();
        if (!levelCompleted)
        {
            QuestionBtn.SetActive(false);
            if (!question.activeSelf)
            {
                question.SetActive(true);
            }
            else
            {
                question.SetActive(false);
            }
            question.transform.localScale = new Vector2(0.2f, 0.3f);
            question.transform.position = QuestionBtn.transform.position;
            iTween.ScaleTo(question, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
            iTween.MoveTo(question, iTween.Hash("x", questionPosition.x, "y", questionPosition.y, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
            StartCoroutine(Disable(textBox, hint));
            StartCoroutine(Enable(writeBtn, hintBtn));
            MakeObjectSmall(textBox, writeBtn.transform, 0.25f, 0.25f);
            MakeObjectSmall(hint, hintBtn.transform, 0.25f, 0.5f);
        }
    }

    public void ShowHint_Btn_Clicked()
    {
        SoundManager.Instance.Play_Click();
        if (!hintTaken)
        {
            // The hint price of 20 is checked against the _coins preference and charged through
            // DontDestroy.deductCoins; when the balance is too low, the watch-video screen is
            // shown instead.
            if (PlayerPrefs.GetInt("_coins", 5) >= 20)
            {
                DontDestroy.Instance.deductCoins(20);
                hintTaken = true;
            }
        }
        if (hintTaken)
        {
            if (!levelCompleted)
            {
                hintBtn.SetActive(false);
                if (!hint.activeSelf)
                {
                    hint.SetActive(true);
                }
                hint.transform.localScale = new Vector2(0.2f, 0.3f);
                hint.transform.position = hintBtn.transform.position;
                iTween.ScaleTo(hint, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
                iTween.MoveTo(hint, iTween.Hash("x", hintPosition.x, "y", hintPosition.y, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInOutSine));
                StartCoroutine(Disable(textBox, question));
                StartCoroutine(Enable(writeBtn, QuestionBtn));
                MakeObjectSmall(question, QuestionBtn.transform, 0.25f, 0.25f);
                MakeObjectSmall(textBox, writeBtn.transform, 0.25f, 0.25f);
            }
        }
        else
        {
            DontDestroy.Instance.Show_WatchVideoScreen();
        }
    }

    private void MakeObjectSmall(GameObject targetObject, Transform MoveToward, float xTo, float yTo)
    {
        // Resets the object to full size first, so the shrink always starts from scale 1 and ends
        // at xTo by yTo on top of the target button after 0.5 s.
        targetObject.transform.localScale = new Vector2(1, 1);
        iTween.ScaleTo(targetObject, iTween.Hash("x", xTo, "y", yTo, "time", 0.5f, "easeType", iTween.EaseType.easeInOutSine));
        iTween.MoveTo(targetObject, iTween.Hash("x", MoveToward.position.x, "y", MoveToward.position.y, "time", 0.5f, "easeType", iTween.EaseType.easeInOutSine));
    }

    private void MakeObjectLarge(GameObject targetObject)
    {
        // Grows from half size to full size over 0.75 s.
        targetObject.transform.localScale = new Vector2(0.5f, 0.5f);
        iTween.ScaleTo(targetObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.75f, "easeType", iTween.EaseType.easeInOutSine));
    }

    public void ShowLevelSelMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void Next()
    {
        // LoadScene finishes the switch at the end of the frame, so the calls below still run in
        // the current scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        DontDestroy.Instance.Next();
        GameObject activeAtPlayeTime = FindObjectOfType<DontDestroy>().gameObject;
        activeAtPlayeTime.transform.GetChild(0).gameObject.SetActive(true);
    }

    private void OpenDoor()
    {
        // Swings the door to -40 degrees around y over 1 s.
        iTween.RotateTo(door, iTween.Hash("y", -40f, "time", 1f, "easeType", iTween.EaseType.easeInOutElastic));
    }

    public void Move_Btn()
    {
        if (!levelCompleted)
        {
            // Toggles movebtn between its start x and an offset of Screen.width / 5. With a width
            // of 1000 and the button within 1 unit of its start, it slides 200 to the right (left
            // when moveRight is false). From anywhere else it slides back to the start.
            if (moveRight)
            {
                if (movebtn.transform.position.x >= startMoveBtnXPos - 1)
                {
                    if (movebtn.transform.position.x <= startMoveBtnXPos + 1)
                    {
                        // Rotation to rotateTo and back to 0 only happens when moving right and
                        // Rotate is set.
                        if (Rotate)
                            iTween.RotateTo(movebtn, iTween.Hash("z", rotateTo, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));

                        iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos + (Screen.width / 5f), "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        if (Rotate)
                            iTween.RotateTo(movebtn, iTween.Hash("z", 0, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                        iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                    }
                }
                else
                {
                    if (Rotate)
                        iTween.RotateTo(movebtn, iTween.Hash("z", 0, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                    iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                }
            }
            else
            {
                if (movebtn.transform.position.x >= startMoveBtnXPos - 1)
                {
                    if (movebtn.transform.position.x <= startMoveBtnXPos + 1)
                    {
                        iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos - (Screen.width / 5f), "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                    }
                }
                else
                {
                    iTween.MoveTo(movebtn, iTween.Hash("x", startMoveBtnXPos, "time", 0.35f, "easeType", iTween.EaseType.easeInOutSine));
                }
            }
        }
    }

    public void Load_Answer()
    {
        DontDestroy.Instance.Load_Anwer();
    }

    public void Door_Clicked()
    {
        SoundManager.Instance.Play_Door();
        // Shakes the door by up to 5 units on each axis for 0.2 s, then returns it to doorPos
        // after a 0.2 s delay.
        float doorXPos = Random.Range(-5f, 5f);
        float doorYPos = Random.Range(-5f, 5f);
        iTween.MoveTo(door, iTween.Hash("x", doorPos.x + doorXPos, "y", doorPos.y + doorYPos, "time", 0.2f, "easeType", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(door, iTween.Hash("x", doorPos.x, "y", doorPos.y, "time", 0.2f, "delay", 0.2f, "easeType", iTween.EaseType.easeInOutElastic));
        // The splash reads CLOSED until the level is solved and OPENED afterwards.
        if (!levelCompleted)
        {
            DontDestroy.Instance.Spawn_Door_Closed_Splash(door.transform, "CLOSED");
        }
        else
        {
            DontDestroy.Instance.Spawn_Door_Closed_Splash(door.transform, "OPENED");
        }
    }
}
