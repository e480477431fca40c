using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the example's prefabs and scenes, and plays the
/// scripts the way the engine and NGUI drive them: frames, clicks, presses and physics messages.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        Scenes.AddAll();
    }

    /// <summary>Loads the game scene for the level and runs its first frame.</summary>
    protected static GameObject Level(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        Application.LoadLevel(1);
        EngineHost.Frame();
        return GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>Loads the level, closes its briefing and puts the cop in the car.</summary>
    protected static GameObject Drive(int level)
    {
        var car = Level(level);
        EngineHost.Run(1.1f);
        Click("NextButton");
        GameObject.FindGameObjectWithTag("GameManager").SendMessage("ActivateGamePlayMode");
        EngineHost.Frame();
        return car;
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static void Click(string name) => Find(name).SendMessage("OnClick");

    protected static SoundManager Sounds() => Find("SoundManager").GetComponent<SoundManager>();

    /// <summary>What the action prints to the console.</summary>
    protected static string Printed(Action action)
    {
        var original = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(original); }
        return output.ToString();
    }
}
