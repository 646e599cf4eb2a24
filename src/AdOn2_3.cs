/*
 * Keeps one vegetable item in step with saved progress and, on click, makes a plate copy for the
 * vegetable manager. upgradeItem first shows or hides the item through DoActiveItems, then picks
 * the raw and plate sprites for the saved upgrade tier and takes the price from ItemsEconomy.
 */
using UnityEngine;
using DG.Tweening;

public class AdOn2_3 : Vegitables {

	public override void upgradeItem() {
		DoActiveItems();
		// The highest saved tier wins: when the "2" flag is set, index 2 is used whatever "1"
		// holds, and with neither flag set index 0 is used.
		if(PlayerPrefs.GetInt(GameConstants.upgradePrathaSald + "2",0) == 1) {
			vegiPlateImage = vegiUpgrade2PlateImage[2];
			GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[2];
		}
		else if(PlayerPrefs.GetInt(GameConstants.upgradePrathaSald + "1",0) == 1) {
			vegiPlateImage = vegiUpgrade2PlateImage[1];
			GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[1];
		}
		else {
			vegiPlateImage = vegiUpgrade2PlateImage[0];
			GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[0];
		}
		priceOfItem = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
	}


	public override void DoActiveItems() {
		if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name,0) == 1 || byDefaultUnlock) {
			// The "Particles" key is saved on the first unlock, so the particles and sound play
			// once and later calls only make the item active.
			if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles",0) == 0) {
				PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
				unlockParticles.SetActive(true);
				SoundManager._instance.upgradeItemSound(1f);
			}
			gameObject.SetActive(true);
		}
		else {
			gameObject.SetActive(false);
		}
	}

	public override void clickOnItem() {
		if(isClickable) {
			Tutorial.instance.offTutorial();
			// The copy becomes a child with its particles hidden and raycasts off, so taps still
			// reach this item; it is priced before the manager gets it.
			cloneObject = Instantiate(transform.gameObject,transform.position,Quaternion.identity);
			cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
			cloneObject.GetComponent<UnityEngine.UI.Image>().sprite = vegiPlateImage;
			cloneObject.transform.SetParent(transform);
			cloneObject.transform.localScale = Vector3.one;
			cloneObject.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
			cloneObject.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			setPrice(cloneObject);
			vegitableManager.clickeOnVegitable(cloneObject);
		}
	}
}
