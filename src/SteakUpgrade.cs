using UnityEngine;
using UnityEngine.UI;

public class SteakUpgrade : UpgradeItems
{
	/// <summary>
	/// Holds one ProductsGame steak sprite per tier, indexed by unlockedNumber minus 1.
	/// </summary>
	public Sprite[] upgradeOrderImages;

	private void Start()
	{
		this.updateStatusOfUpgrade();
	}

	public override void updateStatusOfUpgrade()
	{
		// Runs the patty upgrade button. Each of its three tiers adds 2 to PRICE_OF_PATTY and is
		// saved under the meatPattyUpgraded keys, which KitchupUpgrade and TomatoUpgrade read to
		// pick their sprite sets. updateStatusOfUpgrade applies each reached tier through
		// changeStatusOfUpgradeItem, which also swaps SteakSprite and reloads the sprites. A
		// purchase saves the flag, adds effectFactor to the price and refreshes.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 1;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			this.priceOfUpgrade = 300;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_PATTY;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_PATTY + 2;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			// Unlike the sauce items, the step here is 2. Example: a patty price of 5 is shown as
			// 5 → 7.
			this.effectFactor = 2;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 800;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_PATTY;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_PATTY + 2;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.effectFactor = 2;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
		{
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
			// The completed tier also swaps the sprite, using index 2.
			ProductsGame.instance.SteakSprite = this.upgradeOrderImages[this.unlockedNumber - 1];
			ProductsGame.instance.loadSprites();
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
		// Writes meatPattyUpgraded with suffix 1 or 2. Those are the same keys the ketchup and
		// tomato order sprites are selected by.
		PlayerPrefs.SetInt(GameConstants.meatPattyUpgraded + this.unlockedNumber, 1);
		ItemsEconomy.instance.PRICE_OF_PATTY += this.effectFactor;
		this.updateStatusOfUpgrade();
	}
}
