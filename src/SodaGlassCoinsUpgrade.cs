/*
 * Drives one shop tile that raises the soda cold drink price over three saved tiers, gated on the
 * level-21 flag. Its flags are keyed by coinsUpgraded plus unlockSodaGlasses plus a tier suffix.
 * updateStatusOfUpgrade chooses the tier and fills the price and from/to fields.
 * changeStatusOfUpgradeItem then sets the sprite, price label and button. upgradeClickedItem adds
 * effectFactor to ItemsEconomy.PRICE_OF_SODA_COLD_DRINK, saves the flag and refreshes.
 * changeGlassUpgradeImages lets another component replace all of this tile's tier sprites with one
 * glass sprite and refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class SodaGlassCoinsUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // While locked, the return skips the tier blocks, so no price fields are set.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 21, 0) == 0)
        {
            unlockLevelNumber = 21;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // The three checks are independent; each later match overwrites the fields and calls
        // changeStatusOfUpgradeItem again, so the highest saved suffix wins.
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 600;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            advantageTo = (ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK + 2);
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 900;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            advantageTo = (ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK + 2);
            effectFactor = 2;
            // changeStatusOfUpgradeItem runs twice in this block; the first call comes before
            // quantityFrom and quantityTo are reassigned, though both blocks set them to 1.
            changeStatusOfUpgradeItem(false);
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // The complete tier keeps the advantage fields from the tier 2 block and shows no price.
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 200;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // upgradeImages is indexed by unlockedNumber - 1 and needs three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {

                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }

    /// <summary>
    /// Every entry of upgradeImages is overwritten, so each tier shows the same sprite from then
    /// on. The refresh then applies it through changeStatusOfUpgradeItem when unlocked, or replaces
    /// it with boxImage when locked.
    /// </summary>
    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;
        for(int i =0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;
        }

        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem()
    {
        // Example: with PRICE_OF_SODA_COLD_DRINK at 5 and effectFactor 2, the price becomes 7. The
        // flag save that follows sends the refresh to the next tier.
        ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK + effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
