/*
 * Sets up the main menu scene on start and hands the Play button over to the level-selection
 * screen. Start resets DOTween, hides the big banner and refreshes the shop's remove-ads button.
 * It then reads a one-shot PlayerPrefs flag to choose between opening straight on level selection
 * or on the menu, with the matching music track, and clears the flag afterwards. It stores the
 * install date on the first run and parses it and today's date into date fields. The coin, gem and
 * energy display calls are forwarded to MainMenuUI, which shares the isOnLevelScreen flag with
 * this class.
 */
using System;
using System.Globalization;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// MainMenu.cs attached to gameObject MainMenu 
/// </summary>
public class MainMenu : MonoBehaviour
{
    [Header("GameObjects")]
    public MainMenuUI maineMenuUI;
    public GameObject levelSelection;
    public Shop shop;

    private DateTime AppLaunchDate;
    private DateTime CurrentDate;
    [Header("Other Variables")]
    public bool isDataClear;

    /// <summary>
    /// Start in Main Menu Screen
    /// </summary>
    void Start()
    {
        // Clear(true) kills every tween still alive, so none started before this scene keeps
        // running; Init then sets up DOTween again with preallocated room for 10000 tweeners and
        // 5000 sequences.
        DOTween.Clear(true);
        DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(10000, 5000);
        AdsUtility.hideBigBanner();
        shop.checkForRemoveAdButton();
        // The flag defaults to 0, so only a stored 1 opens level selection directly; the menu
        // object then deactivates itself.
        if (PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive, 0) == 1)
        {
            // Marking the level screen as current keeps MainMenuUI's Escape handler from opening
            // the exit dialogue while level selection is showing.
            maineMenuUI.isOnLevelScreen = true;
            levelSelection.SetActive(true);
            gameObject.SetActive(false);
            levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
            SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);

        }
        else
        {
            levelSelection.SetActive(false);
            gameObject.SetActive(true);
            SoundManager._instance.changeTrack(SoundManager._instance.mainMenuMusic);

        }
        // Resetting to 0 makes the shortcut one-shot: the next start opens the menu unless the
        // flag is set to 1 again.
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
        // An empty stored string means no install date has been saved yet, so this branch runs
        // once per install.
        if (PlayerPrefs.GetString(GameConstants.installDateDay, "").Equals(""))
        {
            PlayerPrefs.SetString(GameConstants.installDateDay, DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            // The dates are written with the invariant culture and parsed with en-US, so the
            // stored "MM/dd/yyyy" text reads back the same whatever the device's calendar and date
            // order.
            AppLaunchDate = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo("en-US", true));
        }
        else
        {
            AppLaunchDate = DateTime.Parse(PlayerPrefs.GetString(GameConstants.installDateDay, ""), new CultureInfo("en-US", true));
        }
        // Formatting to "MM/dd/yyyy" and parsing back drops the time of day, so CurrentDate and
        // AppLaunchDate are both midnight values and differ only in whole days.
        CurrentDate = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo("en-US", true));
    }

    /// <summary>
    /// when button Play Clicked
    /// </summary>
    public void clickOnPlayButton()
    {
        maineMenuUI.isOnLevelScreen = true;
        AdsUtility.hideBanner();
        SoundManager._instance.buttonSound();
        levelSelection.SetActive(true);
        gameObject.SetActive(false);
        levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
        SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);
    }
    public void showCoins()
    {
        maineMenuUI.showCoins();
    }
    public void showGems()
    {
        maineMenuUI.showGems();
    }
    public void showEnergy()
    {
        maineMenuUI.showEnergy();
    }
}
