/*
 * Drives one shop tile that upgrades the soda machine over three saved tiers, gated on the
 * level-21 flag; each purchase lowers ItemsEconomy's soda machine timer. updateStatusOfUpgrade
 * reads the unlockSodaGlasses flags and sets the price, from/to fields and the glass sprite for
 * the tier. From tier 2 on, it pushes that glass into the linked SodaGlassCoinsUpgrade, which then
 * refreshes itself. changeStatusOfUpgradeItem updates this tile and puts the tier's order sprite
 * into ProductsGame. upgradeClickedItem saves the flag, lowers the timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SodaMachineUpgrade : UpgradeItems
{
    /// <summary>
    /// The tile whose images this component replaces with the current glass sprite; it must be
    /// assigned before tier 2 is reached.
    /// </summary>
    public SodaGlassCoinsUpgrade sodaGlassCoinsUpgrade;
    public Sprite upgradedGlass;
    /// <summary>
    /// Indexed 0 to 2 by tier, so it needs three sprites.
    /// </summary>
    public Sprite[] upgradedGlassImages;
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The return comes before any glass sprite is pushed, so SodaGlassCoinsUpgrade is left
        // alone while locked.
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
        // Blocks run in order and later matches overwrite earlier fields, so the highest saved
        // suffix sets the tier and glass.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 400;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_SODA_MACHINE - 1);
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            // Tier 1 only records the glass in upgradedGlass and does not pass it to
            // sodaGlassCoinsUpgrade.
            upgradedGlass = upgradedGlassImages[0];
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 1000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_SODA_MACHINE - 1);
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            upgradedGlass = upgradedGlassImages[1];
            // This call also runs updateStatusOfUpgrade on the other tile, so that tile refreshes
            // whenever this block runs.
            sodaGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            upgradedGlass = upgradedGlassImages[2];
            // At tier 3, the tier 2 block has already pushed upgradedGlassImages[1] in the same
            // call; this push replaces it with upgradedGlassImages[2].
            sodaGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // upgradeOrderImages needs three entries; loadSprites is called so ProductsGame uses
            // the new soda sprite.
            ProductsGame.instance.sodaSprite = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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

    public override void upgradeClickedItem()
    {
        // The suffix equals unlockedNumber, so buying at tier 1 saves suffix 1 and the refresh
        // lands on tier 2.
        PlayerPrefs.SetInt(GameConstants.unlockSodaGlasses + unlockedNumber, 1);
        // Example: with effectFactor 1, a soda machine timer of 4 becomes 3.
        ItemsEconomy.instance.TIMER_OF_SODA_MACHINE =ItemsEconomy.instance.TIMER_OF_SODA_MACHINE - effectFactor;
        updateStatusOfUpgrade();
    }
}
