using GoogleMobileAds.Api;

/// <summary>
/// The SDK's wrapper over Google Mobile Ads: one banner, one native view, and a regular and a house
/// interstitial, each interstitial made anew on every request.
/// </summary>
public class AdMob
{
    public BannerView bannerView;
    public bool hideNative;

    private NativeExpressAdView nativeView;
    private InterstitialAd interstitial;
    private InterstitialAd houseInterstitial;

    public void RequestBanner(string id, AdSize size, AdPosition position)
    {
        bannerView = new BannerView(id, size, position);
        bannerView.LoadAd(new AdRequest());
    }

    /// <summary>
    /// The loaded view shows itself, so it is hidden again at once when hideNative is set.
    /// </summary>
    public void RequestNativeExpressAdView(string id, AdPosition position)
    {
        nativeView = new NativeExpressAdView(id, AdSize.MediumRectangle, position);
        nativeView.LoadAd(new AdRequest());
        if (hideNative)
        {
            nativeView.Hide();
        }
    }

    public void RequestInterstitial(string id)
    {
        interstitial = new InterstitialAd(id);
        interstitial.LoadAd(new AdRequest());
    }

    public void RequestHouseInterstitial(string id)
    {
        houseInterstitial = new InterstitialAd(id);
        houseInterstitial.LoadAd(new AdRequest());
    }

    public bool ShowInterstitial()
    {
        return Show(interstitial);
    }

    public bool ShowHouseInterstitial()
    {
        return Show(houseInterstitial);
    }

    public void ShowAdmobBanner()
    {
        bannerView.Show();
    }

    public void HideAdmobBanner()
    {
        bannerView.Hide();
    }

    public void ShowAdmobNative()
    {
        hideNative = false;
        if (nativeView != null)
        {
            nativeView.Show();
        }
    }

    public void HideAdmobNative()
    {
        hideNative = true;
        if (nativeView != null)
        {
            nativeView.Hide();
        }
    }

    /// <summary>
    /// False when nothing is loaded, else the ad is shown.
    /// </summary>
    private static bool Show(InterstitialAd ad)
    {
        if (ad == null || !ad.IsLoaded())
        {
            return false;
        }
        ad.Show();
        return true;
    }
}
