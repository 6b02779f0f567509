using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example host builds it: each test starts from empty PlayerPrefs, loads
/// MainScreen, then clicks, waits and reads what the player sees and what the game logs.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    protected static GameObject Find(string name) => Engine.Find(name, false);

    protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

    protected static Vector3 Position(string name) => Find(name).transform.position;

    protected static bool Active(string name) => Find(name).activeInHierarchy;

    /// <summary>Opens the garage, then clicks each button given and lets its slide end.</summary>
    protected static void Garage(params string[] clicks)
    {
        Program.Start("1080x1920");
        Do("wait 1", "click Play", "wait 1");
        foreach (string click in clicks)
            Do("click " + click, "wait 0.6");
    }

    /// <summary>Starts a race from the garage with the car the clicks lead to.</summary>
    protected static GameManager Race(params string[] clicks)
    {
        Garage(clicks);
        Do("click StartGame", "wait 1.2");
        return GameManager.Instance;
    }

    /// <summary>Sets the run's score, then lets exactly one score tick pass.</summary>
    protected static void TickFrom(GameManager game, int score)
    {
        game.Score = score;
        Do("wait 0.34");
    }

    /// <summary>Takes the player's car off the physics, so that a long test is not ended by a crash.</summary>
    protected static void NoCrash() => Find("Player").GetComponent<BoxCollider2D>().enabled = false;

    /// <summary>Lets frames run until the condition holds, at most the given seconds; tells whether it holds.</summary>
    protected static bool WaitUntil(Func<bool> condition, float seconds)
    {
        for (float waited = 0; waited < seconds && !condition(); waited += 0.02f)
            Do("wait 0.02");
        return condition();
    }

    protected int Logged(string line) => Regex.Matches(log.ToString(), Regex.Escape(line)).Count;
}
