/*
 * Builds in code the objects a game scene would hold, drives them from typed lines and prints the
 * visible UI as text. The constructor hands Build to Simulation.Load and takes one step. Build
 * creates each manager script on its own GameObject and records it in scripts under its type's
 * short name. It then fills that script's fields with panels, labels and prefab templates made by
 * the Child family of helpers. Command turns a line into a button press, a popup answer, a wait, a
 * pause change or a reflected method call, then takes one Simulation.Step. Screen walks the panels
 * list and prints each active panel with its non-empty texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using AlneZo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: sets up the objects that the game's scene would hold, turns typed commands into
/// the touches and button presses a player makes, and prints what the screen shows.
/// </summary>
public class GameScene
{
    /// <summary>
    /// World position (0, -5, 0) shared by the ball templates, the GoRound holder and BallEndPos;
    /// prefabs and player are created at the origin, so these local positions are also world
    /// positions.
    /// </summary>
    static readonly Vector3 BallStart = new Vector3(0, -5, 0);
    static readonly Vector3 Centre = new Vector3(0, 1, 0);

    /// <summary>
    /// Keyed by the type's short Name, which is how Script&lt;T&gt; and Call find a script; a
    /// second AddScript of the same name replaces the entry.
    /// </summary>
    readonly Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();
    /// <summary>
    /// Objects Screen reports, in the order added: the player first, then each Panel in the order
    /// Build creates them.
    /// </summary>
    readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// prefabs is set inactive, so every template built beneath it stays inactive in the hierarchy;
    /// canvas is the parent of every Panel.
    /// </summary>
    GameObject prefabs, canvas;

    /// <summary>
    /// Passes Build to Simulation.Load and then takes one Simulation.Step, before Program prints
    /// the first screen.
    /// </summary>
    public GameScene()
    {
        Simulation.Load(Build);
        Simulation.Step();
    }

    /// <summary>
    /// Throws KeyNotFoundException when Build added no script with that type name.
    /// </summary>
    public T Script<T>() where T : MonoBehaviour
    {
        return (T)scripts[typeof(T).Name];
    }

    /// <summary>
    /// Each script's fields are filled right after AddScript creates it, and later sections reuse
    /// objects made earlier (player, levels, playing, spawner.SpawnParent), so the sections must
    /// keep this order.
    /// </summary>
    void Build()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        canvas = new GameObject("Canvas");

        // These scripts get no fields set: each gets only its own GameObject and an entry in
        // scripts.
        foreach (Type type in new[] { typeof(CommonScript), typeof(PopUpButtonSript), typeof(PopUpButtonCondition), typeof(MissonConfig),
            typeof(VersionUpdater), typeof(PlayerManagment), typeof(PhoenixNativeSystem), typeof(ScoreManager), typeof(SpeedController),
            typeof(PhoenixAds), typeof(GoogleAdsScript), typeof(PhoenixIAPSystem), typeof(PhoenixIAPManager),
            typeof(PhoenixAndroidPermission), typeof(ShareUIController) })
        {
            AddScript(type);
        }

        SoundManager sound = AddScript<SoundManager>();
        sound.PlayerTap = Clip("PlayerTap");
        sound.Gameover = Clip("Gameover");
        sound.lvlComplete = Clip("lvlComplete");
        sound.button = Clip("button");
        sound.Music = Clip("Music");
        // The three sources share the SoundManager's GameObject; its Start plays Music through
        // MusicAudioSource, so these fields must be set before Start runs.
        sound.AudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.ClockAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.MusicAudioSource = sound.gameObject.AddComponent<AudioSource>();

        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds a camera by the MainCamera tag.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<GenerateColliders>();

        GameObject player = new GameObject("Player");
        // The player starts inactive; being in panels lets Screen list it once it is shown.
        player.SetActive(false);
        player.AddComponent<PlayerManager>();
        player.AddComponent<PlayerController>();
        panels.Add(player);
        GameManager game = AddScript<GameManager>();
        game.Player = player;
        game.effect = Child(player, "Effects");
        game.ClassicThemeclr = new Color(0.859f, 0.725f, 0.255f);
        game.TerminationThemeclr = new Color(0.255f, 0.553f, 0.859f);
        game.ExpansionThemeclr = new Color(0.396f, 0.800f, 0.369f);
        game.GoRoundThemeclr = new Color(0.808f, 0.325f, 0.749f);

        BallManager balls = AddScript<BallManager>();
        balls.BallBasement = Child(player, "BallBasement");
        // Each ball template sits under the inactive prefabs at BallStart, with its controller and
        // a circle collider of radius 0.25.
        balls.ClassicBall = Ball<ClassicBallController>(prefabs, "ClassicBall", BallStart, new Color(1f, 0.376f, 0f));
        balls.TerminationBall = Ball<TerminationBallController>(prefabs, "TerminationBall", BallStart, new Color(0.937f, 0.231f, 0.212f));
        balls.ExpansionBall = Ball<ExpansionBallController>(prefabs, "ExpansionBall", BallStart, new Color(0.953f, 0.612f, 0.071f));
        // The GoRound ball is a holder at BallStart with the ball as a child at the holder's local
        // origin, so the ball also ends up at world BallStart.
        balls.GoRoundBall = Child(prefabs, "GoRoundBall", BallStart);
        Ball<GoRoundBallController>(balls.GoRoundBall, "Ball", Vector3.zero, new Color(0.102f, 0.737f, 0.612f));

        LevelManager levels = AddScript<LevelManager>();
        levels.ElementBasement = Child(player, "ElementBasement", Centre);
        levels.ElementBasementMode4 = Child(player, "ElementBasementMode4", Centre);
        levels.BallEndPos = Child(player, "BallEndPos", BallStart);
        levels.mainPrefab = Child(prefabs, "Round");
        levels.mainPrefab.AddComponent<RoundScript>();
        levels.Elements = Child(prefabs, "Element");
        // Piece template inside Elements, tagged Obstacle, with an ArcCollider2D.
        GameObject shell = Child(levels.Elements, "Shell", Vector3.zero, typeof(RectTransform), typeof(Image), typeof(ArcCollider2D));
        shell.tag = "Obstacle";
        levels.BallPrefeb = Child(prefabs, "CentreBall", Vector3.zero, typeof(Image), typeof(CircleCollider2D), typeof(Animator));
        // The centre ball template is tagged Wall; its Count label starts inactive, so ShownTexts
        // skips it and everything under it.
        levels.BallPrefeb.tag = "Wall";
        Label(levels.BallPrefeb, "Count").gameObject.SetActive(false);

        HomeScript home = AddScript<HomeScript>();
        home.HomePanel = Panel("HomePanel");
        // Panel makes every panel inactive, so the home panel is switched on here as the one shown
        // at start.
        home.HomePanel.SetActive(true);
        BallAnimationScript spin = Child(home.HomePanel, "SpinningBall", new Vector3(0, 2, 0)).AddComponent<BallAnimationScript>();
        spin.CenterObject = Child(home.HomePanel, "SpinCentre");
        spin.Isrotate = true;

        StageScript stage = AddScript<StageScript>();
        stage.StagePanel = Panel("StagePanel");
        // ToArray builds the four buttons once, in the order Classic, Termination, Expansion,
        // GoRound.
        stage.SInfo = new[] { "Classic", "Termination", "Expansion", "GoRound" }.Select(name => new StageScript.StageInfo
        {
            StageName = name,
            StageButton = Child(stage.StagePanel, name + "Button").AddComponent<Button>(),
        }).ToArray();
        for (int i = 0; i < stage.SInfo.Length; i++)
        {
            // Each stage button gets a label named after its stage with empty text, which Screen
            // leaves out until a script writes to it.
            stage.SInfo[i].UnlockCounterText = Label(stage.SInfo[i].StageButton.gameObject, stage.SInfo[i].StageName);
        }

        LevelSelectionScript levelSelection = AddScript<LevelSelectionScript>();
        levelSelection.ClassicPanel = Panel("LevelPanel");
        // The level command counts and presses the children of this object.
        levelSelection.LevelScrollBasement = Child(levelSelection.ClassicPanel, "Levels");
        // Level button template: a Button, a LevelSelectionIndex with an empty Level label, and a
        // Locked image whose Lock label reads "locked".
        levelSelection.LevelPrefab = Child(prefabs, "LevelButton", Vector3.zero, typeof(Button));
        LevelSelectionIndex index = levelSelection.LevelPrefab.AddComponent<LevelSelectionIndex>();
        index.LevelText = Label(levelSelection.LevelPrefab, "Level");
        index.LockedImage = Child(levelSelection.LevelPrefab, "Locked", Vector3.zero, typeof(Image));
        Label(index.LockedImage, "Lock", "locked");

        PlayingScirpt playing = AddScript<PlayingScirpt>();
        playing.PlayingPanel = Panel("PlayingPanel");
        playing.Score = Label(playing.PlayingPanel, "Score", "Score : 0");
        playing.Level = Child(playing.PlayingPanel, "Level");
        Label(playing.Level, "Stage");
        playing.LevelIndex = Label(playing.Level, "LevelIndex");
        playing.FinishGametxt = Label(playing.PlayingPanel, "FinishGame", "ALL LEVELS DONE");
        // The three effects are templates under prefabs, each a ParticleSystem with Burst and
        // Sparks child systems.
        playing.TargetPartical = Effect("TargetEffect");
        playing.GameoverParical = Effect("GameoverEffect");
        playing.LevelComPartical = Effect("LevelCompleteEffect");
        // LevelManager's text animator lives under the playing panel, so its three empty lines
        // show only while that panel is active and after a script fills them.
        levels.textAnim = Child(playing.PlayingPanel, "TextAnim", Vector3.zero, typeof(Animator));
        Label(levels.textAnim, "Line1");
        Label(levels.textAnim, "Line2");
        Label(levels.textAnim, "Line3");

        PauseScript pause = AddScript<PauseScript>();
        pause.PausePanel = Panel("PausePanel");
        pause.ThemeImage = new[] { Child(pause.PausePanel, "Background", Vector3.zero, typeof(Image)).GetComponent<Image>() };
        pause.ThemeText = new[] { Label(pause.PausePanel, "Title", "PAUSED") };

        SettingScript setting = AddScript<SettingScript>();
        setting.SettingPanel = Panel("SettingPanel");
        // Each toggle is an Image object carrying a label of the same name, so Screen prints it
        // as, for example, "MusicOn: music on".
        setting.MusicOn = Toggle(setting.SettingPanel, "MusicOn", "music on");
        setting.MusicOff = Toggle(setting.SettingPanel, "MusicOff", "music off");
        setting.SoundOn = Toggle(setting.SettingPanel, "SoundOn", "sound on");
        setting.SoundOff = Toggle(setting.SettingPanel, "SoundOff", "sound off");
        setting.RestoreBtn = Child(setting.SettingPanel, "RestoreButton", Vector3.zero, typeof(Button));
        Label(setting.RestoreBtn, "Restore", "restore purchases");

        GameoverScript gameover = AddScript<GameoverScript>();
        gameover.GameoverPanel = Panel("GameoverPanel");
        gameover.StageText = Label(gameover.GameoverPanel, "Stage");
        gameover.LevelText = Label(gameover.GameoverPanel, "Level");

        SpawnGenerator spawner = AddScript<SpawnGenerator>();
        spawner.SpawnParent = new GameObject("Spawns");
        spawner.SpawnPrefabs = SpawnTarget();
        GameObject rows = new GameObject("SpawnRows");
        // Two rows at y = 3 and y = 4, each with a left point at x = -3 and a right one at x = 3:
        // spawnPOS[0] is (-3, 3)/(3, 3) and spawnPOS[1] is (-3, 4)/(3, 4).
        spawner.spawnPOS = new[] { 3f, 4f }.Select(y => new SpawnPosInfo
        {
            LeftTransform = Child(rows, "Left", new Vector3(-3, y, 0)).transform,
            RightTransform = Child(rows, "Right", new Vector3(3, y, 0)).transform,
        }).ToArray();
        // Trigger box at y = -9, below the balls' start at -5, carrying SpawnDestoyer.
        GameObject destroyer = new GameObject("SpawnDestroyer");
        destroyer.transform.position = new Vector3(0, -9, 0);
        destroyer.AddComponent<SpawnDestoyer>();
        destroyer.AddComponent<BoxCollider>().isTrigger = true;

        ReviveScript revive = AddScript<ReviveScript>();
        revive.RevivePanel = Panel("RevivePanel");
        revive.CountDownPanel = Panel("CountDownPanel");
        revive.CountDownImage = Child(revive.CountDownPanel, "Count", Vector3.zero, typeof(Image)).GetComponent<Image>();
        // Countdown sprites in the order 1, 2, 3.
        revive.CounterImg = new[] { new Sprite { name = "1" }, new Sprite { name = "2" }, new Sprite { name = "3" } };
        // The revive script gets the same object that spawned targets are parented to.
        revive.Obstacls = spawner.SpawnParent;

        LocalToastScript toast = AddScript<LocalToastScript>();
        toast.ToastPanel = Panel("ToastPanel");
        toast.ToastText = Label(toast.ToastPanel, "Toast");
    }

    T AddScript<T>() where T : MonoBehaviour
    {
        return (T)AddScript(typeof(T));
    }

    /// <summary>
    /// The type must derive from MonoBehaviour, or the cast throws InvalidCastException; each
    /// script gets a fresh GameObject named after its type.
    /// </summary>
    MonoBehaviour AddScript(Type type)
    {
        var script = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
        scripts[type.Name] = script;
        return script;
    }

    /// <summary>
    /// The components are added when the object is created; SetParent with false keeps the local
    /// transform as given, and localPosition defaults to zero.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 localPosition = default, params Type[] components)
    {
        var child = new GameObject(name, components);
        child.transform.SetParent(parent.transform, false);
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Text defaults to empty, which ShownTexts leaves out.
    /// </summary>
    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Child(parent, name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Every panel starts inactive under canvas and is added to panels so Screen can report it.
    /// </summary>
    GameObject Panel(string name)
    {
        GameObject panel = Child(canvas, name);
        panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    static Image Toggle(GameObject parent, string name, string text)
    {
        GameObject toggle = Child(parent, name, Vector3.zero, typeof(Image));
        Label(toggle, name, text);
        return toggle.GetComponent<Image>();
    }

    /// <summary>
    /// Colours the sprite and sets the circle collider's radius to 0.25; T is the ball's
    /// controller.
    /// </summary>
    static GameObject Ball<T>(GameObject parent, string name, Vector3 position, Color color) where T : MonoBehaviour
    {
        GameObject ball = Child(parent, name, position, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(T));
        ball.GetComponent<SpriteRenderer>().color = color;
        ball.GetComponent<CircleCollider2D>().radius = 0.25f;
        return ball;
    }

    GameObject Effect(string name)
    {
        GameObject effect = Child(prefabs, name, Vector3.zero, typeof(ParticleSystem));
        Child(effect, "Burst", Vector3.zero, typeof(ParticleSystem));
        Child(effect, "Sparks", Vector3.zero, typeof(ParticleSystem));
        return effect;
    }

    /// <summary>
    /// Template at (0, 3.5, 0) under prefabs, tagged Spawn, whose SpawnController gets the Glow,
    /// Trail and Stars child particle systems in that order.
    /// </summary>
    GameObject SpawnTarget()
    {
        GameObject target = Child(prefabs, "SpawnTarget", new Vector3(0, 3.5f, 0), typeof(SpriteRenderer), typeof(Rigidbody), typeof(BoxCollider));
        target.tag = "Spawn";
        target.GetComponent<SpriteRenderer>().color = new Color(1f, 0.85f, 0.2f);
        SpawnController controller = target.AddComponent<SpawnController>();
        controller.particleSystem1 = Child(target, "Glow", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystem>();
        controller.particleSystem2 = Child(target, "Trail", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystem>();
        controller.particleSystem3 = Child(target, "Stars", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystem>();
        controller.StarTexture = new Texture { name = "Star" };
        return target;
    }

    /// <summary>
    /// Runs one typed command, then one step: `Class.Method [arg]`, `level N`, `popup N`, `wait S`,
    /// `background`, `foreground`.
    /// </summary>
    public void Command(string line)
    {
        // At most two parts: the first word and the rest. A blank line gives no words and lands in
        // the empty case.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // The rest is trimmed, so "wait   0.5" still gives "0.5".
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words.Length == 0 ? string.Empty : words[0])
        {
            case "":
                break;
            case "level":
                Transform levels = Script<LevelSelectionScript>().LevelScrollBasement.transform;
                // Numbers are 1-based: with 4 level buttons, "level 1" presses child 0, "level 0"
                // and "level 5" print "no level", and a missing number fails TryParse the same
                // way.
                if (!int.TryParse(argument, out int level) || level < 1 || level > levels.childCount)
                {
                    Console.WriteLine("no level " + argument);
                    break;
                }
                levels.GetChild(level - 1).GetComponent<Button>().onClick.Invoke();
                break;
            case "popup":
                if (!int.TryParse(argument, out int button))
                {
                    Console.WriteLine("popup needs a button number");
                    break;
                }
                // "popup 2" presses the second button of the open popup through
                // MobileNativeRequest.PressButton.
                MobileNativeRequest.PressButton(button);
                break;
            case "wait":
                // Invariant culture makes "0.5" parse the same on every machine;
                // NumberStyles.Float also takes a sign or an exponent, so "1e1" waits 10 seconds.
                if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
                {
                    Console.WriteLine("wait needs a number of seconds");
                    break;
                }
                Simulation.Run(seconds);
                break;
            case "background":
                Simulation.SendApplicationPause(true);
                break;
            case "foreground":
                Simulation.SendApplicationPause(false);
                break;
            default:
                // Any other first word is taken as Class.Method.
                Call(words[0], argument);
                break;
        }
        // Runs after every case, including the blank line and the ones that only print an error.
        Simulation.Step();
    }

    /// <summary>Calls a public method of a scene script, as the scene's buttons do.</summary>
    void Call(string command, string argument)
    {
        string[] parts = command.Split('.');
        // The word must be exactly Class.Method, with Class a key of scripts and Method a public
        // instance method of that script; anything else prints "unknown command".
        MethodInfo method = parts.Length == 2 && scripts.TryGetValue(parts[0], out MonoBehaviour script)
            ? script.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance)
            : null;
        if (method == null)
        {
            Console.WriteLine("unknown command: " + command);
            return;
        }
        try
        {
            // Only the first parameter takes the typed argument; the others get their declared
            // defaults. For example, "SoundManager.SetMixer true" converts "true" to bool true.
            // With no parameters the argument is ignored. A parameter without a default gets
            // DBNull.Value, which Invoke rejects with ArgumentException unless its type accepts
            // DBNull.
            object[] arguments = method.GetParameters().Select((parameter, i) =>
                i == 0 && argument != null ? Convert(argument, parameter.ParameterType) : parameter.DefaultValue).ToArray();
            method.Invoke(scripts[parts[0]], arguments);
        }
        catch (TargetInvocationException e)
        {
            // The method itself threw; its inner exception is printed.
            Console.WriteLine("error: " + e.InnerException);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            // ChangeType, Enum.Parse or Invoke rejected the argument, for example "abc" for an
            // int.
            Console.WriteLine("not an argument of " + command + ": " + argument);
        }
    }

    static object Convert(string value, Type type)
    {
        // Enums are parsed by case-sensitive name or by number, and everything else is converted
        // with invariant culture.
        return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>Each shown panel with its shown texts.</summary>
    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (GameObject panel in panels.Where(p => p.activeInHierarchy))
        {
            // One line per active panel: "[Name]", then " | name: text" for each shown text, for
            // example "[PlayingPanel] | Score: Score : 0".
            screen.AppendLine(string.Join(" | ", new[] { "[" + panel.name + "]" }.Concat(ShownTexts(panel.transform))));
        }
        return screen.ToString();
    }

    static IEnumerable<string> ShownTexts(Transform parent)
    {
        // Depth-first, in child order.
        foreach (Transform child in parent)
        {
            // An inactive child is skipped together with its whole subtree.
            if (!child.gameObject.activeInHierarchy)
            {
                continue;
            }
            Text text = child.GetComponent<Text>();
            // An empty Text is skipped, but the search still goes down into its children.
            if (text != null && text.text != string.Empty)
            {
                yield return text.name + ": " + text.text;
            }
            foreach (string inner in ShownTexts(child))
            {
                yield return inner;
            }
        }
    }
}
