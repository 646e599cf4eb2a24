/*
 * Runs a three-stage price upgrade for the onion mix salad card, shown only once a saved level
 * flag is set. updateStatusOfUpgrade maps the PlayerPrefs stage flags to the next price and
 * advantage values and hands off to changeStatusOfUpgradeItem. That method sets the card sprite,
 * chooses an order sprite through loadOrderImages and shows either the price or the finished
 * marker. upgradeClickedItem saves the bought stage, adds effectFactor to the salad price and
 * refreshes.
 */
using UnityEngine;
using UnityEngine.UI;



public class Onion_Mix_Salad_Upgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites for the three salad stages, one array per saved stage read in loadOrderImages.
    /// Each array is indexed by unlockNum - 1.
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
        // The card is locked while the saved value under levelNumber plus "23" is 0. It then shows
        // boxImage with no price, and nothing else is updated.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 23, 0) == 0)
        {
            unlockLevelNumber = 22;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }

        // Each passing block overwrites the one before, because the blocks are not chained with
        // else. With only flag "1" saved, the card ends at stage 2 with a price of 700 and a price
        // gain of 1.
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 400;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD + 1;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 700;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD + 1;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 1;
            changeStatusOfUpgradeItem(false);
        }
        // The finished stage keeps the stage 2 advantage values and disables the card's button.
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "2", 0) == 1)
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
            // upgradeImages must hold entries for unlockedNumber 1 to 3.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            loadOrderImages(unlockedNumber);
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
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
        // Buying saves the flag for the current stage, so stage 2 writes key "2", which makes the
        // next refresh report the item finished.
        PlayerPrefs.SetInt(GameConstants.unlockOnionSalad + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD += effectFactor;
        updateStatusOfUpgrade();
    }

    /// <summary>
    /// The array is chosen from the meatShashlikUpgraded stage flags, checked from "2" down to "1"
    /// with the stage 0 array as the default, and the index comes from this salad's stage. With
    /// shashlik flag "2" set and unlockNum 3, the sprite is upgradeOrder2Images[2].
    /// </summary>
    void loadOrderImages(int unlockNum)
    {
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
        {
            ProductsGame.instance.onion_Salad_Sprite = upgradeOrder2Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "1", 0) == 1)
        {
            ProductsGame.instance.onion_Salad_Sprite = upgradeOrder1Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else
        {
            ProductsGame.instance.onion_Salad_Sprite = upgradeOrder0Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
    }
}
