/*
 * xUnit checks of the ad SDK's sequences, failovers and rewarded results, all read back from
 * Host.Log, a list of lines shared by every test. Menu starts the game and runs the scripted
 * command "wait 7" before handing back the SDK instance, and Since keeps only the lines logged
 * after a noted count that contain " shown", so each test compares just the ads its own calls
 * displayed. Network fill is switched off with "nofill" commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The SDK's ad sequences, failovers, AppLovin's reload, rewarded results.</summary>
public class AdTests
{
    static ZalrefenSdk Menu()
    {
        Game.Start();
        Game.Run("wait 7");
        return ZalrefenSdk.Instance;
    }

    /// <summary>
    /// Starting at index from drops everything logged before the test's own calls, and the " shown"
    /// filter drops lines that report failures or results.
    /// </summary>
    static string[] Since(int from) { return Host.Log.Skip(from).Where(l => l.Contains(" shown")).ToArray(); }

    [Fact]
    public void ASequenceShowsItsNetworksInTurnAndWraps()
    {
        ZalrefenSdk sdk = Menu();
        int from = Host.Log.Count;
        // Four calls on sequence 2 are expected to show its three networks and then wrap to the
        // first. Its counter should then read 1, and a call on sequence 3 should leave it alone.
        for (int i = 0; i < 4; i++) sdk.ShowSequence(2);
        Assert.Equal(new[] { "AdMob interstitial shown: interstitial-unit", "Unity Ads shown: video", "AppLovin interstitial shown",
                             "AdMob interstitial shown: interstitial-unit" }, Since(from));
        Assert.Equal(1, sdk.adSequences[2].Count);
        sdk.ShowSequence(3);
        Assert.Equal(1, sdk.adSequences[2].Count);
    }

    [Fact]
    public void SkipFirstSkipsOnlyTheFirstCall()
    {
        ZalrefenSdk sdk = Menu();
        int from = Host.Log.Count;
        // The first call is expected to show nothing and leave the counter at 0. Only the second
        // call shows an ad.
        sdk.ShowSequence(1);
        Assert.Empty(Since(from));
        Assert.Equal(0, sdk.adSequences[1].Count);
        sdk.ShowSequence(1);
        Assert.Equal(new[] { "AdMob interstitial shown: house-interstitial-unit" }, Since(from));
        Assert.Equal(1, sdk.adSequences[1].Count);
    }

    [Fact]
    public void AnEmptyNetworkFallsOverToFailOverThenFailOver2()
    {
        ZalrefenSdk sdk = Menu();
        Game.Run("nofill admob");
        // These two calls move sequence 2 along before counting starts. The next two are then
        // expected to show AppLovin, the failover taken while AdMob has no fill.
        sdk.ShowSequence(2);
        sdk.ShowSequence(2);
        int from = Host.Log.Count;
        sdk.ShowSequence(2);
        sdk.ShowSequence(2);
        Assert.Equal(new[] { "AppLovin interstitial shown", "AppLovin interstitial shown" }, Since(from));
        Game.Run("nofill applovin");
        sdk.ShowSequence(2);
        sdk.ShowSequence(2);
        from = Host.Log.Count;
        sdk.ShowSequence(2);
        // Skip(from + 2) passes over the first two lines this call logs. The rest should report
        // AdMob's failure, the failover's False result, and then Unity Ads.
        Assert.Equal(new[] { "Failed: ADMOBINTERSTITIAL", "fail over result False", "Unity Ads shown: video", "Unity ID: " }, Host.Log.Skip(from + 2));
    }

    [Fact]
    public void ANetworkThatIsItsOwnFailOverTriesNothingElse()
    {
        ZalrefenSdk sdk = Menu();
        Game.Run("nofill applovin");
        sdk.showAdNetwork(AdNetwork.APPLOVIN);
        // Counter 2 points at the third entry of sequence 2, the AppLovin slot seen in the first
        // test.
        sdk.adSequences[2].Count = 2;
        int from = Host.Log.Count;
        sdk.ShowSequence(2);
        Assert.Equal("Failed: APPLOVIN", Host.Log.Last());
        Assert.Empty(Since(from));
    }

    [Fact]
    public void AHiddenAppLovinAdPreloadsTheNext()
    {
        ZalrefenSdk sdk = Menu();
        Assert.True(sdk.ShowApplovin());
        // Skip(Count - 4) compares only the last four lines logged.
        Assert.Equal(new[] { "HIDDENINTER", "Initializeaplovin", "LOADEDINTER", "showApplovin" }, Host.Log.Skip(Host.Log.Count - 4));
        Assert.True(AppLovin.HasPreloadedInterstitial());
    }

    /// <summary>
    /// Added to the Game Manager object, this records which of the two methods, looked up by name,
    /// the SDK calls with the result.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public string got;
        void RewardDone() { got = "RewardDone"; }
        void RewardFailed() { got = "RewardFailed"; }
    }

    [Fact]
    public void ARewardedAdReportsItsResultToTheGameManager()
    {
        Game.Level(1);
        Receiver receiver = Game.Find("Game Manager").AddComponent<Receiver>();
        Assert.True(ZalrefenSdk.Instance.showAdNetwork(AdNetwork.UNITYREWARDEDADS));
        Assert.Equal("RewardDone", receiver.got);
        // With Outcome set to Failed, the next rewarded show is expected to reach RewardFailed
        // instead.
        Advertisement.Outcome = ShowResult.Failed;
        ZalrefenSdk.Instance.showAdNetwork(AdNetwork.UNITYREWARDEDADS);
        Assert.Equal("RewardFailed", receiver.got);
        Game.Run("nofill unityads");
        Assert.False(ZalrefenSdk.Instance.showAdNetwork(AdNetwork.UNITYREWARDEDADS));
    }

    [Fact]
    public void SabloShowsTheCrossPromoAndTheSdkStaysOne()
    {
        ZalrefenSdk sdk = Menu();
        Assert.False(Game.Find("ZalrefenCrossPromo(Clone)").activeInHierarchy);
        sdk.showAdNetwork(AdNetwork.SABLOINTERSTITIAL);
        Assert.True(sdk.gameObject.GetComponentInChildren<CrossPromo>().transform.GetChild(0).gameObject.activeInHierarchy);
        // After the scene change, exactly one SDK should exist, and it should be the first one.
        Game.Run("click Play", "wait 1", "click Level1", "wait 1");
        Assert.Same(sdk, Object.FindObjectsOfType<ZalrefenSdk>().Single());
        GameObject copy = new GameObject("Copy");
        copy.AddComponent<ZalrefenSdk>();
        // Object's == treats a destroyed object as null, so this asserts that the second SDK's
        // object was destroyed.
        Assert.True(copy == null);
        Assert.Same(sdk, ZalrefenSdk.Instance);
    }
}
