/*
 * Creates every object of the four scenes in code. Register maps build indices 0 to 3 to builder
 * methods, and Engine.Load clears the old scene, calls one builder while building is set, then
 * wakes what is active. Helpers make named objects, labels, buttons and toggles and hook each
 * listener as a closure over the script it calls, so a button's object name is what Host's click
 * command matches. Builders fill the scripts' public fields with these objects. Objects made
 * inactive, such as dialogs, menus and the herds, stay unwoken until something activates them, and
 * prefabs are taken out of the scene list so only their copies appear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, as the editor would hold them: each builder creates the objects that the
/// game's scripts look up, fills their inspector fields and wires the buttons. Art and sound are
/// blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The order of GameManagerS.PlayerPoints and of SelectAnimal's names; the AI tags beside them.</summary>
    public static readonly string[] Animals = { "bear", "wolf", "boar", "stags", "fox", "lion" };
    /// <summary>
    /// Differs from Animals only at index 3: the stag herd's objects are named "stags" but tagged
    /// "stag".
    /// </summary>
    static readonly string[] AnimalTags = { "bear", "wolf", "boar", "stag", "fox", "lion" };

    public static void Register()
    {
        // Index 0 is the scene Host.Main loads first.
        Engine.AddScene(0, "LiveMainMenu", MainMenu);
        Engine.AddScene(1, "LevelSelection", LevelSelection);
        Engine.AddScene(2, "StageSelection", StageSelection);
        Engine.AddScene(3, "GamePlay", GamePlay);
    }

    /// <summary>
    /// Position is a world position, since parent is only a hierarchy link. The parent is set
    /// before SetActive so activity is judged with the parent's state. While building, SetActive
    /// wakes nothing; Load wakes each active object after the builder returns.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default(Vector3))
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object that holds the one component, at the origin unless given a
    /// parent.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Returns the object, not the Button, so callers can add a script beside it, as the attack
    /// button does with ButtonShoot.
    /// </summary>
    static GameObject Btn(string name, Action click, GameObject parent = null)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(click);
        return button.gameObject;
    }

    static Toggle Switch(string name, Action change, GameObject parent = null)
    {
        Toggle toggle = Add<Toggle>(name, parent);
        toggle.onValueChanged.AddListener(change);
        return toggle;
    }

    /// <summary>
    /// Rotates forward (0,0,1) about the y axis and scales it: Ring(0, 40) is (0,0,40) and Ring(90,
    /// 10) is about (10,0,0).
    /// </summary>
    static Vector3 Ring(float degrees, float radius)
    {
        return Quaternion.Euler(0, degrees, 0) * Vector3.forward * radius;
    }

    /// <summary>Buttons "1" to "8", each with its own script, clicked with its number.</summary>
    static List<T> NumberedButtons<T>(Func<T, int, Action> click) where T : MonoBehaviour, new()
    {
        List<T> scripts = new List<T>();
        for (int n = 1; n <= 8; n++)
        {
            Button button = Add<Button>(n.ToString());
            T script = button.gameObject.AddComponent<T>();
            // n is passed through click's parameter, so each listener keeps its own number; a
            // lambda capturing the shared for-loop variable directly would see 9 on every button.
            button.onClick.AddListener(click(script, n));
            scripts.Add(script);
        }
        return scripts;
    }

    static void MainMenu()
    {
        // Created first, so its Awake runs first when Load wakes objects in creation order and
        // sets the static instance before the other scripts wake.
        Add<GoogleMobileAdsDemoScript>("GoogleMobileAds");
        UIController ui = Add<UIController>("UIController");
        ui.Musix = Add<AudioSource>("Music Source");
        ui.btnSound = Add<AudioSource>("Button Sound");
        ui.MainCamera = Obj("Main Camera");
        // The toggles call UIController's own methods, which is why they are made after the
        // controller.
        ui.Tmusic = Switch("Music", ui.ToggleMusic);
        ui.Sounds = Switch("Sound", ui.ToggleSound);

        ChangeTexture shop = Add<ChangeTexture>("AnimalShowcase");
        // One price per showcase slot, the first animal free.
        shop.RequiredCashForAnimals = new[] { 0, 3000, 4000, 6000, 8000, 10000 };
        shop.btnClickSound = Add<AudioSource>("Click Sound");
        shop.BGS = Add<AudioSource>("Background Sound");
        shop.TotalCash = Label("TotalCash");
        shop.CongoTxt = Label("CongoTxt");
        shop.NoteText = Label("NoteText");
        shop.Left = Btn("Left", () => shop.Change("left"));
        shop.Right = Btn("Right", () => shop.Change("right"));
        shop.Select = Btn("Select", () => shop.BtnAction("Select"));
        shop.Buy = Btn("Buy", () => shop.BtnAction("Buy"));
        shop.PlayBtn = Btn("PlayBtn", () => shop.BtnAction("proceed"));
        // The back button is only wired, not stored in a field.
        Btn("back", () => shop.BtnAction("back"));
        shop.WatchVideoBtn = Btn("WatchVideoBtn", shop.BtnVideoClick);
        shop.Selected = Label("Selected", null, "Selected").gameObject;
        shop.RequiredCashImage = Obj("RequiredCashImage");
        shop.RequiredCash = Label("RequiredCash", shop.RequiredCashImage);
        // Created inactive, so its text and SorryBack button are not clickable until the dialog is
        // shown.
        shop.SorryDialog = Obj("SorryDialog", null, false);
        Label("SorryText", shop.SorryDialog, "Not enough coins");
        Btn("SorryBack", shop.SorryBack, shop.SorryDialog);

        // The showcase order of ChangeTexture's Select mapping, with the tags ControlMovement's idle clips know.
        string[] showcase = { "Bear", "Stag", "Wolf", "lion", "Boar", "Fox" };
        Transform[] waypoints = new Transform[showcase.Length];
        // Six waypoints 60 degrees apart on a radius of 10; waypoint 1 sits at Ring(60, 10).
        for (int k = 0; k < showcase.Length; k++) waypoints[k] = Obj("Waypoint" + k, null, true, "Untagged", Ring(k * 60, 10)).transform;
        shop.Animalss = new ControlMovement[showcase.Length];
        for (int k = 0; k < showcase.Length; k++)
        {
            // Each showcase animal starts on its own waypoint and is tagged with its showcase
            // name.
            GameObject animal = Obj(showcase[k] + " Showcase", null, true, showcase[k], waypoints[k].position);
            animal.AddComponent<Animation>();
            ControlMovement move = animal.AddComponent<ControlMovement>();
            // All six animals share one waypoint array; count gives each one its starting index.
            move.Waypoints = waypoints;
            move.count = k;
            move.StopDistance = 0.5f;
            move.RotationSpeed = 1f;
            move.Speed = 8f;
            shop.Animalss[k] = move;
        }

        // The panel starts inactive, so AnimalSelection is not woken by Load; the "Animals" button
        // later activates it, which runs its Awake and OnEnable then.
        GameObject panel = Obj("AnimalSelectionPanel", null, false);
        AnimalSelection pick = panel.AddComponent<AnimalSelection>();
        pick.AnimalSelectionPanel = panel;
        pick.btnSound = shop.btnClickSound;
        // The foreach variable is fresh each iteration, so each button passes its own animal name.
        foreach (string animal in new[] { "wolf", "bear", "boar", "fox", "lion", "stags" }) Btn(animal, () => pick.AnimalSelecton(animal), panel);
        Btn("Back", pick.Back, panel);
        Btn("Animals", () => panel.SetActive(true));
    }

    static void LevelSelection()
    {
        Add<GoogleMobileAdsDemoScript>("GoogleMobileAds");
        AudioSource click = Add<AudioSource>("Click Sound");
        // Both start hidden, and all eight level scripts share the one spinner, panel and click
        // sound.
        GameObject spinner = Obj("Loading", null, false);
        GameObject loadingPanel = Obj("LoadingPanel", null, false);
        Label("LoadingText", loadingPanel, "Loading...");
        List<LevelSelectionManager> levels = NumberedButtons<LevelSelectionManager>((m, n) => () => m.BtnControl(n));
        foreach (LevelSelectionManager m in levels)
        {
            m.LoadingPanel = loadingPanel;
            m.loading = spinner;
            m.btnclick = click;
        }
        // Any of the eight scripts can handle back; the one on button "1" is used.
        Btn("back", () => levels[0].BtnBack("back"));
    }

    static void StageSelection()
    {
        AudioSource click = Add<AudioSource>("Click Sound");
        // Same numbered layout as level selection, each button's LevelComplete getting its own
        // stage number.
        List<LevelComplete> stages = NumberedButtons<LevelComplete>((s, n) => () => s.BtnControl(n));
        foreach (LevelComplete s in stages) s.btnSound = click;
        Btn("back", () => stages[0].BtnBack("back"));
    }

    static void GamePlay()
    {
        Add<GoogleMobileAdsDemoScript>("GoogleMobileAds");
        Add<Terrain>("Terrain");
        GameManagerS gm = Add<GameManagerS>("GameManager");
        // The AudioSource sits on the manager's own object, beside GameManagerS.
        gm.gameObject.AddComponent<AudioSource>();
        gm.player_die = new AudioClip { name = "player_die" };
        gm.bearAttckSound = Add<AudioSource>("Bear Attack Sound");
        gm.wolfAttckSound = Add<AudioSource>("Wolf Attack Sound");
        gm.boarAttckSound = Add<AudioSource>("Boar Attack Sound");
        gm.stagAttckSound = Add<AudioSource>("Stag Attack Sound");
        gm.foxAttckSound = Add<AudioSource>("Fox Attack Sound");
        gm.lionAttckSound = Add<AudioSource>("Lion Attack Sound");
        gm.objectiveText = Label("Objective");
        gm.timer = Label("Timer");
        gm.target = Label("Target");
        gm.levelCashText = Label("LevelCash");
        gm.player_health = Label("PlayerHealth");
        gm.PlayerHealth = Add<Slider>("HealthBar");
        // The chained assignment sets value first, then maxValue from it, so both start at
        // health's initial value.
        gm.PlayerHealth.maxValue = gm.PlayerHealth.value = gm.health;
        gm.Total_Enemy = Label("TotalEnemy");
        gm.Enemy_health = Label("EnemyCount");
        gm.EnemyHealth = Add<Slider>("EnemyBar");

        GameObject player = Obj("Player", null, true, "Player");
        gm.player = player;
        GameObject green = Obj("Third Person Control (Green)", player);
        GameObject soldier = Obj("Soldier", green);
        // Stored in no field, so it can be reached only by name lookup.
        Obj("archer");
        gm.player_position_blood = Obj("BloodPoint", player);
        // Prefab takes the object out of the scene list, so GameObject.Find never returns it and
        // it is used only as the source of copies.
        gm.blood_prefab = Engine.Prefab(new GameObject("Blood"));
        gm.PlayerPoints = new GameObject[Animals.Length];
        // Player points lie 2 units apart on the x axis: index 3 ("stags") is at (6,0,0).
        for (int k = 0; k < Animals.Length; k++) gm.PlayerPoints[k] = Obj("PlayerPoint " + Animals[k], null, true, "Untagged", new Vector3(2 * k, 0, 0));

        // Each animal's 14 spawn groups stand on a ring well away from the player's points.
        GameObject[][] herds = new GameObject[Animals.Length][];
        for (int k = 0; k < Animals.Length; k++)
        {
            herds[k] = new GameObject[14];
            for (int j = 0; j < 14; j++)
            {
                // 14 groups evenly around the ring, about 25.7 degrees apart; group 7 is at 180
                // degrees.
                float angle = j * 360f / 14;
                // Created inactive, so no AI script wakes until the game activates a herd; name
                // follows Animals and tag follows AnimalTags.
                GameObject animal = Obj(Animals[k], null, false, AnimalTags[k], Ring(angle, 40));
                animal.AddComponent<Animation>();
                animal.AddComponent<SphereCollider>().radius = 1.5f;
                AI ai = animal.AddComponent<AI>();
                ai.stop = 1f;
                // Three patrol points: the animal's own spot and two spots 10 degrees to either
                // side, farther out at radius 48.
                ai.Points = new[] { Obj("Point", null, true, "Untagged", Ring(angle, 40)), Obj("Point", null, true, "Untagged", Ring(angle + 10, 48)), Obj("Point", null, true, "Untagged", Ring(angle - 10, 48)) };
                herds[k][j] = animal;
            }
        }
        // Herds are assigned in the order of Animals, so herds[3] holds the "stags" objects.
        gm.BearLevel = herds[0];
        gm.wolfLevel = herds[1];
        gm.BoarLevel = herds[2];
        gm.StagsLevel = herds[3];
        gm.FoxLevel = herds[4];
        gm.LionLevel = herds[5];

        // Components added after Prefab are not woken, since the object is no longer in the scene;
        // Instantiate copies them onto each shot arrow.
        GameObject arrow = Engine.Prefab(new GameObject("arrow") { tag = "arrow" });
        arrow.AddComponent<Rigidbody>();
        arrow.AddComponent<AudioSource>();
        arrow.AddComponent<destoryTime>();
        GameObject fps = Obj("FPS Camera");
        // The FPS camera object carries FollowArrow, which is handed both cameras so it can switch
        // between them.
        FollowArrow follow = fps.AddComponent<FollowArrow>();
        CameraScript actionCamera = Add<CameraScript>("ActionCamera");
        follow.Camera = actionCamera.gameObject;
        follow.FPSCamera = fps;
        follow.quiver = Obj("quiver", player).transform;

        // Index 0 is the horse rig (not in this scene's play), index 1 the human rig.
        GameObject horse = Obj("HorseControll", null, false);
        GameObject human = Obj("humanControll");
        // The index order, horse then human, must match the controller array below.
        Gun[] guns = { Add<Gun>("HorseBow", horse), Add<Gun>("Bow", human) };
        foreach (Gun gun in guns)
        {
            gun.arrow = arrow;
            gun.actionCamera = actionCamera;
        }

        UIController ui = Add<UIController>("UIController");
        ui.Musix = Add<AudioSource>("Music Source");
        ui.btnSound = Add<AudioSource>("Button Sound");
        GameObject controls = Obj("Controls");
        gm.Actionpreset = controls;
        // Declared before the lambda so the lambda can refer to it; it is assigned before any
        // click can run the listener.
        ButtonShoot shoot = null;
        // The attack button's OnClick list fires the bow and switches the arrow camera on.
        shoot = Btn("attack", () => { shoot.BtnControl("attack"); follow.FollowCamera(); }, controls).AddComponent<ButtonShoot>();
        shoot.CurrentGun = guns;
        // Controllers follow the same horse-then-human order as CurrentGun.
        shoot.controller = new[] { horse.AddComponent<CharacterController>(), human.AddComponent<CharacterController>() };
        Btn("Pause", () => ui.BtnControl("Pause"), controls);

        GameGUI gui = Add<GameGUI>("GameGUI");
        gui.crossHair = new Texture { name = "crosshair" };
        gui.greenControl = green;
        gui.parentOfGreenSoldier = soldier;

        GameObject levelUp = Obj("LevelUp_Menu", null, false);
        Label("LevelUpText", levelUp, "Stage cleared");
        GameObject pause = Obj("Pause_Menu", null, false);
        GameObject pauseMenu = Obj("PauseMenu", pause);
        ui.Tmusic = Switch("Music", ui.ToggleMusic, pauseMenu);
        MenuButtons(ui, pauseMenu, "Resume", "Retry", "Main");
        AudioClip count = new AudioClip { name = "count" };
        // The order is level up, pause, level failed, level complete; all four start inactive.
        gm.menues = new[] { levelUp, pause, ScoreMenu(ui, "LevelFail_Menu", "GameOver", count, "Retry", "Main"), ScoreMenu(ui, "LevelComplete_Menu", "LevelUp", count, "Next", "Retry", "Main") };
    }

    static void MenuButtons(UIController ui, GameObject menu, params string[] names)
    {
        // Each button passes its own name, so a button's label and its BtnControl command are the
        // same string.
        foreach (string name in names) Btn(name, () => ui.BtnControl(name), menu);
    }

    /// <summary>
    /// Builds an inactive menu with an AudioSource and a ScoreBoard, and a child named holderName
    /// that holds the coins label, the video button and the given command buttons.
    /// </summary>
    static GameObject ScoreMenu(UIController ui, string name, string holderName, AudioClip countSound, params string[] buttons)
    {
        GameObject menu = Obj(name, null, false);
        menu.AddComponent<AudioSource>();
        ScoreBoard board = menu.AddComponent<ScoreBoard>();
        board.countSound = countSound;
        GameObject holder = Obj(holderName, menu);
        board.levelCash = Label("Coins", holder);
        board.watchVideoBtn = Btn("WatchVideoBtn", board.BtnVideoClick, holder);
        MenuButtons(ui, holder, buttons);
        return menu;
    }
}
