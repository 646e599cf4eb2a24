/*
 * Runs the shop card for the mandi meat stove upgrade over three tiers saved under
 * GameConstants.unlockMandiMeatStoves, with the shown quantity growing from 1 to 3. Each purchase
 * takes 1 off ItemsEconomy's cooking timer and adds 3 to its burning timer. On level 3, before
 * tier 1 is bought, a guide child under the card is shown and the first price follows the player's
 * coins. The purchase hides that child again.
 */
using UnityEngine;using UnityEngine.UI;

public class mandiMeatStoveUpgrade : UpgradeItems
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
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiMeatStoves + 0, 0) == 0)
            {

                unlockedNumber = 1;
                // In the level 3 guide case the price is coins minus 8, with a floor of 1. For
                // example, 400 coins gives 392 and 5 coins gives 1, and the card's last child must
                // be the guide marker.
                if (upgradeItemsManager.levelManager.levelNumber == 3 && PlayerPrefs.GetInt(GameConstants.unlockMandiMeatStoves + unlockedNumber, 0) == 0)
                {
                    transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                    priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 8);
                }
                else
                {
                    priceOfUpgrade = 4300;
                }
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_MANDI_MEAT_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_MANDI_MEAT_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;

                changeStatusOfUpgradeItem(false);

            }
            // These are separate ifs, so later tiers overwrite earlier values, including the level
            // 3 price.
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiMeatStoves + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 13700;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_MANDI_MEAT_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_MANDI_MEAT_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;

                changeStatusOfUpgradeItem(false);

            }
            // Tier 3 is the last one, and passing true keeps the price of 300 hidden.
            if (PlayerPrefs.GetInt(GameConstants.unlockMandiMeatStoves + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 300;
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
        PlayerPrefs.SetInt(GameConstants.unlockMandiMeatStoves + unlockedNumber, 1);

        ItemsEconomy.instance.TIMER_OF_COOKING_MANDI_MEAT_STOVE -= effectFactor;
        // effectFactor is 1, so cooking drops by 1 while burning grows by 3: cooking 10 and
        // burning 4 become 9 and 7.
        ItemsEconomy.instance.TIMER_OF_BURNING_MANDI_MEAT_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }

   
}
