/*
 * Keeps one ad manager alive across scenes. On first use it picks the store-specific ad IDs and
 * URLs, spawns the cross-promo object, sets up Firebase and AppLovin, and prepares every network
 * that the banner flags and ad sequences name. Callers ask for an ad by sequence index through
 * ShowSequence. It takes that sequence's next network in round-robin order and, if nothing was
 * ready, hands over to ShowFailover for up to two backups. showAdNetwork maps an AdNetwork value
 * to its show method, and each show method reports whether anything was shown. Banner and native
 * views go through the adMob helper, and rewarded video results are sent by message to a
 * GameObject named Game Manager.
 */
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using Firebase;
using Firebase.Analytics;

public class ZalrefenSdk : MonoBehaviour
{

    /// <summary>
    /// Indexed by the id passed to ShowSequence. GameManager asks for 1 and 2, so both show
    /// something only with at least three entries.
    /// </summary>
    [Space(30)]
    [Header("ZalrefenSDK Version 2.2 beta")]
    [Header("Uninstall SDK,   Firebase v4.0.3,    Zalrefen Interstitial,    AppLovin v4.3.0,    Googel Mobile Ads v3.6.3,    Unity Ads,    Removed inapp and google analytics")]

    public AdSequence[] adSequences;

    /// <summary>
    /// When set, initialize requests the banner or native view once at startup.
    /// </summary>
    public bool admobBanner;
    public bool admobNative;
    /// <summary>
    /// Copied into adMob.hideNative during initialize.
    /// </summary>
    public bool hideNativeOnStart;



    public AdPosition admobBannerPosition;
    public AdPosition admobNativePosition;
    public BannerSize admobBannerSize = BannerSize.SmartBanner;






    /// <summary>
    /// Lets initialize run its body once, although Instance calls it on every read.
    /// </summary>
    private bool initialized;

    /// <summary>
    /// Filled from Application.identifier and appended to the store's rate-us base URL.
    /// </summary>
    [Tooltip("The application identifier. Example value: com.company.app.")]
    private string bundleIdentifier;

    [Tooltip("Support Email Address")]
    public string supportEmail;

    /// <summary>
    /// Only the Amazon value selects the am* IDs and URLs; any other value uses the gp* fields.
    /// </summary>
    [Tooltip("Android Store")]
    private AndroidStore androidStore;
    [Header("Google Play")]
    [Tooltip("Google Play: More Fun URL")]
    public string gpMoreFunURL;

    [Tooltip("Google Play: Rate Us URL")]
    private string gpRateUsURL = "https://play.google.com/store/apps/details?id=";

    [Tooltip("Google Play: Admob Banner ID")]
    public string gpAdmobBannerID;

    [Tooltip("Google Play: Admob Interstitial ID")]
    public string gpAdmobInterstitialID;

    [Tooltip("Google Play: Admob Native Large ID")]
    public string gpAdmobNativeID;

    [Tooltip("Google Play: Admob House Interstitial ID")]
    public string gpAdmobHouseInterstitialID;

    [HideInInspector]
    [Header("Amazon Store")]
    public string amAdmobBannerID;
    [HideInInspector]
    [Tooltip("Amazon Store: Admob Interstitial ID")]
    public string amAdmobInterstitialID;
    [HideInInspector]
    public string amAdmobNativeID;
    [HideInInspector]
    public string amAdmobHouseInterstitialID;
    private string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";

    [Header("Apple Store")]
    public string aSMoreFunURL;

    [Tooltip("Apple Store: Rate Us URL")]

    public string aSRateUsURL;

    [Tooltip("Apple IOS: Admob Banner ID")]
    public string aSAdmobBannerID;

    [Tooltip("Apple IOS: Admob Interstitial ID")]
    public string aSAdmobInterstitialID;

    [Tooltip("Apple IOS: Admob Native Large ID")]
    public string aSAdmobNativeID;

    [Tooltip("Apple IOS: Admob House Interstitial ID")]
    public string aSAdmobHouseInterstitialID;

    [Header("Firebase Analytics: 'zalrefen-games' or 'pririnix-games-a'")]
    public string developerName;


    /// <summary>
    /// Working values picked by initialize from the gp* or am* fields. The request and show methods
    /// read these, not the inspector fields.
    /// </summary>
    private string moreFunURL;
    private string rateUsURL;
    private string admobBannerID;
    private string admobNativeID;
    private string admobInterstitialID;
    private string admobHouseInterstitialID;

    /// <summary>
    /// Flags that keep each AdMob unit from being requested more than once through its initialize
    /// method, however many sequences name it.
    /// </summary>
    private bool initAdmobBanner;
    private bool initAdmobNative;
    private bool initAdmobInterstitial;
    private bool initAdmobHouseInterstitial;

    public Dictionary<string, string> revmobIds;

    private string store;

    public AdMob adMob = new AdMob();


    private static ZalrefenSdk _instance;

    public GameObject ZalrefenCrossPromo;
    private CrossPromo crossPromo;

    public void Start()
    {

    }


    /// <summary>
    /// The first instance becomes the shared one, sets itself up and survives scene loads, while a
    /// later copy destroys its whole GameObject. If Instance already found this object before
    /// Awake, the comparison keeps it and initialize does nothing more.
    /// </summary>
    void Awake()
    {
        bundleIdentifier = Application.identifier;

        if (_instance == null)
        {
            _instance = this;

            initialize();
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }

    }






    /// <summary>
    /// Searches the scene when Awake has not run yet, and returns null if no such object exists.
    /// initialize runs on every read but does work only the first time.
    /// </summary>
    public static ZalrefenSdk Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<ZalrefenSdk>();
                if (_instance != null)
                {

                    if (_instance.gameObject != null)
                    {
                        DontDestroyOnLoad(_instance.gameObject);
                    }
                }
            }

            if (_instance != null)
            {
                _instance.initialize();
            }

            return _instance;
        }
    }

    public void LogScreen(string title)
    {
        

    }

    public string MoreFunURL()
    {
        return moreFunURL;

    }

    public string SupportEmail()
    {
        return supportEmail;
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }


    void initialize()
    {
        if (!initialized)
        {
            bundleIdentifier = Application.identifier;
            if (androidStore == AndroidStore.Amazon)
            {

                store = "amazon";
                rateUsURL = amRateUsURL + bundleIdentifier;
                // The more-fun link is the rate-us link with a show-all query added, so it also
                // depends on the bundle identifier.
                moreFunURL = rateUsURL + "&showAll=1";

                admobBannerID = amAdmobBannerID;
                admobNativeID = amAdmobNativeID;
                admobInterstitialID = amAdmobInterstitialID;
                admobHouseInterstitialID = amAdmobHouseInterstitialID;

            }
            else
            {
                store = "google";
                moreFunURL = gpMoreFunURL;
                rateUsURL = gpRateUsURL + bundleIdentifier;
                admobBannerID = gpAdmobBannerID;
                admobNativeID = gpAdmobNativeID;
                admobInterstitialID = gpAdmobInterstitialID;
                admobHouseInterstitialID = gpAdmobHouseInterstitialID;

            }

            // Parenting under this object lets the cross-promo copy survive scene loads with it.
            GameObject _ZalrefenCrossPromo = Instantiate(ZalrefenCrossPromo, Vector3.zero, Quaternion.identity);
            _ZalrefenCrossPromo.transform.SetParent(transform);
            crossPromo = _ZalrefenCrossPromo.GetComponentInChildren<CrossPromo>();

            // The Firebase editor database URL is built from developerName, so that field must be
            // set before the first initialize.
            string dburl = ("https://" + developerName + ".firebaseio.com/");

            Firebase.Unity.Editor.FirebaseEditorExtensions.SetEditorDatabaseUrl(Firebase.FirebaseApp.DefaultInstance, dburl);

            AppLovin.InitializeSdk();
            // AppLovin is pointed at this GameObject by name; onAppLovinEventReceived handles the
            // event strings.
            AppLovin.SetUnityAdListener(gameObject.name);


            // These run only after the IDs above are chosen, because the requests read
            // admobBannerID and admobNativeID.
            if (admobBanner)
            {
                initializeAdmobBanner();
            }

            if (admobNative)
            {
                initializeAdmobNative();
            }


            adMob.hideNative = hideNativeOnStart;

            // Prepares every network named anywhere in a sequence, failovers included. AdMob units
            // are guarded by flags, but AppLovin preloads again each time it is named.
            foreach (AdSequence adSq in adSequences) {

                foreach (AdNetwork adNt in adSq.adSequence)
                {
                    initAdNetwork(adNt);
                }

                initAdNetwork(adSq.failOver);
                initAdNetwork(adSq.failOver2);

            }


            initialized = true;
        }

    }


    /// <summary>
    /// EMPTY, UNITYREWARDEDADS and SABLOINTERSTITIAL need no setup here, and UNITYADS calls an
    /// empty method.
    /// </summary>
    void initAdNetwork(AdNetwork adNetwork)
    {
        switch (adNetwork)
        {
            case AdNetwork.EMPTY: break;
            case AdNetwork.ADMOBINTERSTITIAL:
                initializeAdmobInterstitial();
                break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
                initializeAdmobHouseInterstitial();
                break;
            case AdNetwork.UNITYADS:
                initializeUnityAds();
                break;
            case AdNetwork.UNITYREWARDEDADS:break;
            case AdNetwork.SABLOINTERSTITIAL: break;
            case AdNetwork.APPLOVIN:    initializeApplovin();
                break;

        }
    }

    public void ShowSequence(int sequenceId)
    {
        // Only the upper bound is checked: with 3 sequences, ids 0 to 2 pass and 3 is ignored.
        if (adSequences.Length - 1 >= sequenceId)
        {
            AdSequence adSequence = adSequences[sequenceId];
            // The network is read before Count advances, so Count always holds the index of the
            // next network to show.
            AdNetwork currNetwork = adSequence.adSequence[adSequence.Count];


            // When skipFirst is set and IsFirst is true, nothing is shown and Count stays where it
            // is.
            if (!adSequence.skipFirst || !adSequence.IsFirst)
            {
                // Round robin: with three networks and Count 2, the network at index 2 is shown
                // and Count wraps to 0. Count moves on even when the show fails.
                adSequence.Count = (adSequence.Count + 1) % adSequence.adSequence.Length;
                Debug.Log(adSequence.Count);
                Debug.Log(currNetwork);
                if (!showAdNetwork(currNetwork))
                {
                    // Failover runs only when the chosen network reported nothing ready.
                    ShowFailover(currNetwork, adSequence.failOver, adSequence.failOver2);
                }
            }
        }
        
    }


    /// <summary>
    /// Returns false only when the chosen network had nothing ready. EMPTY and the Zalrefen
    /// cross-promo always count as shown, so they never trigger a failover.
    /// </summary>
    public bool showAdNetwork(AdNetwork currNetwork) {

        bool result = true;

        switch (currNetwork)
        {
            case AdNetwork.EMPTY:
                break;
            case AdNetwork.ADMOBINTERSTITIAL:
                result = ShowAdmobInterstitial();
                break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
                result = ShowAdmobHouseInterstitial();
                break;
            case AdNetwork.UNITYADS:
                result = ShowUnityAd();
                break;
            case AdNetwork.UNITYREWARDEDADS:
                result = ShowUnityRewardedAd();
                break;
            case AdNetwork.SABLOINTERSTITIAL:
                result = showZalrefenInterstitial();
                break;
            case AdNetwork.APPLOVIN:
                result = ShowApplovin();
                break;

        }

        return result;

    }

    public void initializeAdmobBanner()
    {
        if (!initAdmobBanner)
        {
            // Maps the inspector size to a Google Mobile Ads AdSize. The flag below is set even if
            // no case matched, so the banner is never requested again.
            switch (admobBannerSize)
            {
                case BannerSize.Banner:
                    adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.Banner, admobBannerPosition);
                    break;
                case BannerSize.IABBanner:
                    adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.IABBanner, admobBannerPosition);
                    break;
                case BannerSize.Leaderboard:
                    adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.Leaderboard, admobBannerPosition);
                    break;
                case BannerSize.MediumRectangle:
                    adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.MediumRectangle, admobBannerPosition);
                    break;
                case BannerSize.SmartBanner:
                    adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.SmartBanner, admobBannerPosition);
                    break;


            }
            initAdmobBanner = true;
        }
    }

    public void initializeAdmobNative()
    {
        if (!initAdmobNative)
        {
            // The flag is set before the request, so a second call never requests again.
            initAdmobNative = true;
            adMob.RequestNativeExpressAdView(admobNativeID, admobNativePosition);

        }
    }

    bool showZalrefenInterstitial() {

        crossPromo.showZalrefenAds();

        return true;
    }

    void initializeAdmobInterstitial()
    {
        if (!initAdmobInterstitial)
        {
            adMob.RequestInterstitial(admobInterstitialID);
            initAdmobInterstitial = true;
        }
    }

    void initializeAdmobHouseInterstitial()
    {
        if (!initAdmobHouseInterstitial)
        {
            adMob.RequestHouseInterstitial(admobHouseInterstitialID);
            initAdmobHouseInterstitial = true;
        }
    }

   
    void initializeUnityAds()
    {

    }

    void initializeApplovin()
    {
 
        
        Debug.Log("Initializeaplovin");
        // Unguarded, so every call preloads again; onAppLovinEventReceived calls it after an
        // interstitial closes.
        AppLovin.PreloadInterstitial();

    }

    bool ShowAdmobInterstitial()
    {
        // A new interstitial is requested after every show attempt, shown or not, so the next call
        // has one on its way.
        bool result = adMob.ShowInterstitial();
        adMob.RequestInterstitial(admobInterstitialID);
        return result;

    }

    bool ShowAdmobHouseInterstitial()
    {
        bool result = adMob.ShowHouseInterstitial();
        adMob.RequestHouseInterstitial(admobHouseInterstitialID);
        return result;

    }

    public void HideBanner()
    {
        if (adMob != null) {

            // Both banner methods act only once a banner view exists, so ShowBanner never requests
            // the first one.
            if (adMob.bannerView != null)
            {
                adMob.HideAdmobBanner();
            }
        }
    }

    public void ShowBanner()
    {
        if (adMob != null)
        {

            if (adMob.bannerView != null)
            {
                initializeAdmobBanner();
                adMob.ShowAdmobBanner();
            }
        }
    }

    public void HideNative()
    {
        adMob.HideAdmobNative();
    }

    public void ShowNative()
    {
        // Requests the native view if startup did not, then shows it.
        initializeAdmobNative();
        adMob.ShowAdmobNative();
    }

 


    public bool ShowUnityAd()
    {
        bool result = true;

        // Checks the default placement. Returning false lets ShowSequence move on to the failover
        // networks.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else
        {
            result = false;
        }

        Debug.Log("Unity ID: " + UnityEngine.Advertisements.Advertisement.gameId);
        return result;

    }

    public bool isUnityRewardedAvailable()
    {
        // The same placement id is used by this check and by the rewarded show below.
        return UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo");
    }

    public bool ShowUnityRewardedAd()
    {
        bool result = true;
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            var options = new UnityEngine.Advertisements.ShowOptions
            {
                resultCallback = HandleShowResult
            };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Finished sends RewardDone and Failed sends RewardFailed to the object named Game Manager.
    /// Skipped sends nothing, so no reward message goes out. DontRequireReceiver avoids an error
    /// when that object has no such method.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                GameObject.Find("Game Manager").SendMessage("RewardDone", SendMessageOptions.DontRequireReceiver);
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                GameObject.Find("Game Manager").SendMessage("RewardFailed", SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    public bool ShowApplovin()
    {
        bool result = true;
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            Debug.Log("showApplovin");
        }
        else
        {
            result = false;
        }


        return result;
        


    }


    /// <summary>
    /// The first three checks match substrings and the last needs the exact string. After an
    /// interstitial is hidden, the next one is preloaded.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("DISPLAYEDINTER"))
        {
            Debug.Log("DISPLAYEDINTER");
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            Debug.Log("HIDDENINTER");
            initializeApplovin();
        }
        else if (ev.Contains("LOADEDINTER"))
        {
            Debug.Log("LOADEDINTER");
        }
        else if (ev.Equals("LOADINTERFAILED"))
        {
            Debug.Log("LOADINTERFAILED");
        }
    }

    /// <summary>
    /// If failOver is the network that just failed, nothing more is tried, not even failOver2.
    /// Otherwise failOver is tried, and failOver2 only if failOver failed and differs from it.
    /// Example: APPLOVIN fails, ADMOBINTERSTITIAL fails, so UNITYADS is tried. An EMPTY failOver
    /// counts as shown, so failOver2 is never reached, and failOver2's own result is ignored.
    /// </summary>
    void ShowFailover(AdNetwork current, AdNetwork failOver, AdNetwork failOver2) {
		
        Debug.Log("Failed: " + current);

        if (current != failOver)
        {
			bool suc = showAdNetwork(failOver);
			Debug.Log("fail over result " + suc);
            if (failOver != failOver2)
            {
				if (!suc) {
					showAdNetwork(failOver2);
				}
                
            }
        }
    }
}
