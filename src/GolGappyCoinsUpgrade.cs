/*
 * Runs a three-stage upgrade that adds 4 to the gol gappy price per purchase, with bought stages
 * kept as PlayerPrefs flags under keys that combine the coins and maker constants.
 * updateStatusOfUpgrade picks the stage and changeStatusOfUpgradeItem draws it.
 * GolGappy_MakerUpgrade calls changeGolGappyUpgradeImages so every stage of this item shows its
 * current gol gappy sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class GolGappyCoinsUpgrade : UpgradeItems
{
    private void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        //Locked
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "1", 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);

            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // 1st time purchase
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            advantageTo = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY + 4;
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);

        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 5800;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            advantageTo = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY + 4;
            effectFactor = 4;
            changeStatusOfUpgradeItem(false);
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 200;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            // unlockedNumber 1 to 3 picks from upgradeImages, so the array needs three entries.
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
    /// Overwrites every stage sprite with the given one, then refreshes so the shown sprite follows
    /// the current lock and stage state.
    /// </summary>
    public void changeGolGappyUpgradeImages(Sprite golGappy)
    {
        transform.GetComponent<Image>().sprite = golGappy;
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = golGappy;
        }
        updateStatusOfUpgrade();
    }
    public override void upgradeClickedItem()
    {
        // The price rises before the flag is saved and the view refreshed. From a price of 14, the
        // next preview reads 18 to 22.
        ItemsEconomy.instance.PRICE_OF_GOL_GAPPY += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }

}
