/*
 * Sets a dosa cooking item's sprites for its purchased upgrade tier and gives it its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dosa : CookingItem
{
	private void Start() {}

	public override void upgradeItem() {
		// Tier 0 is the baseline; the tier 1 and tier 2 flags override it in that order, so with
		// both set, tier 2's sprites and plate image remain.
		for (int i = 0; i < this.imagesTransforamtion.Length; i++) {
			this.imagesTransforamtion[i] = this.Upgraded0mages[i];
		}
		base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[0];
		this.plateCookingItemImage = this.cookingItemPlate[0];
		if (PlayerPrefs.GetInt(GameConstants.dosaUpgraded + "1", 0) == 1) {
			for (int j = 0; j < this.imagesTransforamtion.Length; j++) {
				this.imagesTransforamtion[j] = this.Upgraded1Images[j];
			}
			base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[1];
			this.plateCookingItemImage = this.cookingItemPlate[1];
		}
		if (PlayerPrefs.GetInt(GameConstants.dosaUpgraded + "2", 0) == 1) {
			for (int k = 0; k < this.imagesTransforamtion.Length; k++) {
				this.imagesTransforamtion[k] = this.upgraded2Images[k];
			}
			base.transform.GetComponent<Image>().sprite = this.cookingItemRawImages[2];
			this.plateCookingItemImage = this.cookingItemPlate[2];
		}
	}

	/// <summary>
	/// The price goes onto the Dosa component of the given object, not necessarily this instance.
	/// </summary>
	public override void setPriceOfItem(GameObject meat) {
		meat.GetComponent<Dosa>().priceOfItem = ItemsEconomy.instance.PRICE_OF_DOSA;
	}

	private void Update() {}
}
