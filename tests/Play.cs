using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: typed commands on the scenes it builds.</summary>
static class Play
{
    static StringWriter output;

    /// <summary>A new game at the main menu.</summary>
    public static void Start()
    {
        Host.Reset();
        output = new StringWriter();
        Console.SetOut(output);
        Commands.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Commands.Run(command);
    }

    /// <summary>What the game and its ads wrote since the last call.</summary>
    public static string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    /// <summary>
    /// From the main menu into the fight of a stage, with progress saved up to it, until just after
    /// the bell: 5.1 s into the fight. The opponent's first punch comes at 7 s and lands at 7.4 s.
    /// </summary>
    public static void Fight(int stage)
    {
        ToFight(stage);
        Do("wait 5.1");
    }

    /// <summary>From the main menu to the first frames of a stage's fight.</summary>
    public static void ToFight(int stage)
    {
        Start();
        PlayerPrefs.SetInt("UnlockedLevel", stage);
        Do("click Play", "wait 0.1", "click Level" + stage, "wait 3.1");
    }

    /// <summary>Ends round 3 now with these points; the result screen is up 10 s later.</summary>
    public static void EndFight(int points, string wait = "10.2")
    {
        var round = Get<RoundControls>("RoundControls");
        Get<Points>("Points").playerPoints = points;
        round.roundCount = 3;
        round.minutes = 0;
        round.seconds = 0.01f;
        Do("wait " + wait);
    }
}
