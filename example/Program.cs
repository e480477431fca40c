/*
 * Plays the game from the console through EngineHost. It registers the prefabs and scenes and
 * loads scene 0, then sends OnClick, OnPress and trigger messages to named objects, with
 * fixed-length frames between steps. After each step it prints state read back from objects,
 * PlayerPrefs and Constants.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: loads the menu scene and plays level 1 as a player would, with frames in between,
/// then goes on to level 2. After each step it prints what the scripts did, read from the objects.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Must come first, because LoadLevel reads EngineHost.scenes[index] and that lookup throws
        // when no builder is registered.
        Scenes.AddAll();
        Application.LoadLevel(0);
        // LoadLevel only builds and wakes the scene, and Start and Update come from frames: 0.1 s
        // is Math.Round(0.1 / 0.02) = 5 frames.
        EngineHost.Run(0.1f);
        Say("Start-up", $"SteeringType {PlayerPrefs.GetInt("SteeringType")}, ads manager {Shown("AdsManager(Clone)")}, main menu {Shown("MainMenu")}");

        Click("PlayButton");
        Say("Play", $"main menu {Shown("MainMenu")}, level selection {Shown("LevelSelection(Clone)")}, {Levels()}");
        Click("2");
        Click("1");
        Say("Level 2 (locked), then level 1", Levels());
        Click("NextButton");
        // Frame lists its scripts before calling Start, so scripts created during the click's
        // frame, for example by a scene load, get Start only in this one.
        EngineHost.Frame();
        var car = GameObject.FindGameObjectWithTag("Player");
        Say("Next", $"scene to load {Constants.scenetoload}, game scene {Shown("GameManager")}, car at {car.transform.position}, cop at {GameObject.Find("Cop").transform.position}, HUD {Shown("HudMenu")}, tasks {Constants.totalMissions}");

        EngineHost.Run(1.1f);
        Say("Briefing", $"\"{GameObject.FindGameObjectWithTag("DescriptionLabel").GetComponent<UILabel>().text}\"");
        Click("NextButton");
        EngineHost.Run(1f);
        Say("Briefing's Next", $"HUD {Shown("HudMenu")}, joystick {Shown("JoyStick")}, music playing {Sounds().bgMusic.isPlaying}, timer {Timer()}");

        // DoorTrigger reacts only while Constants.isCharacterMode is set and the collider's object
        // is tagged Cop.
        GameObject.Find("DoorTrigger").SendMessage("OnTriggerEnter", GameObject.Find("Cop").GetComponent<Collider>());
        Say("Cop at the car's door", $"door button {Shown("ActivateDoorButton")}");
        Click("ActivateDoorButton");
        Say("Door button", $"car controls {Shown("CarControls")}, on foot {Constants.isCharacterMode}, siren playing {Sounds().policeSiren.isPlaying}, map pointer of car {Shown("CarPointer")}, of cop {Shown("CopPointer")}");

        // The buttons stay held until they are released below. accelInput and
        // Constants.steeringInput are static, so a press left on would carry into later steps.
        GameObject.Find("AccelButton").SendMessage("OnPress", true);
        GameObject.Find("LeftButton").SendMessage("OnPress", true);
        EngineHost.Run(2f);
        var inputs = car.GetComponent<CarControl>();
        Say("Accelerate and steer left", $"CarControl motor {inputs.motorInput}, steer {inputs.steerInput}, gear {inputs.gearInput}, handbrake {inputs.handbrakeInput}, timer {Timer()}");
        GameObject.Find("AccelButton").SendMessage("OnPress", false);
        GameObject.Find("LeftButton").SendMessage("OnPress", false);

        // The vehicle physics would drive the car into the lot and slow it down: the host does it here.
        var lot = GameObject.Find("ParkingLot");
        car.transform.position = lot.transform.position;
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1.5f);
        // Sent by hand, because the host's frames run no physics and so raise no trigger events.
        car.SendMessage("OnTriggerStay", lot.GetComponent<Collider>());
        EngineHost.Frame();
        Say("Parked", $"car at {car.transform.position}, level complete {Constants.isMissionComplete}, tasks left {Constants.totalMissions}, lot pointer {Shown("LotPointer")}, winning sound {Sounds().WinningAudio.isPlaying}, HUD {Shown("HudMenu")}");
        EngineHost.Run(2.1f);
        Say("Two seconds on", $"level clear menu {Shown("LevelClearMenu(Clone)")}, time scale {Time.timeScale}, {Levels()}");

        Click("NextButton");
        EngineHost.Run(0.1f);
        // Looked up again because a scene load removes every object not kept by DontDestroyOnLoad,
        // so an old reference could point at a removed object.
        car = GameObject.FindGameObjectWithTag("Player");
        Say("Level clear's Next", $"{Levels()}, car at {car.transform.position}, rate-us prompt {Shown("RateUsMenu(Clone)")}, level complete {Constants.isMissionComplete}");
    }

    static void Click(string name)
    {
        // Find gives null for a missing or inactive object, which makes this throw. The single
        // frame gives scripts made by the handler their Start.
        GameObject.Find(name).SendMessage("OnClick");
        EngineHost.Frame();
    }

    /// <summary>
    /// Reads "not shown" for hidden objects and for removed ones, since Find skips inactive objects
    /// and Remove takes objects out of EngineHost.objects.
    /// </summary>
    static string Shown(string name) => GameObject.Find(name) != null ? "shown" : "not shown";

    /// <summary>
    /// Unset keys read as 0.
    /// </summary>
    static string Levels() => $"CurrentLevel {PlayerPrefs.GetInt("CurrentLevel")}, UnlockedLevels {PlayerPrefs.GetInt("UnlockedLevels")}";

    /// <summary>
    /// Works only while the game scene is loaded; anywhere else Find gives null and this throws.
    /// </summary>
    static SoundManager Sounds() => GameObject.Find("SoundManager").GetComponent<SoundManager>();

    static string Timer() => GameObject.Find("TimerLabel").GetComponent<UILabel>().text;

    static void Say(string step, string what) => Console.WriteLine($"{step}: {what}");
}
