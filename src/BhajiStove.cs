/*
 * Cooks a bhaji on a stove in two timed phases. getItem places the item, plays scale tweens, and
 * then starts waitTillItemCooked. When the cook time elapses, the item is marked cooked. Unless
 * auto mode is on, waitTillItemBurnt then runs a second countdown and marks the item burnt. Both
 * phases reuse one timer object, with sprite index 0 while cooking and 1 while burning. Smoke
 * index 0 shows during cooking and index 1 after burning.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BhajiStove : Stove
{
	private void Start() {}

	public override void upgradeItems() {
		// The persisted unlock key is this stove's unlockedNumber appended to the base key.
		if (PlayerPrefs.GetInt(GameConstants.unlockBhajiStoves + this.unlockedNumber, 0) == 1) {
			this.isLocked = false;
			this.isFree = true;
			this.lockOfStove.SetActive(false);
		}
		if (this.stoveManager.gameManager.levelNumber == 41) {
			this.isTutorialLevel = true;
		} else {
			this.isTutorialLevel = false;
		}
	}

	public override void getItem(GameObject item) {
		// The cook time is set before the tweens start because the fades and the fill use it.
		this.setCookingTime();
		SoundManager._instance.boilingSound(1f);
		this.isFree = false;
		this.itemOnStove = item;
		this.itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		this.itemOnStove.transform.position = this.positionOfItem.position;
		this.itemOnStove.transform.SetParent(base.transform);
		this.timer.transform.SetAsLastSibling();
		this.timer.GetComponent<Image>().sprite = this.counterImages[0];
		this.timer.transform.GetChild(0).GetComponent<Image>().sprite = this.counterChildImages[0];
		// The item pops to 1.1 and settles at scaleOfItem. The timer then pops from 2.5 to 2 while
		// the raw image fades out and the cooked child image fades in one second sooner.
		this.itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(delegate {
			this.timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
			this.itemOnStove.transform.DOScale(new Vector3(this.scaleOfItem, this.scaleOfItem, this.scaleOfItem), 0.1f).OnComplete(delegate {
				this.timer.SetActive(true);
				this.timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(delegate {
					this.timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
				});
				this.itemOnStove.GetComponent<Image>().DOFade(0f, this.timeOfStoveForCook);
				this.itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1f, this.timeOfStoveForCook - 1f);
				base.StartCoroutine(this.waitTillItemCooked());
			});
		});
	}

	private void setCookingTime() {
		if (!this.isInstantCook) {
			this.timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE;
		} else {
			this.timeOfStoveForCook = 0f;
		}
	}

	private IEnumerator waitTillItemCooked() {
		for (int i = 0; i < this.smoke.Length; i++) {
			if (i == 0) {
				this.smoke[i].SetActive(true);
			} else {
				this.smoke[i].SetActive(false);
			}
		}
		this.timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, this.timeOfStoveForCook).OnComplete(delegate {
			this.timer.SetActive(false);
		});
		// Waits exactly as long as the fill tween, so the cooked flag flips when the ring is full.
		yield return new WaitForSeconds(this.timeOfStoveForCook);
		this.hasDoneCook = true;
		Tutorial.instance.sendIDForTutorial("B1_1");
		SoundManager._instance.itemCookSound(1f);
		this.itemOnStove.GetComponent<CookingItem>().isCooked = true;
		if (!this.isAutoOn) {
			// Stopping any earlier burn coroutine keeps a single burn countdown per stove.
			if (this.burnCorutine != null) {
				base.StopCoroutine(this.burnCorutine);
			}
			this.burnCorutine = base.StartCoroutine(this.waitTillItemBurnt());
		}
	}

	public override void stopBurnCoroutine() {
		if (this.burnCorutine != null) {
			base.StopCoroutine(this.burnCorutine);
		}
	}

	private IEnumerator waitTillItemBurnt() {
		this.timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
		this.timer.GetComponent<Image>().sprite = this.counterImages[1];
		this.timer.transform.GetChild(0).GetComponent<Image>().sprite = this.counterChildImages[1];
		this.timer.SetActive(true);
		this.timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE).OnComplete(delegate {
			this.timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate {
				this.timer.SetActive(false);
			});
		});
		yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE);
		for (int i = 0; i < this.smoke.Length; i++) {
			if (i == 1) {
				this.smoke[i].SetActive(true);
			} else {
				this.smoke[i].SetActive(false);
			}
		}
		// Burning clears isCooked and sets isBurnt. It also increments and saves the burned-items
		// statistic, notifies stoveManager, and shows transformation sprite 2.
		this.itemOnStove.GetComponent<CookingItem>().isCooked = false;
		this.itemOnStove.GetComponent<CookingItem>().isBurnt = true;
		achievementManager.instance.data.statistics.items_burned++;
		achievementManager.instance.saveData();
		this.stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
		this.itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = this.itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
		yield break;
	}

	public override void disableSmoke() {
		for (int i = 0; i < this.smoke.Length; i++) {
			this.smoke[i].SetActive(false);
		}
	}
}
