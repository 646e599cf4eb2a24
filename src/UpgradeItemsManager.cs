/*
 * Runs the upgrade screen. It reads the coin total from ItemsEconomy and compares it with each
 * UpgradeItems price to decide whether an upgrade button or a recommendation badge should show.
 * The badge is the last child of the item. Tapping an item stores it in upgradeItemForRequest,
 * stores its price in upgradeReqCoins and records an okStatus code. clickOnOkButton later reads
 * these values to buy the upgrade or open the shop, so a tap on an item must come before OK.
 * Dialogs open and close with a short DOTween pop, scaling to 1.2 and back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UpgradeItemsManager : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;

    [Header("Scripts")]
    public UpgradeItems[] upgradeItems;

    [Header("GameObjects")]
    public GameObject unlockItemDialogue;
    public GameObject infoDialogue;
    public GameObject dialogueInformationPart;
    public GameObject quatityInformationPart;
    public GameObject advantageInformationPart;
    public GameObject upgradeItemForRequest;
    public GameObject[] upgradeWindows;
    public GameObject[] allRackWindows;
    public GameObject[] arrows;
    public GameObject shop;

    [Header("UI Stuff")]
    public Text textOfInformation;
    public Image[] quantityImageOfDialogue;
    public Image[] advatageImageOfDialogue;
    public Image coinImageForShop;
    public Text[] textQuantityOfDialogue;
    public Text[] textAdvantageOfDialogue;
    public Text infoDialogueText;
    /// <summary>
    /// This is only a cache, overwritten with the current coin total by every check below.
    /// </summary>
    public int totalCoins;
    public int upgradeReqCoins;
    public int moreCoinsRequired;
    /// <summary>
    /// 1 means the stored item is unlocked and affordable, so OK buys it. 2 means coins are short,
    /// so OK opens the shop. 0 means there is nothing to do.
    /// </summary>
    public int okStatus;

    void Start()
    {

    }

    /// <summary>
    /// Refreshes each item's status before reading isUpgradedComplete. It returns false at the
    /// first incomplete item, so items after that one are not refreshed. An empty array returns
    /// true.
    /// </summary>
    public bool checkIsAllItemsUpgraded()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
            if (!upgradeItems[i].isUpgradedComplete)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// True if any item is affordable and not complete, whether or not it is unlocked or on the
    /// current table. Status is not refreshed here, so it comes from the last refresh. For example,
    /// with 500 coins, an item priced 300 that is complete and another priced 600 give false.
    /// </summary>
    public bool shouldUpgradeButtonShow()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Refreshes every item, with no early exit, so later checks read current completion flags.
    /// </summary>
    public void upgradeAllITemStatus()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    /// <summary>
    /// Below level 9, badges are left exactly as they were. From level 9 on, every item's badge is
    /// turned on or off, so each item needs at least one child.
    /// </summary>
    public void recommendOption(UpgradeItems upgradeItem)
    {
        if (levelManager.levelNumber > 8)
        {
            for (int i = 0; i < upgradeItems.Length; i++)
            {
                totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
                if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked)
                {
                    upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(true);
                }
                else
                {
                    upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Like shouldUpgradeButtonShow, but the item must also be unlocked and its tableNumber must
    /// equal ItemsEconomy's gpNumber, so only the current table counts.
    /// </summary>
    public bool isAnyRecomendationAvailabe()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked && upgradeItems[i].tableNumber == ItemsEconomy.instance.gpNumber)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// For an unlocked item, a price equal to the coin total counts as affordable. For example, a
    /// price of 250 with 180 coins gives 70 more coins needed, shows the shortfall with a coin icon
    /// and sets okStatus to 2. A locked item only shows its unlock level in the info dialog.
    /// </summary>
    public void clickOnItemForUpgrade(GameObject upgradedItem)
    {
        upgradeItemForRequest = upgradedItem;
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().isUnlocked)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            upgradeReqCoins = upgradedItem.GetComponent<UpgradeItems>().priceOfUpgrade;
            if (upgradeReqCoins <= totalCoins)
            {
                commonInformationForUpgradedItem();
                okStatus = 1;
            }
            else
            {
                commonInformationForUpgradedItem();
                moreCoinsRequired = upgradeReqCoins - totalCoins;
                textOfInformation.text = moreCoinsRequired.ToString();
                dialogueInformationPart.SetActive(true);
                coinImageForShop.gameObject.SetActive(true);
                okStatus = 2;
            }
            // The parent is activated first, because a dialog under an inactive parent stays
            // hidden.
            unlockItemDialogue.transform.parent.gameObject.SetActive(true);
            unlockItemDialogue.SetActive(true);
            // Grows to 1.2 over 0.2 seconds, then settles back to 1.0, so the pop lasts about 0.4
            // seconds.
            unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                unlockItemDialogue.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
            });
        }
        else
        {
            infoDialogueText.text = "Unlock after Level " + upgradeItemForRequest.GetComponent<UpgradeItems>().unlockLevelNumber;
            infoDialogue.transform.parent.gameObject.SetActive(true);
            infoDialogue.SetActive(true);
            infoDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                infoDialogue.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
            });
        }
    }

    /// <summary>
    /// Plays the same pop before closing. It hides the parent only after both tweens finish. It
    /// also turns the quantity, advantage, shortfall and coin parts off, so the next dialog shows
    /// only what commonInformationForUpgradedItem and the shortfall branch turn back on.
    /// </summary>
    public void clickOnCrossButtn()
    {
        SoundManager._instance.buttonSound();
        SoundManager._instance.popDownSound();
        unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                unlockItemDialogue.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f).OnComplete(() =>
                {
                    unlockItemDialogue.transform.parent.gameObject.SetActive(false);
                    advantageInformationPart.SetActive(false);
                    quatityInformationPart.SetActive(false);
                    dialogueInformationPart.SetActive(false);
                    coinImageForShop.gameObject.SetActive(false);
                });
            });
    }

    /// <summary>
    /// Closing starts first, but its tweens run over the next frames while the purchase below runs
    /// at once. The price spent is the upgradeReqCoins stored at tap time, not a fresh lookup. The
    /// analytics lines read unlockedNumber after upgradeClickedItem has run, so moving them earlier
    /// changes the logged number.
    /// </summary>
    public void clickOnOkButton()
    {
        clickOnCrossButtn();
        if (okStatus == 1)
        {
            // A second OK while the dialog closes must not buy again.
            okStatus = 0;
            // Achievement 2 is completed on the first purchase. The status check stops later
            // purchases from writing and saving it again.
            if (achievementManager.instance.data.achievements[2].status < 2)
            {
                achievementManager.instance.data.achievements[2].status = 2;
                achievementManager.instance.data.achievements[2].bar_filling = 1.0f;
                achievementManager.instance.saveData();
            }
            updateAchievementData();
            SoundManager._instance.upgradeItemSound();
            ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME(upgradeReqCoins);
            levelManager.showCoins();
            upgradeItemForRequest.transform.GetChild(upgradeItemForRequest.transform.childCount - 1).gameObject.SetActive(false);
            upgradeItemForRequest.GetComponent<UpgradeItems>().upgradeClickedItem();
            CustomAnalytics.upgrade_item(upgradeItemForRequest.name, "Upgrade:" + (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1) + ",TableNo:" + upgradeItemForRequest.GetComponent<UpgradeItems>().tableNumber);
            CustomAnalytics.spent_virtual_currency("coins", upgradeReqCoins);
            // Coins are entered as negative to record spending. For example, a price of 300 is
            // sent as -300, next to the table number and the upgrade count.
            var resources = new System.Collections.Generic.Dictionary<string, long>
            {
                {"TableNo",upgradeItemForRequest.GetComponent<UpgradeItems>().tableNumber},
                {upgradeItemForRequest.name,upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber-1},
                {"coins",-upgradeReqCoins}
            };
            GameOfWhales.Converting(resources, "ItemUpgrades");
            Debug.Log(upgradeItemForRequest.name + " " + (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1) +" time");
        }
        else if (okStatus == 2)
        {
            shop.transform.parent.gameObject.SetActive(true);
            shop.SetActive(true);
            shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                shop.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
            });
            CustomAnalytics.logDesignEvent("shop_opened_upgrades");
        }

    }

    /// <summary>
    /// Adds one to the saved counter of the current table, for gpNumber 0 to 3. Other gpNumber
    /// values change no counter, but every threshold is still checked. A missing key reads as 0.
    /// </summary>
    public void updateAchievementData()
    {
        if (ItemsEconomy.instance.gpNumber == 0)
        {
            PlayerPrefs.SetInt(GameConstants.table1UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 1)
        {
            PlayerPrefs.SetInt(GameConstants.table2UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 2)
        {
            PlayerPrefs.SetInt(GameConstants.table3UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 3)
        {
            PlayerPrefs.SetInt(GameConstants.table4UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts) + 1);
        }

        // The counters are read back after the increment, so a purchase that reaches a threshold
        // counts at once.
        int table1UpgradeCounts = PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts);
        int table2UpgradeCounts = PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts);
        int table3UpgradeCounts = PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts);
        int table4UpgradeCounts = PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts);

        // The checks run in order, and a later passing check overwrites an earlier one. For
        // example, table 1 at 30 and table 2 at 29 end at stage 2 with a half-filled bar. Until
        // status reaches 2, every call that stays above a threshold saves again.
        if (table1UpgradeCounts >= 28 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 1;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.25f;
            achievementManager.instance.saveData();
        }
        if (table2UpgradeCounts >= 28 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 2;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.5f;
            achievementManager.instance.saveData();
        }
        if (table3UpgradeCounts >= 34 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 3;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.75f;
            achievementManager.instance.saveData();
        }
        // Table 4 reaching 34 sets status 2. After that, every check's status test fails, so
        // achievement 10 is no longer changed.
        if (table4UpgradeCounts >= 34 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 2;
            achievementManager.instance.data.achievements[10].stage = 3;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 1.0f;
            achievementManager.instance.saveData();
        }
    }
    /// <summary>
    /// Reads upgradeItemForRequest, so that item must be set first. A part is shown only when its
    /// sprite array is not empty, and then entries 0 and 1 are read, so a non-empty array needs at
    /// least two sprites. Nothing is hidden here; clickOnCrossButtn hides these parts.
    /// </summary>
    public void commonInformationForUpgradedItem()
    {
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage.Length > 0)
        {
            quatityInformationPart.SetActive(true);
            quantityImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[0];
            quantityImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[1];
            textQuantityOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityFrom.ToString();
            textQuantityOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityTo.ToString();
        }
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage.Length > 0)
        {
            advantageInformationPart.SetActive(true);
            advatageImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[0];
            advatageImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[1];
            textAdvantageOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageFrom.ToString();
            textAdvantageOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageTo.ToString();
        }
    }

    /// <summary>
    /// Hides this manager's own object and every upgrade window, with no tween.
    /// </summary>
    public void clickOnContineuButton()
    {
        SoundManager._instance.buttonSound();
        SoundManager._instance.popDownSound();
        gameObject.SetActive(false);
        for (int i = 0; i < upgradeWindows.Length; i++)
        {
            upgradeWindows[i].SetActive(false);
        }
        CustomAnalytics.logDesignEvent("shop_closed_upgrades");
    }
    public void updateAllUpgrades()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    /// <summary>
    /// Disables every arrow Animator, which leaves the arrows in their current pose. It then hides
    /// all rack windows before showing the given one, so the chosen window ends active even when it
    /// is also in the array.
    /// </summary>
    public void clickOnChangeRack(GameObject window)
    {
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].GetComponent<Animator>().enabled = false;
        }
        SoundManager._instance.itemTapSound();
        for (int i = 0; i < allRackWindows.Length; i++)
        {
            allRackWindows[i].SetActive(false);
        }
        window.SetActive(true);
        CustomAnalytics.logDesignEvent("upgrades_back_forth");
    }
}
