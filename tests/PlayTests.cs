/*
 * Drives the game's scenes through the SceneTest helpers and checks what the scripts change: the
 * static Constants flags, HUD objects, sounds, cameras and rigidbodies. Each test loads a level
 * with Level or Drive and feeds input as engine messages (OnTriggerEnter, OnPress, OnClick,
 * OnCollisionEnter) or as simulated mouse and touches. It then advances frames with EngineHost and
 * asserts. Many checks depend on order, because state changed by a message is often only read on
 * the next EngineHost.Frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Boarding and driving the car, the HUD, the wheel, the cameras and the two other missions.</summary>
public class PlayTests : SceneTest
{
    [Fact]
    public void Boarding_TheDoorTriggerShowsTheDoorButtonWhichSwitchesToTheCar()
    {
        Level(1);
        // Follows Drive's opening steps but does not send ActivateGamePlayMode, so the cop boards
        // through the door trigger instead.
        EngineHost.Run(1.1f);
        Click("NextButton");
        EngineHost.Frame();
        var door = Find("DoorTrigger");
        var cop = Find("Cop").GetComponent<Collider>();
        // The door button exists only while the cop's collider is inside the trigger.
        Assert.Null(Find("ActivateDoorButton"));
        door.SendMessage("OnTriggerEnter", cop);
        Assert.NotNull(Find("ActivateDoorButton"));
        door.SendMessage("OnTriggerExit", cop);
        Assert.Null(Find("ActivateDoorButton"));

        door.SendMessage("OnTriggerEnter", cop);
        Click("ActivateDoorButton");
        Assert.False(Constants.isCharacterMode);
        Assert.NotNull(Find("CarControls"));
        Assert.Null(Find("ActivateDoorButton"));
        Assert.NotNull(Find("CarPointer"));
        Assert.Null(Find("CopPointer"));
        // After boarding, siren and radio are playing and background music has stopped, compared
        // as one tuple.
        Assert.Equal((true, true, false), (Sounds().policeSiren.isPlaying, Sounds().policeRadio.isPlaying, Sounds().bgMusic.isPlaying));
        // Once the cop is in the car, entering the trigger again no longer brings the button back.
        door.SendMessage("OnTriggerEnter", cop);
        Assert.Null(Find("ActivateDoorButton"));
    }

    [Fact]
    public void DrivingInput_ThePedalsAndArrowsReachThePlayersCarInTheNextFrame()
    {
        // With SteeringType 1 there is no Steering object, so the pedal and arrow buttons carry
        // all of the input.
        PlayerPrefs.SetInt("SteeringType", 1);
        var car = Drive(1);
        Assert.Null(Find("Steering"));
        var inputs = car.GetComponent<CarControl>();
        foreach (var button in new[] { "AccelButton", "LeftButton", "BrakeButton" })
            Find(button).SendMessage("OnPress", true);
        // Presses are not applied until the next frame, so motor input still reads zero here.
        Assert.Equal(0f, inputs.motorInput);
        EngineHost.Frame();
        // Accel gives motor 1, Left gives steer -1 and Brake gives handbrake 1, while gear input
        // reads 1.
        Assert.Equal((1f, -1f, 1, 1f), (inputs.motorInput, inputs.steerInput, inputs.gearInput, inputs.handbrakeInput));

        // Reverse with Accel released gives motor -1, and swapping Left for Right flips steer to
        // +1.
        Find("ReverseButton").SendMessage("OnPress", true);
        Find("AccelButton").SendMessage("OnPress", false);
        Find("LeftButton").SendMessage("OnPress", false);
        Find("RightButton").SendMessage("OnPress", true);
        EngineHost.Frame();
        Assert.Equal((-1f, 1f), (inputs.motorInput, inputs.steerInput));
        // Releasing every held button brings motor, steer and handbrake back to zero on the next
        // frame.
        foreach (var button in new[] { "ReverseButton", "RightButton", "BrakeButton" })
            Find(button).SendMessage("OnPress", false);
        EngineHost.Frame();
        Assert.Equal((0f, 0f, 0f), (inputs.motorInput, inputs.steerInput, inputs.handbrakeInput));
    }

    [Fact]
    public void Hud_PauseIsRefusedAfterGameOverTheSirenTogglesAndTheCameraSwitches()
    {
        Drive(1);
        // While isGameOver is set, the pause click is ignored.
        Constants.isGameOver = true;
        Click("PauseButton");
        Assert.False(Constants.isGamePause);
        Constants.isGameOver = false;
        Click("PauseButton");
        Assert.True(Constants.isGamePause);
        // Pausing stops time (timeScale 0) and spawns a clone of the pause menu.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseMenu(Clone)"));

        var icon = Find("SirenIcon").GetComponent<UISprite>();
        // The siren button alternates the siren sound and the icon between sirenoff and sirenon,
        // and switching it back on also sets the hover sprite.
        Click("SirenButton");
        Assert.Equal((false, "sirenoff"), (Sounds().policeSiren.isPlaying, icon.spriteName));
        Click("SirenButton");
        Assert.Equal((true, "sirenon", "sirenon"), (Sounds().policeSiren.isPlaying, icon.spriteName, Find("SirenButton").GetComponent<UIImageButton>().hoverSprite));

        var camera = Find("MainCamera").GetComponent<CamSmoothFollow>();
        // The camera button switches between distance 6, height 3 and distance 8, height 4.
        Click("CameraButton");
        Assert.Equal((6f, 3f), (camera.distance, camera.height));
        Click("CameraButton");
        Assert.Equal((8f, 4f), (camera.distance, camera.height));
    }

    [Theory]
    [InlineData(RuntimePlatform.WindowsPlayer)]
    [InlineData(RuntimePlatform.Android)]
    public void SteeringWheel_TurnsWithTheDragClampsAndSpringsBack(RuntimePlatform platform)
    {
        // Runs once for desktop and once for Android. Both mouse state and a touch with fingerId 3
        // are set each frame, so either input path can turn the wheel.
        EngineHost.SetPlatform(platform);
        PlayerPrefs.SetInt("SteeringType", 2);
        Object.Instantiate(Resources.Load("AdsManager"));
        Drive(1);
        var wheel = Find("SteeringWheel").transform;
        var centre = new Vector2(wheel.position.x, wheel.position.y);
        // Places the pointer at an offset from the wheel's centre and runs one frame.
        void Hold(float x, float y, TouchPhase phase)
        {
            var at = new Vector3(centre.x + x, centre.y + y, 0);
            EngineHost.SetMouse(at, phase == TouchPhase.Began, phase == TouchPhase.Ended);
            EngineHost.SetTouches(new Touch { fingerId = 3, position = at, phase = phase });
            EngineHost.Frame();
        }

        // Grabbing at the top (0,100) and dragging to the right (100,0) is a 90-degree turn. That
        // reads as 90/500 = 0.18 steering, and the wheel's z angle becomes 270.
        Hold(0, 100, TouchPhase.Began);
        Hold(100, 0, TouchPhase.Moved);
        Assert.Equal(90f / 500, Constants.steeringInput, 3);
        Assert.Equal(270f, wheel.localEulerAngles.z, 2);
        // The sweep adds about 90 degrees at each quarter: bottom 180, left 270, top 360, right
        // 450, bottom 540. Past 500 the input clamps at 1.
        foreach (var (x, y) in new[] { (1, -100), (-1, -100), (-100, 0), (-1, 100), (1, 100), (100, 0), (1, -100) })
            Hold(x, y, TouchPhase.Moved);
        Assert.Equal(1f, Constants.steeringInput, 3);

        // Releases the touch and clears all touches so the wheel can spring back.
        Hold(1, -100, TouchPhase.Ended);
        EngineHost.SetTouches();
        EngineHost.Run(1f);
        // After one second the input is near (500-200)/500 = 0.6, and after two more seconds it
        // has returned to 0.
        Assert.Equal((500f - 200f) / 500, Constants.steeringInput, 1);
        EngineHost.Run(2f);
        Assert.Equal(0f, Constants.steeringInput, 3);
    }

    [Fact]
    public void CameraFollow_MainCameraSettlesBehindTheCarAndTheMissionFramingTurnsTheCop()
    {
        var car = Level(1);
        var cop = GameObject.FindGameObjectWithTag("CopCOM").transform;
        // Level 1 sets the cop's yaw to 190 and its x offset to -0.48, and the character camera
        // follows at distance 2.5.
        Assert.Equal(190f, cop.localEulerAngles.y, 3);
        Assert.Equal(-0.48f, cop.localPosition.x, 3);
        Assert.Equal(2.5f, Find("CharacterCamera").GetComponent<CamSmoothFollow>().distance);

        EngineHost.Run(5f);
        var behind = car.transform.position + new Vector3(0, 4, 8);
        // After five seconds the main camera is within 0.05 of the point 4 up and 8 along world z
        // from the car.
        Assert.True(Vector3.Distance(behind, Find("MainCamera").transform.position) < 0.05f);
    }

    /// <summary>
    /// Builds a bus mission object with a rigidbody and a hidden BusFire child, placed at the
    /// player's position plus the offset.
    /// </summary>
    static BombBlastMission Bus(Vector3 offset)
    {
        var bus = Scenes.Make<BombBlastMission>("Bus");
        bus.gameObject.AddComponent<Rigidbody>();
        bus.BusFire = Scenes.Make("BusFire", parent: bus.gameObject);
        bus.BusFire.SetActive(false);
        bus.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position + offset;
        return bus;
    }

    [Fact]
    public void BusBomb_TheBusStoppedNearThePlayerCompletesAndABombEndsTheGameOnce()
    {
        Level(1);
        var bus = Bus(new Vector3(20, 0, 0));
        EngineHost.Frame();
        Assert.False(Constants.isMissionComplete);
        // At 20 units the mission is not complete; moving the bus 15 closer, to 5 units, completes
        // it on the next frame.
        bus.transform.position -= new Vector3(15, 0, 0);
        EngineHost.Frame();
        Assert.True(Constants.isMissionComplete);

        // Reloads the level so the second half starts from fresh state.
        var car = Level(1);
        bus = Bus(new Vector3(20, 0, 0));
        EngineHost.Frame();
        var bomb = Scenes.Make("Bomb", "Bomb");
        // The bomb sits 5 units behind the bus in z, and the blast pushes the bus towards +z.
        bomb.transform.position = bus.transform.position - new Vector3(0, 0, 5);
        bus.gameObject.SendMessage("OnCollisionEnter", new Collision(bomb));
        EngineHost.Frame();
        Assert.True(Constants.isGameOver);
        Assert.True(bus.BusFire.activeSelf);
        Assert.True(bus.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.True(Sounds().BombBlastAudio.isPlaying);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(Find("Bomb"));
        Assert.NotNull(Find("ExplosionMobile(Clone)"));

        // A second bomb after game over is left in place, so the blast happens only once.
        var second = Scenes.Make("Bomb2", "Bomb");
        bus.gameObject.SendMessage("OnCollisionEnter", new Collision(second));
        EngineHost.Frame();
        Assert.NotNull(Find("Bomb2"));
    }

    [Fact]
    public void EnemyChase_FasterHitsDrainHealthAndAtZeroTheEnemyBreaksApartOnce()
    {
        // The enemy is built by hand: a rigidbody moving at 10 in z, an AI, a health slider at 1,
        // four wheels and a wheel-collider holder.
        var car = Drive(1);
        var enemy = Scenes.Make<EnemyHealthManager>("Enemy");
        enemy.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        var ai = enemy.gameObject.AddComponent<AIScript>();
        var health = Scenes.Make<Slider>("Health", parent: enemy.gameObject);
        health.value = 1;
        enemy.destructionFactor = 0.5f;
        enemy.wheelsTransform = Scenes.Make("Wheels", parent: enemy.gameObject).transform;
        for (int i = 0; i < 4; i++)
            Scenes.Make("Wheel", parent: enemy.wheelsTransform.gameObject);
        enemy.wheelColliderTransform = Scenes.Make("WheelColliders", parent: enemy.gameObject);
        EngineHost.Frame();
        // The same Collision is reused for every hit.
        var hit = new Collision(car);

        // A hit at speed 5 leaves health at 1, while a hit at 20 removes the 0.5
        // destructionFactor.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        enemy.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.Equal(1f, health.value);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
        enemy.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.Equal(0.5f, health.value);
        Assert.True(ai.enabled);
        // The third hit reaches zero: the AI is disabled, the wheels are detached, the collider
        // holder is removed, the hit sound plays and the mission completes.
        enemy.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.Equal(0f, health.value);
        Assert.False(ai.enabled);
        Assert.Equal(0, enemy.wheelsTransform.childCount);
        Assert.Null(Find("WheelColliders"));
        Assert.True(Sounds().HumanHitAudio.isPlaying);
        Assert.True(Constants.isMissionComplete);

        // Clears the flag so the next assertion can show that a further hit does not set it again.
        Constants.isMissionComplete = false;
        enemy.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.False(Constants.isMissionComplete);
    }
}
