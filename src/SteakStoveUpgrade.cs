/*
 * Runs the patty stove upgrade button. Each of its three saved tiers shortens the cooking timer
 * and lengthens the burning timer. updateStatusOfUpgrade applies each reached tier through
 * changeStatusOfUpgradeItem, which sets the button sprite and the price or completion state, then
 * calls recommendOption. upgradeClickedItem hides the guide child, saves the flag, changes both
 * timers and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteakStoveUpgrade : UpgradeItems
{
	private void Start()
	{
		this.updateStatusOfUpgrade();
	}

	public override void updateStatusOfUpgrade()
	{
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
		{
			this.unlockLevelNumber = 1;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// While flag 0 reads its default 0, tier 1 is applied first; later blocks overwrite it
		// when their flags are set.
		if (PlayerPrefs.GetInt(GameConstants.unlockPattyStoves + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			// On level 3, before the first purchase, the guide child is shown and the price is
			// coins minus 8 (at least 1), so this tier is just affordable.
			if (base.upgradeItemsManager.levelManager.levelNumber == 3 && PlayerPrefs.GetInt(GameConstants.unlockPattyStoves + this.unlockedNumber, 0) == 0)
			{
				base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(true);
				// Example: 30 coins gives a price of 22; 8 coins or fewer gives 1.
				this.priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 8);
			}
			else
			{
				this.priceOfUpgrade = 100;
			}
			this.advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE;
			// The advantage shown is the current cooking timer and that value minus 1, matching
			// the decrease applied on purchase.
			this.advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE - 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 2;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockPattyStoves + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 800;
			this.advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE;
			this.advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE - 1;
			this.effectFactor = 1;
			this.quantityFrom = 2;
			this.quantityTo = 3;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockPattyStoves + "2", 0) == 1)
		{
			this.unlockedNumber = 3;
			// The completed state hides the coin text, so this price is not shown.
			this.priceOfUpgrade = 300;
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
		// The guide child is hidden on every purchase, so it disappears after the level 3 guided
		// buy.
		base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameConstants.unlockPattyStoves + this.unlockedNumber, 1);
		ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE -= this.effectFactor;
		// With effectFactor 1, the cooking timer drops by 1 and the burning timer rises by 3. The
		// saved flag then moves the button to the next tier.
		ItemsEconomy.instance.TIMER_OF_BURNING_PATTY_STOVE += this.effectFactor + 2;
		this.updateStatusOfUpgrade();
	}
}
