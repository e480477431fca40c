/*
 * Registers with EngineHost the prefabs by Resources path and the builders for scenes 0 and 1.
 * Each object gets the names, tags, parents and field links that the scripts and Program look up.
 * Prefab builders run once inside AddPrefab, where the loading flag holds back Awake and MakeAsset
 * takes the result out of the scene's objects. Scene builders run on each LoadLevel, and Build
 * wakes their roots afterwards. Where code takes a child by index, creation order decides which
 * child it gets.
 */
using UnityEngine;

/// <summary>
/// The host's part that the Unity editor would hold: the prefabs under their Resources paths and
/// the two scenes, each object with the real scripts, names and tags that the scripts look up.
/// Prefabs that no step needs stay the engine stand-in's blank placeholders.
/// </summary>
public static class Scenes
{
    public static void AddAll()
    {
        EngineHost.AddPrefab("AdsManager", () =>
        {
            var ads = Make<AdsManager>("AdsManager", "AdsManager");
            // The client's LoadAd marks an ad ready only when this id is not null; otherwise
            // IsLoaded stays false and ShowInterstitial does nothing.
            ads.adUnitId = "example-interstitial";
            return ads.gameObject;
        });
        EngineHost.AddPrefab("Menu/MainMenu", MainMenu);
        EngineHost.AddPrefab("Menu/LevelSelection", LevelSelection);
        EngineHost.AddPrefab("Menu/Loading", () => Make<Loading>("Loading").gameObject);
        EngineHost.AddPrefab("Menu/Description", () =>
        {
            var screen = Make("Description");
            // Tagged so that Program can read the briefing with FindGameObjectWithTag.
            Make<UILabel>("DescriptionLabel", "DescriptionLabel", screen);
            Make<Description>("NextButton", parent: screen);
            return screen;
        });
        EngineHost.AddPrefab("Menu/LevelClearMenu", () => Buttons<SubMenuListener>(Make("LevelClearMenu", "LevelCompleteMenu"), "NextButton", "RestartButton", "MenuButton"));
        // Only Level01 and Level02 are registered. Any other level path gets Resources.Load's
        // blank placeholder, which has no LevelMissions to set Constants.totalMissions.
        for (int level = 1; level <= 2; level++)
            EngineHost.AddPrefab("Levels/Level0" + level, () =>
            {
                // AddPrefab calls this builder at once, so it reads the loop's shared level
                // variable while it is still 1 or 2. A builder called later would see 3 in both
                // prefabs.
                var tasks = Make<LevelMissions>("Level0" + level);
                // LevelMissions.Awake copies this into Constants.totalMissions when a copy wakes.
                // The prefab itself is an asset, which the host's Awake skips.
                tasks.missions = 1;
                return tasks.gameObject;
            });
        EngineHost.AddScene(0, () =>
        {
            Make<StartGame>("StartGame");
            MainMenu();
        });
        EngineHost.AddScene(1, GameScene);
    }

    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
            made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// AddComponent asks the host to wake the object, which it skips while loading is set. Inside
    /// builders, Awake therefore waits for Build's pass over root objects.
    /// </summary>
    public static T Make<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new()
    {
        return Make(name, tag, parent).AddComponent<T>();
    }

    /// <summary>Adds a child button for each name, each with the script that NGUI's clicks reach.</summary>
    public static GameObject Buttons<T>(GameObject menu, params string[] names) where T : MonoBehaviour, new()
    {
        // Children are made in the order of the names, so their child indexes follow it; GameScene
        // relies on this for SirenButton at 2 and ActivateDoorButton at 4.
        foreach (var name in names)
            Make<T>(name, parent: menu);
        return menu;
    }

    static GameObject MainMenu()
    {
        return Buttons<MainMenuListener>(Make("MainMenu", "MainMenu"), "PlayButton", "RateUsButton", "MoreAppsButton", "SettingButton");
    }

    static GameObject LevelSelection()
    {
        var menu = Make("LevelSelection", "LevelSelection");
        Make("Highlighter", "SelectedLevel", menu);
        var levels = menu.AddComponent<LevelManager>();
        levels.lockArray = new GameObject[Constants.totalLevels];
        for (int i = 0; i < levels.lockArray.Length; i++)
        {
            // Named 1 to 20, the names that Program clicks.
            levels.lockArray[i] = Make<LevelSelectionListener>((i + 1).ToString(), parent: menu).gameObject;
            // Five per row, 100 apart: i = 7 goes to (200, -100, 0).
            levels.lockArray[i].transform.position = new Vector3(100 * (i % 5), -100 * (i / 5), 0);
            Make("Lock", parent: levels.lockArray[i]);
        }
        return Buttons<LevelSelectionListener>(menu, "BackButton", "NextButton");
    }

    static void GameScene()
    {
        var manager = Make<GameManager>("GameManager", "GameManager").gameObject;
        var controls = manager.AddComponent<ControlManager>();
        Make<CarMain>("CarMain");

        var hud = Buttons<HudMenuListener>(Make("HudMenu", "HudMenu"), "PauseButton", "CameraButton", "SirenButton", "SettingButton", "ActivateDoorButton");
        Make<UISprite>("SirenIcon", parent: hud.transform.GetChild(2).gameObject);
        hud.transform.GetChild(2).gameObject.AddComponent<UIImageButton>();
        var timer = Make<Timer>("Timer", parent: hud);
        timer.timerLabel = Make<UILabel>("TimerLabel", parent: timer.gameObject).gameObject;
        timer.timerBar = Make<UIFilledSprite>("TimerBar", parent: timer.gameObject);

        Make("JoyStick", "JoyStick");
        var map = Make("Map", "Map");
        var pointers = hud.AddComponent<MapManager>();
        pointers.copPointer = Make("CopPointer", parent: map);
        pointers.carPointer = Make("CarPointer", parent: map);
        // Hidden at the start; MapManager.ActivatePlayerCar hides copPointer and shows this one.
        pointers.carPointer.SetActive(false);

        var car = Make<MyCarControl>("PlayerCar", "Player").gameObject;
        car.AddComponent<CarControl>();
        car.AddComponent<Rigidbody>();
        Make("COM", "COM", car);
        Make<DoorTrigger>("DoorTrigger", parent: car).gameObject.AddComponent<BoxCollider>();
        // DoorTrigger checks the Cop tag on the entering collider, and Program passes this
        // BoxCollider.
        Make("CopCOM", "CopCOM", Make<BoxCollider>("Cop", "Cop").gameObject);
        var camera = Make<Camera>("MainCamera", "MainCamera");
        camera.gameObject.AddComponent<CamSmoothFollow>();
        Make<CamSmoothFollow>("CharacterCamera");

        var sounds = Make<SoundManager>("SoundManager", "SoundManager");
        // The six AudioSources share one object, so GetComponent<AudioSource> would find only the
        // first; the SoundManager fields tell them apart.
        sounds.policeSiren = sounds.gameObject.AddComponent<AudioSource>();
        sounds.policeRadio = sounds.gameObject.AddComponent<AudioSource>();
        sounds.bgMusic = sounds.gameObject.AddComponent<AudioSource>();
        sounds.HumanHitAudio = sounds.gameObject.AddComponent<AudioSource>();
        sounds.BombBlastAudio = sounds.gameObject.AddComponent<AudioSource>();
        sounds.WinningAudio = sounds.gameObject.AddComponent<AudioSource>();

        var carControls = Buttons<InputControls>(Make("CarControls"), "AccelButton", "ReverseButton", "BrakeButton", "LeftButton", "RightButton");
        var wheel = Make<Steering>("SteeringWheel", parent: Make("Steering", parent: carControls));
        // Camera.WorldToScreenPoint returns its argument here, so the position set below is also
        // the wheel's screen point. At the default width of 1280, x is 1280 × 0.163 ≈ 208.6.
        wheel.cam = camera;
        // The wheel's rect starts at 2.8% of the screen's width and is 27% wide: its centre is here.
        wheel.transform.position = new Vector3(Screen.width * (0.028f + 0.135f), 200, 0);
        controls.carControls = new[] { carControls };
        controls.characterControls = new[] { hud.transform.GetChild(4).gameObject };

        var lot = Make<BoxCollider>("ParkingLot", parent: Make("Parking"));
        lot.transform.position = new Vector3(16.5f, -18.3f, 120f);
        // Target and pointer share index 0, because MapManager.DeleteMapPointer hides the pointer
        // at the matched target's index.
        pointers.targets = new[] { lot.transform };
        pointers.targetPointers = new[] { Make("LotPointer", parent: map) };
    }
}
