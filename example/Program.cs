using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the game's scripts. Loads the Splash scene, then reads typed
/// commands (see Commands) until quit, the end of input, or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Commands.Start();
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Commands.Execute(line);
    }
}
