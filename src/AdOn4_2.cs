/*
 * Models a tappable ingredient with three upgrade tiers. upgradeItem reads persisted tier flags
 * and copies that tier's sprites and cut frames into the slots the rest of the class uses.
 * DoActiveItems shows or hides the item by its unlock flag. A click starts startCutting, which
 * steps through the cut frames and then spawns three plated clones. Each clone is priced and
 * handed to vegitableManager.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AdOn4_2 : Vegitables
{
	public override void activeInstantCooking() {
		this.isInstantCookOn = true;
	}

	public override void upgradeItem() {
		this.DoActiveItems();
		// Tier 2 is checked before tier 1, so it wins when both flags are set; with neither flag
		// set the tier 0 sprites are used.
		if (PlayerPrefs.GetInt(GameConstants.upgradePooriSald + "2", 0) == 1) {
			this.vegiPlateImage = this.vegiUpgrade2PlateImage[2];
			this.onionInPlate = this.onionCutInPlate[2];
			base.transform.GetComponent<Image>().sprite = this.vegiRawImage[2];
			this.ImageForTable = this.vegiRawImage[2];
			// Copies element by element into the existing cutAnimation array, bounded by
			// cutAnimation.Length, so each tier array needs at least that many sprites.
			for (int i = 0; i < this.cutAnimation.Length; i++) {
				this.cutAnimation[i] = this.cutAnimation3[i];
			}
		} else if (PlayerPrefs.GetInt(GameConstants.upgradePooriSald + "1", 0) == 1) {
			this.vegiPlateImage = this.vegiUpgrade2PlateImage[1];
			this.onionInPlate = this.onionCutInPlate[1];
			base.transform.GetComponent<Image>().sprite = this.vegiRawImage[1];
			this.ImageForTable = this.vegiRawImage[1];
			for (int j = 0; j < this.cutAnimation.Length; j++) {
				this.cutAnimation[j] = this.cutAnimation2[j];
			}
		} else {
			this.onionInPlate = this.onionCutInPlate[0];
			this.vegiPlateImage = this.vegiUpgrade2PlateImage[0];
			this.ImageForTable = this.vegiRawImage[0];
			base.transform.GetComponent<Image>().sprite = this.vegiRawImage[0];
			for (int k = 0; k < this.cutAnimation.Length; k++) {
				this.cutAnimation[k] = this.cutAnimation1[k];
			}
		}
		this.priceOfItem = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
	}

	public override void DoActiveItems() {
		if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + base.name, 0) == 1 || this.byDefaultUnlock) {
			// The "Particles" flag is written before the effect plays, so the unlock particles,
			// sound and plates show only on the first activation across sessions.
			if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + base.name + "Particles", 0) == 0) {
				PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + base.name + "Particles", 1);
				this.unlockParticles.SetActive(true);
				SoundManager._instance.upgradeItemSound(1f);
				for (int i = 0; i < this.onionPlatesForUnlock.Length; i++) {
					this.onionPlatesForUnlock[i].SetActive(true);
				}
			}
			base.gameObject.SetActive(true);
		} else {
			for (int j = 0; j < this.onionPlatesForUnlock.Length; j++) {
				this.onionPlatesForUnlock[j].SetActive(false);
			}
			base.gameObject.SetActive(false);
		}
	}

	public override void clickOnItem() {
		// isCutting blocks a second cut while the animation runs; startCutting clears it once the
		// frames finish.
		if (this.isClickable && !this.isCutting) {
			if (PlayerPrefs.GetInt(GameConstants.pooriSaladToturial, 0) == 1) {
				Tutorial.instance.offTutorial();
			}
			this.isCutting = true;
			Tutorial.instance.offTutorial();
			if (this.cuttingCoroutine != null) {
				base.StopCoroutine(this.startCutting());
			}
			this.cuttingCoroutine = base.StartCoroutine(this.startCutting());
		}
	}
    
	private IEnumerator startCutting() {
		int counter = 0;
		float time = 0f;
		if (this.isInstantCookOn) {
			time = 0f;
			SoundManager._instance.sparckleSound(1f);
		} else {
			SoundManager._instance.choppingSound(1f);
			// The 5 second cut is split evenly over the frames; for example, 10 sprites wait 0.5 s
			// each.
			time = 5f / this.cutAnimation.Length;
		}
		while (counter < this.cutAnimation.Length) {
			base.transform.GetComponent<Image>().sprite = this.cutAnimation[counter];
			counter++;
			yield return new WaitForSeconds(time);
		}
		this.isCutting = false;
		base.transform.GetComponent<Image>().sprite = this.ImageForTable;
		// Each clone is a copy of this whole object, which is why it is read through its
		// Vegitables component. Its particles are turned off, it is parented here at unit scale,
		// and it ignores raycasts so taps still reach the original.
		for (int i = 0; i < 3; i++) {
			this.cloneObject = UnityEngine.Object.Instantiate<GameObject>(base.transform.gameObject, base.transform.position, Quaternion.identity);
			this.cloneObject.GetComponent<Image>().sprite = this.onionInPlate;
			this.cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
			this.cloneObject.transform.SetParent(base.transform);
			this.cloneObject.transform.localScale = Vector3.one;
			this.cloneObject.GetComponent<Image>().SetNativeSize();
			this.cloneObject.GetComponent<Image>().raycastTarget = false;
			this.setPrice(this.cloneObject);
			this.vegitableManager.clickeOnVegitable(this.cloneObject);
		}
		yield break;
	}

	public Sprite[] cutAnimation1;
	public Sprite[] cutAnimation2;
	public Sprite[] cutAnimation3;
	public Sprite[] cutAnimation;

	private Sprite ImageForTable;

	public Sprite[] onionCutInPlate;

	private Sprite onionInPlate;

	public GameObject[] onionPlatesForUnlock;

	private bool isInstantCookOn;

	private bool isCutting;

	private Coroutine cuttingCoroutine;
}
