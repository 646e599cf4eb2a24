/*
 * Sets a bhaji cooking item's sprites for its purchased upgrade tier and gives it its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bhaji : CookingItem
{
	private void Start() {}

	public override void upgradeItem() {
		// Tier 0 is applied first and tiers 1 and 2 override it in order, so the highest set flag
		// wins; with both flags set, tier 2 is what remains.
		for (int i = 0; i < this.imagesTransforamtion.Length; i++) {
			this.imagesTransforamtion[i] = this.Upgraded0mages[i];
		}
		base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[0];
		this.plateCookingItemImage = this.cookingItemPlate[0];
		if (PlayerPrefs.GetInt(GameConstants.bhajiUpgraded + "1", 0) == 1) {
			for (int j = 0; j < this.imagesTransforamtion.Length; j++) {
				this.imagesTransforamtion[j] = this.Upgraded1Images[j];
			}
			base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[1];
			this.plateCookingItemImage = this.cookingItemPlate[1];
		}
		if (PlayerPrefs.GetInt(GameConstants.bhajiUpgraded + "2", 0) == 1) {
			for (int k = 0; k < this.imagesTransforamtion.Length; k++) {
				this.imagesTransforamtion[k] = this.upgraded2Images[k];
			}
			base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[2];
			this.plateCookingItemImage = this.cookingItemPlate[2];
		}
	}

	/// <summary>
	/// Writes the price onto the Bhaji component of the passed object, which may be a different
	/// instance than this one.
	/// </summary>
	public override void setPriceOfItem(GameObject meat) {
		meat.GetComponent<Bhaji>().priceOfItem = ItemsEconomy.instance.PRICE_OF_BHAJI;
	}

	private void Update() {}
}
