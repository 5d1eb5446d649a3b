using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global: tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does: a fresh start on the Splash, then typed commands.</summary>
public static class Game
{
    public static void Start() { Commands.Start(); }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Execute(line);
    }

    /// <summary>From a fresh start to level N running, with levels up to N open.</summary>
    public static void Level(int n)
    {
        Start();
        Preferences.Instance.LevelUnlock = n;
        Run("wait 7", "click Play", "wait 1", "click Level" + n, "wait 0.2");
    }

    public static GameObject Find(string name) { return Host.Find(name); }
    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static bool Logged(string line) { return Host.Log.Contains(line); }
    public static int Count(string line) { return Host.Log.Count(l => l == line); }
}
