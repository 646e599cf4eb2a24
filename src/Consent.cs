/*
 * Shows a consent dialog and, once the player accepts or declines, starts ads and the other
 * services. The choice is kept in PlayerPrefs as 0 for none, 1 for declined and 2 for accepted. A
 * stored 2 hides the dialog and initializes at once, while Accept and Decline store their value,
 * hide the dialog and run the same initialization. The dialog text is fetched from privacyTextLink
 * when online, falling back to the built-in text, and the buttons are enabled only after the text
 * is settled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Consent : MonoBehaviour
{
    string PolicyText = "To make this game more fun to you we track how to play it. For example we track when you complete or Fail a specific level /tWe also want to show you some personalized Advertisements but we need yout consent for it. Please make a choice.";
    string appPackage;
    public bool enableRemoteValues = false;
    public string privacyLink, privacyTextLink;
    public GameObject AcceptButton, DeclineButton, PrivacyPolicyButton;
    public Text mText, Heading;

    /// <summary>
    /// Static, so it survives scene reloads; it lets the dialog content load on the first Start of
    /// a run, and OnApplicationQuit sets it back to true.
    /// </summary>
    public static bool firstRunOnly = true;
    
	void Start ()
	{
        Heading.text = "Consent Required!";
        configureConsent();
	    // Loads the dialog text on the first run or when the player had declined; a stored accept
	    // is handled below.
	    if (firstRunOnly || getConsentValue() == 1)
	    {
	        firstRunOnly = false;
	        if (Application.internetReachability == NetworkReachability.NotReachable)
	        {
	            mText.text = PolicyText;
                enableAllButtons();
	        }
	        else
	        {
	            getTextFromWeb();
            }
	    }
        
        if(getConsentValue() == 2)
        {
            gameObject.SetActive(false);
            InitEveryThingAfterConsent(getConsentValue());
        }
	}

    void setContentValue(int status)
    {
        PlayerPrefs.SetInt("ConsentValue", status);
        log("Consent Set to Status.");
    }

    int getConsentValue()
    {
        log("Consent Value is "+PlayerPrefs.GetInt("ConsentValue", 0));
        return PlayerPrefs.GetInt("ConsentValue", 0);
    }

    /// <summary>
    /// Value 1 starts ads without personalization and 2 with it; any other value skips ad init but
    /// still starts the third-party services.
    /// </summary>
    void InitEveryThingAfterConsent ( int consentValue )
    {
        AndroidPermissionsUsage.Instance.InitiatePermissionsUsage();
        if ( consentValue == 1 )
        {
            AdmobMediationManager.Instance.initilaizeAds ( false );
            log ( "Status is False" );

        } else if ( consentValue == 2 )
        {
            AdmobMediationManager.Instance.initilaizeAds ( true );
            log ( "Status is True" );
        }
        initializeThirdParties ();

        log ( "Init with Value: " + consentValue );
    }

    /// <summary>
    /// Activates the Facebook SDK, initializing it first when needed so activation runs in the init
    /// callback.
    /// </summary>
    void initializeThirdParties()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //Handle FB.Init
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
        if (enableRemoteValues)
        {
            RemoteValues.Instance.iniliaze();
            log("Remote Values are Enabled.");

        }
        PlayGamesPlatform.Activate();
        SpinWheel.spinWheel.initializeSpin();
    }

    /// <summary>
    /// On resume, logs a Facebook app activation, initializing the SDK first if it is not ready.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Check the pauseStatus to see if we are in the foreground
        // or background
        if (!pauseStatus)
        {
            //app resume
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                //Handle FB.Init
                FB.Init(() =>
                {
                    FB.ActivateApp();
                });
            }
        }
    }

    public void ConsentAccepted()
    {
        setContentValue(2);
        gameObject.SetActive(false);
        InitEveryThingAfterConsent(2);
        log("Consent Accepted.");

    }

    public void ConsentDeclined()
    {
        setContentValue(1);
        gameObject.SetActive(false);
        InitEveryThingAfterConsent(1);
        log("Consent Declined.");

    }

    public void PrivacyPolicy ()
    {
        Application.OpenURL(privacyLink);
    }

    public void getTextFromWeb()
    {
        StartCoroutine(GetTextFromWWW());
    }

    public void OnApplicationQuit()
    {
        firstRunOnly = true;
        log("Consent Destroyed.");

    }
    void configureConsent()
    {
        appPackage = Application.identifier;
    }

    IEnumerator GetTextFromWWW()
    {
        WWW www = new WWW(privacyTextLink);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("There was");
            mText.text = PolicyText;
            enableAllButtons();
        }
        else
        {
            // A reply containing markup-like words is treated as a web page rather than plain
            // text, and the built-in text is kept.
            if (www.text.Contains("head") || www.text.Contains("div") || www.text.Contains("element") || www.text.Contains("script"))
            {
                mText.text = PolicyText;
            }
            else
            {
                PolicyText = www.text;
                mText.text = PolicyText;
            }
            enableAllButtons();
        }
    }

    public void enableAllButtons()
    {
        AcceptButton.SetActive(true);
        DeclineButton.SetActive(true);
        PrivacyPolicyButton.SetActive(true);
    }

    public void log ( string msg )
    {
        Debug.Log ( "ConsentLog:" + msg );
    }
}
