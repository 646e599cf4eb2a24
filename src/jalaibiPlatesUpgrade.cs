/*
 * Runs a three-stage shop upgrade for the jalebi plates that changes only stored flags and the
 * displayed quantities, not any ItemsEconomy value or product sprite. updateStatusOfUpgrade checks
 * the level 81 flag and then picks the stage from the PlayerPrefs stage flags.
 * changeStatusOfUpgradeItem updates the button and tells the upgrade manager. upgradeClickedItem
 * stores the flag for the bought stage and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class JalaibiPlatesUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {


        //checking for level
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 81, 0) == 0)
        {
            // While the level 81 flag is 0, the method stops here and shows the box image.
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }


        // Stage blocks are not exclusive: each matching later block overwrites the quantities and
        // price, so the highest stage whose flag is 1 wins.
        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiPlates + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 4300;

            quantityFrom = 1;
            quantityTo = 2;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiPlates + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 11000;

            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiPlates + 2, 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 600;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // Indexes 0 to 2 come from unlockedNumber 1 to 3.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // Disabling the button at the final stage stops further clicks.
                GetComponent<Button>().enabled = false;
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
        // This sets no advantage values or effectFactor; the purchase is recorded only as this
        // flag.
        PlayerPrefs.SetInt(GameConstants.unlockJalaibiPlates + "" + unlockedNumber, 1);

        updateStatusOfUpgrade();
    }
}
