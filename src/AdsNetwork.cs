using UnityEngine;
using UnityEngine.Advertisements;

using Chartboost = ChartboostSDK.Chartboost;
using CBLocation = ChartboostSDK.CBLocation;

using GoogleMobileAds.Api;
using StartApp;
/// <summary>
/// Serves full-screen and rewarded ads from five networks; each Show method tries the named network
/// first and falls through to the others in a fixed order, showing nothing if none is ready.
/// </summary>
public class AdsNetwork : MonoBehaviour
{

    // Our ids of our created Unity project
    private static string unityGameId = "YOUR_UNITY_GAME_ID";

    // Our ids of our created ADMOB project:- https://apps.admob.com -- ads/ad_units
    private static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    private static string admobInterstitialId1 = "YOUR_ADMOB_INTERSTITIAL_ID_1";
    private static string admobInterstitialId2 = "YOUR_ADMOB_INTERSTITIAL_ID_2";

    //run time varibale
    private int switchAdmobInterstitialId = 0;
    private static string admobInterstitialId = string.Empty;

    // Creating an object of banner and interstitial class
    private static BannerView bannerView;
    private static InterstitialAd admobInterstitial;

    // Our ids of our created ADCOLONY project:- https://adcolony.com/my-account

    private static string adcolonyAppId = "YOUR_ADCOLONY_APP_ID";
    private static string adcolonyZone1Id = "YOUR_ADCOLONY_ZONE_1_ID";
    private static AdColony.InterstitialAd adcolonyAd1 = null;
    private static string adcolonyZone2Id = "YOUR_ADCOLONY_ZONE_2_ID";
    private static AdColony.InterstitialAd adcolonyAd2 = null;

    // temp startapp varible
    private static StartappAdEventListener startappAdEventListener = new StartappAdEventListener();
    private static bool isStartappInterstitialLoaded = false;

    //callback signature for AdReward
    public delegate void AdReward();
    //event raised when an incentive ad grants a reward
    public static event AdReward IncentiveAdReward;

    // Use this for initialization
    void Start()
    {
        // Ads are only set up on device builds; in the editor or on desktop every network stays
        // uninitialized, and the Show methods below return without doing anything.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //unity
            InitializeUnityAdvertisement();
            //chartboost
            CacheChartboostInterstitial();
            // Chartboost interstitial and rewarded video are both cached at the same location, and
            // every has/show call below uses that same location.
            CacheChartboostRewardedVideo();
            SetupChartboostDelegate();
            //admob
            LoadAdmobBanner();
            // The first load runs with the counter at 1, so the second interstitial id is
            // requested first, then they alternate on each close.
            LoadAdmobInterstitial();
            //adcolony
            ConfigureAdcolonyAds();
            // Zone 1 feeds the non-incentive path and zone 2 the incentive path; the ShowAd calls
            // below rely on that split.
            RequestAdcolonyAd();
            RegisterForAdcolonyAdsCallbacks();
            //startapp
            InitializeStartappSDK();
            // The first StartApp interstitial is requested here; every later request follows a
            // show, inside ShowNonIncentiveAd.
            LoadStartappInterstitial();
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, so the splash call here is repeated for as long as
    /// this object is active.
    /// </summary>
    void OnGUI()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ShowStartappSplash();
        }
    }

    // Initializing the Unity Ads
    void InitializeUnityAdvertisement()
    {
        //start unity ads
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(unityGameId);
        }
    }

    // Initializing the Chartboost Intersitial Ads
    void CacheChartboostInterstitial()
    {
        // Cache the Interstitial Ad
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
    }

    // Initializing the Chartboost RewardedVideo Ads
    void CacheChartboostRewardedVideo()
    {
        // Cache the Rewarded Video Ad
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
    }

    // Setting up the chartboost delegate method
    void SetupChartboostDelegate()
    {
        // This event is fired when a video ad completes, and grants a reward to the user.
        Chartboost.didCompleteRewardedVideo += HandleChartboostVideoReward;
    }

    // Initializing the AdMob Banner at the bottom of the screen
    void LoadAdmobBanner()
    {
        // Setting "EnableAds" to anything other than "Yes" skips creating the banner, so
        // bannerView stays null and the banner show, hide and destroy methods would then
        // dereference null.
        if (PlayerPrefs.GetString("EnableAds", "Yes").Equals("Yes"))
        {
            // Creating a Ad request and loading
            bannerView = new BannerView(admobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
            var request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }

    /// <summary>
    /// Needs LoadAdmobBanner to have created bannerView first.
    /// </summary>
    public static void ShowAdmobBanner()
    {
        // when we want further to show the banner again
        bannerView.Show();
    }

    public static void HideAdmobBanner()
    {
        // when we want to hide the banner for a while
        bannerView.Hide();
    }

    public static void DestroyAdmobBanner()
    {
        // Destroying the Banner after its use
        bannerView.Destroy();
    }

    // Initializing the AdMob Interstitial Ad
    void LoadAdmobInterstitial()
    {
        //alternate code logic
        switchAdmobInterstitialId++;
        // 1 % 2 is odd, so the first load uses id 2; the second gives 2 % 2 == 0 and uses id 1.
        if (switchAdmobInterstitialId % 2 == 0)
        {
            admobInterstitialId = admobInterstitialId1;
        }
        else
        {
            admobInterstitialId = admobInterstitialId2;
        }

        // Creating and loading the ad
        admobInterstitial = new InterstitialAd(admobInterstitialId);
        // A fresh InterstitialAd is created each time, and the close handler is attached to that
        // new instance only.
        var request = new AdRequest.Builder().Build();
        admobInterstitial.LoadAd(request);

        // Adding an event listener for ad closed
        admobInterstitial.OnAdClosed += HandleAdmobInterstitialOnAdClosed;
    }

    // Handling the OnAdClosed Event
    void HandleAdmobInterstitialOnAdClosed(object sender, System.EventArgs args)
    {
        // reload another ad
        LoadAdmobInterstitial();
    }

    // Configure the AdColony ads
    void ConfigureAdcolonyAds()
    {
        // Configuring our app
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        // Lets AdColony ads play in any screen orientation.
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;

        // Configuring our two zone ids
        string[] zoneIds = {
            adcolonyZone1Id,
            adcolonyZone2Id
        };

        // Initializing adcolony
        AdColony.Ads.Configure(
              adcolonyAppId,
              appOptions,
              zoneIds);
    }

    // Requesting the AdColony
    void RequestAdcolonyAd()
    {
        // Requesting interstitial ad for our first ad zone
        AdColony.Ads.RequestInterstitialAd(
            adcolonyZone1Id,
            null);

        // Setting some options
        AdColony.AdOptions adOption = new AdColony.AdOptions();
        // Pre and post popups are turned on only for the zone 2 (rewarded) request; zone 1 is
        // requested with null options.
        adOption.ShowPrePopup = true;
        adOption.ShowPostPopup = true;

        // Requesting interstitial ad for our second ad zone
        AdColony.Ads.RequestInterstitialAd(
            adcolonyZone2Id,
            adOption);
    }

    // Register for AdColony ads
    void RegisterForAdcolonyAdsCallbacks()
    {
        // Listener to detect when the interstitial ad is opened or requested
        AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad) =>
        {
            // Assigning proper ad to its respective class
            if (ad.ZoneId.Equals(adcolonyZone1Id))
            {
                // This reference stays set after the ad is shown; the null checks in
                // ShowNonIncentiveAd only test that a zone 1 ad was received at some point.
                adcolonyAd1 = ad;
            }
            else if (ad.ZoneId.Equals(adcolonyZone2Id))
            {
                // Only the zone 2 ad is offered by ShowIncentiveAd.
                adcolonyAd2 = ad;
            }

        };

        // Listener to detect when the interstitial ad is expiring
        AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad) =>
        {
            // requestin another ad if expired
            AdColony.Ads.RequestInterstitialAd(
              ad.ZoneId,
              null);
        };

        // Listener to detect when the interstitial ad is closed
        AdColony.Ads.OnClosed += (AdColony.InterstitialAd ad) =>
        {
            // requestin another ad once the current ad is closed
            AdColony.Ads.RequestInterstitialAd(
              ad.ZoneId,
              null);
        };

        // Listener to detect when the incentive is awarded
        AdColony.Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
        {
            // handling the reward
            HandleAdcolonyVideoReward();
        };
    }

    // Initializing Startapp SDK
    void InitializeStartappSDK()
    {
        StartAppWrapper.init();
    }

    // Show Startapp splash screen
    void ShowStartappSplash()
    {
        if (PlayerPrefs.GetString("EnableAds", "Yes").Equals("Yes"))
        {
            StartAppWrapper.showSplash();
        }
    }

    // Load Startapp Interstitial
    static void LoadStartappInterstitial()
    {
        // The same listener instance is reused for every load, so onReceiveAd sets one shared
        // static flag.
        StartAppWrapper.loadAd(startappAdEventListener);
    }

    // To Show Non Incentive Ads
    public static void ShowNonIncentiveAd(string priority)
    {
        // The priority string must be one of "unity", "chartboost", "admob", "adcolony" or
        // "startapp"; any other value shows nothing. A null priority throws.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Players with ads turned off get no interstitial here, but ShowIncentiveAd does not
            // check this flag.
            if (PlayerPrefs.GetString("EnableAds", "Yes").Equals("Yes"))
            {
                // priority/serving based of different non incentive ad
                if (priority.Equals("unity"))
                {
                    //show unity
                    if (Advertisement.IsReady())
                    {//unity interstitial ad is available to show
                        // The no-argument Show plays the default Unity Ads placement, unlike the
                        // "rewardedVideo" placement used for rewards.
                        Advertisement.Show();
                    }
                    //chartboost
                    else if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
                    {
                        Chartboost.showInterstitial(CBLocation.HomeScreen);
                    }
                    //admob
                    else if (admobInterstitial.IsLoaded())
                    {
                        admobInterstitial.Show();
                    }
                    // adcolony
                    else if (adcolonyAd1 != null)
                    {
                        AdColony.Ads.ShowAd(adcolonyAd1);
                    }
                    //startapp
                    else if (isStartappInterstitialLoaded)
                    {
                        StartAppWrapper.showAd();
                        // The flag is cleared before the reload so the same StartApp ad is not
                        // shown twice; onReceiveAd sets it again when the next ad arrives.
                        isStartappInterstitialLoaded = false;
                        LoadStartappInterstitial();
                    }
                }
                else if (priority.Equals("chartboost"))
                {
                    //chartboost
                    if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
                    {
                        Chartboost.showInterstitial(CBLocation.HomeScreen);
                    }
                    //unity
                    else if (Advertisement.IsReady())
                    {//unity interstitial ad is available to show
                        Advertisement.Show();
                    }
                    //admob
                    else if (admobInterstitial.IsLoaded())
                    {
                        admobInterstitial.Show();
                    }
                    // adcolony
                    else if (adcolonyAd1 != null)
                    {
                        AdColony.Ads.ShowAd(adcolonyAd1);
                    }
                    //startapp
                    else if (isStartappInterstitialLoaded)
                    {
                        StartAppWrapper.showAd();
                        isStartappInterstitialLoaded = false;
                        LoadStartappInterstitial();
                    }
                }
                else if (priority.Equals("admob"))
                {
                    //admob
                    if (admobInterstitial.IsLoaded())
                    {
                        admobInterstitial.Show();
                    }
                    //unity
                    else if (Advertisement.IsReady())
                    {//unity interstitial ad is available to show
                        Advertisement.Show();
                    }
                    //chartboost
                    else if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
                    {
                        Chartboost.showInterstitial(CBLocation.HomeScreen);
                    }
                    // adcolony
                    else if (adcolonyAd1 != null)
                    {
                        AdColony.Ads.ShowAd(adcolonyAd1);
                    }
                    //startapp
                    else if (isStartappInterstitialLoaded)
                    {
                        StartAppWrapper.showAd();
                        isStartappInterstitialLoaded = false;
                        LoadStartappInterstitial();
                    }
                }
                else if (priority.Equals("adcolony"))
                {
                    // adcolony
                    Debug.Log(priority);
                    if (adcolonyAd1 != null)
                    {
                        AdColony.Ads.ShowAd(adcolonyAd1);
                    }
                    //unity
                    else if (Advertisement.IsReady())
                    {//unity interstitial ad is available to show
                        Advertisement.Show();
                    }
                    //chartboost
                    else if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
                    {
                        Chartboost.showInterstitial(CBLocation.HomeScreen);
                    }
                    //admob
                    else if (admobInterstitial.IsLoaded())
                    {
                        admobInterstitial.Show();
                    }
                    //startapp
                    else if (isStartappInterstitialLoaded)
                    {
                        StartAppWrapper.showAd();
                        isStartappInterstitialLoaded = false;
                        LoadStartappInterstitial();
                    }
                }
                else if (priority.Equals("startapp"))
                {
                    //startapp
                    if (isStartappInterstitialLoaded)
                    {
                        StartAppWrapper.showAd();
                        isStartappInterstitialLoaded = false;
                        LoadStartappInterstitial();
                    }
                    //unity
                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    //chartboost
                    else if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
                    {
                        Chartboost.showInterstitial(CBLocation.HomeScreen);
                    }
                    //admob
                    else if (admobInterstitial.IsLoaded())
                    {
                        admobInterstitial.Show();
                    }
                    // adcolony
                    else if (adcolonyAd1 != null)
                    {
                        AdColony.Ads.ShowAd(adcolonyAd1);
                    }
                }
            }
        }
    }

    // To Show Incentive Ads
    public static void ShowIncentiveAd(string priority)
    {
        // Only "unity", "chartboost" and "adcolony" are handled here; AdMob and StartApp serve no
        // rewarded ads, so any other priority shows nothing.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // priority/serving based of different incentive ad
            if (priority.Equals("unity"))
            {
                //unity
                if (Advertisement.IsReady("rewardedVideo"))
                {//unity rewardvdeo ad is available to show
                    // Only the Unity path passes a result callback; Chartboost and AdColony report
                    // rewards through the delegates registered in Start.
                    ShowOptions unityOptions = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
                    Advertisement.Show("rewardedVideo", unityOptions);
                }
                //chartboost
                else if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
                {
                    Chartboost.showRewardedVideo(CBLocation.HomeScreen);
                }
                //adcolony
                else if (adcolonyAd2 != null)
                {
                    AdColony.Ads.ShowAd(adcolonyAd2);
                }
            }
            else if (priority.Equals("chartboost"))
            {
                //chartboost
                if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
                {
                    Chartboost.showRewardedVideo(CBLocation.HomeScreen);
                }
                //unity
                else if (Advertisement.IsReady("rewardedVideo"))
                {//unity rewardvdeo ad is available to show
                    ShowOptions unityOptions = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
                    Advertisement.Show("rewardedVideo", unityOptions);
                }
                //adcolony
                else if (adcolonyAd2 != null)
                {
                    AdColony.Ads.ShowAd(adcolonyAd2);
                }
            }
            else if (priority.Equals("adcolony"))
            {
                //adcolony
                if (adcolonyAd2 != null)
                {
                    AdColony.Ads.ShowAd(adcolonyAd2);
                }
                //unity
                else if (Advertisement.IsReady("rewardedVideo"))
                {//unity rewardvdeo ad is available to show
                    ShowOptions unityOptions = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
                    Advertisement.Show("rewardedVideo", unityOptions);
                }
                //chartboost
                else if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
                {
                    Chartboost.showRewardedVideo(CBLocation.HomeScreen);
                }
            }
        }
    }

    // When player gets a reward from the Unity Advertisement
    static void HandleUnityAdvertisementReward(ShowResult showResult)
    {
        // A skipped or failed Unity video grants no reward.
        if (showResult != ShowResult.Finished) {
            return;
        }

        //calling the callback
        if(IncentiveAdReward != null) {
            // Every subscriber runs once for each reward event; each call grants one full reward.
            IncentiveAdReward();
        }
    }

    // When player gets a reward from the Chartboost Rewarded Video
    static void HandleChartboostVideoReward(CBLocation location, int reward)
    {
        //calling the callback
        if(IncentiveAdReward != null) {
            IncentiveAdReward();
        }
    }

    // When player gets a reward from the AdColony Rewarded Video
    void HandleAdcolonyVideoReward()
    {
        //calling the callback
        if(IncentiveAdReward != null) {
            IncentiveAdReward();
        }
    }

    // To Handle Startapp Callbacks
    public class StartappAdEventListener : StartApp.StartAppWrapper.AdEventListener
    {
        // on Startapp insterstitial received
        public void onReceiveAd()
        {
            // Runs from a static field, so this flag is shared by every AdsNetwork instance.
            isStartappInterstitialLoaded = true;
        }

        // on Startapp insterstitial failed to load
        public void onFailedToReceiveAd()
        {
        }

    }

}
