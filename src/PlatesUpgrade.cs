/*
 * Runs the plates upgrade button. Its three tiers raise a quantity and are saved as PlayerPrefs
 * flags; no economy value is changed here. updateStatusOfUpgrade applies each reached tier through
 * changeStatusOfUpgradeItem, which sets the button art and the price or completion display.
 * upgradeClickedItem hides the guide child, saves the tier flag and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatesUpgrade : UpgradeItems
{
	private void Start()
	{
		this.updateStatusOfUpgrade();
	}

	public override void updateStatusOfUpgrade()
	{
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 1;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		if (PlayerPrefs.GetInt(GameConstants.unlockPlates + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			// On level 4, before the first purchase, the guide child is shown and the price
			// becomes coins minus 10, with a floor of 1. Example: 200 coins gives 190; 10 coins or
			// fewer gives 1.
			if (base.upgradeItemsManager.levelManager.levelNumber == 4 && PlayerPrefs.GetInt(GameConstants.unlockPlates + this.unlockedNumber, 0) == 0)
			{
				base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(true);
				this.priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10);
			}
			else
			{
				this.priceOfUpgrade = 150;
			}
			// Only the price and quantities are set. advantageFrom, advantageTo and effectFactor
			// keep whatever values they already held.
			this.quantityFrom = 1;
			this.quantityTo = 2;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockPlates + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 550;
			this.quantityFrom = 2;
			this.quantityTo = 3;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockPlates + "2", 0) == 1)
		{
			// The price set here is never displayed, because the completed branch hides
			// coinsInfoText without writing to it.
			this.unlockedNumber = 3;
			this.priceOfUpgrade = 600;
			this.changeStatusOfUpgradeItem(true);
		}
	}

	private void changeStatusOfUpgradeItem(bool status)
	{
		if (this.isUnlocked)
		{
			base.transform.GetComponent<Image>().sprite = this.upgradeImages[this.unlockedNumber - 1];
			if (status)
			{
				this.priceInfo.SetActive(false);
				this.finishUpgradeImage.gameObject.SetActive(true);
				this.coinsInfoText.gameObject.SetActive(false);
				base.GetComponent<Button>().enabled = false;
				this.isUpgradedComplete = true;
			}
			else
			{
				this.priceInfo.SetActive(true);
				this.finishUpgradeImage.gameObject.SetActive(false);
				this.coinsInfoText.gameObject.SetActive(true);
				this.coinsInfoText.text = this.priceOfUpgrade.ToString();
				this.isUpgradedComplete = false;
			}
			base.upgradeItemsManager.recommendOption(this);
		}
	}

	public override void upgradeClickedItem()
	{
		// Buying only saves the flag for the current tier and refreshes; no ItemsEconomy value
		// changes here.
		base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameConstants.unlockPlates + this.unlockedNumber, 1);
		this.updateStatusOfUpgrade();
	}
}
