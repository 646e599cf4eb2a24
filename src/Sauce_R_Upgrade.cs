/*
 * Runs the sauce upgrade button. Each of its three saved tiers adds 1 to PRICE_OF_SAUCE.
 * updateStatusOfUpgrade returns early with a box image until the gate key is set, then applies
 * each tier whose flag matches. changeStatusOfUpgradeItem sets the button image, swaps the order
 * sprite through ProductsGame and shows either the price or the finished mark. upgradeClickedItem
 * saves the current tier's flag, adds effectFactor to the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sauce_R_Upgrade : UpgradeItems
{
	public Sprite[] upgradeOrder0Images;

	public Sprite[] upgradeOrder1Images;

	public Sprite[] upgradeOrder2Images;

	private void Start()
	{
		this.updateStatusOfUpgrade();
	}

	public override void updateStatusOfUpgrade()
	{
		// The gate uses the key ending in 7, while unlockLevelNumber records 6.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 7.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 6;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// Flag 0 is never expected to be 1 here: tier 1 applies while it is unset. Tiers 2 and 3
		// follow in turn, and the last one applied is what remains shown.
		if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			this.priceOfUpgrade = 600;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_SAUCE;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_SAUCE + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 1000;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_SAUCE;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_SAUCE + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1)
		{
			// Only the number and price change. The true argument shows the finished image and
			// disables the Button component.
			this.unlockedNumber = 3;
			this.priceOfUpgrade = 1100;
			this.changeStatusOfUpgradeItem(true);
		}
	}

	private void changeStatusOfUpgradeItem(bool status)
	{
		if (this.isUnlocked)
		{
			base.transform.GetComponent<Image>().sprite = this.upgradeImages[this.unlockedNumber - 1];
			this.loadOrderImages(this.unlockedNumber);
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
		// Example: at tier 2, this writes flag 2 and raises the price by 1. The refresh then
		// reaches the completed block.
		PlayerPrefs.SetInt(GameConstants.unlockSauce + this.unlockedNumber, 1);
		ItemsEconomy.instance.PRICE_OF_SAUCE += this.effectFactor;
		this.updateStatusOfUpgrade();
	}

	private void loadOrderImages(int unlockNum)
	{
		// The fish flags choose one of three sprite sets, checked from highest to lowest. The tier
		// then picks the sprite inside that set, which goes into Rice_S_Sprite before loadSprites
		// runs.
		if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2", 0) == 1)
		{
			ProductsGame.instance.Rice_S_Sprite = this.upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1", 0) == 1)
		{
			ProductsGame.instance.Rice_S_Sprite = this.upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		ProductsGame.instance.Rice_S_Sprite = this.upgradeOrder0Images[unlockNum - 1];
		ProductsGame.instance.loadSprites();
	}
}
