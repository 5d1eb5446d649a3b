/*
 * Covers the scenes before gameplay: the splash bar, main menu panels, rate and exit dialogs,
 * level selection and its locks, ad lines in Host.Log, the persistent music object and the skybox.
 * Most tests reach the menu through Menu, which is a fresh start plus seven seconds. Tests that
 * need a different unlock level set Preferences.Instance.LevelUnlock themselves between Game.Start
 * and the wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The splash, the main menu, level selection, music and skybox.</summary>
public class MenuTests
{
    /// <summary>
    /// Seven seconds is enough for the splash to fill its bar and load MainMenu, as the splash test
    /// shows.
    /// </summary>
    static void Menu()
    {
        Game.Start();
        Game.Run("wait 7");
    }

    [Fact]
    public void SplashFillsTheBarThenLoadsTheMenu()
    {
        Game.Start();
        Game.Run("wait 3");
        Image bar = Game.Get<Image>("LoadingBar");
        // Sampled at 3 s, the bar is only partly filled. At 7 s it is full and MainMenu has loaded
        // without errors.
        float half = bar.fillAmount;
        Game.Run("wait 4");
        Assert.True(half > 0 && half < 1);
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void MenuStartCountsRateUsAnimatesButtonsAndShowsTheBanner()
    {
        Menu();
        // RateUs counts MainMenu arrivals: 1 after the first arrival, and 2 after returning from a
        // paused level.
        Assert.Equal(1, Preferences.Instance.RateUs);
        // Only log lines since the latest MainMenu load are searched for the banner and native-ad
        // lines.
        int menu = Host.Log.LastIndexOf("Scene loaded: MainMenu");
        Assert.Contains("AdMob banner shown", Host.Log.Skip(menu));
        Assert.Contains("AdMob native hidden", Host.Log.Skip(menu));
        Transform play = Game.Find("Play").transform;
        Game.Run("wait 0.5");
        float scale = play.localScale.x;
        Game.Run("wait 0.3");
        // The two samples taken 0.3 s apart differ, and the first is above 0.5, so the Play button
        // keeps animating.
        Assert.True(scale > 0.5f && play.localScale.x != scale);
        Game.Run("click Play", "wait 1", "click Level1", "wait 1", "click Pause", "click Pause.MainMenu", "wait 1");
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal(2, Preferences.Instance.RateUs);
    }

    [Fact]
    public void HelpShowsTheHelpScreenAndBackReturns()
    {
        Menu();
        Game.Run("click Help");
        Assert.True(Game.Find("HelpScreen").activeSelf);
        Assert.False(Game.Find("MainMenu").activeSelf);
        Game.Run("click Help.Back");
        Assert.False(Game.Find("HelpScreen").activeSelf);
        Assert.True(Game.Find("MainMenu").activeSelf);
    }

    [Fact]
    public void ExitNoClosesThePanelForNextTimeAndYesQuits()
    {
        Menu();
        // The second No click falls while the panel is closing. It stops being interactable at
        // once, and 0.6 s later it is inactive and interactable again, ready for the next opening.
        Game.Run("click Exit", "wait 0.5", "click No", "click No");
        Assert.False(Game.Get<CanvasGroup>("ExitPanel").interactable);
        Game.Run("wait 0.6");
        Assert.False(Game.Find("ExitPanel").activeSelf);
        Assert.True(Game.Get<CanvasGroup>("ExitPanel").interactable);
        Game.Run("click Exit", "wait 0.5");
        Assert.True(Game.Find("ExitPanel").activeSelf);
        // Yes quits, which Host records as HasQuit.
        Game.Run("click Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void RateAndMoreFunOpenTheirUrls()
    {
        Menu();
        // RateNow logs the store page it opens and hides the rate panel. RateLater only hides it
        // and leaves the main menu showing.
        Game.Run("click RateUs", "click RateNow");
        Assert.Equal("URL opened: https://play.google.com/store/apps/details?id=com.company.app", Host.Log.Last());
        Assert.False(Game.Find("RatePanel").activeSelf);
        Game.Run("click RateUs", "click RateLater");
        Assert.False(Game.Find("RatePanel").activeSelf);
        Assert.True(Game.Find("MainMenu").activeSelf);
        Game.Run("click MoreFun");
        Assert.Equal("URL opened: https://play.google.com/store/apps/developer?id=Example+Games", Host.Log.Last());
        // A script that asks for Instance before the SDK's Awake gets the same URL.
        Host.Reset();
        // The callback registered for the scene Early builds the SDK object by hand. It sets
        // adSequences to an empty array and assigns a cross-promo object, then reads Instance
        // within the same call. url carries the result out for the assert after LoadScene.
        string url = null;
        Host.Register("Early", () =>
        {
            ZalrefenSdk sdk = new GameObject("ZalrefenSdk").AddComponent<ZalrefenSdk>();
            sdk.adSequences = new AdSequence[0];
            sdk.ZalrefenCrossPromo = new GameObject("ZalrefenCrossPromo");
            url = ZalrefenSdk.Instance.RateUsURL();
        });
        Host.LoadScene("Early");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.company.app", url);
    }

    [Fact]
    public void LevelSelectionLocksLevelsAboveTheUnlockedOne()
    {
        Game.Start();
        Preferences.Instance.LevelUnlock = 2;
        Game.Run("wait 7", "click Play", "wait 1");
        // levels and locked are indexed from 0, so index 1 is Level2 and index 2 is Level3. With
        // LevelUnlock 2, Level3 is not interactable and shows its locked sprite.
        LevelSelection selection = Object.FindObjectOfType<LevelSelection>();
        Assert.True(selection.levels[1].interactable);
        Assert.False(selection.levels[2].interactable);
        Assert.Same(selection.locked[2], Game.Get<Image>("Level3").sprite);
        // Clicking the locked Level3 changes nothing, so Preferences.Level stays at 1.
        Game.Run("click Level3");
        Assert.Equal(1, Preferences.Instance.Level);
        Game.Run("click Levels.Back");
        Assert.True(Game.Find("MainMenu").activeSelf);
        Assert.False(Game.Find("LevelSelection").activeSelf);
    }

    [Fact]
    public void ChoosingALevelLoadsGamePlayWithThatLevel()
    {
        Game.Start();
        Preferences.Instance.LevelUnlock = 3;
        Game.Run("wait 7", "click Play", "wait 1", "click Level3");
        Assert.Equal(3, Preferences.Instance.Level);
        // Choosing a level shows PleaseWait. The last two log lines must be exactly the native ad
        // shown, then the banner hidden, in that order.
        Assert.True(Game.Find("PleaseWait").activeInHierarchy);
        Assert.Equal(new[] { "AdMob native shown", "AdMob banner hidden" }, Host.Log.Skip(Host.Log.Count - 2));
        // Within 0.1 s GamePlay is loaded. Only the chosen level's root is active,
        // LevelManager.curLevel is 3, and Level3.instance is set.
        Game.Run("wait 0.1");
        Assert.Equal("GamePlay", Host.Scene);
        Assert.True(Game.Find("L3").activeSelf);
        Assert.False(Game.Find("L1").activeSelf);
        Assert.Equal(3, Object.FindObjectOfType<LevelManager>().curLevel);
        Assert.NotNull(Level_3.Level3.instance);
    }

    [Fact]
    public void MusicStaysOneAcrossScenesAndTheSkyboxRotates()
    {
        Menu();
        GameObject music = GameObject.Find("Music");
        Game.Run("click Play", "wait 1", "click Level1", "wait 1", "click Pause", "click Pause.MainMenu", "wait 1");
        Assert.Equal("MainMenu", Host.Scene);
        // Single throws unless exactly one DontDestroyOnLoad object exists. That one object must
        // also be the Music found before leaving the menu, so no second copy was made.
        Assert.Same(music, Object.FindObjectsOfType<DontDestroyOnLoad>().Single().gameObject);
        SkyboxRotator sky = Object.FindObjectOfType<SkyboxRotator>();
        Assert.Contains(RenderSettings.skybox, sky.Skyboxes);
        // The rotation equals Time.time to three decimals, so the skybox turns one unit of
        // _Rotation per second of game time.
        Assert.Equal(Time.time, RenderSettings.skybox.GetFloat("_Rotation"), 3);
    }
}
