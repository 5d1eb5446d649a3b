// Stands in for the AppLovin ad service. Plain stand-in: an interstitial preloads at once (empty when
// the host's NoFill holds "applovin"), and events go by SendMessage to the listener object.
using UnityEngine;

public static class AppLovin
{
    internal static string listener;
    internal static bool loaded;

    public static void InitializeSdk()
    {
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        if (Host.NoFill.Contains("applovin"))
        {
            Report("LOADINTERFAILED");
        }
        else
        {
            loaded = true;
            Report("LOADEDINTER");
        }
    }

    public static bool HasPreloadedInterstitial()
    {
        return loaded;
    }

    // The player closes the ad at once, so it is hidden right after it is displayed.
    public static void ShowInterstitial()
    {
        if (loaded)
        {
            loaded = false;
            Host.Print("AppLovin interstitial shown");
            Report("DISPLAYEDINTER");
            Report("HIDDENINTER");
        }
    }

    internal static void Reset()
    {
        listener = null;
        loaded = false;
    }

    private static void Report(string eventString)
    {
        GameObject target = listener == null ? null : GameObject.Find(listener);
        if (target != null)
        {
            target.SendMessage("onAppLovinEventReceived", eventString);
        }
    }
}
