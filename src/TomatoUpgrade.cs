/*
 * Runs the tomato salad upgrade button. Each of its three saved tiers adds 1 to
 * PRICE_OF_VEGITABLE_TOMATO_SALAD. Start calls updateStatusOfUpgrade, which keeps a locked box
 * until the gate key is set. It then applies each reached tier through changeStatusOfUpgradeItem,
 * which sets the button art, the price or completion view and the Mix_Vegi_Sprite order image. A
 * purchase saves the tier flag, raises the price by effectFactor and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TomatoUpgrade : UpgradeItems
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
		// The gate key ends in 3, while unlockLevelNumber records 2. Until the key is set, the
		// method returns before any tier is chosen.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 3.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 2;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// The checks run in sequence. With both later flags set, three changeStatusOfUpgradeItem
		// calls happen, and the completed tier is the one left shown.
		if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			this.priceOfUpgrade = 500;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD + 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.effectFactor = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 800;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD + 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.effectFactor = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1)
		{
			// This block keeps the advantage values from tier 2. The true argument disables the
			// button, so no further purchase happens from it.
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
		// Saves flag 1 after the first purchase and flag 2 after the second. The refresh then
		// moves to the next tier or to completion.
		PlayerPrefs.SetInt(GameConstants.unlockTomato + this.unlockedNumber, 1);
		ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD += this.effectFactor;
		this.updateStatusOfUpgrade();
	}

	private void loadOrderImages(int unlockNum)
	{
		// The set is picked from the patty flags that SteakUpgrade writes, highest first. The tier
		// then indexes into it, so each array needs three sprites.
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
		{
			ProductsGame.instance.Mix_Vegi_Sprite = this.upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
		{
			ProductsGame.instance.Mix_Vegi_Sprite = this.upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		ProductsGame.instance.Mix_Vegi_Sprite = this.upgradeOrder0Images[unlockNum - 1];
		ProductsGame.instance.loadSprites();
	}
}
