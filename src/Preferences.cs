using UnityEngine;

/// <summary>
/// The player's saved progress. Every value lives in PlayerPrefs, so it outlives scene loads.
/// </summary>
public class Preferences
{
    public static Preferences Instance = new Preferences();

    /// <summary>
    /// The level to play, starting at 1.
    /// </summary>
    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    /// <summary>
    /// The highest level the player may pick, starting at 1.
    /// </summary>
    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }

    /// <summary>
    /// How many times the main menu has started, starting at 0.
    /// </summary>
    public int RateUs
    {
        get { return PlayerPrefs.GetInt("RateUs", 0); }
        set { PlayerPrefs.SetInt("RateUs", value); }
    }
}
