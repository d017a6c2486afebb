/*
 * Runs the game without the Unity player, driven by text commands on standard input. Start hands
 * Engine the SceneName and Build callbacks, registers placeholder prefabs and audio clips as
 * Engine assets keyed by path, and steps one frame. Main then passes each input line to Run until
 * input ends or Run returns false. Build recreates each scene's hierarchy by hand, filling
 * inspector fields and wiring button listeners, and Run's commands reach objects through Find's
 * slash-separated name paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using FENLETRA.AD;
using FENLETRA.ObjectPoolFrameWork;

/// <summary>
/// 代替 Unity 播放器：放入空白的占位资源，载入场景时建出场景对象，读入命令，报告接触，推进帧
/// </summary>
public static class Host
{
    /// <summary>
    /// One frame at 60 Hz, about 0.0167 s, used by Start and by frames when no step length is
    /// given.
    /// </summary>
    public const float Frame = 1f / 60f;

    private static void Main(string[] args)
    {
        // Only an argument exactly equal to --mobile turns on mobile mode; other arguments are
        // ignored.
        Start(args.Contains("--mobile"));
        string line;
        // The loop body is empty because Run does the work inside the condition.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    /// <summary>
    /// 从头开始：资源、场景 0 与它的第一帧
    /// </summary>
    public static void Start(bool mobile = false)
    {
        // Every asset below is registered before the closing Engine.Step runs the first frame.
        Engine.Boot(SceneName, Build);
        Engine.Mobile = mobile;
        foreach (string star in new[] { "Asteroid", "Planet", "FixedStar", "BlackHole", "WormHole", "AsteroidGroup" })
        {
            // All six star kinds share one component set and differ only in name, and so in tag,
            // which Star switches on to pick its effect.
            Prefab(GlobalData.StarPath, star, typeof(Star), typeof(MoveGameObject), typeof(rotation));
        }
        foreach (ItemType item in Enum.GetValues(typeof(ItemType)))
        {
            // The item's component type is looked up by its enum name in the assembly named Game.
            Prefab(GlobalData.ItemPath, item.ToString(), Type.GetType(item + ", Game"));
        }
        string[] enemies = { "SmallEnemy", "SmallBoss", "MediumBoss", "LargeBoss" };
        for (int i = 0; i < enemies.Length; i++)
        {
            GameObject enemy = Prefab(GlobalData.EnemyPath, enemies[i], Type.GetType(enemies[i] + ", Game"));
            // 大Boss用碰撞，不是触发器
            enemy.GetComponent<Collider2D>().isTrigger = enemies[i] != GlobalData.E_LargeBoss;
            // Enemy types without a BossBase component keep their default health.
            if (enemy.GetComponent<BossBase>() != null)
            {
                // 检视面板里的初始血量：小Boss 2，中Boss 3，大Boss 4（三次攻击后还活着）
                enemy.GetComponent<BossBase>().maxHp = i + 1;
            }
        }
        // GetValue(null) reads each public GlobalData field whose name starts with FX_Exp as a
        // static string; that string names a particle prefab under GlobalData.Exps, which is set
        // to recycle after 1 second.
        foreach (FieldInfo exp in typeof(GlobalData).GetFields().Where(f => f.Name.StartsWith("FX_Exp")))
        {
            Prefab(GlobalData.Exps, (string)exp.GetValue(null), typeof(ParticleSystem), typeof(AutoRecyclePool)).GetComponent<AutoRecyclePool>().recycleTime = 1f;
        }
        foreach (PropertyInfo fx in typeof(GameManager).GetProperties().Where(p => p.Name.StartsWith("GetFX")))
        {
            // Each GameManager property starting with GetFX gives a prefab name without the Get
            // prefix, e.g. GetFXAsteroid registers FXS/Noms/FXAsteroid.
            Prefab("FXS/Noms", fx.Name.Substring(3), typeof(ParticleSystem), typeof(CFX_AutoRotate));
        }
        // Clip lengths drive AudioSource.isPlaying: a Devour clip counts as playing for 0.5 s
        // after Play, and BGM for 120 s unless it loops.
        Engine.AddAsset("BGM", new AudioClip("BGM", 120f));
        for (int i = 1; i <= 3; i++)
        {
            Engine.AddAsset("AudioClips/Devour" + i, new AudioClip("Devour" + i, 0.5f));
        }
        Engine.Step(Frame);
    }

    private static GameObject Prefab(string path, string name, params Type[] components)
    {
        // Each prefab gets its name as its tag and a trigger Collider2D before its listed
        // components; Start later changes isTrigger only for the large boss.
        GameObject prefab = Engine.NewPrefab(name);
        prefab.tag = name;
        prefab.AddComponent<Collider2D>().isTrigger = true;
        foreach (Type t in components)
        {
            prefab.AddComponent(t);
        }
        Engine.AddAsset(path + "/" + name, prefab);
        return prefab;
    }

    private static string SceneName(int index)
    {
        // Index 0 is the main scene, 33 is the limited-time mode, and any other index is a star
        // domain, e.g. 5 gives StarDomain5.
        return index == 0 ? "MainScene" : index == 33 ? "LimitedTimeMode" : "StarDomain" + index;
    }

    /// <summary>
    /// 一条命令；quit 或游戏退出时返回 false
    /// </summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless, and a blank line does
        // nothing and keeps the loop going.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return true;
        }
        // The second word is tried as an object path for every command, so a is null both when no
        // path is given and when nothing matches.
        GameObject a = w.Length > 1 ? Find(w[1]) : null;
        // A command whose guard fails, such as click on an object with no Button, falls through to
        // default and prints the unknown-command line.
        switch (w[0])
        {
            case "frames" when w.Length > 1 && int.TryParse(w[1], out int n):
                // The step length is parsed with the invariant culture, so 0.5 works in any
                // locale; frames 120 advances 2 s at the default frame, and frames 10 0.5 advances
                // 5 s.
                float seconds = w.Length > 2 && float.TryParse(w[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s) ? s : Frame;
                for (int i = 0; i < n && !Engine.QuitRequested; i++)
                {
                    Engine.Step(seconds);
                }
                break;
            case "click" when a?.GetComponent<Button>() != null:
                if (!Engine.Click(a.GetComponent<Button>()))
                {
                    Console.WriteLine("not clickable: " + w[1]);
                }
                break;
            case "toggle" when w.Length > 2 && a?.GetComponent<Toggle>() != null:
                // Any word other than on switches the toggle off.
                a.GetComponent<Toggle>().isOn = w[2] == "on";
                break;
            case "touch" when w.Length > 2 && a != null && Find(w[2]) != null:
                if (!Engine.Touch(a, Find(w[2])))
                {
                    Console.WriteLine("no contact: " + w[1] + " " + w[2]);
                }
                break;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings.
            case "key" when w.Length > 1 && Enum.TryParse(w[1], out KeyCode key):
                Engine.PressKey(key);
                break;
            case "mouse" when w.Length > 1 && int.TryParse(w[1], out int button):
                Engine.PressMouse(button);
                break;
            // An object already at the path gets the component. Otherwise a new object is made,
            // named by the last segment and parented to the object at the prefix: add Canvas/Extra
            // Text makes Extra under Canvas. A path without a slash, or a prefix that matches
            // nothing, makes a root object.
            case "add" when w.Length > 2 && GameType(w[2]) != null:
                int slash = w[1].LastIndexOf('/');
                (a ?? Make(w[1].Substring(slash + 1), slash < 0 ? null : Find(w[1].Substring(0, slash)))).AddComponent(GameType(w[2]));
                break;
            // show alone prints every root tree, while a path that matches nothing falls through
            // to default.
            case "show" when w.Length == 1 || a != null:
                foreach (GameObject go in w.Length == 1 ? Engine.Roots : new[] { a })
                {
                    Show(go, 0);
                }
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command or path: " + line);
                break;
        }
        // Any command, not only quit, ends the loop once the engine has a quit request.
        return !Engine.QuitRequested;
    }

    private static Type GameType(string name)
    {
        // Matches the simple type name against game types first, then engine types; namespaces are
        // ignored and the first Component type found wins.
        return typeof(GameManager).Assembly.GetTypes().Concat(typeof(Component).Assembly.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
    }

    /// <summary>
    /// 从根对象起按 "/" 分隔的名字找，先取激活的
    /// </summary>
    public static GameObject Find(string path)
    {
        // Each segment goes one level deeper and keeps every branch with the same name, so a path
        // can resolve even when several objects share a name.
        IEnumerable<GameObject> found = Engine.Roots;
        string[] names = path.Split('/');
        for (int i = 0; i < names.Length; i++)
        {
            // ToList evaluates each level at once. The Where lambda captures the loop variable i,
            // so deferred evaluation would read names[i] after the loop, with i equal to
            // names.Length.
            found = (i == 0 ? found : found.SelectMany(go => go.transform.Cast<Transform>().Select(t => t.gameObject))).Where(go => go.name == names[i]).ToList();
        }
        // An active match wins; failing that the first inactive one does, so paths into hidden
        // panels such as LosePanel still resolve. The result is null when nothing matches.
        return found.FirstOrDefault(go => go.activeInHierarchy) ?? found.FirstOrDefault();
    }

    private static void Show(GameObject go, int depth)
    {
        // Indents two spaces per depth; inactive reflects only the object's own flag, not an
        // inactive parent.
        string line = new string(' ', depth * 2) + go.name + (go.activeSelf ? "" : " (inactive)") + " [" + go.tag + "] " + go.transform.position;
        Text text = go.GetComponent<Text>();
        Button button = go.GetComponent<Button>();
        Toggle toggle = go.GetComponent<Toggle>();
        // Newlines in the text are escaped so each object prints on one line.
        line += text == null ? "" : " text=\"" + text.text.Replace("\n", "\\n") + "\"";
        line += button == null ? "" : " interactable=" + button.interactable;
        line += toggle == null ? "" : " isOn=" + toggle.isOn;
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, depth + 1);
        }
    }

    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root; components are added in the given order.
        go.transform.parent = parent?.transform;
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    private static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// 载入场景时建出它的对象，设好检视面板里的字段与按钮事件
    /// </summary>
    private static void Build(int index)
    {
        Console.WriteLine("scene " + index + " " + SceneName(index));
        // Scene 0 has its own layout. Every other scene shares the canvas, operation modes,
        // player, camera and item spawners built below.
        if (index == 0)
        {
            BuildMainScene();
            return;
        }
        GameObject canvas;
        if (index == 33)
        {
            canvas = Make("Canvas", null, typeof(LimitedTimeModeSceneUIController));
            GameObject pause = Make("PausePanel", canvas, typeof(PausePanel));
            Make<Text>("HightMana", pause);
            Make<Button>("ResetBtn", pause);
            Make<Button>("ReturnBtn", pause);
            pause.SetActive(false);
            Make<Button>("PauseBtn", canvas).onClick.AddListener(canvas.GetComponent<LimitedTimeModeSceneUIController>().OnPauseBtnClick);
            Make<Text>("JumpCountText", canvas);
            Make<Text>("CurrentManaText", canvas);
            Make<Text>("LeftTimeText", canvas);
        }
        else
        {
            canvas = Make("Canvas", null, typeof(CanvasController));
            Make<Text>("StarDomainText", canvas);
            Make("JumpCountText", canvas, typeof(Text), typeof(JumpCount));
            GameObject lose = Make("LosePanel", canvas);
            Make("ResetBtn", lose, typeof(Button), typeof(ResetBtn));
            Make<Button>("ReturnBtn", lose);
            lose.SetActive(false);
            Make<Text>("TipText", Make("TipPanel", canvas, typeof(CloseButton)));
            Test test = Make<Test>("Test", canvas);
            test.testText = Make<Text>("TestText", test.gameObject);
            Make<Button>("ResetDataBtn", test.gameObject).onClick.AddListener(test.ResetData);
            Make<Button>("TimeBtn", test.gameObject).onClick.AddListener(test.TimeBtn);
        }
        // Each mode object gets its own JumpBtn wired to that mode's OnBtnDown.
        foreach (string mode in new[] { "OneHandedMode", "TwoHandedMode", "MultipointMode" })
        {
            OperationMode operation = Make<OperationMode>(mode, canvas);
            Make<Button>("JumpBtn", operation.gameObject).onClick.AddListener(operation.OnBtnDown);
        }
        // The player's collider keeps isTrigger false, unlike the prefabs' colliders, and drag 2
        // slows it in the Rigidbody2D step.
        GameObject player = Make("Player", null, typeof(Rigidbody2D), typeof(Collider2D), typeof(PlayerController));
        player.tag = GlobalData.Player;
        player.GetComponent<Rigidbody2D>().drag = 2f;
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraController));
        // Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        foreach (ItemType item in Enum.GetValues(typeof(ItemType)))
        {
            CreateItem create = Make<CreateItem>("Create" + item, null);
            // Spawners sit 4 units apart by enum value (value 2 sits at y 8), each with range 3, a
            // 3-second interval and at most 3 items.
            create.transform.position = new Vector3(0f, 4f * (int)item, 0f);
            create.itemType = item;
            create.maxRange = 3f;
            create.itemCreateInterval = 3f;
            create.maxItems = 3;
        }
        // The limited-time scene spawns enemies through CreateEnemy and returns before placing any
        // fixed stars or enemies.
        if (index == 33)
        {
            CreateEnemy enemies = Make<CreateEnemy>("CreateEnemy", null);
            enemies.MaxSmallEnemy = 60;
            enemies.MaxSmallBoss = 10;
            enemies.MaxMediumBoss = 5;
            enemies.MaxLargeBoss = 3;
            return;
        }
        Place(GlobalData.S_Asteroid, GlobalData.StarPath, 2f, 3f);
        Place(GlobalData.S_Planet, GlobalData.StarPath, -3f, 5f);
        Place(GlobalData.S_WormHole, GlobalData.StarPath, 0f, 12f);
        Place(GlobalData.E_SmallEnemy, GlobalData.EnemyPath, 3f, -2f);
        Place(GlobalData.E_SmallBoss, GlobalData.EnemyPath, -4f, -4f);
        Place(GlobalData.E_MediumBoss, GlobalData.EnemyPath, 8f, -6f);
        Place(GlobalData.E_LargeBoss, GlobalData.EnemyPath, -8f, 8f);
    }

    private static void Place(string name, string path, float x, float y)
    {
        // Takes a pooled or new object of that name. A prefab must be found under the path,
        // because a null result has no transform.
        BRIVATIAPool.ShowGameObjectToName(name, path).transform.position = new Vector3(x, y, 0f);
    }

    private static void BuildMainScene()
    {
        GameObject canvas = Make("Canvas", null, typeof(MainSceneUIController));
        Make<Button>("PlayBtn", canvas);
        Make<Button>("ExitBtn", canvas);
        GameObject devour = Make("DevourCountBG", canvas, typeof(DevourCount));
        Make<Text>("Count", devour);
        Make<Text>("Time", devour);
        InformationBox box = Make("InformationBox", canvas, typeof(InformationBox), typeof(CloseThis)).GetComponent<InformationBox>();
        box.InformationText = Make<Text>("InformationText", box.gameObject);
        Make<Button>("CloseButton", box.gameObject);
        box.gameObject.SetActive(false);
        Make("AdBtn", canvas, typeof(Button), typeof(UnityAd)).GetComponent<UnityAd>().gameId = "3456789";
        foreach (string toggle in new[] { "1", "2", "3" })
        {
            Make(toggle, canvas, typeof(Toggle), typeof(SetOperationMode));
        }
        Make<PlayBGM>("BGM", null);
        Make<A_Quit>("Quit", null);
        TimeTest stamina = Make("Stamina", null, typeof(Text), typeof(TimeTest)).GetComponent<TimeTest>();
        stamina.numberText = Make<Text>("Number", stamina.gameObject);
    }
}
