/*
 * Builds the three scenes from bare objects. Register files one builder per scene name with
 * Engine, which runs the builder during a load. Each builder creates objects through Make, whose
 * GameObject constructor adds them to Engine's object list, and wires each script's public fields
 * to those objects. Refresh returns early while Engine is loading, so Awake and OnEnable wait
 * until Load refreshes the roots after the whole scene exists.
 */
using System.Collections.Generic;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as Unity would load them, built from placeholders without art. An object is
/// named after the field that holds it, or after its script when no field does; array elements
/// get their index (levels0 to levels9).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// AddScene assigns by name, so registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("CutScene", CutScene);
        Engine.AddScene("Game", Game);
    }

    /// <summary>
    /// The active flag is set before parenting. activeInHierarchy also needs every ancestor active,
    /// so a child built active under an inactive parent stays hidden until the parent is shown.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        return made;
    }

    static T Make<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
    {
        return Make(name, active, parent).AddComponent<T>();
    }

    /// <summary>
    /// The object's name is its tag too, so "MainCamera" is both the name and the tag that
    /// FindGameObjectWithTag matches.
    /// </summary>
    static GameObject Camera(string tag)
    {
        GameObject camera = Make(tag);
        camera.tag = tag;
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Slider(string name, GameObject parent, float value)
    {
        Slider slider = Make<Slider>(name, true, parent);
        // Sliders start at 1, the same value for volume, music and sensitivity.
        slider.value = value;
        return slider.gameObject;
    }

    static void Menu()
    {
        Camera("MainCamera").AddComponent<AudioSource>();
        // One clip is shared by the menu and character screen handlers.
        AudioClip click = new AudioClip();

        MenuSceneHandler menu = Make<MenuSceneHandler>("MenuSceneHandler");
        menu.gameObject.AddComponent<AudioSource>();
        menu.buttonSound = click;
        menu.mainMenu = Make("mainMenu");
        // Of the menu's screens, only mainMenu starts active.
        menu.exitScreen = Make("exitScreen", false);
        menu.settings = Make("settings", false);
        menu.volumeSlider = Slider("volumeSlider", menu.settings, 1);
        menu.musicSlider = Slider("musicSlider", menu.settings, 1);
        menu.controlGuide = Make("controlGuide", false);
        menu.loading = Make<LoadingHandler>("loading", false).gameObject;

        CharacterSelectionHandler characters = Make<CharacterSelectionHandler>("characterScreen", false);
        characters.gameObject.AddComponent<AudioSource>();
        characters.buttonSound = click;
        // Both handlers share the very same objects, so a screen either script switches changes
        // for the other as well.
        characters.mainMenu = menu.mainMenu;
        characters.loadingScreen = menu.loading;
        menu.characterScreen = characters.gameObject;
        // The chained assignment gives both handlers one preview object. It is a child of
        // characterScreen, so it is hidden while that screen is inactive.
        menu.characterPreview = characters.characterPreview = Make("characterPreview", true, characters.gameObject);
        characters.characters = new GameObject[3];
        characters.characterProperties = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            characters.characters[i] = Make("characters" + i, true, characters.characterPreview);
            characters.characterProperties[i] = Make("characterProperties" + i, true, characters.gameObject);
            // Every property holder gets children named the same, so "show lock" prints all three,
            // and Find by "lock" reaches only one of them.
            foreach (string part in new[] { "lock", "price", "buy" })
            {
                Make(part, true, characters.characterProperties[i]);
            }
        }
        characters.nextButton = Make("nextButton", true, characters.gameObject);
        // The handler stores the GameObject, not the Text component.
        characters.coins = Make<Text>("coins", true, characters.gameObject).gameObject;
        characters.lowCoins = Make<LowCashHandler>("lowCoins", false, characters.gameObject).gameObject;

        LevelSelectionHandler levels = Make<LevelSelectionHandler>("levelScreen", false);
        menu.levelScreen = characters.levelScreen = levels.gameObject;
        levels.levels = new GameObject[10];
        levels.Lock = new List<Toggle>();
        for (int i = 0; i < 10; i++)
        {
            levels.levels[i] = Make("levels" + i, true, levels.gameObject);
            // The label is one higher than the index: levels0 shows "Level 1".
            Make<Text>("label", true, levels.levels[i]).text = "Level " + (i + 1);
            Make("lockOverlay", true, levels.levels[i]);
            // Lock toggle i matches levels i, because both are added in the same iteration.
            levels.Lock.Add(Make<Toggle>("Lock" + i, true, levels.gameObject));
        }
        levels.tip = Make("tip", false, levels.gameObject);

        // The handler object and its panel are both named "disclaimer". The handler is active and
        // the panel is not, so Find picks the handler.
        Make<DisclaimerHandler>("disclaimer").disclaimer = Make("disclaimer", false);
        Make<ADManager>("ADManager").ggtype = 1;
        Make<ADGGType>("ADGGType");
        MenuVolume menuVolume = Make<MenuVolume>("MenuVolume");
        menuVolume.Volume = Make<Slider>("Volume", true, menuVolume.gameObject);
        menuVolume.music = Make<AudioSource>("music", true, menuVolume.gameObject);
    }

    static void CutScene()
    {
        DoorAnimStart door = Make<DoorAnimStart>("DoorAnimStart");
        door.drAnim = Make<Animator>("drAnim").gameObject;
        // The door animator is built disabled, while nextrunAnim keeps the default of enabled.
        door.drAnim.GetComponent<Animator>().enabled = false;
        door.nextrunAnim = Make<Animator>("nextrunAnim").gameObject;
        door.Maincam = Make<Camera>("Maincam").gameObject;
        // Only Maincam starts active; pcam and the loading screen stay hidden until a script shows
        // them.
        door.pcam = Make<Camera>("pcam", false).gameObject;
        door.Loadscrn = Make<cutsceneloading>("Loadscrn", false).gameObject;
    }

    static void Game()
    {
        GameObject player = Make("Player");
        // The tag lets FindGameObjectWithTag reach the player; it starts at 100 health.
        player.tag = "Player";
        player.AddComponent<vThirdPersonController>().currentHealth = 100;
        player.AddComponent<vShooterManager>();
        player.AddComponent<CapsuleCollider>();

        GameObject camera = Camera("MainCamera");
        // One camera state is added so the state list is not empty.
        camera.AddComponent<vThirdPersonCamera>().CameraStateList.tpCameraStates.Add(new vThirdPersonCameraState());
        camera.AddComponent<ThirdPersonOrbitCamBasic>().player = player.transform;

        // Behind the player's start, so it blocks the orbit camera's view there.
        BoxCollider wall = Make<BoxCollider>("wall");
        // The box spans x from -2 to 2, y from -1 to 3 and z from -1.4 to -1.2.
        wall.transform.position = new Vector3(0, 1, -1.3f);
        wall.size = new Vector3(4, 4, 0.2f);

        GameMenuHandler menu = Make<GameMenuHandler>("GameMenuHandler");
        menu.gameObject.AddComponent<AudioSource>();
        menu.pauseMenu = Make("pauseMenu", false);
        menu.settings = Make("settings", false);
        menu.music = Slider("music", menu.settings, 1);
        menu.MySensitivity = Slider("MySensitivity", menu.settings, 1);
        menu.controlGuide = Make("controlGuide", false);
        menu.objectiveScreen = Make("objectiveScreen", false);

        LevelMasterHandler master = Make<LevelMasterHandler>("LevelMasterHandler");
        master.objectiveScreen = menu.objectiveScreen;
        master.objectiveStatement = Make<Text>("objectiveStatement", true, master.objectiveScreen);
        master.levelWin = Make("levelWin", false);
        master.objectiveStatements = new string[10];
        master.levels = new GameObject[10];
        GameObject levelfail = Make("levelfail", false);
        Text mytext = Make<Text>("mytext");
        Text mytext2 = Make<Text>("mytext2");
        for (int i = 0; i < 10; i++)
        {
            // Levels start inactive, and each targets i + 3: levels0 targets 3, levels9 targets
            // 12. That gives "Level 1: reach 3 before the time runs out".
            NewBehaviourScript level = Make<NewBehaviourScript>("levels" + i, false);
            level.TargetNumber = i + 3;
            master.objectiveStatements[i] = "Level " + (i + 1) + ": reach " + level.TargetNumber + " before the time runs out";
            // All ten levels share one pair of texts, one win object and one fail object.
            level.mytext = mytext;
            level.mytext2 = mytext2;
            level.levelWin = master.levelWin;
            level.levelfail = levelfail;
            level.hpmanage = level.gameObject.AddComponent<HPManage>();
            PlayerPosition spawn = Make<PlayerPosition>("pos", true, level.gameObject);
            spawn.pos = spawn.gameObject;
            // Each spawn is 20 units further along x, so levels3 spawns at (60, 0, 0). The spawn
            // object is active but hidden while its level is inactive.
            spawn.transform.position = new Vector3(20 * i, 0, 0);
            master.levels[i] = level.gameObject;
        }

        GetPoint point = Make<GetPoint>("GetPoint");
        point.number = Make<Text>("number", true, point.gameObject);
        point.TargerNumber = Make<Text>("TargerNumber", true, point.gameObject);
        point.lvlwin = master.levelWin;
        // Built inactive, so Engine runs no Start or Update on the timer until something activates
        // it.
        TimerHandler clock = Make<TimerHandler>("TimerHandler", false);
        clock.timer = Make<Text>("timer", true, clock.gameObject);
        clock.gameOver = Make("gameOver", false);
        CarSelection car = Make<CarSelection>("CarSelection");
        car.carMaterial = new Material();
        // The material starts white; the three colours are red, green and blue.
        car.cartexture = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        Make<Aim>("Aim");
    }
}
