/*
 * Runs the shop card that unlocks more sheera plates. It stays a locked box until the level 81 key
 * in PlayerPrefs is nonzero, then shows one of three tiers saved under
 * GameConstants.unlockSheeraPlate while the shown quantity grows from 1 to 3. A purchase only
 * saves the tier flag and refreshes; no ItemsEconomy value changes here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheeraPlatesUpgrade : UpgradeItems
{

    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        // The card stays locked until the key built from GameConstants.levelNumber and 81 holds a
        // nonzero value.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 81, 0) == 0)
        {
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.unlockSheeraPlate + 0, 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 3000;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);

            }
            // These are separate ifs, so with tier 1 bought the tier 2 values overwrite tier 1's
            // and the card is painted a second time.
            if (PlayerPrefs.GetInt(GameConstants.unlockSheeraPlate + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 9500;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);


            }
            // Tier 3 is the last one. Passing true hides the price and disables the Button.
            if (PlayerPrefs.GetInt(GameConstants.unlockSheeraPlate + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 600;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {

        if (isUnlocked)
        {

            // The tier minus one indexes this array, so upgradeImages needs three entries.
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
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }
    public override void upgradeClickedItem()
    {
        // Saving the flag for the current tier is the only effect of a purchase.
        PlayerPrefs.SetInt(GameConstants.unlockSheeraPlate + unlockedNumber, 1);
        updateStatusOfUpgrade();

    }

}
