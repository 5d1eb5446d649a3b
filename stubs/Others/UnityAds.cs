// Stands in for the Unity Ads service. Plain stand-in: a placement's ad loads when asked for (none
// when the host's NoFill holds "unityads"), and how a watch ends is set by the host in Outcome.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId;
        public static ShowResult Outcome = ShowResult.Finished;

        internal static readonly HashSet<string> loaded = new HashSet<string>();

        public static bool IsReady()
        {
            return IsReady("video");
        }

        public static bool IsReady(string placementId)
        {
            if (!Host.NoFill.Contains("unityads"))
            {
                loaded.Add(placementId);
            }
            return loaded.Contains(placementId);
        }

        public static void Show()
        {
            Show("video", null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                loaded.Remove(placementId);
                Host.Print("Unity Ads shown: " + placementId);
                result = Outcome;
            }
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }

        internal static void Reset()
        {
            loaded.Clear();
            Outcome = ShowResult.Finished;
            gameId = null;
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
