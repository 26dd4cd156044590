// The start: the host's part of the engine. It makes the kept object, builds each scene's objects when it loads,
// with the inspector values set here, and plays the game by commands read one a line, a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    // seconds a frame, and the level's time limit
    const float frame = 0.1f;
    /// <summary>
    /// Given to the GamePlay scene's TimerPerLevel, whose Start copies it; at 0.1 s a frame and
    /// time scale 1 that is about 900 frames of play.
    /// </summary>
    public const float timeLimit = 90;

    /// <summary>
    /// Only the name matters: AudioSource.PlayOneShot prints it, so a played clip shows up as
    /// "sound click" and so on.
    /// </summary>
    static readonly AudioClip click = Clip("click"), levelComplete = Clip("level complete"), timesUp = Clip("time's up"),
        levelFail = Clip("level failed"), pickup = Clip("pickup");
    /// <summary>
    /// One material fills both slots of each soldier_props renderer; the renderer keeps its own
    /// copy of the array but not of the material.
    /// </summary>
    static readonly Material gear = new Material { name = "Gear" };
    /// <summary>
    /// Eight of each, Body1 to Body8 and Props1 to Props8, one for each of the eight shop items of
    /// that kind; the shop and the game are handed the same arrays.
    /// </summary>
    static readonly Material[] body = Materials("Body"), props = Materials("Props");

    static void Main()
    {
        // Start loads the menu and runs its first frame before any line is read; the loop ends
        // when input runs out or Application.Quit sets Engine.quit.
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    // The object kept across scenes, made once before the first scene, then the main menu.
    public static void Start()
    {
        // The index in this array is the build index, so Application.LoadLevel(4) loads GamePlay
        // and loadedLevel reads 4 there.
        Engine.scenes = new[] { "MainMenuScene", "InGame_Adverts", "characterSelection", "LevelSelectionScene", "GamePlay", "GameOverScene" };
        // SceneManager.LoadScene calls this after destroying the old scene's objects, so each
        // scene is built fresh from here.
        Engine.buildScene = Build;
        var services = new GameObject("Services");
        // Marked kept, Services is skipped by each unload and by show, yet its scripts still
        // answer method commands.
        UnityEngine.Object.DontDestroyOnLoad(services);
        // Each AddComponent runs the script's Awake and OnEnable at once; Start waits for the
        // first frame.
        services.AddComponent<AdsNetwork>();
        services.AddComponent<Purchaser>();
        services.AddComponent<StartAppBackPlugin>();
        SceneManager.LoadScene("MainMenuScene");
        // Start runs in creation order, so in this first frame the three service scripts start
        // before the menu's.
        Engine.RunFrame(frame);
    }

    public static void Run(string line)
    {
        // At most two parts, the command and the rest, so "touch Level 1" keeps "Level 1" whole
        // and an argument may hold spaces.
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // A blank line runs no frame.
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : null;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                // "wait 2.5" runs 25 frames; a wait under 0.05 s rounds to 0 and runs none, and a
                // negative one runs none too.
                case "wait": frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / frame); break;
                case "back": Engine.Press(KeyCode.Escape); break;
                // With health at 100, "hit 30" leaves 70. A missing number, or no active Player
                // object, lands in the catch below.
                case "hit": GameObject.FindGameObjectWithTag("Player").GetComponent<vCharacter>().currentHealth -= float.Parse(arg, CultureInfo.InvariantCulture); break;
                // An unknown name gives null for the other object, and its GetComponent throws
                // before either message is sent.
                case "touch": Touch(GameObject.FindGameObjectWithTag("Player"), GameObject.Find(arg)); break;
                case "show": Show(); break;
                // Any other first word is taken as a method name, and the rest as its one
                // argument.
                default: Call(words[0], arg); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentNullException || e is NullReferenceException)
        {
            // The failed line is reported and still costs the single frame below.
            Console.WriteLine("can't: " + line);
        }
        for (int i = 0; i < frames; i++) Engine.RunFrame(frame);
    }

    static void Touch(GameObject player, GameObject other)
    {
        // Each side gets the other's Collider; only scripts on these two objects themselves hear
        // it, not their children, and a missing Collider is passed as null.
        player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        other.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
    }

    // A public method of a script in the scene or on the kept object; a GameObject or component parameter is the
    // object of that name on the screen, which can't be pressed while its button is off.
    static void Call(string method, string arg)
    {
        // Scripts come in creation order, so the kept services are searched first; the first
        // script that declares the method is the one called, and the search ends there.
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly leaves out inherited methods, so a script answers only for methods its
            // own class declares.
            var info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (info == null) continue;
            var parameters = info.GetParameters();
            object value = arg;
            // For one GameObject or component parameter the argument names an object: a command "M
            // Play" for a method M(GameObject) hands over the active object named Play.
            if (parameters.Length == 1 && typeof(UnityEngine.Object).IsAssignableFrom(parameters[0].ParameterType))
            {
                var target = GameObject.Find(arg);
                if (target == null)
                {
                    Console.WriteLine("no " + arg + " on the screen");
                    return;
                }
                // Only a Button that exists and is not interactable refuses; an object with no
                // Button gives null here, which is not equal to false, so it passes.
                if (target.GetComponent<Button>()?.interactable == false)
                {
                    Console.WriteLine(arg + " can't be pressed");
                    return;
                }
                // A component parameter gets that object's first component of the type, or null if
                // it has none.
                value = parameters[0].ParameterType == typeof(GameObject) ? target : target.GetComponent(parameters[0].ParameterType);
            }
            else if (parameters.Length == 1) value = Convert.ChangeType(arg, parameters[0].ParameterType);
            // A static method is called with no target; a method with no parameters gets no
            // arguments, whatever arg was.
            try { info.Invoke(info.IsStatic ? null : script, parameters.Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Console.WriteLine("no " + method + " here");
    }

    static void Show()
    {
        // Kept objects are not roots of the scene, so Services never appears here.
        Console.WriteLine("screen " + SceneManager.GetActiveScene().name);
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root, "  ");
    }

    static void Show(GameObject o, string indent)
    {
        // An inactive object is left out together with all its children, even children that are
        // active themselves.
        if (!o.activeSelf) return;
        var text = o.GetComponent<Text>();
        var sprite = o.GetComponent<Image>()?.sprite;
        var button = o.GetComponent<Button>();
        // Each line is the name, then any text in quotes, the sprite name in brackets and the
        // button state, such as "  Play (button)" or "    CashText "0"".
        Console.WriteLine(indent + o.name + (text != null ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : "")
            + (button == null ? "" : button.interactable ? " (button)" : " (button, can't be pressed)"));
        for (int i = 0; i < o.transform.childCount; i++) Show(o.transform.GetChild(i).gameObject, indent + "  ");
    }

    // Each scene's objects, as its scripts expect them.
    static void Build(string scene)
    {
        // Every scene gets this camera first; the tag is what Camera.main looks for.
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        switch (scene)
        {
            case "MainMenuScene":
                // AddComponent runs Awake and OnEnable before the fields below are set; Start, on
                // the next frame, is the first to see them.
                var menu = Make("MainMenu").AddComponent<MainMenuScene>();
                menu.logoImage = Make("Logo");
                menu.moreAppBtn = MakeButton("MoreApps");
                menu.playBtn = MakeButton("Play");
                menu.exitDialogue = Make("ExitDialog", null, "Do you want to exit?");
                menu.loadingImage = Make("Loading");
                menu.clickSound = click;
                break;
            case "InGame_Adverts":
                Make("Advert").AddComponent<InGame_Advert>().advertisementImage = Make("AdvertImage", null, "Play our new game now!", false);
                break;
            case "characterSelection":
                var shop = Make("CharacterSelection");
                foreach (var name in new[] { "EarnCash", "Head", "Body", "Props", "Back" }) MakeButton(name, shop);
                var soldier = Make("soldier", shop);
                Make("soldier_root", soldier);
                Make("soldier_head", soldier);
                Make("soldier_body", soldier).AddComponent<SkinnedMeshRenderer>();
                Make("soldier_props", soldier).AddComponent<SkinnedMeshRenderer>().materials = new[] { gear, gear };
                var items = Make("items", shop);
                // HeadItems is empty and hidden; of the two filled panels only BodyItems starts
                // shown.
                Make("HeadItems", items, null, false);
                ShopItems("BodyItems", items, "Body", true);
                ShopItems("PropsItems", items, "Props", false);
                Make("Title", items, "Choose your soldier");
                Make("CashText", Make("Cash", items), "0");
                MakeButton("Select", shop);
                // Added last, so its Awake already finds the whole soldier and items tree.
                var selection = shop.AddComponent<CharacterSelection>();
                selection.soldier = soldier.transform;
                selection.items = items.transform;
                selection.bodyMaterials = body;
                selection.propsMaterials = props;
                break;
            case "LevelSelectionScene":
                // Fifteen buttons named 1 to 15 at the scene root, each with a Lock child.
                for (int i = 1; i <= 15; i++)
                {
                    var level = MakeButton(i.ToString());
                    // Without a matching PNG under Resources the sprite is null, and show prints
                    // no bracket for it.
                    level.AddComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + i + "_1");
                    Make("Lock", level).AddComponent<Image>();
                }
                var levels = Make("LevelSelection").AddComponent<LevelSelectionScene>();
                levels.loadImage = Make("Loading");
                levels.lockImage = Make("LockDialog", null, "This level is locked");
                // OK is a child of LockDialog, so hiding the dialog also hides OK from Find and
                // from show.
                levels.okBtn = MakeButton("OK", levels.lockImage);
                levels.sceneLoader = Make("SceneLoader").AddComponent<bl_SceneLoader>();
                levels.clickSound = click;
                break;
            case "GamePlay":
                var controller2 = Make("GameplayController2").AddComponent<GameplayController2>();
                controller2.time_counter = Make("Timer").AddComponent<TimerPerLevel>();
                // Set after AddComponent but before TimerPerLevel.Start, which copies it into the
                // static time.
                controller2.time_counter.timeLimit = timeLimit;
                controller2.levels = Make("levels");
                // Level 1 to Level 15, all hidden; Find can't reach them until something turns one
                // on.
                for (int i = 1; i <= 15; i++) Make("Level " + i, controller2.levels, null, false);
                var player = Make("Player");
                player.tag = "Player";
                player.AddComponent<vCharacter>();
                player.AddComponent<Collider>();
                foreach (var part in new[] { "soldier_root", "soldier_hips", "soldier_head" }) Make(part, player);
                Make("soldier_body", player).AddComponent<SkinnedMeshRenderer>();
                Make("soldier_props", player).AddComponent<SkinnedMeshRenderer>().materials = new[] { gear, gear };
                // Objectives sits on Player itself, so touch's messages to the player reach it.
                var objectives = player.AddComponent<Objectives>();
                objectives.player = player;
                objectives.player_position = new[] { Make("Spawn").transform };
                var controller = Make("GamePlayController").AddComponent<GamePlayController>();
                controller.gameObjectiveDialog = Make("ObjectiveDialog");
                objectives.objectiveText = Make("ObjectiveText", controller.gameObjectiveDialog, "").GetComponent<Text>();
                controller.playContinueBtn = MakeButton("Continue", controller.gameObjectiveDialog);
                controller.okBtn = MakeButton("OK", controller.gameObjectiveDialog);
                controller.pauseGameDialogueBg = Make("PauseDialog", null, "Paused");
                controller.reload_image = Make("Reloading");
                controller.clickSound = click;
                controller.bodyMaterials = body;
                controller.propsMaterials = props;
                // "touch Finish" sends the Finish collider, on this tagged object, to Player's
                // scripts.
                var goal = Make("Finish");
                goal.tag = "level_completed";
                goal.AddComponent<Collider>();
                var item = Make("Pickup");
                item.AddComponent<AudioSource>();
                item.AddComponent<Collider>();
                Make("PickupMesh", item).AddComponent<Renderer>();
                var pickupItem = item.AddComponent<PickupItem>();
                pickupItem._audioClip = pickup;
                pickupItem._particle = Make("Particle", item);
                break;
            case "GameOverScene":
                var over = Make("GameOver").AddComponent<GameOver>();
                over.rateUsDialog = Make("RateUsDialog", null, "Rate us", false);
                over.timesUpDialog = Make("TimesUpDialog", null, "Time's up!", false);
                over.levelCompleteDialog = Make("LevelCompleteDialog", null, "Level complete", false);
                over.levelReward = Make("LevelReward", over.levelCompleteDialog, "0").GetComponent<Text>();
                over.timeBonus = Make("TimeBonus", over.levelCompleteDialog, "0").GetComponent<Text>();
                over.total = Make("Total", over.levelCompleteDialog, "0").GetComponent<Text>();
                over.NextButton = MakeButton("NextButton", over.levelCompleteDialog);
                over.gameoverDialog = Make("GameOverDialog", null, "Level failed", false);
                over.loadingImage = Make("Loading");
                over.clickSound = click;
                over.levelCompleteSound = levelComplete;
                over.timesUpSound = timesUp;
                over.levelFailSound = levelFail;
                break;
        }
    }

    // An object of the scene, with a Text when it shows one.
    static GameObject Make(string name, GameObject parent = null, string text = null, bool active = true)
    {
        var o = new GameObject(name);
        // A null parent makes a scene root.
        o.transform.SetParent(parent?.transform);
        // An empty string still adds a Text; only null adds none.
        if (text != null) o.AddComponent<Text>().text = text;
        // Turned off last, after its components; children made under it later are hidden along
        // with it.
        o.SetActive(active);
        return o;
    }

    static GameObject MakeButton(string name, GameObject parent = null)
    {
        var o = Make(name, parent);
        o.AddComponent<Button>();
        return o;
    }

    // A shop panel of eight items: child 0 the lock, child 1 the price tag with its Text.
    static void ShopItems(string name, GameObject items, string kind, bool active)
    {
        var panel = Make(name, items, null, active);
        // Items are named by kind and number, Body1 to Body8 for the body panel.
        for (int i = 1; i <= 8; i++)
        {
            var item = MakeButton(kind + i, panel);
            Make("Lock", item);
            Make("Price", Make("PriceTag", item), "");
        }
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
    /// <summary>
    /// Materials("Props") gives Props1 to Props8, numbered like the shop items.
    /// </summary>
    static Material[] Materials(string kind) { return Enumerable.Range(1, 8).Select(i => new Material { name = kind + i }).ToArray(); }
}
