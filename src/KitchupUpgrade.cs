/*
 * Runs the ketchup upgrade button. Each of its three tiers adds 1 to PRICE_OF_KITCHUP and is saved
 * as a PlayerPrefs flag. Start triggers updateStatusOfUpgrade. That method keeps a locked box
 * until the gate key is set, then applies the tiers in order through changeStatusOfUpgradeItem,
 * which updates the button art, price text and the ketchup order sprite. A purchase saves the
 * current tier flag, adds effectFactor to the price and refreshes the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class KitchupUpgrade : UpgradeItems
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
		// The gate key ends in 5, while unlockLevelNumber is set to 4. Until the key is set, the
		// price panel stays hidden and no tier runs.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 5.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 4;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// The blocks run one after another, not as alternatives. Each one calls
		// changeStatusOfUpgradeItem, so recommendOption may be called up to three times in one
		// refresh.
		if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			this.priceOfUpgrade = 500;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_KITCHUP;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_KITCHUP + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 900;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_KITCHUP;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_KITCHUP + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "2", 0) == 1)
		{
			// The final tier keeps the advantage values from tier 2. The true flag marks it
			// complete and turns off the button.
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
		// This writes flag 1 after the first purchase and flag 2 after the second, which are the
		// keys the checks above read.
		PlayerPrefs.SetInt(GameConstants.unlockKitchup + this.unlockedNumber, 1);
		ItemsEconomy.instance.PRICE_OF_KITCHUP += this.effectFactor;
		this.updateStatusOfUpgrade();
	}

	private void loadOrderImages(int unlockNum)
	{
		// These patty flags are the keys SteakUpgrade writes when bought. They are read each time
		// this method runs, with flag 2 taking priority over flag 1. unlockNum runs from 1 to 3,
		// so each array needs three entries.
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
		{
			ProductsGame.instance.kitchupSprite = this.upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
		{
			ProductsGame.instance.kitchupSprite = this.upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		ProductsGame.instance.kitchupSprite = this.upgradeOrder0Images[unlockNum - 1];
		ProductsGame.instance.loadSprites();
	}
}
