/*
 * Runs one shop button that raises the BBQ sauce price through three tiers, each saved as a
 * PlayerPrefs flag. Start calls updateStatusOfUpgrade. That method shows a locked box until the
 * gating level key is set. Otherwise it picks the current tier and passes it to
 * changeStatusOfUpgradeItem, which sets the button art, the price text and the order sprite.
 * upgradeClickedItem saves the current tier's flag, adds effectFactor to PRICE_OF_BBQ_SAUCE and
 * refreshes, so the next tier appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBQSauceUpgrade : UpgradeItems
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
		// The gate reads the level key with 25 appended, while unlockLevelNumber stores 24. While
		// that key reads 0, the method returns here and no tier is applied.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 25, 0) == 0)
		{
			this.unlockLevelNumber = 24;
			this.priceInfo.SetActive(false);
			base.GetComponent<Image>().sprite = this.boxImage;
			this.isUnlocked = false;
			return;
		}
		this.isUnlocked = true;
		// The three checks are not exclusive. With flags 1 and 2 both set, tiers 1, 2 and 3 are
		// applied in turn, and the last changeStatusOfUpgradeItem call decides what stays on
		// screen.
		if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "0", 0) == 0)
		{
			this.unlockedNumber = 1;
			this.priceOfUpgrade = 600;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "1", 0) == 1)
		{
			this.unlockedNumber = 2;
			this.priceOfUpgrade = 1000;
			this.advantageFrom = ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE;
			this.advantageTo = ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE + 1;
			this.effectFactor = 1;
			this.quantityFrom = 1;
			this.quantityTo = 1;
			this.changeStatusOfUpgradeItem(false);
		}
		if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "2", 0) == 1)
		{
			// The last tier keeps the advantage values from the block above. Passing true hides
			// the price and disables the button.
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
		// The key suffix is the current unlockedNumber. Buying tier 1 writes flag 1, so the
		// refresh below moves the button to tier 2.
		PlayerPrefs.SetInt(GameConstants.unlockBBQSauce + this.unlockedNumber, 1);
		ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE += this.effectFactor;
		this.updateStatusOfUpgrade();
	}

	private void loadOrderImages(int unlockNum)
	{
		// Flag 2 is checked before flag 1, so the highest shashlik upgrade picks the sprite set.
		// Each array is indexed up to 2 and needs three sprites.
		if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
		{
			ProductsGame.instance.bbqSauceSprite = this.upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "1", 0) == 1)
		{
			ProductsGame.instance.bbqSauceSprite = this.upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
			return;
		}
		ProductsGame.instance.bbqSauceSprite = this.upgradeOrder0Images[unlockNum - 1];
		ProductsGame.instance.loadSprites();
	}
}
