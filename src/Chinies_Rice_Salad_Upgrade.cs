/*
 * Runs a three-stage price upgrade for the rice salad card on the upgrade screen, shown only once
 * a saved level flag is set. updateStatusOfUpgrade reads the PlayerPrefs stage flags and sets the
 * price and advantage values for the next purchase. It then calls changeStatusOfUpgradeItem, which
 * swaps the card sprite, pushes the matching order sprite into ProductsGame through
 * loadOrderImages, and shows either the price or the finished marker. upgradeClickedItem saves the
 * bought stage's flag, raises the salad price in ItemsEconomy and refreshes again, so the saved
 * flags are the only record of progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chinies_Rice_Salad_Upgrade : UpgradeItems
{

    /// <summary>
    /// Order sprites for each salad stage, used while the rice upgrade's stage-2 and stage-1 flags
    /// are both unset. They are indexed by unlockedNumber - 1, so each of the three arrays needs at
    /// least three entries.
    /// </summary>
    public Sprite[] upgradeOrder0Images;
    public Sprite[] upgradeOrder1Images;
    public Sprite[] upgradeOrder2Images;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // While the saved value under levelNumber plus "27" is 0 (the default), the card shows
        // boxImage and hides the price. It returns before any stage check, so the card sprite,
        // price text and recommendation are left untouched.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 27, 0) == 0)
        {
            unlockLevelNumber = 26;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // The three checks are not chained with else, so each later block that passes overwrites
        // what the earlier ones set. With flags "1" and "2" both saved, all three blocks run,
        // changeStatusOfUpgradeItem is called three times, and stage 3 is what remains.
        if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 800;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // Stage 3 sets no advantage or effect values, so those keep whatever the block above left
        // in them.
        if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            loadOrderImages(unlockedNumber);
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Only the finished branch touches the Button, and the other branch never turns it
                // back on.
                this.GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // Saves the flag for the stage just bought. Buying at unlockedNumber 1 writes key "1",
        // which the refresh below reads to move to stage 2 at a price of 800.
        PlayerPrefs.SetInt(GameConstants.unlockChinies_Rice_Salad + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD += effectFactor;
        updateStatusOfUpgrade();
    }

    /// <summary>
    /// The sprite set comes from the rice upgrade's saved stage, and the index comes from this
    /// salad's stage. With rice flag "1" set and unlockNum 2, the sprite is upgradeOrder1Images[1].
    /// </summary>
    void loadOrderImages(int unlockNum)
    {
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Salad_Sprite = upgradeOrder2Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Salad_Sprite = upgradeOrder1Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else
        {
            ProductsGame.instance.chinies_Rice_Salad_Sprite = upgradeOrder0Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
    } 
}
