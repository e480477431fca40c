/*
 * Covers start-up, scene loading, the menus, the briefing and ads through the engine host. Tests
 * load scene 0, instantiate menu prefabs from Resources, or build menus with the Scenes helpers
 * after EngineHost.AddPrefab. They then step a frame so the new objects' messages run and click
 * buttons by name. Checks read PlayerPrefs, Constants, Time.timeScale, AudioListener and which
 * "(Clone)" objects exist. A frame is stepped after each close or destroy because Destroy acts
 * only at the end of a frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Start-up, loading, the menus, the briefing and the interstitial ads.</summary>
public class MenuTests : SceneTest
{
    [Fact]
    public void StartUp_StoresArrowSteeringReappliesMuteAndMakesOneAdsManager()
    {
        // SoundStatus 1 is the muted setting: here and in the settings test it goes with
        // AudioListener.pause being true.
        PlayerPrefs.SetInt("SoundStatus", 1);
        Application.LoadLevel(0);
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("SteeringType"));
        Assert.True(AudioListener.pause);
        var ads = GameObject.FindGameObjectWithTag("AdsManager");
        Assert.NotNull(ads);

        // Loading again keeps the very same tagged object, so only one exists, and destroying it
        // takes a frame to show.
        Application.LoadLevel(0);
        EngineHost.Frame();
        Assert.Same(ads, GameObject.FindGameObjectWithTag("AdsManager"));
        Object.Destroy(ads);
        EngineHost.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("AdsManager"));
    }

    [Fact]
    public void Loading_LoadsTheSceneThatScenetoloadNames()
    {
        // Scene 0 is the one holding StartGame, and scene 1 is the one holding GameManager.
        Constants.scenetoload = 0;
        Object.Instantiate(Resources.Load("Menu/Loading"));
        EngineHost.Frame();
        Assert.NotNull(Find("StartGame"));

        PlayerPrefs.SetInt("CurrentLevel", 1);
        Constants.scenetoload = 1;
        Object.Instantiate(Resources.Load("Menu/Loading"));
        EngineHost.Frame();
        Assert.NotNull(Find("GameManager"));
        Assert.Null(Find("StartGame"));
    }

    [Fact]
    public void MainMenu_PlayReplacesItWithLevelSelectionAndRateUsOpensTheStore()
    {
        Application.LoadLevel(0);
        // The store link is checked only by its prefix.
        Click("RateUsButton");
        Assert.StartsWith("market://details?id=", EngineHost.openedURL);
        Click("PlayButton");
        EngineHost.Frame();
        Assert.Null(Find("MainMenu"));
        Assert.NotNull(Find("LevelSelection(Clone)"));
    }

    [Fact]
    public void LevelSelection_HidesUnlockedLocksSelectsOnlyUnlockedLevelsAndStartsTheMission()
    {
        // UnlockedLevels n opens buttons 1 to n + 1. With 1, button 2's lock (its first child) is
        // hidden while button 3's stays, and the highlighter starts on level 1.
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        Object.Instantiate(Resources.Load("Menu/LevelSelection"));
        EngineHost.Frame();
        var highlighter = GameObject.FindGameObjectWithTag("SelectedLevel").transform;
        Assert.False(Find("2").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("3").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(Find("1").transform.position, highlighter.position);

        // Clicking locked level 3 leaves CurrentLevel at 1, while unlocked level 2 is selected and
        // gets the highlighter.
        Click("3");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Click("2");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(Find("2").transform.position, highlighter.position);
        Click("BackButton");
        EngineHost.Frame();
        Assert.Null(Find("LevelSelection(Clone)"));
        Assert.NotNull(Find("MainMenu(Clone)"));

        // 25 is clamped to totalLevels − 1, which opens every button; Next then asks the loading
        // screen for scene 1.
        PlayerPrefs.SetInt("UnlockedLevels", 25);
        Object.Instantiate(Resources.Load("Menu/LevelSelection"));
        EngineHost.Frame();
        Assert.Equal(Constants.totalLevels - 1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.False(Find("20").transform.GetChild(0).gameObject.activeSelf);
        Click("NextButton");
        Assert.Equal(1, Constants.scenetoload);
        Assert.NotNull(Find("Loading(Clone)"));
    }

    /// <summary>
    /// Builds a settings menu named and tagged with the given name, with four listener buttons and
    /// a highlighter tagged SettingHighLighter. Child 0 is the sound button, as the later lookups
    /// by name show, and it gets the Icon sprite and an image button. Child 2, UseSteering, is
    /// placed at (0, 100, 0) for the highlighter checks.
    /// </summary>
    static GameObject SettingMenu(string name)
    {
        var menu = Scenes.Buttons<SettingMenuListener>(Scenes.Make(name, name), "SoundButton", "UseArrow", "UseSteering", "SettingBackButton");
        Scenes.Make("HighLighter", "SettingHighLighter", menu);
        Scenes.Make<UISprite>("Icon", parent: menu.transform.GetChild(0).gameObject);
        menu.transform.GetChild(0).gameObject.AddComponent<UIImageButton>();
        menu.transform.GetChild(2).position = new Vector3(0, 100, 0);
        return menu;
    }

    [Fact]
    public void Settings_ToggleSoundStoreSteeringAndTheInGameCopyFreezesTimeUntilAChoice()
    {
        // Both prefab paths are served by this helper, so the main-menu and in-game settings share
        // one layout.
        EngineHost.AddPrefab("Menu/SettingMenu", () => SettingMenu("SettingMenu"));
        EngineHost.AddPrefab("Menu/SettingMenuGamePlay", () => SettingMenu("SettingMenuGamePlay"));
        PlayerPrefs.SetInt("SoundStatus", 1);
        PlayerPrefs.SetInt("SteeringType", 2);
        // The menu starts muted with steering type 2, so the icon shows soundoff and the
        // highlighter sits on UseSteering.
        Object.Instantiate(Resources.Load("Menu/SettingMenu"));
        EngineHost.Frame();
        var icon = Find("Icon").GetComponent<UISprite>();
        Assert.True(AudioListener.pause);
        Assert.Equal("soundoff", icon.spriteName);
        // Each click flips the stored status, the listener pause and the icon, and after the
        // second click the button's pressed sprite matches the icon too.
        Click("SoundButton");
        Assert.Equal((0, false, "soundon"), (PlayerPrefs.GetInt("SoundStatus"), AudioListener.pause, icon.spriteName));
        Click("SoundButton");
        Assert.Equal((1, true, "soundoff"), (PlayerPrefs.GetInt("SoundStatus"), AudioListener.pause, Find("SoundButton").GetComponent<UIImageButton>().pressedSprite));

        var highlighter = GameObject.FindGameObjectWithTag("SettingHighLighter").transform;
        Assert.Equal(Find("UseSteering").transform.position, highlighter.position);
        Click("UseArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("SteeringType"));
        Assert.Equal(Find("UseArrow").transform.position, highlighter.position);
        Click("SettingBackButton");
        EngineHost.Frame();
        Assert.Null(Find("SettingMenu(Clone)"));
        Assert.NotNull(Find("MainMenu(Clone)"));

        // The in-game copy stops time on opening. Once a steering choice is made, it stores that
        // choice, restores time and is gone after a frame.
        Object.Instantiate(Resources.Load("Menu/SettingMenuGamePlay"));
        EngineHost.Frame();
        Assert.Equal(0f, Time.timeScale);
        Click("UseSteering");
        EngineHost.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("SteeringType"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("SettingMenuGamePlay(Clone)"));
    }

    [Fact]
    public void Briefing_ShowsTheLevelsDescriptionAndNextStartsCharacterPlay()
    {
        Level(2);
        // At 1.1 s the briefing is up, and level 2 shows DescriptionPerLevel[1], so the array is
        // read at level − 1.
        EngineHost.Run(1.1f);
        Assert.Equal(Constants.DescriptionPerLevel[1], GameObject.FindGameObjectWithTag("DescriptionLabel").GetComponent<UILabel>().text);
        // Next records the level time at the click as missionScreenTime. The next frame swaps the
        // briefing for the HUD and joystick, starts the music, and sets the camera distance and
        // the cop centre's yaw.
        Click("NextButton");
        Assert.Equal(Time.timeSinceLevelLoad, Constants.missionScreenTime);
        EngineHost.Frame();
        Assert.Null(Find("Description(Clone)"));
        Assert.NotNull(Find("HudMenu"));
        Assert.NotNull(Find("JoyStick"));
        Assert.True(Sounds().bgMusic.isPlaying);
        Assert.Equal(3f, Find("CharacterCamera").GetComponent<CamSmoothFollow>().distance);
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("CopCOM").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void LevelClearMenu_FreezesUnlocksTheNextLevelOnceAndNextWrapsAfterTheLastLevel()
    {
        Level(1);
        // From level 1 the clear menu stores UnlockedLevels 1 and zeroes time and volume. A second
        // menu for the same level leaves the value at 1, not 2.
        var menu = Object.Instantiate(Resources.Load("Menu/LevelClearMenu"));
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Object.Destroy(menu);
        EngineHost.Frame();
        Object.Instantiate(Resources.Load("Menu/LevelClearMenu"));
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));

        // Next from level totalLevels − 1 moves to totalLevels and restores time and volume. Next
        // again from totalLevels wraps to 1 and opens loading for scene 1.
        PlayerPrefs.SetInt("CurrentLevel", Constants.totalLevels - 1);
        Click("NextButton");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.Equal(Constants.totalLevels, PlayerPrefs.GetInt("CurrentLevel"));
        Click("NextButton");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Constants.scenetoload);
        Assert.NotNull(Find("Loading(Clone)"));
    }

    [Fact]
    public void PauseAndRateUsMenus_ResumeRestoresPlayAndBothAnswersCloseThePromptForGood()
    {
        Drive(1);
        // The pause menu is built by hand with one resume button. Raising isGamePause is enough
        // for the next frame to stop time and hide the HUD.
        Scenes.Buttons<SubMenuListener>(Scenes.Make("PauseMenu", "PauseMenu"), "ResumeButton");
        Constants.isGamePause = true;
        EngineHost.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Find("HudMenu"));
        Click("ResumeButton");
        EngineHost.Frame();
        Assert.False(Constants.isGamePause);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        Assert.NotNull(Find("HudMenu"));

        // The status is reset to 0 before each answer, so each answer's write of 10 is seen on its
        // own, and time keeps running while the prompt is up.
        foreach (var answer in new[] { "LikeButton", "DisLikeButton" })
        {
            PlayerPrefs.SetInt("RateUsStatus", 0);
            Scenes.Buttons<SubMenuListener>(Scenes.Make("RateUsMenu", "RateUsMenu"), answer);
            EngineHost.Frame();
            Assert.Equal(1f, Time.timeScale);
            Click(answer);
            EngineHost.Frame();
            Assert.Equal(10, PlayerPrefs.GetInt("RateUsStatus"));
            Assert.Null(Find("RateUsMenu"));
        }
    }

    [Fact]
    public void Ads_OnAndroidTheMenuButtonShowsTheInterstitialThatGameManagerRequested()
    {
        // Android is chosen only after the first level start, and that run's menu button shows no
        // ad. The level started again on Android leads to the interstitial being shown and the
        // menu button asking for scene 0.
        Object.Instantiate(Resources.Load("AdsManager"));
        Level(1);
        EngineHost.SetPlatform(RuntimePlatform.Android);
        Object.Instantiate(Resources.Load("Menu/LevelClearMenu"));
        EngineHost.Frame();
        Assert.DoesNotContain("Interstitial", Printed(() => Click("MenuButton")));

        Level(1);
        Object.Instantiate(Resources.Load("Menu/LevelClearMenu"));
        EngineHost.Frame();
        Assert.Contains("Interstitial ad shown: example-interstitial", Printed(() => Click("MenuButton")));
        Assert.Equal(0, Constants.scenetoload);
    }
}
