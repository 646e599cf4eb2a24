/*
 * Drives the main menu and level-selection UI. Start restores the sound and music icons from
 * PlayerPrefs, recalculates energy, may show an offer pack and fills the coin and gem bar.
 * Dialogues open and close with DOTween scale "pop" animations; the settings button fans its child
 * buttons out and back. Play-related flows load a gameplay scene chosen by ItemsEconomy.gpNumber
 * behind a progress bar, grant coins after a rewarded video, and reach Google sign-in and
 * leaderboards. Energy is saved on destroy and on pause and recalculated on resume, and
 * isOnLevelScreen with isEscapPressed decides when Escape opens the exit dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

/// <summary>
/// MainMenuUI is attach to gameObject EventSystem in MainMenu Screen
/// </summary>
public class MainMenuUI : MonoBehaviour, RewardedVideoListenrer
{
    [Header("Managers")]
    public MainMenu mainMenu;
    public EnergyHandler energyHandler;
    public OfferPackManager offerPackManager;
    public GameObject mainMenuScreen;
    public GameObject levelSelectionScreen;
    public GameObject loading;

    [Header("GameObjects")]
    public GameObject settingsButtons;
    public GameObject exitDialogue;
    /// <summary>
    /// Indexed by settings-button child index, so it needs at least as many entries as
    /// settingsButtons has children.
    /// </summary>
    public GameObject[] buttonsPosition;
    public GameObject settingDialogue;

    public GameObject consentDialogue;
    public GameObject gamecenterDialogue;
    public GameObject achievementsDialogue;

    [Header("UI Elements")]
    public Image fillLoadingImage;
    public Image sound;
    public Image music;
    public Image coinsForShowOnBar;
    public Image gemsForShowOnBar;
    public Text textForCoins;
    public Text textForGems;
    public Text gameVersion;
    /// <summary>
    /// Index 0 is the "on" icon and index 1 the "off" icon; the same layout is used for
    /// musicImages.
    /// </summary>
    public Sprite[] soundImages;
    public Sprite[] musicImages;
    /// <summary>
    /// Element 0 is shown while the setting is on and element 1 while it is off.
    /// </summary>
    public GameObject[] soundOnOf;
    public GameObject[] musicOnOf;

    [Header("Other Variables")]
    public bool toggleSettings;
    public bool isOnLevelScreen;
    /// <summary>
    /// Set when Escape opens the exit dialogue and cleared only by clickOnPlayOn, so holding Escape
    /// does not reopen the dialogue every frame.
    /// </summary>
    private bool isEscapPressed;
    public GameObject[] Objectsforchqange;

    /// <summary>
    /// Start is called when MainMenuUI is start
    /// </summary>
    void Start()
    {
        // Default 1 treats a never-saved setting as on.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
            sound.sprite = soundImages[0];
        else
            sound.sprite = soundImages[1];

        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
            music.sprite = musicImages[0];
        else
            music.sprite = musicImages[1];
        energyHandler.calculateEnergy();
        // The offer pack is shown only while shouldTargetScreenOn is 0, its default.
        if (PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn, 0) == 0)
            offerPackManager.showAvailabeOfferPack(false);
        gameVersion.text = "V:" + Application.version;
        showCoins();
        showGems();
    }

    private void OnDestroy()
    {
        // Saving here and on pause keeps energy state persisted both when the scene is left and
        // when the app is backgrounded.
        saveEnergyValues();
    }

    private void saveEnergyValues()
    {
        energyHandler.saveEnergyValuesOnApllicationQuit();
    }
    public void showEnergy()
    {
        energyHandler.showEnergy();
    }

    void showEnergyOnScreen()
    {
        energyHandler.showEnergyOnScreen();
    }

    public void clickOnPrivacyButton()
    {
        SoundManager._instance.buttonSound();
        consentDialogue.SetActive(true);
    }

    /// <summary>
    /// Click listener on Buy Energy button on Energy Dialogue
    /// </summary>
    public void clickOnBuyEnergyDialogue()
    {
        energyHandler.clickOnBuyEnergyDialogue();
        // Design Events
        CustomAnalytics.logDesignEvent("get_energy_opened");
    }

    /// <summary>
    /// Load the next scene 
    /// </summary>
    public void loadScene()
    {
        loading.SetActive(true);

        Debug.Log("bigBannerIscalledOnloading");
        AdsUtility.showBigBanner(BigBannerPosition.Right);

        // Tweens are cleared before the scene switch so none keep animating objects that the load
        // will destroy.
        DOTween.Clear(true);
        // Scene choice by gpNumber: 4 or more loads "GamePlay Dubai", exactly 3 (the only integer
        // between 2 and 4) loads "GamePlay Little Inida", and anything else, e.g. 0, 1 or 2, loads
        // "GamePlay".
        if (ItemsEconomy.instance.gpNumber>= 4)
        {
            StartCoroutine(loadAsync("GamePlay Dubai"));

        }
        else if(ItemsEconomy.instance.gpNumber >2 && ItemsEconomy.instance.gpNumber< 4)
        {
            StartCoroutine(loadAsync("GamePlay Little Inida"));
        }
        else 
        {
            StartCoroutine(loadAsync("GamePlay"));
        }
        
    }
    /// <summary>
    /// Starts an async load and, once per frame until it finishes, copies its progress (0 to 1)
    /// into the loading bar's fill.
    /// </summary>
    IEnumerator loadAsync(string levelName)
    {
        AsyncOperation operation = Application.LoadLevelAsync(levelName);
        while (!operation.isDone)
        {
            // Yielding any non-enumerator value, here a bool, just waits one frame.
            yield return operation.isDone;
            fillLoadingImage.fillAmount = operation.progress;
        }
        Debug.Log("load done");
    }

    /// <summary>
    /// Click listener on BUY button of Buy Energy Dialogue
    /// </summary>
    public void clickOnBuyEnergyButton()
    {
        energyHandler.clickOnBuyEnergyButton();
        // Design Events
        CustomAnalytics.logDesignEvent("buy_energy_from_diamond");
    }

    /// <summary>
    /// Click listener on Cross of Energy Dialogue
    /// </summary>
    public void closeEnergyDialogue(int number)
    {
        energyHandler.closeEnergyDialogue(number);
        //DesignEvents
        CustomAnalytics.logDesignEvent("get_energy_closed");
    }

    /// <summary>
    /// Click Listener on Free Coins button on MainMenu
    /// Show Video Ad
    /// </summary>
    public void clickOnGetFreeCoins()
    {
        // The shared marker tells RewardedVideoComplete that this video was started from the main
        // menu; a callback with any other marker grants nothing here.
        GameConstants.checkForWatchVideo = "MainMenucheck";
        SoundManager._instance.buttonSound();
        CustomAnalytics.logDesignEvent("Watch Video button Clicked");
        AdsUtility.showRewardedVideo(this);
        // DesignEvents
        CustomAnalytics.logDesignEvent("rewarded_ad_shown_coins");
    }

    public void RewardedVideoComplete()
    {
       // this is call when Video Completes and then User get the reward
       if(GameConstants.checkForWatchVideo=="MainMenucheck")
        {
            // The reward amount 10 is handed to the coins property setter; showCoins then reads
            // the property back to refresh the bar text.
            ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 10;
            showCoins();
            SoundManager._instance.coinsAddSound();
            CustomAnalytics.logDesignEvent("ad_reward_coins");
        }
        
    }
    public void clickOnMoreApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        moveButtonsBack();
    }

    public void clinkOnGameCenter()
    {
        SoundManager._instance.buttonSound();
        SoundManager._instance.popUpSound();
        gamecenterDialogue.SetActive(true);
        gamecenterDialogue.transform.parent.gameObject.SetActive(true);
        // Pop-in: scale up to 1.1 over 0.3 s, then settle back to 1 over another 0.3 s.
        gamecenterDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            gamecenterDialogue.transform.DOScale(Vector3.one, 0.3f);
        });
        moveButtonsBack();
    }
    public void signInGameCenter()
    {
        // A sign-in exception is only logged, so the dialogue still closes afterwards.
        try
        {
            GoogleGameCenter.beginSignIn();
        }
        catch (System.Exception e)
        {
            Debug.Log("Error While Sigining to GoogleGameCenter::" + e);
        }
        closeGameCenterDialogue();
    }
    public void signOutGameCenter()
    {
        if (GoogleGameCenter.isSignedIn())
            GoogleGameCenter.signOut();
        closeGameCenterDialogue();
    }
    public void closeGameCenterDialogue()
    {
        SoundManager._instance.buttonSound();
        SoundManager._instance.popUpSound();
        // Closing plays the same pop, and only when the second tween completes are the dialogue
        // and its parent deactivated, so the animation stays visible.
        gamecenterDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            gamecenterDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                gamecenterDialogue.SetActive(false);
                gamecenterDialogue.transform.parent.gameObject.SetActive(false);
            });
        });
    }
    public void clickOnPlayOn()
    {
        isEscapPressed = false;
        // Play On closes the exit dialogue and clears the Escape flag so Escape can open it again.
        clickOnCrossOfDialogues(exitDialogue);
    }

    /// <summary>
    /// Click listener on Settings button on MainMenu
    /// </summary>
    public void clickOnSettingsButton()
    {
        SoundManager._instance.buttonSound();
        // First click fans each child out to buttonsPosition[i] over 0.3 s; the next click pulls
        // them back through moveButtonsBack.
        if (!toggleSettings)
        {
            toggleSettings = true;
            SoundManager._instance.popUpSound();
            for (int i = 0; i < settingsButtons.transform.childCount; i++)
            {
                settingsButtons.transform.GetChild(i).gameObject.SetActive(true);
                settingsButtons.transform.GetChild(i).DOMove(buttonsPosition[i].transform.position, 0.3f);
            }
        }
        else
        {
            moveButtonsBack();
        }
    }

    /// <summary>
    /// Move the all buttons on Setting button to its starting position
    /// </summary>
    void moveButtonsBack()
    {
        SoundManager._instance.buttonSound();
        SoundManager._instance.popDownSound();
        toggleSettings = false;
        // Every child tweens back to the parent's position over 0.3 s, and each active one is
        // switched off after the same 0.3 s, so it disappears once it arrives. This runs, with its
        // sounds, whenever a dialogue opener calls it, even if the buttons are not fanned out.
        for (int i = 0; i < settingsButtons.transform.childCount; i++)
        {
            settingsButtons.transform.GetChild(i).DOMove(settingsButtons.transform.position, 0.3f);

            if (settingsButtons.transform.GetChild(i).gameObject.activeSelf)
            {
                StartCoroutine(doOffObjects(settingsButtons.transform.GetChild(i).gameObject));
            }
        }
    }

    /// <summary>
    /// Toggles the Sound ON/OFF Click listener on ToggleSound
    /// </summary>
    public void clickOnToggleSound()
    {
        // Only the stored flag and the icon pair change here; unlike the music toggle, no
        // SoundManager call is made.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
        {
            soundOnOf[1].SetActive(true);
            soundOnOf[0].SetActive(false);
            PlayerPrefs.SetInt(GameConstants.soundStatus, 0);
        }
        else
        {
            soundOnOf[0].SetActive(true);
            soundOnOf[1].SetActive(false);
            PlayerPrefs.SetInt(GameConstants.soundStatus, 1);
        }

    }
    /// <summary>
    /// Toggles the Music ON/OFF Click listener on ToggleMusic
    /// </summary>
    public void clickOnToggleMusic()
    {
        // Besides storing the flag and swapping icons, the music is stopped or restarted
        // immediately.
        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
        {
            musicOnOf[1].SetActive(true);
            musicOnOf[0].SetActive(false);

            PlayerPrefs.SetInt(GameConstants.musicStatus, 0);

            SoundManager._instance.stopMusic();
        }
        else
        {
            musicOnOf[0].SetActive(true);
            musicOnOf[1].SetActive(false);

            PlayerPrefs.SetInt(GameConstants.musicStatus, 1);
            SoundManager._instance.playMusic();
        }

    }

    /// <summary>
    /// Click Listener on AboutUs and Shop Buttons
    /// </summary>
    /// <param name="dialogue"></param>
    public void clickOnAboutUsOrShop(GameObject dialogue)
    {
        // The parent is activated before the dialogue so it becomes visible, then it pops to 1.2
        // and back to 1 in two 0.2 s tweens. The "shop_opened_plus_button" event is logged for
        // every dialogue opened this way, including the exit dialogue.
        SoundManager._instance.buttonSound();
        SoundManager._instance.popDownSound();
        dialogue.transform.parent.gameObject.SetActive(true);
        dialogue.SetActive(true);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
        moveButtonsBack();
        CustomAnalytics.logDesignEvent("shop_opened_plus_button");
    }

    /// <summary>
    /// Called when close on Dialogue Click
    /// </summary>
    /// <param name="dialogue"></param>
    public void clickOnCrossOfDialogues(GameObject dialogue)
    {
        // The reverse of clickOnAboutUsOrShop: the same pop, then the parent and the dialogue are
        // deactivated after the last tween.
        SoundManager._instance.buttonSound();
        SoundManager._instance.popUpSound();
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            });

        });
    }

    public void clickOnLinkButtons(string link)
    {
        SoundManager._instance.buttonSound();
        Application.OpenURL(link);
    }

    IEnumerator doOffObjects(GameObject button)
    {
        // The 0.3 s wait matches the DOMove duration in moveButtonsBack.
        yield return new WaitForSeconds(0.3f);
        button.SetActive(false);
    }
    public void clickOnHomeButton()
    {
        // Clearing isOnLevelScreen lets Escape open the exit dialogue again on the main menu.
        isOnLevelScreen = false;
        SoundManager._instance.changeTrack(SoundManager._instance.mainMenuMusic);
        SoundManager._instance.soundAudioSource.Stop();
        SoundManager._instance.buttonSound();
        mainMenuScreen.SetActive(true);
        levelSelectionScreen.SetActive(false);

    }

    /// <summary>
    /// Click listener on Quit quits the application
    /// </summary>
    public void clickOnQuitButton()
    {
        SoundManager._instance.buttonSound();
        Application.Quit();
    }
    public void showCoins()
    {
        // Plays the bar icon's Animation and then shows the current total; showGems below follows
        // the same pattern.
        coinsForShowOnBar.GetComponent<Animation>().Play();
        textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
    }
    public void showGems()
    {
        gemsForShowOnBar.GetComponent<Animation>().Play();
        textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();
    }

    void Update()
    {
        // Escape acts only on the main menu and only once until clickOnPlayOn clears the flag; it
        // shows an ad and then opens the exit dialogue with the shared opener.
        if (Input.GetKey(KeyCode.Escape) && isEscapPressed == false && isOnLevelScreen == false)
        {
            isEscapPressed = true;
            AdsUtility.showAd(true, false);
            clickOnAboutUsOrShop(exitDialogue);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus true means going to the background, so energy is saved; false means
        // resuming, so energy is recalculated for the time away.
        if (pauseStatus)
        {

            saveEnergyValues();
            Debug.Log("Application goes in Background");
        }
        else
        {
            Debug.Log("Application comin in Front");
            energyHandler.calculateEnergy();
        }
    }

    public void closeOfferPack()
    {
        offerPackManager.closeOfferPack();
    }
    public void clickOnShowAchievments()
    {
        SoundManager._instance.popUpSound();
        // The backdrop image stays fully transparent while the dialogue grows from zero, and is
        // darkened to 0.75 alpha only after the pop finishes.
        achievementsDialogue.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        achievementsDialogue.SetActive(true);
        achievementsDialogue.transform.localScale = Vector3.zero;
        achievementsDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.25f).OnComplete(() =>
        {
            achievementsDialogue.transform.DOScale(Vector3.one, 0.25f).OnComplete(() =>
            {
                achievementsDialogue.GetComponent<Image>().color = new Color(0, 0, 0, 0.75f);
            }
            );
        });
    }
    public void clickOnHideAchievments()
    {
        SoundManager._instance.popUpSound();
        achievementsDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.25f).OnComplete(() =>
        {
            achievementsDialogue.gameObject.transform.DOScale(Vector3.zero, 0.25f).OnComplete(() =>
            {
                achievementsDialogue.SetActive(false);

            }
            );
        });
    }
    public void showAchievements()
    {
        SoundManager._instance.popUpSound();
        // Child 1 of the achievements dialogue is scaled from zero to 0.9 and then settles at 0.8,
        // its resting size.
        achievementsDialogue.transform.GetChild(1).gameObject.SetActive(true);
        achievementsDialogue.transform.GetChild(1).gameObject.transform.localScale = Vector3.zero;
        achievementsDialogue.transform.GetChild(1).gameObject.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.25f).OnComplete(() =>
        {
            achievementsDialogue.transform.GetChild(1).gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.25f).OnComplete(() =>
            {
            }
            );
        });
    }
    public void hideAchievements()
    {
        SoundManager._instance.popUpSound();
        // Hiding runs the other way: 0.9, then zero, then the child is deactivated.
        achievementsDialogue.transform.GetChild(1).gameObject.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.25f).OnComplete(() =>
        {
            achievementsDialogue.transform.GetChild(1).gameObject.transform.DOScale(Vector3.zero, 0.25f).OnComplete(() =>
            {
                achievementsDialogue.transform.GetChild(1).gameObject.SetActive(false);
            }
            );
        });
    }

    public void clickOnShowLeaderBoadCoins()
    {
        SoundManager._instance.buttonSound();
        // When not signed in, the tap starts sign-in instead of showing the leaderboard, so the
        // user taps again afterwards; the gems version below works the same way.
        if (GoogleGameCenter.isSignedIn())
        {
            GoogleGameCenter.showLeaderboard(GameConstants.coinsLeaderBoard);
        }
        else
            GoogleGameCenter.beginSignIn();
    }
    public void clickOnShowLeaderBoadGems()
    {
        SoundManager._instance.buttonSound();
        if (GoogleGameCenter.isSignedIn())
        {
            GoogleGameCenter.showLeaderboard(GameConstants.gemsLeaderBoard);
        }
        else
            GoogleGameCenter.beginSignIn();
    }
    public void btnChangeLanguage()
    {
        // The stored language-selected flag is cleared to 0 before LocalizationManager takes over.
        PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 0);

        LocalizationManager.instance.chandobject();
    }
    public void SetLanguge(string filename)
    {
        LocalizationManager.instance.LoadLocalizedText(filename);
    }

    /// <summary>
    /// Forwards to the level screen's LevelManager with false as the second argument.
    /// </summary>
    public void ShowWhyWorldCantOpen(int keysNeeded)
    {
        levelSelectionScreen.GetComponent<LevelManager>().ShowWhyLevelCantOpen(keysNeeded, false);
    }
}
