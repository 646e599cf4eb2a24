/*
 * Static front end that game code calls for ads plus a few store and mail helpers. Every show path
 * first checks the persisted remove-ads flag, then forwards to AdmobMediationManager.Instance.
 * Interstitials can also be gated by a remote delay whose timer lives here and restarts each time
 * an ad is let through. Android toasts and the exit dialog go through a Java plugin class.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsUtility
{
    
    static string fullClassName = "com.pelderix.consoligssutils.Utills";

    static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

    /// <summary>
    /// Start of the current ad-delay interval; if never set it keeps DateTime's default minimum
    /// value, so the first delay check passes.
    /// </summary>
    static DateTime Time1ForAds;
    public static bool EnableRemoteAdDelay = false;

    /// <summary>
    /// Opens the plugin's exit dialog, then requests an interstitial marked as an exit ad that
    /// skips the remote delay.
    /// </summary>
    public static void showExitAd()
    {
     
        AndroidJavaClass androidJC = new AndroidJavaClass(fullClassName); // get the java Plugin
        if (androidJC != null)
        {
            androidJC.CallStatic("showExitDialog");      // Call the java method
        }
        showAd(true, false);
    }

    /// <summary>
    /// Stores the flag first, so ads stay off even if hiding the banner throws, for example when no
    /// manager instance exists.
    /// </summary>
    public static void removeAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        try
        {
            AdmobMediationManager.Instance.hideBanner();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Any value other than 1, including a missing key read as 0, means ads are still on.
    /// </summary>
    public static bool areAdsRemoved()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
           
            Debug.Log("Ads are Hidden");
            return true;
        }
        else
        {
            Debug.Log("Ads are NOT Hidden");
            return false;
        }
    }

    /// <summary>
    /// The delay applies only when EnableRemoteAdDelay and shouldApplyRemoteTime are both true;
    /// otherwise the request goes straight to the manager.
    /// </summary>
    public static void showAd(bool isExitAd, bool shouldApplyRemoteTime)
    {


        if (!areAdsRemoved())
        {

            if (!EnableRemoteAdDelay || !shouldApplyRemoteTime)
            {

              
                AdmobMediationManager.Instance.showInterstitialAd(isExitAd);
            }
            else
            {
               
                if (isDealayCompleteForAds())
                {
                    
                    AdmobMediationManager.Instance.showInterstitialAd(isExitAd);
                }
                else
                {
                    Debug.Log("Interestitial Ads Cannot be Shown! Remote Time Not Completed.");
                }
            }


        }
        else
        {
            Debug.Log("Ads Are Removed. No Ads will be Shown.");
        }
    }

    /// <summary>
    /// Works in dp: a 1920x1080 screen at 320 dpi is 960x540, so the banner is 384 wide and 360
    /// high; Left places it at (48, 90), Right at (960-384-48, 90) = (528, 90), and any other
    /// position leaves it at (0, 0).
    /// </summary>
    public static void showBigBanner(BigBannerPosition bigBannerPosition)
    {
        if (!areAdsRemoved())
        {
            int posX = 0, posY = 0;

            int screenHeight = (int)(Screen.height / (Screen.dpi / 160f));
            int screenWidth = (int)(Screen.width / (Screen.dpi / 160f));

            int height = (int)(screenHeight / 1.5f);
            int width = (int)(screenWidth / 2.5f);

            if (bigBannerPosition == BigBannerPosition.Left)
            {
                posX = screenWidth / 20;
                posY = (screenHeight / 2) - (height / 2);
            }
            else if (bigBannerPosition == BigBannerPosition.Right)
            {
                posX = screenWidth - (width) - (screenWidth / 20);
                posY = (screenHeight / 2) - (height / 2);
            }

            AdmobMediationManager.Instance.ShowLargeBanner(width, height, posX, posY);
        }
        else
        {
            Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
        }
    }

    public static void showBanner()
    {

        if (!areAdsRemoved())
        {
            AdmobMediationManager.Instance.showBanner();

        }
        else
        {
            Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
        }
    }

    public static void hideBanner()
    {
        Debug.Log("Hiding Banner in Utils.");
        AdmobMediationManager.Instance.hideBanner();
    }

    public static void hideBigBanner()
    {
        Debug.Log("Hiding Banner in Utils.");
        AdmobMediationManager.Instance.hideBigBanner();
    }

    /// <summary>
    /// When the manager cannot show a video, the user gets an Android toast from the plugin
    /// instead.
    /// </summary>
    public static void showRewardedVideo(MonoBehaviour callback)
    {
        Debug.Log("Rewarded Button Clicked... showRewardedVideo");
        if (AdmobMediationManager.Instance.showRewardedAd(callback))
        {
            Debug.Log("Rewarded Button Clicked... IsRewardedVideoAvailable 4");
        }
        else
        {
            Debug.Log("Rewarded Button Clicked... NotRewardedVideoAvailable 4");

            AndroidJavaClass androidJC = new AndroidJavaClass(fullClassName); // get the java Plugin
            if (androidJC != null)
            {
                androidJC.CallStatic("showToast", "No Video is Availble, Please Try Later.");      // Call the java method
            }
        }
    }

    public static void openRateApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public static void sendFeedbackEmail(string supportEmail)
    {
        string body = "Please Type Your Feedback Below";
        string platformString = "Issues With: " + Application.productName + " " + "Platform: " + Application.platform;

        string escapedSubject = MyEscapeURL(platformString);

        body = MyEscapeURL(body);

        Application.OpenURL("mailto:" + supportEmail + "?subject=" + escapedSubject + "&body=" + body);
    }

    public static string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public static void log(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// Compares seconds since Time1ForAds with the remote AdDelay value and restarts the interval
    /// on success: with AdDelay 60, 75 seconds elapsed returns true and resets the timer, 40
    /// returns false, and exactly 60 also fails.
    /// </summary>
    public static bool isDealayCompleteForAds()
    {
        double differenceOfSeconds = (DateTime.UtcNow - Time1ForAds).TotalSeconds;
        log("Value for Ad Delay is:" + RemoteValues.Instance.getRemoteValue("AdDelay").DoubleValue);
        log("Value for SecondsPassed is: " + differenceOfSeconds);
        if (differenceOfSeconds > RemoteValues.Instance.getRemoteValue("AdDelay").DoubleValue)
        {
            setTime1ForAds();
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void setTime1ForAds()
    {
        Time1ForAds = DateTime.UtcNow;
    }
}
