using UnityEngine;
using UnityEngine.UI;

public class JuicerMachineUpgrade : UpgradeItems
{
	/// <summary>
	/// Receives the current tier's glass sprite through changeGlassUpgradeImages whenever tier 2 or
	/// 3 is applied.
	/// </summary>
	public GlassCoinsUpgrade glassCoinsUpgrade;

	public Sprite upgradedGlass;

	public Sprite[] upgradedGlassImages;

	public Sprite[] upgradeOrderImages;

	private void Start()
	{
		this.updateStatusOfUpgrade();
	}

	public override void updateStatusOfUpgrade()
	{
		// Runs the juicer upgrade button: three tiers stored as PlayerPrefs flags, each one
		// shortening TIMER_OF_JUICER. updateStatusOfUpgrade checks the gate key, then applies the
		// tiers in order. Each applied tier calls changeStatusOfUpgradeItem, which sets the button
		// art, the juice order sprite and the price display. Tiers 2 and 3 also pass their glass
		// sprite to glassCoinsUpgrade. upgradeClickedItem hides the guide child, saves the tier
		// flag, lowers the timer and refreshes.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1.ToString(), 0) == 0)
		{
			this.unlockLevelNumber = 1;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// Flag 0 is compared with 0, its default, so this block runs whenever that key is unset.
		// Later blocks then overwrite what it sets.
		if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			// On level 8, before the first purchase, the last child is shown and the price is set
			// to the player's coins minus 7, so the guided first buy is affordable from 1 coin.
			if (base.upgradeItemsManager.levelManager.levelNumber == 8 && PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + this.unlockedNumber, 0) == 0)
			{
				base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(true);
				// Example: with 50 coins the price is 43; with 7 coins or fewer it is 1.
				this.priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7);
			}
			else
			{
				this.priceOfUpgrade = 350;
			}
			this.advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICER;
			this.advantageTo = ItemsEconomy.instance.TIMER_OF_JUICER - 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 2;
			// Tier 1 stores its glass sprite but does not pass it to glassCoinsUpgrade; only tiers
			// 2 and 3 do.
			this.upgradedGlass = this.upgradedGlassImages[0];
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 1100;
			this.advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICER;
			this.advantageTo = ItemsEconomy.instance.TIMER_OF_JUICER - 1;
			this.effectFactor = 1;
			this.quantityFrom = 2;
			this.quantityTo = 3;
			this.upgradedGlass = this.upgradedGlassImages[1];
			this.glassCoinsUpgrade.changeGlassUpgradeImages(this.upgradedGlass);
			this.changeStatusOfUpgradeItem(false);
		}
		// Reached only after the tier 2 purchase writes flag 2. The advantage values and
		// effectFactor stay as the tier 2 block left them.
		if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "2", 0) == 1)
		{
			this.unlockedNumber = 3;
			this.priceOfUpgrade = 300;
			this.upgradedGlass = this.upgradedGlassImages[2];
			this.glassCoinsUpgrade.changeGlassUpgradeImages(this.upgradedGlass);
			this.changeStatusOfUpgradeItem(true);
		}
	}

	private void changeStatusOfUpgradeItem(bool status)
	{
		if (this.isUnlocked)
		{
			base.transform.GetComponent<Image>().sprite = this.upgradeImages[this.unlockedNumber - 1];
			ProductsGame.instance.juiceSprite = this.upgradeOrderImages[this.unlockedNumber - 1];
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
		// The last child, the guide shown on level 8, is hidden on every purchase, whether or not
		// it was active.
		base.transform.GetChild(base.transform.childCount - 1).gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameConstants.unlockJuiceGlasses + this.unlockedNumber, 1);
		// Example: with TIMER_OF_JUICER at 10, the panel offered 10 → 9. This purchase stores 9,
		// and the refresh reads the new value, offering 9 → 8 for tier 2.
		ItemsEconomy.instance.TIMER_OF_JUICER -= this.effectFactor;
		this.updateStatusOfUpgrade();
	}
}
