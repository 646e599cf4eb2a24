/*
 * Runs a three-stage onion plate upgrade whose stages, kept as PlayerPrefs flags, change only the
 * quantity shown: from 1 to 2, then 2 to 3. A purchase saves a flag and refreshes without touching
 * ItemsEconomy.
 */
using UnityEngine;
using UnityEngine.UI;
public class OnionPlatesUpgrade : UpgradeItems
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
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);

        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 3000;

            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 600;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            // unlockedNumber 1 to 3 indexes upgradeImages, which needs three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // True ends the upgrade by disabling the Button; false shows the stage price.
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
        // Saving the flag for the current stage lets the refresh move on. After stage 2 is bought,
        // the stage-3 check passes and the item shows as finished.
        PlayerPrefs.SetInt(GameConstants.unlockOnionPlate + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
