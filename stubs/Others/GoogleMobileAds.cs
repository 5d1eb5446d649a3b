// Stands in for the Google Mobile Ads service. Plain stand-in: loads succeed at once (interstitials
// come back empty when the host's NoFill holds "admob"), and what is shown or hidden is printed.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize IABBanner = new AdSize("IABBanner");
        public static readonly AdSize Leaderboard = new AdSize("Leaderboard");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private AdSize(string name)
        {
        }
    }

    public class AdRequest
    {
    }

    // The banner and native views differ only in the word they print.
    public abstract class AdViewBase
    {
        private readonly string kind;

        protected AdViewBase(string kind)
        {
            this.kind = kind;
        }

        // A loaded view shows itself.
        public void LoadAd(AdRequest request)
        {
            Show();
        }

        public void Show()
        {
            Host.Print("AdMob " + kind + " shown");
        }

        public void Hide()
        {
            Host.Print("AdMob " + kind + " hidden");
        }
    }

    public class BannerView : AdViewBase
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner")
        {
        }
    }

    public class NativeExpressAdView : AdViewBase
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("native")
        {
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !Host.NoFill.Contains("admob");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // The ad is used up once shown.
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Host.Print("AdMob interstitial shown: " + adUnitId);
            }
        }
    }
}
