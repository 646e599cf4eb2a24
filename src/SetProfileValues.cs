/*
 * Drives a profile panel that shows saved play statistics and a list of achievement rows, and lets
 * the player collect each row's gem reward. Every enable rebuilds the panel from
 * achievementManager's data: statistic labels, then per row the ready and collected states,
 * reward, progress bar and localized goal text, then the ready-count badges. A collect tap hides
 * the row's button, scatters the gem sprites at the row and starts their staggered flight to
 * position2. One second later it credits the reward, advances the row's collect counter in
 * PlayerPrefs, saves and refreshes the labels. Rows are addressed by child index, so each row
 * prefab's child order must stay as the code expects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetProfileValues : MonoBehaviour
{
    /// <summary>
    /// Each label is filled with its matching statistics counter on every rebuild; gems_earned is
    /// also refreshed after each collect is credited.
    /// </summary>
    [Header("Statistics")]
    public Text customer_served;
    public Text coins_earned;
    public Text gems_earned;
    public Text levels_tried;
    public Text levels_failed;
    public Text angry_customers;
    public Text boosts_used;
    public Text items_burned;
    public Text items_trashed;
    public Text customer_likes;

    [Header("Achievements")]
    public Sprite trophyImage;

    [Space]
    public Text diamondText;

    public GameObject position1;
    public GameObject position2;

    /// <summary>
    /// Both labels show the same ready count, and their parent objects are the badges that are
    /// hidden when the count is zero.
    /// </summary>
    public Text notificationText;
    public Text notificationInDialogueText;

    /// <summary>
    /// One root object per achievement row, in the same order as data.achievements and the two
    /// target text arrays. Children used by index: 1 goal text, 2 icon, 3 only hidden, 4 reward
    /// text, 5 hidden and also the gems' start point, 6 progress bar with the fill image at 0 and
    /// the count label at 1, 7 ready/collect button, 8 collected marker.
    /// </summary>
    public GameObject[] achievements;
    /// <summary>
    /// Gem sprites flown on collect; startAnimation uses indexes 0 to 4, so at least five are
    /// needed, while btnCollectReward repositions every entry.
    /// </summary>
    public GameObject[] gems;

    [Space]
    public string[] leftTargetText;
    public string[] rightTargetText;
    /// <summary>
    /// Its Animator runs only while at least one reward is ready.
    /// </summary>
    public GameObject StatsButton;

    /// <summary>
    /// Rebuilds the panel each time it is shown, so counters changed elsewhere appear. On the first
    /// enable Unity calls OnEnable before Start, so the rebuild runs twice then and the second pass
    /// writes the same values.
    /// </summary>
    public void OnEnable()
    {
        Start();
    }

    /// <summary>
    /// Rebuilds everything from achievementManager.instance.data. The loop runs over the
    /// achievements array, so data.achievements, leftTargetText and rightTargetText must each have
    /// at least that many entries.
    /// </summary>
    void Start()
    {
        customer_served.text = achievementManager.instance.data.statistics.customer_served.ToString();
        coins_earned.text = achievementManager.instance.data.statistics.coins_earned.ToString();
        gems_earned.text = achievementManager.instance.data.statistics.gems_earned.ToString();
        levels_tried.text = achievementManager.instance.data.statistics.levels_tried.ToString();
        levels_failed.text = achievementManager.instance.data.statistics.levels_failed.ToString();
        angry_customers.text = achievementManager.instance.data.statistics.angry_customers.ToString();
        boosts_used.text = achievementManager.instance.data.statistics.boosts_used.ToString();
        items_burned.text = achievementManager.instance.data.statistics.items_burned.ToString();
        items_trashed.text = achievementManager.instance.data.statistics.items_trashed.ToString();
        customer_likes.text = achievementManager.instance.data.statistics.customer_likes.ToString();

        for (int i = 0; i < achievements.Length; i++)
        {
            // The ready button (child 7) shows when the row is completed or flagged no_collection.
            // The collected check below can turn it back off, so that later check wins.
            if (achievementManager.instance.data.achievements[i].status == (int)AchivementStatus.COMPLETED)
            {
                achievements[i].transform.GetChild(7).gameObject.SetActive(true);
            }
            if (achievementManager.instance.data.achievements[i].no_collection == 1)
            {
                achievements[i].transform.GetChild(7).gameObject.SetActive(true);
            }

            // check for collect achievement
            if (achievementManager.instance.data.achievements[i].collect_achive == 1)
            {
                // Fully collected row: trophy icon, collected marker on, and children 3 to 7 off,
                // the same set that hideExtraThings hides.
                achievements[i].transform.GetChild(2).gameObject.GetComponent<Image>().sprite = trophyImage;
                achievements[i].transform.GetChild(8).gameObject.SetActive(true);
                achievements[i].transform.GetChild(7).gameObject.SetActive(false);
                achievements[i].transform.GetChild(6).gameObject.SetActive(false);
                achievements[i].transform.GetChild(5).gameObject.SetActive(false);
                achievements[i].transform.GetChild(4).gameObject.SetActive(false);
                achievements[i].transform.GetChild(3).gameObject.SetActive(false);
            }

            // Reward for the row's current stage. The stage value indexes stage_targets, so it
            // must be in range for every row.
            achievements[i].transform.GetChild(4).GetComponent<Text>().text = achievementManager.instance.
                data.achievements[i].stage_targets[achievementManager.instance.data.achievements[i].stage].reward.ToString();

            // Stored bar_filling sets the default fill; showBarFillingValue overwrites it for rows
            // 3 to 12 with a count divided by the target.
            achievements[i].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = achievementManager.
                instance.data.achievements[i].bar_filling;


            int target = achievementManager.instance.data.achievements[i].stage_targets[achievementManager.instance.data.achievements[i].stage].target;
            string leftText = LocalizationManager.instance.GetLocalizedValue(leftTargetText[i]);
            // Writes the row's count label and, for rows 3 to 12, recomputes the fill.
            showBarFillingValue(i, target);

            string rightText;
            // An empty key skips the lookup and leaves the right-hand text empty.
            if (rightTargetText[i] != "")
            {
                rightText = LocalizationManager.instance.GetLocalizedValue(rightTargetText[i]);
            }
            else
            {
                rightText = "";
            }

            // Row 10 names a table: the localized prefix, then StoreCompleteCollectCounter (1 when
            // unset), then a space and the original right text. btnCollectReward raises that
            // counter on each collect of this row, so a counter of 2 puts 2 in the label.
            if (i == 10)
            {
                string tableNoText = LocalizationManager.instance.GetLocalizedValue("Table No ");
                rightText = tableNoText + PlayerPrefs.GetInt("StoreCompleteCollectCounter", 1) + " " +  rightText;
            }

            // A target above 1 is written between the two texts with spaces. For example, keys
            // that localize to Serve and customers with target 50 give "Serve 50 customers". A
            // target of 1 or less is left out, and the two texts are joined with no space.
            if (target > 1)//chk for targetValue s.
            {
                achievements[i].transform.GetChild(1).GetComponent<Text>().text = leftText + " " + target + " " + rightText;

            }
            else
            {
                achievements[i].transform.GetChild(1).GetComponent<Text>().text = leftText + rightText;
            }
        }

        // Recounted last so the badges match the flags just read.
        updateNotificationText();
    }

    /// <summary>
    /// Counts rows whose reward is waiting: completed but not yet fully collected, or flagged
    /// no_collection for a repeat collect. The loop is fixed at the first 13 rows, so
    /// data.achievements needs at least 13 entries whatever the length of the achievements array.
    /// </summary>
    public void updateNotificationText()
    {
        int readyCount = 0;

        for (int i = 0; i < 13; i++)
        {
            if ((achievementManager.instance.data.achievements[i].status == (int)AchivementStatus.COMPLETED &&
                achievementManager.instance.data.achievements[i].collect_achive == 0) ||
                achievementManager.instance.data.achievements[i].no_collection == 1)
            {
                readyCount++;
            }
        }

        notificationText.text = readyCount.ToString();
        notificationInDialogueText.text = readyCount.ToString();

        // With nothing to collect, both badges hide and the stats button's Animator stops; any
        // other count shows them and runs it.
        if (readyCount == 0)
        {
            notificationText.transform.parent.gameObject.SetActive(false);
            StatsButton.GetComponent<Animator>().enabled = false;
            notificationInDialogueText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            notificationText.transform.parent.gameObject.SetActive(true);
            StatsButton.GetComponent<Animator>().enabled = true;
            notificationInDialogueText.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Handler for a row's collect button, given the row index. It does the visible part at once
    /// and leaves the credit to waitForAnim one second later, so the gems appear to deliver the
    /// reward.
    /// </summary>
    public void btnCollectReward(int achievementNo)
    {
        CustomAnalytics.logDesignEvent("Collect Reward " + achievementNo.ToString());

        SoundManager._instance.coinsAddSound(1f);
        for (int i = 0; i < gems.Length; i++)
        {
            // Each gem starts at the row's child 5 and then gets x and y offsets from the integer
            // Random.Range. Its upper bound is exclusive, so each offset is -2, -1, 0 or 1 world
            // units.
            gems[i].transform.position = achievements[achievementNo].transform.GetChild(5).gameObject.transform.position;
            gems[i].transform.position = new Vector3(gems[i].transform.position.x + Random.Range(-2, 2),
                gems[i].transform.position.y + Random.Range(-2, 2), gems[i].transform.position.z);
        }

        // Both coroutines run on this component, so deactivating its GameObject before the
        // one-second wait ends stops them, and the credit in waitForAnim does not happen.
        StartCoroutine(waitForAnim(achievementNo));
        StartCoroutine(startAnimation());
        // The collect button (child 7) goes at once, so a second tap can't credit the row again.
        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);

        // Row 10 advances the table number that Start shows. The counter reads as 1 when unset, so
        // the first collect stores 2.
        if(achievementNo == 10)
        {
            PlayerPrefs.SetInt("StoreCompleteCollectCounter", PlayerPrefs.GetInt("StoreCompleteCollectCounter", 1) + 1);
        }
    }

    /// <summary>
    /// Flies gems 0 to 4 to position2 one after another. The waits of 0, 0.05, 0.1, 0.15 and 0.2
    /// seconds add up, so the gems start at about 0, 0.05, 0.15, 0.3 and 0.5 seconds. Each gem pops
    /// to 1.1 scale in 0.05 s with a sound, settles to 1 in 0.15 s, moves for 0.5 s and shrinks to
    /// zero in 0.1 s, so the last one vanishes near 1.3 s.
    /// </summary>
    IEnumerator startAnimation()
    {
        yield return new WaitForSeconds(0f);
        // The tween chain is built from OnComplete callbacks, so each step starts only when the
        // previous one ends; the innermost callback is empty.
        gems[0].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.05f).OnComplete(delegate ()
        {
            SoundManager._instance.coinsCollectRewardSound(1f);
            gems[0].transform.DOScale(Vector3.one, 0.15f).OnComplete(delegate ()
            {
                // position2's position is read when this move tween is created, after the 0.2 s
                // pop, not when the coroutine started.
                gems[0].transform.DOMove(position2.transform.position, 0.5f).OnComplete(delegate ()
                {
                    gems[0].transform.DOScale(Vector3.zero, 0.1f).OnComplete(delegate ()
                    {

                    });
                });
            });
        });

        // Each later gem repeats the same chain after a pause that grows by 0.05 s each time.
        yield return new WaitForSeconds(0.05f);
        gems[1].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.05f).OnComplete(delegate ()
        {
            SoundManager._instance.coinsCollectRewardSound(1f);
            gems[1].transform.DOScale(Vector3.one, 0.15f).OnComplete(delegate ()
            {
                gems[1].transform.DOMove(position2.transform.position, 0.5f).OnComplete(delegate ()
                {
                    gems[1].transform.DOScale(Vector3.zero, 0.1f).OnComplete(delegate ()
                    {

                    });
                });
            });
        });

        yield return new WaitForSeconds(0.1f);
        gems[2].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.05f).OnComplete(delegate ()
        {
            SoundManager._instance.coinsCollectRewardSound(1f);
            gems[2].transform.DOScale(Vector3.one, 0.15f).OnComplete(delegate ()
            {
                gems[2].transform.DOMove(position2.transform.position, 0.5f).OnComplete(delegate ()
                {
                    gems[2].transform.DOScale(Vector3.zero, 0.1f).OnComplete(delegate ()
                    {

                    });
                });
            });
        });

        yield return new WaitForSeconds(0.15f);
        gems[3].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.05f).OnComplete(delegate ()
        {
            SoundManager._instance.coinsCollectRewardSound(1f);
            gems[3].transform.DOScale(Vector3.one, 0.15f).OnComplete(delegate ()
            {
                gems[3].transform.DOMove(position2.transform.position, 0.5f).OnComplete(delegate ()
                {
                    gems[3].transform.DOScale(Vector3.zero, 0.1f).OnComplete(delegate ()
                    {

                    });
                });
            });
        });

        yield return new WaitForSeconds(0.2f);
        gems[4].transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.05f).OnComplete(delegate ()
        {
            SoundManager._instance.coinsCollectRewardSound(1f);
            gems[4].transform.DOScale(Vector3.one, 0.15f).OnComplete(delegate ()
            {
                gems[4].transform.DOMove(position2.transform.position, 0.5f).OnComplete(delegate ()
                {
                    gems[4].transform.DOScale(Vector3.zero, 0.1f).OnComplete(delegate ()
                    {

                    });
                });
            });
        });
    }

    /// <summary>
    /// Credits a collect after the gem flight has mostly played: the first gem reaches position2 at
    /// about 0.7 s, while the last is still moving until about 1.2 s.
    /// </summary>
    IEnumerator waitForAnim(int achievementNo)
    {
        yield return new WaitForSeconds(1f);

        achievements[achievementNo].transform.GetChild(2).gameObject.GetComponent<Image>().sprite = trophyImage;
        // The reward is read from the row's current stage before CheckingAchievementCollectionNo
        // changes any flags. It is assigned to ItemsEconomy's SET_GET_TOTAL_GEMS_OF_GAME property,
        // and the value read back from that property below is what the labels and the gems_earned
        // statistic show.
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = achievementManager.instance.
                data.achievements[achievementNo].stage_targets[achievementManager.instance.data.achievements[achievementNo].stage].reward;

        // Updates the row's collected state and its per-row collect counter, and saves.
        CheckingAchievementCollectionNo(achievementNo);

        diamondText.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();

        // gems_earned is set to the total read back from ItemsEconomy; the reward is not added to
        // it here.
        achievementManager.instance.data.statistics.gems_earned = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        // Global collect counter; GetInt returns 0 when the key is unset, so the first collect
        // stores 1.
        PlayerPrefs.SetInt(GameConstants.achievementCollectCounter, PlayerPrefs.GetInt(GameConstants.achievementCollectCounter) + 1);
        // Saved before getLatestData is called, so anything it reads from the saved data includes
        // the flag and statistic changes made here.
        achievementManager.instance.saveData();
        achievementManager.instance.getLatestData();
        gems_earned.text = achievementManager.instance.data.statistics.gems_earned.ToString();

        // Recounted after the flags change, so the badges drop this row when it has no further
        // collect ready.
        updateNotificationText();
    }

    /// <summary>
    /// Decides whether a collect is a repeat or the final one, using a per-row PlayerPrefs counter
    /// keyed by GameConstants.achievementCounter and the index. Rows 0 to 2 finish on their first
    /// collect. Only data flags and row children change here; waitForAnim refreshes the badges
    /// afterwards.
    /// </summary>
    public void CheckingAchievementCollectionNo(int achievementNo)
    {
        Debug.Log("value.>>>>>>>>>>>>" +
                PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0));

            switch (achievementNo)
            {
                case 0:
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                    achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                    hideExtraThings(achievementNo);

                    break;
                case 1:
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                    achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                    hideExtraThings(achievementNo);
                    break;
                case 2:
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                    achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                    hideExtraThings(achievementNo);
                    break;
                // Trace for rows 3 to 8: the counter reads 0, 1 and 2 on the first three collects,
                // and each is a repeat. The collect that reads 3 takes the else branch and
                // finishes the row.
                case 3:
                    // Achievements 3 to 8 can be collected three times and achievements 9 to 12
                    // five times (threshold 4). A repeat collect only clears the ready flag
                    // (no_collection) and hides the ready badge (child 7); the final collect sets
                    // collect_achive so the row shows as finished on every later rebuild, and
                    // hideExtraThings clears its ready flag.
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 5:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 6:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 7:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 8:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 2)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 9:
                    // Rows 9 to 12 use threshold 4: counter readings 0 to 4 are repeats, and the
                    // reading 5 finishes the row.
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 4)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                // Row 10 follows the same rule; its table number is advanced separately in
                // btnCollectReward.
                case 10:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 4)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                    achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 11:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 4)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;

                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
                case 12:
                    if (PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo, 0) <= 4)
                    {
                        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
                        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;
                    }
                    else
                    {
                        achievementManager.instance.data.achievements[achievementNo].collect_achive = 1;
                        achievements[achievementNo].transform.GetChild(8).gameObject.SetActive(true);
                        hideExtraThings(achievementNo);
                    }
                    break;
               
            }
           
            // Runs for every index, whether repeat or final, and also for an index that matches no
            // case. GetInt returns 0 when the key is unset, so the first collect stores 1.
            PlayerPrefs.SetInt(GameConstants.achievementCounter + achievementNo, PlayerPrefs.GetInt(GameConstants.achievementCounter + achievementNo) + 1);
            // Saves the flags changed above; waitForAnim saves again after its own changes.
            achievementManager.instance.saveData();
           

    }

    /// <summary>
    /// Gives a row its finished look: clearing no_collection stops updateNotificationText from
    /// counting it as a repeat collect, and children 3 to 7 are hidden. It does not save;
    /// CheckingAchievementCollectionNo saves after calling it.
    /// </summary>
    public void hideExtraThings(int achievementNo)
    {
        // A finished row is no longer ready to collect.
        achievementManager.instance.data.achievements[achievementNo].no_collection = 0;
        achievements[achievementNo].transform.GetChild(7).gameObject.SetActive(false);
        achievements[achievementNo].transform.GetChild(6).gameObject.SetActive(false);
        achievements[achievementNo].transform.GetChild(5).gameObject.SetActive(false);
        achievements[achievementNo].transform.GetChild(4).gameObject.SetActive(false);
        achievements[achievementNo].transform.GetChild(3).gameObject.SetActive(false);
    }
    /// <summary>
    /// Writes a row's "count / target" label and, for rows 3 to 12, its bar fill from a count kept
    /// outside the achievement entry. Start passes the same current-stage target that stageTarget
    /// reads here, so the label and the fill use one target.
    /// </summary>
    public void showBarFillingValue(int index , int targetValue)
    {

        int stageTarget;
        float fillAmountValue = 0f;
        switch (index)
        {
            // Rows 0 to 2 take the label count from the stored bar_filling and keep the fill that
            // Start set from the same value.
            case 0:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = achievementManager.instance.
                    data.achievements[index].bar_filling + " / " + stageTarget.ToString();
                break;
            case 1:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = achievementManager.instance.
                    data.achievements[index].bar_filling + " / " + stageTarget.ToString();
                break;
            case 2:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = achievementManager.instance.
                    data.achievements[index].bar_filling + " / " + stageTarget.ToString();
                break;
            // Fill is the count divided by the target. For example, 30 customers served with
            // target 50 gives 1/50 × 30 = 0.6. A count over the target gives a value above 1 while
            // the label shows, for example, 60 / 50. The division is float, so a zero target
            // yields infinity rather than an exception.
            case 3:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = achievementManager.instance.
                    data.statistics.customer_served + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / ((float)targetValue);  // bar filling value
                fillAmountValue *= (float)achievementManager.instance.data.statistics.customer_served;
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            // Rows 4 to 9, 11 and 12 read their counts from PlayerPrefs, which gives 0 when the
            // key is unset.
            case 4:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.dishServingCounterForAchive, 0)+ " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.dishServingCounterForAchive, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;

            case 5:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.drinkServingCounterForAchive, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.drinkServingCounterForAchive, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 6:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.instantCookingBoostCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.instantCookingBoostCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 7:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.noBurnBoostCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.noBurnBoostCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 8:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 9:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.noAngryBoostCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.noAngryBoostCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 10:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                // Row 10 counts upgrades of a different table at each stage, for stages 0 to 3.
                // Any other stage leaves the label and the fill as Start set them.
                if (achievementManager.instance.data.achievements[index].stage == 0)
                {
                    achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts, 0) + " / " + stageTarget.ToString();
                    fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                    fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts, 0);
                    achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                }
                else if (achievementManager.instance.data.achievements[index].stage == 1)
                {
                    achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts, 0) + " / " + stageTarget.ToString();
                    fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                    fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts, 0);
                    achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                }
                else if (achievementManager.instance.data.achievements[index].stage == 2)
                {
                    achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts, 0) + " / " + stageTarget.ToString();
                    fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                    fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts, 0);
                    achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                }
                else if (achievementManager.instance.data.achievements[index].stage == 3)
                {
                    achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts, 0) + " / " + stageTarget.ToString();
                    fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                    fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts, 0);
                    achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                }
                break;
            case 11:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
            case 12:
                 stageTarget = achievementManager.instance.data.achievements[index].stage_targets[achievementManager.instance.data.achievements[index].stage].target;
                achievements[index].transform.GetChild(6).transform.GetChild(1).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter, 0) + " / " + stageTarget.ToString();
                fillAmountValue = 1.0f / (float)targetValue;  // bar filling value
                fillAmountValue *= (float)PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter, 0);
                achievements[index].transform.GetChild(6).transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = fillAmountValue;
                break;
        }
    }

    /// <summary>
    /// Empty; the panel refreshes only on enable and after collects.
    /// </summary>
    private void Update()
    {

    }

    /// <summary>
    /// Serializable so Unity can store its string array in fields of this type.
    /// </summary>
    [System.Serializable]
    public class AchievementsTextStory
    {
        public string[] achievement_Text_Story;
    }
}
