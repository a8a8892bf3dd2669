/*
 * Drives a game scene by text commands and checks what it prints, shows and saves. The constructor
 * sends console output into a buffer, clears saved preferences and starts the engine, so each test
 * begins from defaults. Tests send commands through Run, move between scenes with Level, and read
 * results through the Find, TextOf, Boxes, Shown and Volumes helpers. Wait commands advance time,
 * so checks placed before and after a wait pin down when a delayed effect happens.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Collects everything written to the console, so tests can look for lines such as "sound:
    /// click" or "quit".
    /// </summary>
    private readonly StringWriter printed = new StringWriter();

    public JobTests()
    {
        Console.SetOut(printed);
        // Clears saved values such as coins, completed levels and best score, so no test sees what
        // an earlier one saved.
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.Start(0);
    }

    /// <summary>
    /// Passes each line, in order, to Program.Command. The forms used here are "Object Method
    /// args", "wait seconds", "type letters" and "show".
    /// </summary>
    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Command(line);
        }
    }

    private static void Level(int index)
    {
        // Loads the scene by build index, then runs one frame so the checks that follow see the
        // new scene's objects.
        SceneManager.LoadScene(index);
        Engine.Frame();
    }

    /// <summary>
    /// GameObject.Find returns null for inactive objects, so Assert.Null on this result means the
    /// object is hidden.
    /// </summary>
    private static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Throws when the object is hidden, because Find then returns null.
    /// </summary>
    private static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Joins the child text of each input box in array order. With three boxes holding "K", "-" and
    /// "-", the result is "K--". An empty box array gives "".
    /// </summary>
    private static string Boxes()
    {
        string letters = "";
        foreach (GameObject box in UIManager.Instance.inputBox)
        {
            letters += box.GetComponentInChildren<Text>().text;
        }
        return letters;
    }

    /// <summary>
    /// Lists the names of the active entries of gameScreen, in array order and separated by commas.
    /// It returns "" when none is active, and the tests compare whole screen sets with this string.
    /// </summary>
    private static string Shown()
    {
        GameObject[] shown = Array.FindAll(UIManager.Instance.gameScreen, delegate(GameObject screen) { return screen.activeSelf; });
        return string.Join(",", Array.ConvertAll(shown, delegate(GameObject screen) { return screen.name; }));
    }

    /// <summary>
    /// The order is fixed: SoundManager, then BGAudioSource, then StartGame.
    /// </summary>
    private static float[] Volumes()
    {
        return new float[] { Find("SoundManager").GetComponent<AudioSource>().volume, Find("BGAudioSource").GetComponent<AudioSource>().volume, Find("StartGame").GetComponent<AudioSource>().volume };
    }

    /// <summary>
    /// With soundCheck false before the menu loads, all three sources start at volume 0 and the
    /// sound button shows the off sprite.
    /// </summary>
    [Fact]
    public void MenuOpensWithSavedSoundState()
    {
        SoundManager.Instance.soundCheck = false;
        Level(0);
        Assert.Equal(new float[] { 0, 0, 0 }, Volumes());
        Assert.Equal("SoundOff", Find("SoundButton").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SoundToggleHoldsIntoLevelsAndBack()
    {
        // The first toggle mutes the menu. In a level the click sound still plays, at volume 0,
        // and the mute holds after returning to the menu. A second toggle turns sound back on.
        Run("StartGame Disable_Sound");
        Assert.Equal(new float[] { 0, 0, 0 }, Volumes());
        Level(1);
        // ShowLevelSelMenu loads the menu; the 0.1 s wait lets that load finish before the checks.
        Run("UIManager Write_Btn_Clicked", "UIManager ShowLevelSelMenu", "wait 0.1");
        Assert.Contains("sound: click, volume 0", printed.ToString());
        Assert.Equal("SoundOff", Find("SoundButton").GetComponent<Image>().sprite.name);
        Run("StartGame Disable_Sound");
        Assert.True(SoundManager.Instance.soundCheck);
        Assert.Equal(new float[] { 1, 1, 1 }, Volumes());
        Assert.Equal("SoundOn", Find("SoundButton").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PlayLoadsTheSavedLevelAfterFourSeconds()
    {
        // Start_Game shows the loading screen and changes scene between 3.9 s and 4.1 s.
        Run("StartGame Start_Game", "wait 3.9");
        Assert.Contains("sound: click", printed.ToString());
        Assert.True(Find("LoadingScreen").activeSelf);
        Run("wait 0.2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // The saved CompletedLevels value picks the build index: 2 loads scene 2. With the value
        // cleared, scene 1 loaded.
        PlayerPrefs.SetInt("CompletedLevels", 2);
        Run("UIManager ShowLevelSelMenu", "wait 0.1", "StartGame Start_Game", "wait 4.1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void QuitPromptAsksForAnAd()
    {
        // Quit opens the quit menu and shows an ad, No hides the menu again, and Yes prints "quit"
        // as the last output.
        Run("StartGame Quit");
        Assert.True(Find("QuitMenu").activeSelf);
        Assert.Contains("ad shown", printed.ToString());
        Run("StartGame No");
        Assert.Null(Find("QuitMenu"));
        Run("StartGame Yes");
        Assert.EndsWith("quit\n", printed.ToString());
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Run("StartGame Rate_Us");
        Assert.Contains("open URL: https://play.google.com/store/apps/details", printed.ToString());
    }

    [Fact]
    public void LevelOpensAndHidesTheCompletedMenu()
    {
        // completedMenu lives on the object that persists across scenes, so it is set active
        // before the load to show that the level hides it.
        DontDestroy.Instance.completedMenu.SetActive(true);
        Level(1);
        // The UIManager in the loaded scene is the one that Instance refers to.
        Assert.Same(Find("UIManager").GetComponent<UIManager>(), UIManager.Instance);
        Assert.False(DontDestroy.Instance.completedMenu.activeSelf);
    }

    [Fact]
    public void PanelsGrowFromTheirButtonsAndFoldAway()
    {
        Level(1);
        // After the 0.6 s animation the text panel reaches (540, 700, 0) and its button is hidden.
        // Opening the question panel then closes the text panel and brings its button back.
        Run("UIManager Write_Btn_Clicked", "wait 0.6");
        Assert.Equal(new Vector3(540, 700, 0), Find("TextBox").transform.position);
        Assert.Null(Find("WriteBtn"));
        Run("UIManager ShowQuestion_Btn_Clicked", "wait 0.6");
        Assert.Equal(new Vector3(540, 700, 0), Find("Question").transform.position);
        Assert.Equal(new Vector3(1, 1, 0), Find("Question").transform.localScale);
        Assert.Null(Find("TextBox"));
        Assert.NotNull(Find("WriteBtn"));
        // Cross is ignored while the level is completed, and closes the question panel once it is
        // not.
        UIManager.Instance.levelCompleted = true;
        Run("UIManager Cross_Btn_Clicked", "wait 0.6");
        Assert.NotNull(Find("Question"));
        UIManager.Instance.levelCompleted = false;
        Run("UIManager Cross_Btn_Clicked", "wait 0.6");
        Assert.Null(Find("Question"));
        Assert.NotNull(Find("QuestionBtn"));
    }

    [Fact]
    public void HintCostsTwentyCoinsOnce()
    {
        Level(1);
        // With no coins saved, a hint opens the watch-video screen instead of the hint.
        Run("UIManager ShowHint_Btn_Clicked");
        Assert.NotNull(Find("WatchVideoScreen"));
        Assert.Null(Find("Hint"));
        // Trace: 25 coins, the first hint costs 20, leaving 5. The hint is closed and opened
        // again, and the coins stay at 5, so the charge happens once.
        PlayerPrefs.SetInt("_coins", 25);
        Run("UIManager ShowHint_Btn_Clicked", "UIManager Cross_Btn_Clicked", "wait 0.6", "UIManager ShowHint_Btn_Clicked");
        Assert.NotNull(Find("Hint"));
        Assert.Equal("5", TextOf("Coins"));
    }

    [Fact]
    public void WrongAnswerIsClearedAfterASecond()
    {
        Level(1);
        // Three boxes for "KEY". A wrong word stays in the boxes until the 1 s wait clears each
        // one back to "-".
        Run("UIManager Write_Btn_Clicked", "type KEX");
        Assert.Contains("sound: wrong", printed.ToString());
        Assert.Equal("Wrong!!!", TextOf("WrongSplash"));
        Assert.Equal("KEX", Boxes());
        Run("wait 1");
        Assert.Equal("---", Boxes());
    }

    [Fact]
    public void RightAnswerOpensTheDoorAndRewards()
    {
        Level(1);
        // The correct word raises CompletedLevels from the default 1 to 2 at once. Coins reach 35
        // after 1 s, but the ad waits until the door has turned to -40 and the completed menu
        // shows, by 4 s.
        Run("UIManager Write_Btn_Clicked", "type KEY");
        Assert.Contains("sound: correct", printed.ToString());
        Assert.Equal("Correct!!!", TextOf("WrongSplash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CompletedLevels", 1));
        Run("wait 1");
        Assert.Equal("35", TextOf("Coins"));
        Assert.DoesNotContain("ad shown", printed.ToString());
        Run("wait 3");
        Assert.Equal(-40, Find("Door").transform.eulerAngles.y);
        Assert.NotNull(Find("CompletedLevelMenu"));
        Assert.Contains("ad shown", printed.ToString());
    }

    [Fact]
    public void LoadAnswerRevealsOneLetterAtATime()
    {
        Level(1);
        // Each call reveals the next letter of "KEY". Revealed letters are drawn in italic with
        // alpha 0.15.
        Run("UIManager Load_Answer");
        Assert.Equal("K--", Boxes());
        Run("UIManager Load_Answer");
        Assert.Equal("KE-", Boxes());
        Text revealed = UIManager.Instance.inputBox[1].GetComponentInChildren<Text>();
        Assert.Equal(FontStyle.Italic, revealed.fontStyle);
        Assert.Equal(0.15f, revealed.color.a);
    }

    [Fact]
    public void NextLevelAndBackToMenu()
    {
        Level(1);
        // Next loads build index 2 and hides the persistent completed menu.
        DontDestroy.Instance.completedMenu.SetActive(true);
        Run("UIManager Next", "wait 0.1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.False(DontDestroy.Instance.completedMenu.activeSelf);
        Run("UIManager ShowLevelSelMenu", "wait 0.1");
        Assert.NotNull(Find("StartGame"));
    }

    [Fact]
    public void DoorShakesAndTellsItsState()
    {
        Level(1);
        // A click plays the door sound and shows CLOSED. After 1 s the door is back at (540, 1200,
        // 0) and the splash is gone. On a completed level the splash reads OPENED.
        Run("UIManager Door_Clicked");
        Assert.Contains("sound: door", printed.ToString());
        Assert.Equal("CLOSED", TextOf("DoorSplash"));
        Run("wait 1");
        Assert.Equal(new Vector3(540, 1200, 0), Find("Door").transform.position);
        Assert.Null(Find("DoorSplash"));
        UIManager.Instance.levelCompleted = true;
        Run("UIManager Door_Clicked");
        Assert.Equal("OPENED", TextOf("DoorSplash"));
    }

    [Fact]
    public void MoveButtonGoesAFifthOfTheScreenAndBack()
    {
        Level(1);
        // Trace: 540 + 216 = 756, and 216 is a fifth of 1080. The first click also turns the
        // button to 90 degrees on z, and the second click returns it.
        Run("UIManager Move_Btn", "wait 0.4");
        Assert.Equal(new Vector3(756, 500, 0), Find("MoveBtn").transform.position);
        Assert.Equal(90, Find("MoveBtn").transform.eulerAngles.z);
        Run("UIManager Move_Btn", "wait 0.4");
        Assert.Equal(new Vector3(540, 500, 0), Find("MoveBtn").transform.position);
        // In scene 2 the button moves left to 540 - 216 = 324. Once the level is completed, a
        // further click leaves it there.
        Level(2);
        Run("UIManager Move_Btn", "wait 0.4");
        Assert.Equal(324, Find("MoveBtn").transform.position.x);
        UIManager.Instance.levelCompleted = true;
        Run("UIManager Move_Btn", "wait 0.4");
        Assert.Equal(324, Find("MoveBtn").transform.position.x);
    }

    [Fact]
    public void InputButtonWritesOne()
    {
        Level(1);
        Run("UIManager Input_BtnClicked");
        Assert.Equal("1--", Boxes());
    }

    [Fact]
    public void ScreensShowAndHide()
    {
        Level(1);
        // Each step is "command=expected screens". Commands without "wait" are sent to UIManager.
        // The assertion compares the whole step string, so a failure names the step. The first
        // Hide_Btn_Clicked leaves DemoMenu up even after 0.5 s, and the second one hides it.
        string[] steps = { "Show_Game_Start_Screen=GameStartMenu", "Show_Game_On_Screen=GameOnMenu,DemoMenu", "Hide_Btn_Clicked=GameOnMenu,DemoMenu", "wait 0.5=GameOnMenu,DemoMenu", "Hide_Btn_Clicked=GameOnMenu", "Show_Shop_Screen=ShopMenu", "Add_CoinsBtnClicked=ShopMenu,InAppMenu", "Hide_InAppAcreen=ShopMenu", "Back_BtnClicked=GameStartMenu", "Show_GameOver_Screen=GameOverMenu", "Show_Screen RateUsMenu=GameOverMenu,RateUsMenu", "Hide_RateUs=GameOverMenu", "Show_EnviromentSel_Menu=EnviromentSelectionMenu", "Mode_Btn_CLikced=ModeSelectionMenu,EnviromentSelectionMenu", "Hard_Btn_CLikced=DemoMenu,EnviromentSelectionMenu", "Mode_Btn_CLikced=ModeSelectionMenu,EnviromentSelectionMenu", "Easy_Btn_CLikced=DemoMenu,EnviromentSelectionMenu", "Mode_Btn_CLikced=ModeSelectionMenu,EnviromentSelectionMenu", "MS_Hide_Btn_CLikced=DemoMenu,EnviromentSelectionMenu", "Exit_Btn=ExitConfirmationMenu", "No_QuitBtn=GameStartMenu", "Continue=GameOnMenu,DemoMenu", "GameOver=GameOnMenu,DemoMenu", "wait 0.1=GameOnMenu,DemoMenu,ExtraLifeScreen" };
        foreach (string step in steps)
        {
            string command = step.Split('=')[0];
            // Only commands that start with "wait" are sent as they are.
            Run(command.StartsWith("wait") ? command : "UIManager " + command);
            Assert.Equal(step, command + "=" + Shown());
        }
        Assert.NotNull(Find("PauseBtn"));
        // The no-ad popup disappears after 1 s.
        Run("UIManager ShowMessage");
        Assert.NotNull(Find("NoAdPopUp"));
        Run("wait 1");
        Assert.Null(Find("NoAdPopUp"));
    }

    [Fact]
    public void PauseStopsGameTimeAndResumeStartsIt()
    {
        Level(1);
        // The door splash survives a 2 s wait while paused, so its timer runs on game time. After
        // Resume it goes within 1 s.
        Run("UIManager Door_Clicked", "UIManager Pause_Btn_Clicked", "wait 2");
        Assert.Equal("PausedMenu", Shown());
        Assert.NotNull(Find("DoorSplash"));
        Run("UIManager Resume_Btn_Clicked", "wait 1");
        Assert.Equal("GameOnMenu", Shown());
        Assert.Null(Find("DoorSplash"));
    }

    [Fact]
    public void EnvironmentAndModeAreSavedAndPlayed()
    {
        Level(1);
        foreach (int i in new int[] { 1, 2, 0 })
        {
            // Button number i + 1, with argument 0, saves environment index i, makes it the only
            // active environment, closes the pause menu and sets timeScale back to 1.
            Run("UIManager Pause_Btn_Clicked", "UIManager Enviroment_Sel_Btn" + (i + 1) + " 0");
            Assert.Equal(i, PlayerPrefs.GetInt("Selected_Enviroment", -1));
            Assert.Single(UIManager.Instance.enviroments, delegate(GameObject e) { return e.activeSelf; });
            Assert.True(UIManager.Instance.enviroments[i].activeSelf);
            Assert.Equal("GameOnMenu", Shown());
            Assert.Equal(1f, Time.timeScale);
        }
        // Each step is "method savedMode screens": Hard saves 2 and opens HardSelectedMenu, Mediam
        // saves 1, Easy saves 0, and Play_Hard saves 2 and returns to the game screen.
        foreach (string step in new string[] { "Hard_BtnClicked 2 HardSelectedMenu", "Mediam_BtnClicked 1 GameOnMenu", "Easy_BtnClicked 0 GameOnMenu", "Play_Hard 2 GameOnMenu" })
        {
            string[] parts = step.Split(' ');
            Run("UIManager " + parts[0]);
            Assert.Equal(parts[0] + " " + parts[1] + " " + parts[2], parts[0] + " " + PlayerPrefs.GetInt("Game_Mode", -1) + " " + Shown());
        }
    }

    [Fact]
    public void LivesAndBallsAreShown()
    {
        Level(1);
        // Buying extra lives from the shop shows 3 and returns to the game screen. Reset_UI sets
        // lives to 5 and score to 0.
        Run("UIManager Show_Shop_Screen", "UIManager Get_Extra_Lives");
        Assert.Equal("3", TextOf("Lives"));
        Assert.Equal("GameOnMenu", Shown());
        Run("UIManager AddScore", "UIManager Reset_UI");
        Assert.Equal("5", TextOf("Lives"));
        Assert.Equal(0, UIManager.Instance.scoreInt);
        Run("UIManager Show_Shop_Screen", "UIManager GetExtraBalls", "UIManager Update_RemainBalls");
        Assert.Equal("3", TextOf("Balls"));
        Assert.Equal("GameOnMenu", Shown());
    }

    [Fact]
    public void BestScoreOnlyRises()
    {
        Level(1);
        // Two points make the score 2 and save 2 as the best. With the best set to 5, a score of 3
        // leaves it at 5.
        Run("UIManager AddScore", "UIManager AddScore");
        Assert.Equal("2", TextOf("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("targets_Max_Score", 0));
        PlayerPrefs.SetInt("targets_Max_Score", 5);
        Run("UIManager AddScore");
        Assert.Equal("3", TextOf("Score"));
        Assert.Equal(5, PlayerPrefs.GetInt("targets_Max_Score", 0));
    }

    [Fact]
    public void DiamondsAreCountedAndShown()
    {
        Level(1);
        // The false flag updates the diamond text at once. The true flag saves the count but
        // leaves the text at 8 until Update_Diamond_Text shows 10.
        Run("UIManager CoinCollected 3 false");
        Assert.Equal("8", TextOf("Diamonds"));
        Run("UIManager CoinCollected 2 true");
        Assert.Equal(10, PlayerPrefs.GetInt("Target_Collected_Diamond", 0));
        Assert.Equal("8", TextOf("Diamonds"));
        Run("UIManager Update_Diamond_Text");
        Assert.Equal("10", TextOf("Diamonds"));
        // Trace: the saved total starts at 10, the collect adds 100, and the two deductions take
        // off 100 between them, ending at 10.
        Run("UIManager Deduct_Amount", "UIManager CoinCollected 100 false", "UIManager Deduct_Amount");
        Assert.Equal(10, PlayerPrefs.GetInt("Target_Collected_Diamond", 0));
    }

    [Fact]
    public void LinksOpenTheirPagesAndYesQuits()
    {
        Level(1);
        Run("UIManager Rate_USBtnClicked", "UIManager FB_BtnClicked", "UIManager Insta_BtnClicked", "UIManager Twitter_BtnClicked", "UIManager Yes_QuitBtn");
        string[] lines = printed.ToString().Split('\n');
        // The six entries are the last five printed lines plus the empty string after the final
        // newline, taken with the range ^6.. .
        Assert.Equal(new string[] { "open URL: https://play.google.com/store/apps/details?id=com.example.wordpuzzle", "open URL: https://m.facebook.com/examplestudio/", "open URL: https://www.instagram.com/examplestudio/", "open URL: https://mobile.twitter.com/examplestudio", "quit", "" }, lines[^6..]);
    }

    [Fact]
    public void LevelNumberShowsTheGivenText()
    {
        Level(1);
        // The given argument becomes the level number text unchanged.
        Run("UIManager UpdateLevelNo 7");
        Assert.Equal("7", TextOf("LevelNo"));
    }

    [Fact]
    public void ProgressIsSavedOnlyForwardAndBelowTheLastLevel()
    {
        // Completing scene 2 with CompletedLevels at 2 leaves the value at 2. Completing scene 1
        // with the value at 3 keeps 3, so the value never goes down.
        PlayerPrefs.SetInt("CompletedLevels", 2);
        Level(2);
        Run("UIManager Write_Btn_Clicked", "type PUSH");
        Assert.Contains("Correct!!!", TextOf("WrongSplash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CompletedLevels", 1));
        PlayerPrefs.SetInt("CompletedLevels", 3);
        Level(1);
        Run("UIManager Write_Btn_Clicked", "type KEY");
        Assert.Equal(3, PlayerPrefs.GetInt("CompletedLevels", 1));
    }

    [Fact]
    public void OneWrongLetterOrNoBoxesIsWrong()
    {
        Level(1);
        // Two of three letters matching still counts as wrong. An empty box array also gives Wrong
        // and never plays the correct sound.
        Run("UIManager Write_Btn_Clicked", "type XEY");
        Assert.Equal("Wrong!!!", TextOf("WrongSplash"));
        UIManager.Instance.inputBox = new GameObject[0];
        Run("wait 1", "UIManager Adjust_InputBox");
        Assert.Equal("Wrong!!!", TextOf("WrongSplash"));
        Assert.DoesNotContain("sound: correct", printed.ToString());
    }

    [Fact]
    public void ClearBoxesShowsRevealedLettersAndReactivatesTheFirst()
    {
        Level(1);
        Run("UIManager Write_Btn_Clicked", "type KE");
        // DontDestroy.index is set to 2. Clear_Boxes then keeps the first two letters, makes the
        // first box active again and puts the third box back to normal style.
        DontDestroy.Instance.index = 2;
        Run("UIManager Clear_Boxes");
        Assert.Equal("KE-", Boxes());
        Assert.True(UIManager.Instance.inputBox[0].GetComponent<InputBox>().isActive);
        Assert.Equal(FontStyle.Normal, UIManager.Instance.inputBox[2].GetComponentInChildren<Text>().fontStyle);
    }

    [Fact]
    public void EachLetterGoesIntoTheFirstActiveBoxOnly()
    {
        Level(1);
        Run("UIManager Write_Btn_Clicked", "type K");
        Assert.Equal("K--", Boxes());
        // After Clear_Boxes, typing starts again at the first box, and each next letter fills the
        // next box.
        Run("type E", "UIManager Clear_Boxes", "type A");
        Assert.Equal("A--", Boxes());
        Run("type B");
        Assert.Equal("AB-", Boxes());
    }

    [Fact]
    public void OnlyScreenWithUnknownNameAndOutOfRangeEnvironmentHideAll()
    {
        Level(1);
        // An unknown screen name hides every screen. A saved environment index of 3 activates none
        // of the environments.
        UIManager.Instance.Show_Only_Screen("NoSuchMenu");
        Assert.Equal("", Shown());
        PlayerPrefs.SetInt("Selected_Enviroment", 3);
        Run("UIManager OnPlayButtonClick");
        Assert.DoesNotContain(UIManager.Instance.enviroments, delegate(GameObject e) { return e.activeSelf; });
    }

    [Fact]
    public void MenuLoadedAgainKeepsOneOfEachManager()
    {
        Level(1);
        // After returning to the menu, "show" output is checked for exactly one line for each
        // persistent manager, so loading the menu again does not duplicate them.
        Run("UIManager ShowLevelSelMenu", "wait 0.1");
        printed.GetStringBuilder().Clear();
        Run("show");
        string shown = printed.ToString();
        foreach (string manager in new string[] { "SoundManager", "AdsCallerManager", "DontDestroy" })
        {
            Assert.Single(shown.Split('\n'), delegate(string line) { return line.StartsWith(manager + " "); });
        }
    }
}
