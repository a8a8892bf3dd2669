/*
 * Builds the game's scenes in code and registers them with Engine under build indexes 0 to 2, so a
 * scene load or Engine.Start runs the matching builder. Menu makes the managers that outlive scene
 * loads and the start screen. Level makes one riddle level from its answer letters, question, hint
 * and door direction. Make and Label are the shared helpers for every object. Scripts read these
 * fields in Awake and Start, which Engine calls only after the builder returns, so every field is
 * filled by then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with their fields set as a Unity scene would set them. Art
/// and sounds are blank placeholders with names.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Scene 0 is the menu. Each level's build index matches the number it shows, and maxLevel
        // below is the last of them.
        Engine.Register(0, Menu);
        Engine.Register(1, delegate { Level("1", new string[] { "K", "E", "Y" }, "What opens a lock?", "It hangs on a ring.", true); });
        Engine.Register(2, delegate { Level("2", new string[] { "P", "U", "S", "H" }, "The door will not pull. So...?", "The opposite of pull.", false); });
    }

    private static void Menu()
    {
        // When scene 0 loads again, these managers are built anew. Each new copy's Awake finds the
        // kept instance and destroys itself along with its children.
        GameObject sound = Make("SoundManager", null, 0, 0, true);
        sound.tag = "SoundManager";
        // SoundManager plays through GetComponent<AudioSource>(), which finds this source on its
        // own object, not the background source on the child.
        sound.AddComponent<AudioSource>();
        Make("BGAudioSource", sound, 0, 0, true).AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.clickSound = new AudioClip { name = "click" };
        soundManager.correctSound = new AudioClip { name = "correct" };
        soundManager.wrongSound = new AudioClip { name = "wrong" };
        soundManager.doorSound = new AudioClip { name = "door" };

        Make("AdsCallerManager", null, 0, 0, true).AddComponent<AdsCallerManager>();

        GameObject keep = Make("DontDestroy", null, 0, 0, true);
        DontDestroy dontDestroy = keep.AddComponent<DontDestroy>();
        GameObject canvas = Make("Canvas", keep, 540, 960, true);
        dontDestroy.completedMenu = Make("CompletedLevelMenu", canvas, 540, 960, false);
        // Left empty because DontDestroy.Start writes the stored coins into it, or 5 when none are
        // saved.
        dontDestroy.coinsText = Label("Coins", canvas, 980, 1850, "", true);
        dontDestroy.watchVideoScreen = Make("WatchVideoScreen", canvas, 540, 960, false);
        dontDestroy.doorSplash = Label("DoorSplash", canvas, 0, 0, "", false).gameObject;
        dontDestroy.maxLevel = 2;

        GameObject menu = Make("StartGame", null, 540, 960, true);
        StartGame startGame = menu.AddComponent<StartGame>();
        startGame.audioSources = menu.AddComponent<AudioSource>();
        startGame.soundBtn = Make("SoundButton", menu, 980, 1800, true).AddComponent<Image>();
        startGame.soundOn = new Sprite { name = "SoundOn" };
        startGame.soundOff = new Sprite { name = "SoundOff" };
        startGame.quitMenu = Make("QuitMenu", menu, 540, 960, false);
        startGame.loadingScreen = Make("LoadingScreen", menu, 540, 960, false);
    }

    private static void Level(string number, string[] answer, string question, string hint, bool moveRight)
    {
        GameObject level = Make("UIManager", null, 540, 960, true);
        UIManager ui = level.AddComponent<UIManager>();
        ui.answer = answer;
        ui.moveRight = moveRight;
        ui.Rotate = moveRight;
        ui.rotateTo = 90;
        ui.door = Make("Door", level, 540, 1200, true);
        ui.writeBtn = Make("WriteBtn", level, 200, 300, true);
        ui.textBox = Make("TextBox", level, 540, 700, false);
        // There is one box per answer letter, so KEY gets three boxes and PUSH gets four.
        ui.inputBox = new GameObject[answer.Length];
        for (int i = 0; i < answer.Length; i++)
        {
            // Boxes sit 150 apart from x=300, so KEY's are at 300, 450 and 600. Their parent,
            // TextBox, starts inactive, so no box reads input until TextBox is shown.
            ui.inputBox[i] = Make("InputBox", ui.textBox, 300 + 150 * i, 700, true);
            // Only the first box starts active, so the first typed letter lands there.
            ui.inputBox[i].AddComponent<InputBox>().isActive = i == 0;
            // InputBox writes into this child's Text, the first one GetComponentInChildren
            // reaches.
            Label("Text", ui.inputBox[i], 300 + 150 * i, 700, "-", true);
        }
        ui.QuestionBtn = Make("QuestionBtn", level, 540, 300, true);
        ui.question = Label("Question", level, 540, 700, question, false).gameObject;
        ui.hintBtn = Make("HintBtn", level, 880, 300, true);
        ui.hint = Label("Hint", level, 540, 700, hint, false).gameObject;
        ui.movebtn = Make("MoveBtn", level, 540, 500, true);
        ui.wrongSplash = Label("WrongSplash", level, 540, 960, "", false).gameObject;

        string[] screens = { "GameOnMenu", "GameStartMenu", "DemoMenu", "PausedMenu", "ModeSelectionMenu", "ShopMenu", "InAppMenu", "ExitConfirmationMenu", "GameOverMenu", "ExtraLifeScreen", "RateUsMenu", "EnviromentSelectionMenu", "HardSelectedMenu" };
        ui.gameScreen = new GameObject[screens.Length];
        for (int i = 0; i < screens.Length; i++)
        {
            // Only GameOnMenu, the first of the thirteen screens, starts active.
            ui.gameScreen[i] = Make(screens[i], level, 540, 960, i == 0);
        }
        ui.enviroments = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.enviroments[i] = Make("Enviroment" + (i + 1), level, 540, 960, i == 0);
        }
        ui.lifeTxt = Label("Lives", level, 100, 1850, "5", true);
        ui.remainBallsTxt = Label("Balls", level, 250, 1850, "5", true);
        ui.gameOnScoreText = Label("Score", level, 400, 1850, "0", true);
        ui.levelNoTxt = Label("LevelNo", level, 540, 1850, number, true);
        ui.DiamondsTxt = new Text[] { Label("Diamonds", level, 700, 1850, "5", true) };
        ui.pauseBtn = Make("PauseBtn", level, 980, 1700, true).AddComponent<Image>();
        ui.noAdPopUp = Make("NoAdPopUp", level, 540, 960, false);
    }

    private static GameObject Make(string name, GameObject parent, float x, float y, bool active)
    {
        // Each object joins Engine.objects when constructed. An object without a parent is a root,
        // which the next scene load destroys unless DontDestroyOnLoad marked it.
        GameObject go = new GameObject(name);
        go.transform.position = new Vector2(x, y);
        go.transform.SetParent(parent == null ? null : parent.transform);
        // Activity is set last. Inactive objects still get Awake and Start from the scene loader,
        // but they get no Update.
        go.SetActive(active);
        return go;
    }

    private static Text Label(string name, GameObject parent, float x, float y, string text, bool active)
    {
        // Returns the Text, not its object, so callers that store a GameObject take .gameObject.
        Text label = Make(name, parent, x, y, active).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
