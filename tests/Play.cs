using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes and commands.</summary>
static class Play
{
    static StringWriter output;

    /// <summary>A new run, as a new process starts it: the scripts' statics cleared, scene 1 loaded.</summary>
    public static void Launch(params string[] commands)
    {
        AdsController.Instance = null;
        LevelSelectionController.LevelNumber = 0;
        Console.SetOut(output = new StringWriter());
        Host.Start();
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.DoesNotContain("unknown", Host.Run(command));
    }

    public static void StartLevel(int level)
    {
        Launch("mode 2");
        PlayerPrefs.SetInt("LevelNumber", level);
        Do("scene 4");
    }

    /// <summary>The screen keeps its state until the seconds have passed, and is shown or hidden just after.</summary>
    public static void TurnsAt(GameObject screen, float seconds, bool shown)
    {
        Do("wait " + (seconds - 0.1f).ToString(CultureInfo.InvariantCulture));
        Assert.Equal(!shown, screen.activeSelf);
        Do("wait 0.2");
        Assert.Equal(shown, screen.activeSelf);
    }

    public static GameController Game => (GameController)Scenes.Script;

    public static LevelSelectionController Select => (LevelSelectionController)Scenes.Script;

    /// <summary>How often the ad service was asked for this ad.</summary>
    public static int Ads(string placement) => output.ToString().Split('\n').Count(line => line.Trim() == "[ad service] asked for ad: " + placement);
}
