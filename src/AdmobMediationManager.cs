/*
 * Keeps one persistent ad manager that serves banners through Google Mobile Ads and interstitial
 * and rewarded videos through IronSource. initilaizeAds must run first: it records the consent
 * choice, starts both SDKs, requests an interstitial and subscribes the IronSource event handlers.
 * Until then every show call returns early, except showBanner, which is remembered and replayed
 * once init finishes. The stored consent decides whether each banner request carries the npa extra
 * for non-personalized ads. Rewarded completion is passed back to the script handed to
 * showRewardedAd, and closing an interstitial starts loading the next one.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobMediationManager : MonoBehaviour
{
    /// <summary>
    /// When set, initilaizeAds turns on AdsUtility's remote ad delay and starts its timer, so
    /// AdsUtility.showAd can hold back interstitials until the remote interval has passed.
    /// </summary>
    public bool RemoteAdDelay;
    public string AppID, BannerID, BigBannerID, ironSourceKey;
    /// <summary>
    /// Starts as true (personalized) and is overwritten by the first initilaizeAds call; false
    /// makes every banner request carry the npa extra.
    /// </summary>
    bool m_consent = true;

    /// <summary>
    /// Receives RewardedVideoComplete; set by showRewardedAd and kept until another non-null caller
    /// replaces it.
    /// </summary>
    RewardedVideoListenrer RewardedcallbackObj;

    BannerView bannerView;
    BannerView bigBannerView;
    bool is_initialized;
    /// <summary>
    /// Set when showBanner is called before init, so initilaizeAds can replay that request once.
    /// </summary>
    bool banner_is_called_before_init;

    AdRequest inter_request, rewarded_request, banner_request, bigBannerView_request;
    static AdmobMediationManager _instance;



    /// <summary>
    /// Forwards the app's pause and resume state to IronSource.
    /// </summary>
    private void OnApplicationPause(bool isPaused)
    {


        IronSource.Agent.onApplicationPause(isPaused);
    }

    private static void log(string msg)
    {
        Debug.Log("AdmobMediationManager::" + msg);
    }

    /// <summary>
    /// Lazily finds a scene instance on first access and keeps it across scene loads; returns null
    /// when none exists.
    /// </summary>
    public static AdmobMediationManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdmobMediationManager>();
                if (_instance && _instance.gameObject)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Warns when AppID is shorter than 5 characters. The first instance becomes the singleton and
    /// survives scene loads; any later duplicate destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (AppID.Length < 5)
        {
            log("Ad IDs are not Configured, please configure them in prefab.");
        }
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void loadInterestitialRequest()
    {
        IronSource.Agent.loadInterstitial();
        log("Requesting Interetitial Ad");

    }

    /// <summary>
    /// Only writes a log line; showRewardedAd checks readiness with
    /// IronSource.Agent.isRewardedVideoAvailable instead.
    /// </summary>
    void loadRewardedRequest()
    {

        log("Requesting Rewarded Ad");
    }

    public void initilaizeAds(bool consent)
    {
        // Runs once; later calls are ignored, even with a different consent value, until
        // onApplicationQuit clears is_initialized.
        if (!is_initialized)
        {
            this.m_consent = consent;
       
            GoogleMobileAds.Api.MobileAds.Initialize(AppID);

            IronSource.Agent.init(ironSourceKey);
            IronSource.Agent.validateIntegration();
            IronSource.Agent.shouldTrackNetworkState(true);


            if (RemoteAdDelay)
            {
                AdsUtility.EnableRemoteAdDelay = true;
                AdsUtility.setTime1ForAds();
            }
            loadInterestitialRequest();
            loadRewardedRequest();
            IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
            IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
            IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
            IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;


            IronSourceEvents.onRewardedVideoAdClosedEvent += HandleRewardBasedVideoClosed;
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
            IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

            // Set before the replay below, since showBanner only records the request while this is
            // false.
            is_initialized = true;

            if (banner_is_called_before_init)
            {
                banner_is_called_before_init = false;
                showBanner();
            }

        }
    }

    /// <summary>
    /// Clears the init flag so initilaizeAds can run again and unhooks every IronSource handler it
    /// added; any exception is swallowed.
    /// </summary>
    public void onApplicationQuit()
    {
        try
        {
            is_initialized = false;
            //Remove Events for Ironsource ADs
            IronSourceEvents.onRewardedVideoAdClosedEvent -= HandleRewardBasedVideoClosed;
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= RewardedVideoAvailabilityChangedEvent;
            IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent -= RewardedVideoAdShowFailedEvent;
            IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
            IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
            IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
            IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;
        }
        catch (Exception)
        {
            
        }
    }
    #region BannerManagment
    public void HandleOnBannerAdLoaded(object sender, EventArgs args)
    {
        log("HandleBannerAdLoaded event received");

    }

    public void HandleOnBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        log("HandleBigBannerFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnBigBannerAdLoaded(object sender, EventArgs args)
    {
        log("HandleBigBannerAdLoaded event received");


    }

    public void HandleOnBigBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        log("HandleBannerFailedToReceiveAd event received with message: " + args.Message);
    }

    /// <summary>
    /// Replaces any existing top smart banner: the old view is unhooked and destroyed before a new
    /// one is built, so only one top banner exists at a time. Before init the call is only
    /// remembered.
    /// </summary>
    public void showBanner()
    {
        if (!is_initialized)
        {
            banner_is_called_before_init = true;
            return;
        }

        if (bannerView != null)
        {
            bannerView.OnAdLoaded -= HandleOnBannerAdLoaded;
            bannerView.OnAdFailedToLoad -= HandleOnBannerAdFailedToLoad;

            bannerView.Destroy();
        }

        bannerView = new BannerView(BannerID, AdSize.SmartBanner, AdPosition.Top);
        bannerView.OnAdLoaded += HandleOnBannerAdLoaded;

        bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedToLoad;
        if (this.m_consent == false)
        {
            banner_request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        else
        {
            banner_request = new AdRequest.Builder().Build();
        }
        bannerView.LoadAd(banner_request);

    }

    /// <summary>
    /// Sizes and places the second banner from the caller's values, which AdsUtility.showBigBanner
    /// computes in dp. Unlike showBanner, a call before init is dropped, not queued.
    /// </summary>
    public void ShowLargeBanner(int width, int height, int posX, int posY)
    {
        if (!is_initialized)
        {
            return;
        }

        if (bigBannerView != null)
        {
            bigBannerView.OnAdLoaded -= HandleOnBigBannerAdLoaded;
            bigBannerView.OnAdFailedToLoad -= HandleOnBigBannerAdFailedToLoad;
            bigBannerView.Destroy();
        }

        AdSize adSize = new AdSize(width, height);

        bigBannerView = new BannerView(BigBannerID, adSize, posX, posY);
        bigBannerView.OnAdLoaded += HandleOnBigBannerAdLoaded;
        bigBannerView.OnAdFailedToLoad += HandleOnBigBannerAdFailedToLoad;

        if (this.m_consent == false)
        {
            bigBannerView_request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        else
        {
            bigBannerView_request = new AdRequest.Builder().Build();
        }

        bigBannerView.LoadAd(bigBannerView_request);
    }

    /// <summary>
    /// Does nothing when no top banner was ever created; otherwise unhooks its handlers before
    /// hiding and destroying it.
    /// </summary>
    public void hideBanner()
    {
        if (bannerView != null)
        {
            bannerView.OnAdLoaded -= HandleOnBannerAdLoaded;
            bannerView.OnAdFailedToLoad -= HandleOnBannerAdFailedToLoad;
            bannerView.Hide();
            bannerView.Destroy();
        }
    }

    public void hideBigBanner()
    {
        if (bigBannerView != null)
        {
            bigBannerView.OnAdLoaded -= HandleOnBigBannerAdLoaded;
            bigBannerView.OnAdFailedToLoad -= HandleOnBigBannerAdFailedToLoad;
            bigBannerView.Hide();
            bigBannerView.Destroy();
        }
    }
    #endregion BannerManagment

    #region Interestitial Management
    /// <summary>
    /// Shows a ready IronSource interstitial; if none is ready it starts a load so a later call can
    /// succeed, and nothing is shown this time.
    /// </summary>
    public void showInterstitialAd(bool isExitAd)
    {
        if (!is_initialized)
        {
            return;
        }

        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
        }
        else
        {
            log("Interestitial Ad is not Loaded.");
            loadInterestitialRequest();
        }
    }
    #endregion Interestitial Managment

    #region Rewarded Management

    /// <summary>
    /// Returns true only when a rewarded video was available and its show was requested. The caller
    /// becomes the reward target only if it implements RewardedVideoListenrer; any other
    /// MonoBehaviour leaves the target null, so the later reward is only logged.
    /// </summary>
    public bool showRewardedAd(MonoBehaviour callingScript)
    {
        if (!is_initialized)
        {
            return false;
        }

        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            if (callingScript != null)
            {
                RewardedcallbackObj = callingScript as RewardedVideoListenrer;
            }

           
            IronSource.Agent.showRewardedVideo();
            return true;
        }
        else
        {
            log("Cant Show Rewarded Video, Ad not Loaded Yet.");
            loadRewardedRequest();
        }



        return false;
    }
    #endregion Rewarded Management

    #region Interstitial callback handlers

    public void InterstitialAdReadyEvent()
    {
        log("HandleAdLoaded event received");
    }

    public void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        log("HandleFailedToReceiveAd event received with message: " + error.ToString());
    }

    public void InterstitialAdOpenedEvent()
    {
        log("HandleAdOpened event received");
    }

    /// <summary>
    /// Starts the next load as soon as one closes, so an interstitial can be ready for the next
    /// showInterstitialAd.
    /// </summary>
    public void InterstitialAdClosedEvent()
    {
        log("HandleAdClosed event received");
        loadInterestitialRequest();
    }
    #endregion Interestitial callback Handlers

    #region RewardBased video callback handlers

    public void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        log("HandleRewardBasedVideoLoaded event received with State ::" + available.ToString());
    }

    public void HandleRewardBasedVideoClosed()
    {
        log("HandleRewardBasedVideoClosed event received");
        loadRewardedRequest();
    }

    /// <summary>
    /// Raised by IronSource when the user earns the reward; passes it to the listener stored by
    /// showRewardedAd.
    /// </summary>
    public void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {
        log("Rewarded Video Complete User Shall be rewarded");
        if (RewardedcallbackObj != null)
        {
            RewardedcallbackObj.RewardedVideoComplete();
        }
        else
        {
            log("Call Back Object is Null, Cant Reward Users. Needs a Fix in Code.");
        }
    }

    private void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        log("Rewarded Video Ad Failed to Show with Reason : " + error.ToString());
    }

    #endregion
}
