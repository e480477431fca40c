using UnityEngine;
using Xunit;

/// <summary>Level set-up, the timer, parking and the level's tasks.</summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void LevelSetUp_ResetsStatePlacesCarAndCopLoadsTheLevelAndShowsTheBriefingAfterOneSecond()
    {
        // isGameOver is raised beforehand, so reading false after Level(2) shows that set-up
        // clears it rather than finding it already false.
        Constants.isGameOver = true;
        var car = Level(2);

        Assert.False(Constants.isGameOver);
        Assert.Equal(new Vector3(254.5f, -18.3f, 42.9f), car.transform.position);
        Assert.Equal(180f, car.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(266.6f, -18.69f, 42.93f), Find("Cop").transform.position);
        Assert.Equal(1, Constants.totalMissions);
        // HUD and joystick are absent during the briefing; MenuTests shows them appearing after
        // Next.
        Assert.Null(Find("HudMenu"));
        Assert.Null(Find("JoyStick"));
        // These two runs bracket the briefing delay: no briefing at 0.9 s, one by 1.1 s.
        EngineHost.Run(0.9f);
        Assert.Null(Find("Description(Clone)"));
        EngineHost.Run(0.2f);
        Assert.NotNull(Find("Description(Clone)"));
    }

    [Theory]
    [InlineData(2, 0, true)]
    [InlineData(1, 0, false)]
    [InlineData(2, 10, false)]
    public void RateUsPrompt_ComesOnEvenLevelsWhileNotAnswered(int level, int rateUsStatus, bool shown)
    {
        // Status 10 is what either rate-us answer stores (see MenuTests), so the third case is an
        // answered prompt, and level 1 is the odd-level case.
        PlayerPrefs.SetInt("RateUsStatus", rateUsStatus);
        Level(level);
        Assert.Equal(shown, Find("RateUsMenu(Clone)") != null);
    }

    [Fact]
    public void Timer_CountsDownStandsStillWhilePausedAndEndsTheGameOnceTimeIsUp()
    {
        var car = Drive(1);
        var label = Find("TimerLabel").GetComponent<UILabel>();
        var bar = Find("TimerBar").GetComponent<UIFilledSprite>();
        // After 30.5 s the fill check expects 89.5 s left, which the label writes as 01:29
        // followed by a further field.
        EngineHost.Run(30.5f);
        Assert.StartsWith("01:29:", label.text);
        Assert.Equal(89.5f / Constants.timePerLevel[0], bar.fillAmount, 2);

        // A paused second leaves the label unchanged. The test then lifts the pause by resetting
        // the flag and the time scale itself.
        Click("PauseButton");
        EngineHost.Run(1f);
        Assert.StartsWith("01:29:", label.text);
        Constants.isGamePause = false;
        Time.timeScale = 1;

        // These runs bracket the end of time. At that point the label reads zero, the bar is empty
        // and the body turns kinematic, so AddForce no longer changes its velocity.
        EngineHost.Run(88.3f);
        Assert.False(Constants.isGameOver);
        EngineHost.Run(0.3f);
        Assert.True(Constants.isGameOver);
        Assert.Equal(2, Constants.gameOverReason);
        Assert.Equal("00:00:00", label.text);
        Assert.Equal(0f, bar.fillAmount);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        // The failed menu appears between 1.6 and 2.1 s after the game ends.
        EngineHost.Run(1.6f);
        Assert.Null(Find("LevelFailedMenu(Clone)"));
        EngineHost.Run(0.5f);
        Assert.NotNull(Find("LevelFailedMenu(Clone)"));
    }

    [Fact]
    public void Parking_SlowInTheLotCompletesTheLastTaskAndShowsTheLevelClearMenuTwoSecondsLater()
    {
        var car = Drive(1);
        var lot = Find("ParkingLot").GetComponent<Collider>();
        // At speed 3 the car in the lot does not complete the task, but at 1.5 it does, so the
        // speed limit lies between those two values.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 3);
        car.SendMessage("OnTriggerStay", lot);
        Assert.False(Constants.isMissionComplete);

        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1.5f);
        car.SendMessage("OnTriggerStay", lot);
        Assert.True(Constants.isMissionComplete);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Sounds().WinningAudio.isPlaying);
        // The HUD is gone by 1.9 s, and the clear menu shows between 1.9 and 2.1 s.
        EngineHost.Run(1.9f);
        Assert.Null(Find("HudMenu"));
        Assert.Null(Find("LevelClearMenu(Clone)"));
        EngineHost.Run(0.2f);
        Assert.NotNull(Find("LevelClearMenu(Clone)"));
    }

    [Fact]
    public void TwoTaskLevel_EachLotSwitchesOffItsMapPointerTheFirstFreesTheCarAgainTheSecondWins()
    {
        // This is registered before Drive, so loading level 1 picks up this level object with two
        // missions.
        EngineHost.AddPrefab("Levels/Level01", () =>
        {
            var tasks = Scenes.Make<LevelMissions>("Level01");
            tasks.missions = 2;
            return tasks.gameObject;
        });
        var car = Drive(1);
        Assert.Equal(2, Constants.totalMissions);
        var map = Find("HudMenu").GetComponent<MapManager>();
        // A second lot and its map pointer are added by hand, and the map's arrays are rebuilt so
        // that their first entries keep the existing lot and pointer.
        var second = Scenes.Make<BoxCollider>("ParkingLot2", parent: Find("Parking"));
        map.targets = new[] { map.targets[0], second.transform };
        map.targetPointers = new[] { map.targetPointers[0], Scenes.Make("Lot2Pointer", parent: Find("Map")) };

        // The first lot clears only its task: the car is held, the first pointer goes and a
        // task-clear notice appears. Between 3.9 and 4.1 s later the car is freed and the notice
        // removed.
        car.SendMessage("OnTriggerStay", Find("ParkingLot").GetComponent<Collider>());
        Assert.False(Constants.isMissionComplete);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.NotNull(Find("TaskClearDescription(Clone)"));
        Assert.Null(Find("LotPointer"));
        Assert.NotNull(Find("Lot2Pointer"));
        EngineHost.Run(3.9f);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        EngineHost.Run(0.2f);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(Find("TaskClearDescription(Clone)"));

        // The second lot completes the level and removes its own pointer, and the clear menu
        // follows within 2.1 s.
        car.SendMessage("OnTriggerStay", second);
        Assert.True(Constants.isMissionComplete);
        Assert.Null(Find("Lot2Pointer"));
        EngineHost.Run(2.1f);
        Assert.NotNull(Find("LevelClearMenu(Clone)"));
    }

    [Fact]
    public void CarRules_RollPast70IsSetBackAndATargetIsHeldWhileTheCarIsInItsTrigger()
    {
        var car = Level(1);
        // A roll of 300 degrees is 60 degrees the other way and survives a frame, while 80 is set
        // back to 0 with the yaw of 180 kept.
        car.transform.eulerAngles = new Vector3(0, 180, 300);
        EngineHost.Frame();
        Assert.Equal(300f, car.transform.eulerAngles.z, 2);
        car.transform.eulerAngles = new Vector3(0, 180, 80);
        EngineHost.Frame();
        Assert.Equal(0f, car.transform.eulerAngles.z, 2);
        Assert.Equal(180f, car.transform.eulerAngles.y, 2);

        // Make's second argument is the tag, as the tag lookups in MenuTests show. Staying in the
        // child zone sets mass and drag to 500 and 50, and leaving it sets 9000 and 0.
        var target = Scenes.Make<Rigidbody>("Thief", "Target");
        var zone = Scenes.Make<BoxCollider>("Zone", parent: target.gameObject);
        car.SendMessage("OnTriggerStay", zone);
        Assert.Equal((500f, 50f), (target.mass, target.drag));
        car.SendMessage("OnTriggerExit", zone);
        Assert.Equal((9000f, 0f), (target.mass, target.drag));
    }
}
