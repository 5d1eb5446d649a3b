/// <summary>
/// The AdMob banner sizes ZalrefenSdk can request, one for each AdSize of the same name.
/// </summary>
public enum BannerSize
{
    Banner,
    IABBanner,
    Leaderboard,
    MediumRectangle,
    SmartBanner
}
