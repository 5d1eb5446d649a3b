/*
 * Drives the gameplay flow through Game.Level and typed commands such as "wait" and "click", then
 * checks UI objects, Time.timeScale, Preferences and the ordered lines in Host.Log. Every test
 * starts with Game.Level, which begins again from the splash, so state is not carried over between
 * tests. Several checks record Host.Log.Count first and then look only at lines added after a
 * step. This means an ad line logged earlier cannot satisfy them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level start, briefing, pause, completion, Next / Replay / MainMenu,
/// feedback; and GameManager's rules: the unlock rule, first-wins, Next on the last level.</summary>
public class FlowTests
{
    /// <summary>
    /// Read on every access. Each Game.Level call starts the game again, so a reference kept from
    /// an earlier start could point at a GameManager that is no longer current.
    /// </summary>
    static GameManager gm { get { return GameManager.instance; } }

    [Fact]
    public void LevelStartFadesInHidesTheNativeAdTypesTheBriefingThenShowsControls()
    {
        Game.Level(1);
        // LastIndexOf picks the latest GamePlay load, and +1 requires the native-ad hide line to
        // be the very next log entry after it, not merely somewhere later.
        Assert.Equal("AdMob native hidden", Host.Log[Host.Log.LastIndexOf("Scene loaded: GamePlay") + 1]);
        Game.Run("wait 2");
        // Two seconds in, the fade-in has finished and the black screen's alpha is 0, while the
        // briefing shows the level's first mission.
        Assert.Equal(0, Game.Get<Image>("BlackScreen").color.a);
        Assert.Equal(Level1.instance.Missions[0], Game.Get<Text>("MissionText").text);
        Assert.False(Level1.instance.Controls.activeSelf);
        // The controls stay hidden while the briefing is up and are active by 5 s in total (2 +
        // 3).
        Game.Run("wait 3");
        Assert.True(Level1.instance.Controls.activeSelf);
        // Skip(from) limits the check to lines added by the pause and replay clicks. This route
        // shows an interstitial with a different unit name than pausing alone does.
        int from = Host.Log.Count;
        Game.Run("click Pause", "click Pause.Replay", "wait 0.2");
        Assert.Contains("AdMob interstitial shown: house-interstitial-unit", Host.Log.Skip(from));
    }

    [Fact]
    public void BriefingTogglesAndItsAutoCloseClosesAfterFiveSeconds()
    {
        Game.Level(1);
        MissionStatement mission = MissionStatement.instance;
        // The first click, 2 s in, closes the open briefing. After 1.2 s the close has finished:
        // inactive, text empty, alpha 0.
        Game.Run("wait 2", "click Briefing", "wait 1.2");
        Assert.False(mission.active);
        Assert.Equal("", mission.txtMission.text);
        Assert.Equal(0, mission.panelMission.alpha);
        Game.Run("click Briefing", "wait 2");
        Assert.True(mission.active);
        Assert.Equal(Level1.instance.Missions[0], mission.txtMission.text);
        Assert.Equal(1, mission.panelMission.alpha);
        // The briefing reopened at the 2 s mark closes on its own, because 3.1 s more takes it
        // past five seconds open (2 + 3.1 = 5.1).
        Game.Run("wait 3.1");
        Assert.False(mission.active);
        // Two clicks with no wait between them end with the briefing inactive.
        Game.Run("click Briefing", "click Briefing");
        Assert.False(mission.active);
        // After a short wait it opens normally. Alpha and panel width reach their full values (1
        // and 743), so the back-to-back clicks left nothing half-animated.
        Game.Run("wait 0.3", "click Briefing", "wait 2");
        Assert.Equal(1, mission.panelMission.alpha);
        Assert.Equal(743, mission.panelMission.GetComponent<RectTransform>().sizeDelta.x);
    }

    [Fact]
    public void PauseStopsTimeAndShowsSequenceTwoResumeRestartsIt()
    {
        Game.Level(1);
        // After 0.6 s of pause, timeScale is 0, yet the pause panel's inner element has already
        // scaled to 1.
        Game.Run("click Pause", "wait 0.6");
        Assert.Equal(0, Time.timeScale);
        Assert.True(gm.pnPause.activeSelf);
        Assert.False(gm.pnGamePlay.activeSelf);
        Assert.Equal(1, gm.pnPause.transform.GetChild(0).GetChild(0).localScale.x);
        Assert.Equal("AdMob interstitial shown: interstitial-unit", Host.Log.Last(l => l.Contains(" shown")));
        // Resume restores timeScale to 1 and returns the inner element to scale 0, ready for the
        // next pause.
        Game.Run("click Resume", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(gm.pnPause.activeSelf);
        Assert.Equal(0, gm.pnPause.transform.GetChild(0).GetChild(0).localScale.x);
    }

    [Fact]
    public void ProgressReachingOneCompletesTheLevel()
    {
        Game.Level(3);
        Game.Run("wait 5");
        GameObject controls = Level_3.Level3.instance.controls;
        Assert.True(controls.activeSelf);
        // A single direct Percentage call is expected to take the bar to 1. After 4.2 s, the
        // controls are hidden and the complete panel, the unlock, timeScale 0, the analytics line
        // and the interstitial are all in place.
        gm.Percentage();
        Game.Run("wait 4.2");
        Assert.Equal(1, gm.progress.value);
        Assert.False(controls.activeSelf);
        Assert.True(gm.pnLevelComplete.activeSelf);
        // Game.Level set LevelUnlock to 3, so completing level 3 raises it to 4.
        Assert.Equal(4, Preferences.Instance.LevelUnlock);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Logged("Analytics: Level:3 Completed=1"));
        Assert.Equal("AdMob interstitial shown: interstitial-unit", Host.Log.Last(l => l.Contains(" shown")));
        Assert.True(gm.nextButton.activeSelf);
    }

    [Fact]
    public void UnlockRaisesOnlyOnTheHighestOpenLevelAndNeverPastTheLast()
    {
        Game.Level(2);
        // Level 5 is already open, so completing level 2 leaves LevelUnlock at 5.
        Preferences.Instance.LevelUnlock = 5;
        gm.LevelComplete();
        Game.Run("wait 0.2");
        Assert.Equal(5, Preferences.Instance.LevelUnlock);
        // Level 15 is the last one. Completing it leaves LevelUnlock at 15 and hides Next.
        Game.Level(15);
        gm.LevelComplete();
        Game.Run("wait 0.2");
        Assert.Equal(15, Preferences.Instance.LevelUnlock);
        Assert.False(gm.nextButton.activeSelf);
    }

    [Fact]
    public void WhicheverOfGameOverAndCompleteComesFirstWins()
    {
        Game.Level(1);
        // GameOver is called first, so the later LevelComplete shows no panel and does not raise
        // LevelUnlock, while the failure line is logged.
        gm.GameOver();
        gm.LevelComplete();
        Game.Run("wait 0.2");
        Assert.True(gm.pnGameOver.activeSelf);
        Assert.False(gm.pnLevelComplete.activeSelf);
        Assert.Equal(1, Preferences.Instance.LevelUnlock);
        Assert.True(Game.Logged("Analytics: Level:1 Failed=0"));
        // The order is reversed after a fresh start. LevelComplete now wins, and no game-over
        // panel or Failed line appears in this run's log.
        Game.Level(1);
        gm.LevelComplete();
        gm.GameOver();
        Game.Run("wait 0.2");
        Assert.False(gm.pnGameOver.activeSelf);
        Assert.False(Game.Logged("Analytics: Level:1 Failed=0"));
    }

    [Fact]
    public void NextLoadsTheNextLevelReplayTheSameAndMainMenuWaitsHalfASecond()
    {
        Game.Level(1);
        gm.LevelComplete();
        // Next after level 1 sets Preferences.Level to 2 and activates the L2 root.
        Game.Run("wait 1", "click Next", "wait 0.1");
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.True(Game.Find("L2").activeSelf);
        gm.LevelComplete();
        // Replay reloads the same level and restores timeScale to 1, which completion had set to
        // 0.
        Game.Run("wait 1", "click Complete.Replay", "wait 0.1");
        Assert.True(Game.Find("L2").activeSelf);
        Assert.Equal(1, Time.timeScale);
        gm.LevelComplete();
        // MainMenu waits half a second: at 0.4 s the scene is still GamePlay, and at 0.6 s it is
        // MainMenu.
        Game.Run("wait 1", "click Complete.MainMenu", "wait 0.4");
        Assert.Equal("GamePlay", Host.Scene);
        Game.Run("wait 0.2");
        Assert.Equal("MainMenu", Host.Scene);
    }

    [Fact]
    public void NextOnTheLastLevelPlaysItAgain()
    {
        Game.Level(15);
        gm.LevelComplete();
        Game.Run("wait 1");
        // Next is hidden on level 15, so btn_Next is called directly. It replays level 15 rather
        // than moving past the last level.
        Host.Safe(gm.btn_Next);
        Game.Run("wait 0.1");
        Assert.Equal(15, Preferences.Instance.Level);
        Assert.True(Game.Find("L15").activeSelf);
    }

    [Fact]
    public void LikeAndDislikeAreLoggedWithTheLevel()
    {
        Game.Level(4);
        gm.LevelComplete();
        // Each feedback click logs one line that carries the level number. The lines are matched
        // character for character.
        Game.Run("wait 1.5", "click Like");
        Assert.Equal("Analytics: User_Experince Level:4 Like=1", Host.Log.Last());
        Game.Run("click Dislike");
        Assert.Equal("Analytics: User_Experince Level:4 Dislike=0", Host.Log.Last());
        Game.Run("wait 1");
        // One second later, the second child of the feedback panel has scale 1.
        Assert.Equal(1, gm.userexp.transform.GetChild(1).localScale.x);
    }
}
