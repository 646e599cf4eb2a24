/*
 * Runs the end-of-level screens. levelCompleted hands out gems, saves unlock progress and plays a
 * staged reward reveal. levelFailed and levelOver show the failure or bonus-level summary, then
 * freeze time once their pop-in finishes. All three read the level's running totals from
 * gameManager, submit the coin score and analytics events, and persist progress through
 * PlayerPrefs. The button handlers restore Time.timeScale to 1 before reloading, because the
 * dialogs set it to 0. clickOnWatch tags its rewarded video so that RewardedVideoComplete, the
 * listener callback, pays coins only for that request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class GameComplete : MonoBehaviour, RewardedVideoListenrer
{
    //Managers
    [Header("Managers")]
    public GameManager gameManager;

    //GameObjects
    [Header("GameObjects")]
    public GameObject levelCompleteDialogue,
                      levelFailDialogue;

    /// <summary>
    /// countTotalCoins pulses combinationOfReward indexes 0 to 3 in turn as the coin, gem, key and
    /// combo totals appear, and countRewardOfWatchVideo reuses index 0. nextButtons are switched on
    /// once the coin count has settled.
    /// </summary>
    public GameObject[] combinationOfReward,nextButtons;

    //UI Stuff
    [Header("UI Stuff")]
    int gemsToAdd;
    public Image congradulationText;
    public Image targetImageOnLevelFail;
    public Sprite[] targetImageSprite;
    public Sprite[] sideTargetSprite;
    public Image sideTarget;
    /// <summary>
    /// Index 0 is the complete dialog's label and index 1 is shared by the fail and bonus-over
    /// dialogs; watchVideoText below uses the same split.
    /// </summary>
    public Text[] levelText;
    /// <summary>
    /// Index 0 shows progress and index 1 shows "/target".
    /// </summary>
    public Text[] targetTextForLevelFail;
    public Text keyText;
    public Text gemsText;
    public Text totalCoinsText;
    public Text comboText;
    public Text[] watchVideoText;

    //Particles
    [Header("Particles")]
    public ParticleSystem[] starsParticles;

    public GameObject levelOverDialogue;
    public Text targetCoinsTextForLevelover;
    public Text targetGemsTextForLevelover;
    /// <summary>
    /// gems is assigned only in levelOver's bonus branch. Otherwise the value it already holds is
    /// displayed, which is 0 on a fresh component.
    /// </summary>
    int thousandsOfCoins,gems;

    private void Start()
    {

    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// The body runs only while the isLevelCompleted flag is 0, and the flag is set to 1 straight
    /// away, so repeated calls in one level do nothing. This class never clears the flag.
    /// </summary>
    public void levelCompleted()
    {
        if (PlayerPrefs.GetInt(GameConstants.isLevelCompleted, 0) == 0)
        {
            Debug.Log("bigBannerIscalledOnLevelComplete");
            PlayerPrefs.SetInt(GameConstants.isLevelCompleted, 1);

            addCoinsInLeaderBoard();
            // Gems scale with sub-level: 0 gives 2, 1 gives 3, 2 gives 5. Any other sub-level
            // keeps whatever gemsToAdd held from before.
            if (gameManager.subLevelNumber == 0)
            {
                gemsToAdd = 2;
            }
            else if (gameManager.subLevelNumber == 1)
            {
                gemsToAdd = 3;
            }
            else if (gameManager.subLevelNumber == 2)
            {
                gemsToAdd = 5;
            }

            CustomAnalytics.logLevelCompleted(gameManager.levelNumber.ToString(), gameManager.subLevelNumber.ToString());
            CustomAnalytics.earn_virtual_currency("coins", gameManager.currentCoins);



            // A return of 2 is treated as a doubling marker, not an amount. Any other return is
            // shown as a flat bonus, for example 50 gives "50 Coins".
            if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
            {
                watchVideoText[0].text = "2x Coins";
            }
            else
            {
                watchVideoText[0].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) + " Coins";
            }
            // The gem count goes to ItemsEconomy through this setter, and showGems below refreshes
            // the display.
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gemsToAdd;
            if (gameManager != null)
            {
                gameManager.showGems();
                gameManager.showCoins();
                // This marks the next level as reached. Finishing level 3 writes 1 under the key
                // for 4, which is the value Level.playAnimations checks to unlock that button.
                PlayerPrefs.SetInt(GameConstants.levelNumber + (gameManager.levelNumber + 1), 1);
                // Stores sub-level progress as subLevelNumber + 1; for example, finishing
                // sub-level 0 stores 1. Level.playAnimations reads this key back as
                // subLevelNumbers.
                PlayerPrefs.SetInt((GameConstants.levelNumber + GameConstants.subLevels + gameManager.levelNumber), gameManager.subLevelNumber + 1);
            }

            SoundManager._instance.stopMusic();
            SoundManager._instance.levelCompleteSound(1f);
            if (gameManager != null)
            {
                levelText[0].text = gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
                // Level.playAnimations adds one key to the stored total when this value is 1.
                PlayerPrefs.SetInt(GameConstants.keyGot + gameManager.levelNumber.ToString(), gameManager.targetLKeys);
            }

            // The status guard means the achievement is upgraded and saved only once.
            if (gameManager.targetLKeys > 0)
            {
                if (achievementManager.instance.data.achievements[1].status < (int)AchivementStatus.COMPLETED)
                {
                    achievementManager.instance.data.achievements[1].status = (int)AchivementStatus.COMPLETED;
                    achievementManager.instance.data.achievements[1].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                    achievementManager.instance.saveData();
                }
            }

            // The parent must be active first, or the dialog stays hidden. The pop-in scales to
            // 1.2 and back over 0.6 s.
            levelCompleteDialogue.transform.parent.gameObject.SetActive(true);
            levelCompleteDialogue.SetActive(true);
            levelCompleteDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
            {
                levelCompleteDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            });
            StartCoroutine(countTotalCoins());
            for (int i = 0; i < starsParticles.Length; i++)
            {
                starsParticles[i].gameObject.SetActive(true);
            }
            PlayerPrefs.SetInt("LevelFailedConsegtive", 0);
        }
    }

    void addCoinsInLeaderBoard()
    {
        if (GoogleGameCenter.isSignedIn())
        {
            GoogleGameCenter.SubmitScore(GameConstants.coinsLeaderBoard, gameManager.currentCoins);
        }
    }

    /// <summary>
    /// Unlike levelCompleted there is no once-guard, so every call counts a failure and costs
    /// energy.
    /// </summary>
    public void levelFailed()
    {
        achievementManager.instance.data.statistics.levels_failed += 1;
        achievementManager.instance.saveData();
        if (PlayerPrefs.GetInt(GameConstants.isLevelCompleted, 0) == 0)
        {

            //Show GameOverOfferPack Available Or Not
            gameManager.offerPackMAnager.showAvailabeOfferPack(true);
        }

        addCoinsInLeaderBoard();
        CustomAnalytics.logLevelFailed(gameManager.levelNumber.ToString(), gameManager.subLevelNumber.ToString());
        //remove an energy on every level fail
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
        {
            watchVideoText[1].text = "2x Coins";
        }
        else
        {
            watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) + " Coins";
        }
        // A sideTarget of 0 means none is shown. Any other value indexes sideTargetSprite
        // directly.
        if (gameManager.sideTarget != 0)
        {
            sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
            sideTarget.SetNativeSize();
            sideTarget.enabled = true;
        }
        SoundManager._instance.stopMusic();
        SoundManager._instance.levelFailSound(1f);

        if (gameManager != null)
        {
            levelText[1].text = "Level " + gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
            // currentTask indexes the sprite array and picks which counter pair to show; other
            // values leave the texts unchanged. For example, task 1 with 7 of 10 dishes served
            // shows "7" and "/10".
            targetImageOnLevelFail.sprite = targetImageSprite[gameManager.currentTask];
            if (gameManager.currentTask == 0)
            {
                targetTextForLevelFail[0].text = gameManager.currentCoins.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLCoins.ToString();
            }
            else if (gameManager.currentTask == 1)
            {
                targetTextForLevelFail[0].text = gameManager.serveDishes.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLDishes.ToString();
            }
            else if (gameManager.currentTask == 2)
            {
                targetTextForLevelFail[0].text = gameManager.thumbsUp.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLThumbsUp.ToString();
            }
        }

        levelFailDialogue.transform.parent.gameObject.SetActive(true);
        levelFailDialogue.SetActive(true);
        // Time is frozen only in the inner OnComplete. Tweens run on scaled time by default, so
        // freezing earlier would stall the pop-in.
        levelFailDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
        {
            levelFailDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {
                Time.timeScale = 0;
            });
        });

        if (gameManager != null)
        {
            gameManager.showGems();
            gameManager.showCoins();
        }
    }

    /// <summary>
    /// Flicker phase: counter drops by 0.05 per pass from 1, giving about 20 random values below
    /// coins at 0.1 s intervals (about 2 s). The final total is then shown, the other reward cells
    /// pop in sequence, and an ad is requested at the end.
    /// </summary>
    IEnumerator countTotalCoins()
    {
        int coins = gameManager.currentCoins;
        float counter = 1f;

        combinationOfReward[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        combinationOfReward[0].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);

        while (true)
        {
            SoundManager._instance.coinsCountSound(0.5f);
            int randomCoins = Random.Range(0, coins);
            totalCoinsText.text = randomCoins.ToString();
            counter -= 0.05f;
            if (counter <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        totalCoinsText.text = coins.ToString();
        SoundManager._instance.coinsAddSound(1f);
        combinationOfReward[1].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < nextButtons.Length; i++)
        {
            nextButtons[i].SetActive(true);
        }

        gemsText.text = gemsToAdd.ToString();
        combinationOfReward[1].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.itemUnlockSound(1f);
        combinationOfReward[2].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        keyText.text = gameManager.targetLKeys.ToString();
        combinationOfReward[2].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.itemUnlockSound(1f);
        combinationOfReward[3].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        comboText.text = "+" + gameManager.getComboCoins();
        combinationOfReward[3].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);

        callAd();
    }

    /// <summary>
    /// Ends a bonus level. It is logged as a failure under "bonus_level_" with gpNumber, and the
    /// level's progress counter is shown in a single text.
    /// </summary>
    public void levelOver()
    {
        addCoinsInLeaderBoard();
        CustomAnalytics.logLevelFailed("bonus_level_", "" + gameManager.gpNumber);

        if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
        {
            watchVideoText[1].text = "2x Coins";
        }
        else
        {
            watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) + " Coins";
        }
        if (gameManager.sideTarget != 0)
        {
            sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
            sideTarget.SetNativeSize();
            sideTarget.enabled = true;
        }
        SoundManager._instance.stopMusic();
        SoundManager._instance.levelFailSound(1f);

        if (gameManager != null)
        {
            levelText[1].text = "Level " + gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
            if (gameManager.currentTask == 0)
            {
                targetCoinsTextForLevelover.text = gameManager.currentCoins.ToString();
            }
            else if (gameManager.currentTask == 1)
            {
                targetCoinsTextForLevelover.text = gameManager.serveDishes.ToString();
            }
            else if (gameManager.currentTask == 2)
            {
                targetCoinsTextForLevelover.text = gameManager.thumbsUp.ToString();
            }
        }

        // Level.selectLevel sets this flag for bonus levels. The reward is 5 gems per whole
        // thousand coins, using integer division: 2750 coins gives 2, so 10 gems. Under 1000 coins
        // no gems are assigned.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            thousandsOfCoins = gameManager.currentCoins / 1000;
            if (thousandsOfCoins > 0)
            {
                gems = thousandsOfCoins * 5;
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;
            }
        }
        callAd();
        targetGemsTextForLevelover.text = gems.ToString();
        levelOverDialogue.transform.parent.gameObject.SetActive(true);
        levelOverDialogue.SetActive(true);
        levelOverDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
        {
            levelOverDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {
                Time.timeScale = 0f;
            });
        });

        if (gameManager != null)
        {
            gameManager.showGems();
            gameManager.showCoins();
        }
    }

    IEnumerator stopGame(int wait)
    {
        yield return new WaitForSeconds(wait);
        Time.timeScale = 0;
    }

    public void callAd()
    {
        AdsUtility.showAd(false, true);
    }

    /// <summary>
    /// Writes the current level and sub-level and the screen flags so the reloaded scene reopens
    /// this level.
    /// </summary>
    public void clickOnReplay()
    {
        Time.timeScale = 1f;
        commonThings("Replay Button Clicked From Game Complete");
        if (gameManager != null)
        {
            PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 1);
            PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
            PlayerPrefs.SetInt(GameConstants.levelNumber, gameManager.levelNumber);
            PlayerPrefs.SetInt(GameConstants.subLevels, gameManager.subLevelNumber);
            StartCoroutine(Load(0));
        }
        else
        {
            StartCoroutine(Load(2));
        }
    }
    /// <summary>
    /// Clears shouldLevelScreenActive, where Next sets it to 1; only this path requests an ad
    /// before loading.
    /// </summary>
    public void clickOnHome()
    {
        Time.timeScale = 1f;
        commonThings("Map Button Clicked From Game Complete");
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
        callAd();
        StartCoroutine(Load(0));
    }
    public void clickOnNext()
    {
        Time.timeScale = 1f;
        commonThings("Next Button Clicked From Game Complete");
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
        StartCoroutine(Load(0));
    }

    /// <summary>
    /// The "GameComplete" tag is what makes RewardedVideoComplete pay coins.
    /// </summary>
    public void clickOnWatch()
    {
        GameConstants.checkForWatchVideo = "GameComplete";
        AdsUtility.showRewardedVideo(this);
        CustomAnalytics.logDesignEvent("rewarded_ad_shown_coins_gameplay");
    }

    /// <summary>
    /// Leaves checkForWatchVideo untouched, so RewardedVideoComplete grants no coins for this
    /// video.
    /// </summary>
    public void calickOnSkipLevelWatchVedio()
    {
        CustomAnalytics.logDesignEvent("rewardedAd_levelskip_" + gameManager.levelNumber);
        SoundManager._instance.buttonSound(1f);
        AdsUtility.showRewardedVideo(this);
    }

    public void commonThings(string text)
    {
        Time.timeScale = 1f;
        SoundManager._instance.buttonSound(1f);
    }

    /// <summary>
    /// Both branches credit coins through the total-coins setter, run the count-up animation and
    /// report the conversion.
    /// </summary>
    public void RewardedVideoComplete()
    {
        Debug.Log("In Game Complete giveRewardOnVideo");

        if (GameConstants.checkForWatchVideo == "GameComplete")
        {
            Debug.Log("In Game Complete Watch Video");
            // Cleared, so a later video that sets no tag (the level skip) pays nothing here.
            GameConstants.checkForWatchVideo = "";
            if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
            {
                // In doubling mode the bonus equals the level's coins again, so the player ends
                // with twice as much. For example, 150 earned gives 150 extra and shows 300.
                StartCoroutine(countRewardOfWatchVideo(2 * gameManager.currentCoins));
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = gameManager.currentCoins;
                Dictionary<string, long> virtualPrice = new Dictionary<string, long>();
                virtualPrice.Add("coins", gameManager.currentCoins);
                // The report pairs the coins gained with -1 RewardedVideo.
                virtualPrice.Add("RewardedVideo", -1);
                GameOfWhales.Converting(virtualPrice, "levelComplete");

            }
            else
            {
                StartCoroutine(countRewardOfWatchVideo(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins)));
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins);
                Dictionary<string, long> virtualPrice = new Dictionary<string, long>();
                virtualPrice.Add("coins", ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins));
                virtualPrice.Add("RewardedVideo", -1);
                GameOfWhales.Converting(virtualPrice, "levelComplete");
            }
            gameManager.showCoins();
            SoundManager._instance.coinsCountSound(1f);
            // Hides every watch button so the reward cannot be claimed again from this screen.
            for (int i = 0; i < watchVideoText.Length; i++)
            {
                watchVideoText[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flicker count-up as countTotalCoins, but only on the coin cell, ending on reward. In
    /// doubling mode 150 earned shows 300.
    /// </summary>
    IEnumerator countRewardOfWatchVideo(int reward)
    {
        float counter = 1f;
        combinationOfReward[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        combinationOfReward[0].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);

        while (true)
        {
            SoundManager._instance.coinsCountSound(0.5f);
            int randomCoins = Random.Range(0, reward);
            totalCoinsText.text = randomCoins.ToString();
            counter -= 0.05f;
            if (counter <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        totalCoinsText.text = reward.ToString();
        SoundManager._instance.coinsAddSound(1f);
    }

    /// <summary>
    /// Shows the loading overlay when gameManager is set, then calls changeScene(0) after one
    /// yield.
    /// </summary>
    IEnumerator Load(int number)
    {
        if (gameManager != null)
        {
            gameManager.uiManager.loading.SetActive(true);
        }
        yield return new WaitForSeconds(0f);
        gameManager.changeScene(0);
    }

    /// <summary>
    /// Plays the button sound and opens an external web page.
    /// </summary>
    public void openFacebookPage()
    {
        SoundManager._instance.buttonSound(1f);
        Application.OpenURL("https://pages.example/cooking-game/");
    }
}
