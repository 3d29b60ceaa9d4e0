// The host: plays Unity's part for the game and no more. It builds each scene's objects as the
// scene would hold them (names, tags, layers, colliders, child order, the scripts' public fields),
// registers the scenes and the basketball prefab with the engine stand-in, loads HomePage, then runs
// the player loop on typed commands, one a line: tap, swipe, key, wait, show, ios, quit.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Takes the save folder from BASKETBALL_DATA, or a .basketball folder in the user's home when
    /// that variable is not set. It boots the game and runs 1.5 seconds of play before the first
    /// prompt, then gives each input line to Execute.
    /// </summary>
    static void Main()
    {
        string data = Environment.GetEnvironmentVariable("BASKETBALL_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".basketball");
        Boot(data);
        Engine.Run(1.5f);
        Console.WriteLine("ready: tap <Button> | swipe x1 y1 x2 y2 seconds | key Escape|F12 | wait seconds | show | ios | quit");
        string line;
        // The empty body is intended: the work is in the condition. The loop ends at end of input,
        // where ReadLine gives null, or as soon as Execute returns false.
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
    }

    /// <summary>A fresh start of the game: Android, PlayerPrefs in the folder, the three scenes and the prefab, HomePage loaded.</summary>
    public static void Boot(string dataPath)
    {
        // Everything below runs after Reset. The platform and persistentDataPath are set before
        // any level loads, so scripts started by LoadLevel already see Android and the given
        // folder.
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = dataPath;
        // The scene builders are passed as methods and are not called here.
        Engine.AddLevel("HomePage", HomePage);
        Engine.AddLevel("Scene1", Scene1);
        Engine.AddLevel("Scene2", Scene2);
        // The prefab is a ball of radius 0.12 with a shoot clip on its BasketballDestory. It is
        // registered under ResourcePath.basketball.
        var prefab = Ball("basketball", 0.12f).gameObject;
        prefab.AddComponent<BasketballDestory>().shootClip = Clip("shoot");
        Engine.AddPrefab(ResourcePath.basketball, prefab);
        Engine.LoadLevel("HomePage");
    }

    /// <summary>Runs one command; false when the run is over.</summary>
    public static bool Execute(string line)
    {
        // Repeated spaces are dropped. A blank line gives an empty array, so FirstOrDefault is
        // null and case null does nothing. For example, "swipe 100 200 100 600 0.3" gives a[1] to
        // a[5] for the two points and the time.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // float.Parse throws on text that is not a number, and a[i] throws when the argument is
        // missing. Either exception leaves Execute without stepping.
        float F(int i) => float.Parse(a[i]);
        switch (a.FirstOrDefault())
        {
            case null: break;
            case "tap": Tap(a[1]); break;
            case "swipe": Swipe(F(1), F(2), F(3), F(4), F(5)); break;
            // The press is followed by one Step so the scripts can see the key. Enum.Parse throws
            // on a name that is not a KeyCode.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(a[1])); Engine.Step(); break;
            case "wait": Engine.Run(F(1)); break;
            case "show": Console.Write(Screen()); break;
            case "ios": Ios(); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        // Gives false once Engine.quit has been set during the steps above, which ends Main's
        // loop.
        return !Engine.quit;
    }

    /// <summary>NGUI's click: the active button of that name gets OnClick.</summary>
    static void Tap(string name)
    {
        // FindObjectsOfType lists only components on active objects, so a button under a hidden
        // panel is not found. The first match in scene order wins. For example, HomePage has an
        // ExitBtn under both TitleList and HighScore: only the one on the active panel is found,
        // and TitleList's if both are active.
        var button = Object.FindObjectsOfType<UIButtonMessage>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null) Console.WriteLine("no active button " + name);
        else button.gameObject.SendMessage("OnClick");
        // This Step runs even when no button matched, so every tap costs one step.
        Engine.Step();
    }

    /// <summary>Press, drag in a straight line, release: the release comes the given seconds after the press.</summary>
    static void Swipe(float x1, float y1, float x2, float y2, float seconds)
    {
        // The swipe takes seconds divided by deltaTime steps, rounded, and never fewer than 1.
        // With a deltaTime of 0.02, 0.3 seconds gives 15 steps; 0 seconds gives 1.
        int frames = Math.Max(1, Mathf.RoundToInt(seconds / Time.deltaTime));
        for (int i = 0; i < frames; i++)
        {
            // Step i is pressed at i/frames of the way. With frames 4 and x going from 0 to 100,
            // the pressed x values are 0, 25, 50 and 75. The end point 100 arrives only with the
            // release below.
            Input.SetMouse(true, new Vector3(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames, 0));
            Engine.Step();
        }
        // The release is one more Step, so a swipe always takes frames + 1 steps.
        Input.SetMouse(false, new Vector3(x2, y2, 0));
        Engine.Step();
    }

    /// <summary>What the screen shows: each active label (colour when not white), sprite and 3D text.</summary>
    public static string Screen()
    {
        // Builds the path by walking up the parents, for example "UI
        // Root/HomePage/SoundBtn/Label".
        string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
        // Labels with empty text are left out, but every active sprite is listed, even one with an
        // empty name. All labels come first, then sprites, then 3D texts, each group in scene
        // order. A colour is added only when it is not white.
        var lines = Object.FindObjectsOfType<UILabel>().Where(l => l.text != "")
            .Select(l => Path(l.transform) + ": " + l.text + (l.color == Color.white ? "" : " " + l.color))
            .Concat(Object.FindObjectsOfType<UISprite>().Select(s => Path(s.transform) + ": [" + s.spriteName + "]"))
            .Concat(Object.FindObjectsOfType<TextMesh>().Select(t => Path(t.transform) + ": " + t.text + (t.color == Color.white ? "" : " " + t.color)));
        // Every entry ends with a newline, and no entries give an empty string.
        return string.Join("", lines.Select(l => l + "\n"));
    }

    /// <summary>The iOS bridge (GoogleAdmobView, iOSTools) as on an iPhone, through the native stand-in.</summary>
    static void Ios()
    {
        // Saves the platform, switches to IPhonePlayer so that iOSTools and GoogleAdmobView take
        // their iPhone path, then puts the saved platform back.
        RuntimePlatform platform = Application.platform;
        Application.platform = RuntimePlatform.IPhonePlayer;
        Console.WriteLine("model: " + iOSTools.GetDevicesModel());
        Console.WriteLine("language: " + iOSTools.GetLanguage());
        GoogleAdmobView.showAdmob();
        GoogleAdmobView.hideAdmob();
        Application.platform = platform;
    }

    // ---- the scene's building blocks ----

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        // With worldPositionStays false, the new object's default local values are kept, so it
        // sits at its parent's origin. A null parent makes it a root. An active object under a
        // hidden parent still does not show.
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static GameObject Label(string name, Transform parent, string text = "", bool active = true)
    {
        var go = Make(name, parent, active);
        // The default empty text keeps the label out of Screen until a script sets its text.
        go.AddComponent<UILabel>().text = text;
        return go;
    }

    static GameObject Sprite(string name, Transform parent, string sprite, bool active = true)
    {
        var go = Make(name, parent, active);
        go.AddComponent<UISprite>().spriteName = sprite;
        return go;
    }

    /// <summary>Its icon as child 0 and its label as child 1; a tap sends UIActive to the target.</summary>
    static GameObject Button(string name, Transform parent, GameObject target, string icon, bool active = true)
    {
        var go = Make(name, parent, active);
        Sprite("Icon", go.transform, icon);
        Label("Label", go.transform);
        go.AddComponent<UIButton>();
        var message = go.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = "UIActive";
        return go;
    }

    /// <summary>
    /// Rows are named Item1 to ItemN. Each row holds one label per cell name, in the given order,
    /// so cell k is child k. For example, Rows(4, p, "Name", "Value") makes Item1 to Item4, each
    /// with Name at child 0 and Value at child 1.
    /// </summary>
    static GameObject[] Rows(int count, Transform parent, params string[] cells) =>
        Enumerable.Range(1, count).Select(i =>
        {
            var row = Make("Item" + i, parent);
            foreach (string cell in cells) Label(cell, row.transform);
            return row;
        }).ToArray();

    static GameObject Panel(string name, Transform parent, float scale)
    {
        // A panel starts hidden, at the given uniform scale.
        var go = Make(name, parent, false);
        go.transform.localScale = new Vector3(scale, scale, scale);
        return go;
    }

    static GameObject MainCamera(Vector3 position)
    {
        // Tagged MainCamera so that it can be found by tag. It is a root object with a Camera and
        // an AudioSource.
        var go = Make("Main Camera", null);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        go.AddComponent<AudioSource>();
        go.transform.position = position;
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The collider is added before T and the object is placed first, so T can find both from the
    /// start. The method returns the T component, not the object.
    /// </summary>
    static T Box<T>(string name, Transform parent, Vector3 position, Vector3 size, bool trigger) where T : Component, new()
    {
        var go = Make(name, parent);
        go.transform.localPosition = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go.AddComponent<T>();
    }

    /// <summary>A ball: a sphere with a frozen rigidbody, tagged basketball.</summary>
    static Rigidbody Ball(string name, float radius)
    {
        // A root object; a prefab or rack ball has no parent.
        var go = new GameObject(name) { tag = "basketball" };
        go.AddComponent<SphereCollider>().radius = radius;
        go.AddComponent<Renderer>();
        go.AddComponent<AudioSource>();
        var body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        // No gravity and every axis frozen: the same resting state that ToulanBasketball restores
        // when a ball returns to the rack.
        body.constraints = RigidbodyConstraints.FreezeAll;
        return body;
    }

    /// <summary>
    /// The hoop under its object: the rim, IntoHuan above it (arms Into), Into below it (counts the
    /// goal, off until armed), the net and OutTrigger below the net. Sizes are the hoop's radius r times
    /// fixed ratios; `lead` shifts Into and OutTrigger the way the ball travels.
    /// </summary>
    static void Hoop<TRim>(Transform hoop, float r, float lead, Quaternion rimRotation) where TRim : Component, new()
    {
        // The rim is a solid, flat box, 2r wide and r/12 thick. In Scene1 (r 0.12, lead 0.05),
        // IntoHuan sits at (0, 0.078, -0.05) with size 0.204 by 0.108, and Into at (0, -0.066,
        // 0.05) with size 0.174 by 0.054.
        Box<TRim>("LanHuan", hoop, Vector3.zero, new Vector3(2 * r, r / 12, 2 * r), false).transform.localRotation = rimRotation;
        Box<IntoHuan>("IntoHuan", hoop, new Vector3(0, 0.65f * r, -lead), new Vector3(1.7f * r, 0.9f * r, 1.7f * r), true);
        var net = Make("Net", hoop);
        // Sixteen vertices: 8 on a ring of radius r at the rim's height, at 45 degree steps, and 8
        // on a ring of 0.6r, 1.5r lower. Vertex i + 8 lies under vertex i. BasketballTrigger.Start
        // takes these as the rest shape.
        net.AddComponent<MeshFilter>().mesh.vertices = Enumerable.Range(0, 16).Select(i => new Vector3(
            (i < 8 ? r : 0.6f * r) * (float)Math.Cos(i * Math.PI / 4), i < 8 ? 0 : -1.5f * r, (i < 8 ? r : 0.6f * r) * (float)Math.Sin(i * Math.PI / 4))).ToArray();
        var into = Box<BasketballTrigger>("Into", hoop, new Vector3(0, -0.55f * r, lead), new Vector3(1.45f * r, 0.45f * r, 1.45f * r), true);
        into.netObject = net;
        // Starts disabled. BasketballTrigger disables it again each time a ball leaves it.
        into.GetComponent<BoxCollider>().enabled = false;
        // OutTrigger gets the same net as Into. With r 0.12 and lead 0.05 it sits at (0, -0.234,
        // 0.12) with size 0.312 by 0.054.
        Box<OutTrigger>("OutTrigger", hoop, new Vector3(0, -1.95f * r, 2.4f * lead), new Vector3(2.6f * r, 0.45f * r, 2.6f * r), true).netObject = net;
    }

    /// <summary>The pause panel, the same in both games.</summary>
    static GameObject Pause(Transform root, GameObject page)
    {
        // PauseUI gets the game page as pageObj. Its three buttons send UIActive to the pause
        // panel itself.
        var pause = Panel("PausePanel", root, 0.1f);
        var ui = pause.AddComponent<PauseUI>();
        ui.pageObj = page;
        ui.resumeBtn = Button("Resume", pause.transform, pause, "btn_resume");
        ui.replayBtn = Button("Replay", pause.transform, pause, "btn_replay");
        ui.exitBtn = Button("Exit", pause.transform, pause, "btn_exit");
        return pause;
    }

    // ---- the scenes ----

    static void HomePage()
    {
        var camera = MainCamera(Vector3.zero);
        // InitObj is a root object whose AudioSource HomePageUI receives as initObj.
        var music = Make("InitObj", null);
        music.AddComponent<AudioSource>();
        var root = Make("UI Root", null).transform;
        var home = Make("HomePage", root);
        var ui = home.AddComponent<HomePageUI>();
        ui.mCamera = camera;
        ui.initObj = music;
        ui.soundBtn = Button("SoundBtn", home.transform, home, "soundOff");
        ui.title = Make("Title", home.transform);
        Sprite("Icon", ui.title.transform, "titleBg");
        Label("Label", ui.title.transform);
        ui.cup = Sprite("Cup", home.transform, "cup");
        ui.cupCount = Label("CupCount", home.transform);
        ui.highScoreBtn = Button("HighScoreBtn", home.transform, home, "btn_rankings");
        ui.toulanjiBtn = Button("ToulanjiBtn", home.transform, home, "btn_race");
        ui.threePointBtn = Button("ThreePointBtn", home.transform, home, "btn_threepoint");
        ui.playToComputer = Button("PlayToComputerBtn", home.transform, home, "btn_vs_ai");
        ui.playToPlay = Button("PlayToPlayBtn", home.transform, home, "btn_vs_player");
        ui.titleBtn = Button("TitleBtn", home.transform, home, "btn_epithets");
        // Off screen until the menu tweens in; the contest buttons wait at x = -558.75.
        foreach (var go in new[] { ui.soundBtn, ui.title, ui.cup, ui.cupCount, ui.highScoreBtn, ui.toulanjiBtn, ui.threePointBtn, ui.titleBtn })
            go.transform.localPosition = new Vector3(-700, 0, 0);
        ui.playToComputer.transform.localPosition = new Vector3(-558.75f, -381.19f, 0);
        ui.playToPlay.transform.localPosition = new Vector3(-558.75f, -435.7f, 0);

        // TitleList has six rows, each with a name label and a count label.
        var titles = Panel("TitleList", root, 0.01f);
        ui.titleBgObj = titles;
        ui.titlelist_text = Label("TitleText", titles.transform);
        ui.titlelist_cup = Label("CupText", titles.transform);
        ui.titleItemObjs = Rows(6, titles.transform, "name", "count");
        // Its close button targets home, not the panel, so HomePageUI handles it. HighScore's
        // buttons instead target their own panel.
        Button("ExitBtn", titles.transform, home, "btn_close");

        var high = Panel("HighScore", root, 0.01f);
        var rankings = high.AddComponent<HighScoreUI>();
        ui.highScoreLocal = high;
        rankings.homepageObj = home;
        rankings.titleText = Label("TitleText", high.transform);
        rankings.seqText = Label("SeqText", high.transform);
        rankings.nameText = Label("NameText", high.transform);
        rankings.shootText = Label("ShootText", high.transform);
        rankings.ratioText = Label("RatioText", high.transform);
        rankings.highscoreText = Label("HighScoreText", high.transform);
        // Ten rows, each with four labels: name, count, hitratio and highscore.
        rankings.items = Rows(10, high.transform, "name", "count", "hitratio", "highscore");
        rankings.clearBtn = Button("ClearBtn", high.transform, high, "btn_clear");
        Button("ExitBtn", high.transform, high, "btn_close");
    }

    /// <summary>The arcade machine: camera at (0, 0, -2) looking along z, three rack balls, the hoop at (0, 0.7, 0.909) on the net that sweeps.</summary>
    static void Scene1()
    {
        var camera = MainCamera(new Vector3(0, 0, -2));
        var manager = Make("BallManager", null);
        // Tagged BallManager so that scripts can find this object by tag.
        manager.tag = "BallManager";
        manager.AddComponent<AudioSource>();
        var shoot = manager.AddComponent<ToulanjiShoot>();
        shoot.timeupClip = Clip("tick");
        shoot.timeuprenshengClip = Clip("timeup");
        shoot.startTimeClip = Clip("start");
        shoot.netObj = Make("Toulanwang", null);
        shoot.netObj.transform.position = new Vector3(0, 0.7f, 0.909f);
        // The hoop is built under the net object at (0, 0.7, 0.909). A lead of 0.05 moves Into and
        // OutTrigger toward +z and IntoHuan toward -z.
        Hoop<ToulanjiLanHuan>(shoot.netObj.transform, 0.12f, 0.05f, Quaternion.identity);
        // Three rack balls, Basketball1 to Basketball3, at x -0.1, 0 and 0.1, on layer 10. Each
        // ToulanBasketball records its starting position in Start as its rack position.
        shoot.basketObjs = new[] { -0.1f, 0f, 0.1f }.Select((x, i) =>
        {
            var ball = Ball("Basketball" + (i + 1), 0.06f);
            ball.gameObject.layer = 10;
            ball.transform.position = new Vector3(x, -0.3f, -0.98f);
            ball.gameObject.AddComponent<ToulanBasketball>().shootClip = Clip("shoot");
            return ball.gameObject;
        }).ToArray();

        var root = Make("UI Root", null).transform;
        var page = Make("ToulanjiPage", root);
        var ui = page.AddComponent<ToulanPageUI>();
        ui.mCamera = camera;
        ui.basketballText = Label("ScoreText", page.transform);
        ui.basketballCount = Label("ScoreCount", page.transform);
        ui.timeText = Label("TimeText", page.transform);
        ui.timeCount = Label("TimeCount", page.transform);
        // Ten hidden Progress sprites.
        ui.progressItems = Enumerable.Range(1, 10).Select(i => Sprite("Progress" + i, page.transform, "light", false)).ToArray();
        Button("ToulanjiPause", page.transform, page, "btn_pause");
        // These hidden labels sit directly under UI Root, outside the page.
        shoot.readyObj = Label("Ready", root, "Ready", false);
        shoot.goObj = Label("Go", root, "Go", false);
        shoot.timeUpObj = Label("TimeUp", root, "Time up", false);
        ui.pauseObj = Pause(root, page);

        // Unlike the other panels, GameOver starts at full scale.
        var over = Panel("GameOver", root, 1);
        var board = over.AddComponent<ToulanjiGameOverUI>();
        shoot.gameOverObj = over;
        board.ToulanjiPageObj = page;
        // Each row gets its Name and Value labels as children 0 and 1, then RedJiantou and
        // BlueJiantou as children 2 and 3.
        var items = Rows(4, over.transform, "Name", "Value");
        foreach (var item in items)
        {
            Sprite("RedJiantou", item.transform, "arrow_red", false);
            Sprite("BlueJiantou", item.transform, "arrow_blue", false);
        }
        // GetChild(0) is each row's Name label, because Rows adds the labels before the arrows
        // exist.
        board.shootCountText = items[0].transform.GetChild(0).gameObject;
        board.ratioText = items[1].transform.GetChild(0).gameObject;
        board.scoreText = items[2].transform.GetChild(0).gameObject;
        board.highscoreText = items[3].transform.GetChild(0).gameObject;
        board.submitObj = Button("Sumbit", over.transform, over, "btn_submit");
        board.replayBtn = Button("Replay", over.transform, over, "btn_replay");
        Button("Exit", over.transform, over, "btn_exit");
    }

    /// <summary>The three-point court: the hoop's rim centre at (0, 3.05, 0), the ad board behind it; the camera follows Config.paramList.</summary>
    static void Scene2()
    {
        var camera = MainCamera(Vector3.zero);
        var manager = Make("ThreePointBallManager", null);
        manager.AddComponent<AudioSource>();
        var shoot = manager.AddComponent<ThreePointShoot>();
        // ThreePointShoot gets the camera's Camera component, not its GameObject.
        shoot.ballCamera = camera.GetComponent<Camera>();
        shoot.normalTexture = new Texture { name = "normal" };
        shoot.colorTexture = new Texture { name = "color" };
        shoot.timeClip = Clip("tick");
        shoot.timeupClip = Clip("timeup");
        shoot.winClip = Clip("win");
        shoot.startTimeClip = Clip("start");
        var hoop = Make("Hoop", null);
        hoop.transform.position = new Vector3(0, 3.05f, 0);
        // The rim centre is at (0, 3.05, 0), with r 0.23 and the rim turned 180 degrees about y. A
        // lead of 0 centres every trigger on the hoop's axis; Into lands at world y 3.05 - 0.1265
        // = 2.9235.
        Hoop<LanhuanHit>(hoop.transform, 0.23f, 0, Quaternion.Euler(0, 180, 0));
        // The board has no parent, so its position is world space. It is a solid 12 by 1.5 by 0.2
        // box on layer 11, and the Renderer is the component returned.
        var board = Box<Renderer>("guanggao", null, new Vector3(0, 4.6f, 1.5f), new Vector3(12, 1.5f, 0.2f), false);
        board.gameObject.layer = 11;
        // Makes a TIME text mesh and an empty count mesh as root objects with the same active
        // state. It returns the text and hands out the count.
        GameObject Clock(string name, bool active, out GameObject count)
        {
            var text = Make(name + "Text", null, active);
            text.AddComponent<TextMesh>().text = "TIME";
            count = Make(name + "Count", null, active);
            count.AddComponent<TextMesh>();
            return text;
        }
        // The out argument writes the count object straight into the ThreePointShoot field. Only
        // the front clock starts shown.
        shoot.TimeFrontText = Clock("TimeFront", true, out shoot.TimeFrontCount);
        shoot.TimeLeftText = Clock("TimeLeft", false, out shoot.TimeLeftCount);
        shoot.TimeRightText = Clock("TimeRight", false, out shoot.TimeRightCount);

        var root = Make("UI Root", null).transform;
        var page = Make("ThreePointPage", root);
        var ui = page.AddComponent<ThreePointPageUI>();
        ui.mCamera = camera;
        ui.nameText = Label("NameText", page.transform);
        shoot.nameValue = Label("NameValue", page.transform);
        ui.scoreText = Label("ScoreText", page.transform);
        shoot.scoreValue = Label("ScoreValue", page.transform);
        Button("Pause", page.transform, page, "btn_pause");
        // Skip starts hidden.
        shoot.skipObj = Button("Skip", page.transform, page, "btn_skip", false);
        shoot.threepointPageObj = page;
        shoot.roundOneObj = Label("RoundOne", root, "Round One", false);
        shoot.roundTwoObj = Label("RoundTwo", root, "Round Two", false);
        shoot.goObj = Label("Go", root, "Go", false);
        shoot.finishObj = Label("Finish", root, "Finish", false);
        shoot.nextOneObj = Label("NextOne", root, "Next player", false);
        shoot.timeUpObj = Label("TimeUp", root, "Time up", false);
        ui.pauseObj = Pause(root, page);

        var over = Panel("GameOver", root, 0.01f);
        var result = over.AddComponent<ThreePoingGameOverUI>();
        shoot.gameOverObj = over;
        result.threepointPageObj = page;
        result.titleText = Label("TitleText", over.transform);
        result.seqText = Label("SeqText", over.transform);
        result.nameText = Label("NameText", over.transform);
        result.shootText = Label("ShootText", over.transform);
        result.ratioText = Label("RatioText", over.transform);
        result.scoreText = Label("ScoreText", over.transform);
        result.highscoreText = Label("HighScoreText", over.transform);
        // Six rows of six labels each; the ItemBg sprite added below becomes child 6 of each row.
        shoot.gameOverItemObjs = Rows(6, over.transform, "name", "normalCount", "colorCount", "ratio", "score", "highScore");
        foreach (var row in shoot.gameOverItemObjs) Sprite("ItemBg", row.transform, "ThreePointHengtiao1");
        // The same label goes to both fields, and the chained assignments below share their
        // buttons the same way.
        result.tipstext = shoot.tipObj = Label("Tip", over.transform);
        shoot.congratulationObj = Label("Congratulation", over.transform, "", false);
        result.nextBtn = shoot.nextBtn = Button("NextBtn", over.transform, over, "btn_next");
        result.replayBtn = shoot.replayBtn = Button("ReplayBtn", over.transform, over, "btn_replay");
        // ExitBtn targets the panel itself, like NextBtn and ReplayBtn.
        Button("ExitBtn", over.transform, over, "btn_exit");
    }
}
