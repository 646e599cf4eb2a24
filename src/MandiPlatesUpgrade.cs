/*
 * Runs the shop card that unlocks more mandi plates, raising the shown quantity from 1 to 3 over
 * tiers saved under GameConstants.unlockMandiPlate. It changes no ItemsEconomy value and sets no
 * advantage fields. On level 4, before tier 1 is bought, a guide child under the card is shown and
 * the first price follows the player's coins. upgradeClickedItem hides that child, saves the tier
 * and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MandiPlatesUpgrade : UpgradeItems
{

    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
 
  
    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;

        }
        else
        {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiPlate + 0, 0) == 0)
            {
                unlockedNumber = 1;
                // In the guide case the last child is shown and the price is coins minus 10, with
                // a floor of 1. For example, 250 coins gives 240 and 6 coins gives 1.
                if (upgradeItemsManager.levelManager.levelNumber == 4 && PlayerPrefs.GetInt(GameConstants.unlockMandiPlate + unlockedNumber, 0) == 0)
                {
                    transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                    priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10);
                }
                else
                {
                    priceOfUpgrade = 3900;
                }
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            // These are separate ifs, so a later matching tier overrides the tier 1 values,
            // including the level 4 price.
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiPlate + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 14500;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);


            }
            // Tier 3 is the last one, and passing true keeps the price of 600 hidden.
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiPlate + 2, 0) == 1)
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
        // The last child is hidden on every purchase, so the guide marker must stay the card's
        // last child.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        // The next refresh reads this saved flag to move on to the following tier.
        PlayerPrefs.SetInt(GameConstants.unlockMandiPlate + unlockedNumber, 1);

        updateStatusOfUpgrade();

    }
}
