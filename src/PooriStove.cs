/*
 * Fries one item at a time and animates it through its cooked and burnt states. getItem places the
 * item, then after two scale tweens it shows the cook timer and starts startAnimationOfPoori for
 * the frames and waitTillItemCooked for the cook time. Once cooked, the item is flagged and,
 * unless auto mode is on, waitTillItemBurnt runs the burn timer. It then replays the frame pass in
 * its burnt branch, swaps the smoke and marks the item burnt. startJustCookAnimation loops
 * floating or burnt frames until disableSmoke stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PooriStove : Stove {

	public GameObject byDefaultSmoke;
	/// <summary>
	/// Read by the looping frame coroutine to choose burnt frames over floating ones; disableSmoke
	/// clears it.
	/// </summary>
	private bool isBurnt;
	public Sprite[] rawToCookAnimation,cookToBurnAnimation,justCookAnimation,floatingAnimation;
	private Coroutine animationCoroutine,justCookAnimationCoroutine;

	void Start () {
		
	}

	public override void upgradeItems() {
		if(PlayerPrefs.GetInt(GameConstants.unlockPooriStove + unlockedNumber,0) == 1) {
			isLocked = false;
			isFree = true;
			lockOfStove.SetActive(false);
			byDefaultSmoke.SetActive(true);
		}
		// Level 41 is the tutorial level for this stove, and every other level clears the flag.
		if(stoveManager.gameManager.levelNumber == 41) {
			isTutorialLevel = true;
		}
		else {
			isTutorialLevel = false;
		}
	}

	public override void getItem(GameObject item) {
		setCookingTime();
		SoundManager._instance.fryingSound(1f);
		isFree = false;
		itemOnStove = item;
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
		itemOnStove.transform.GetChild(0).position = positionOfItem.position;
		itemOnStove.transform.SetParent(transform);
		// Moving the timer to the last sibling draws it over the item just parented here.
		timer.transform.SetAsLastSibling();
		timer.GetComponent<Image>().sprite = counterImages[0];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
		itemOnStove.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.1f).OnComplete(() => {
			timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
			itemOnStove.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem,scaleOfItem),0.1f).OnComplete(() => {
				timer.SetActive(true);
				timer.transform.DOScale(new Vector3(2.5f,2.5f,2.5f),0.2f).OnComplete(() => {
					timer.transform.DOScale(new Vector3(2f,2f,2f),0.2f);
				});
				// Stopping an earlier pass keeps two frame coroutines from writing the same
				// sprite.
				if(animationCoroutine != null) {
					StopCoroutine(animationCoroutine);
				}
				animationCoroutine = StartCoroutine(startAnimationOfPoori());
				StartCoroutine(waitTillItemCooked());
			});
		});
	}

	private void setCookingTime() {
		if(!isInstantCook) {
			timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE;
		}
		else {
			// With instant cook the wait below is zero, so the item is marked cooked almost at
			// once.
			timeOfStoveForCook = 0f;
		}
	}
	
	IEnumerator waitTillItemCooked() {
		// Only the first smoke object shows while cooking; waitTillItemBurnt switches to the
		// second.
		for(int i = 0; i < smoke.Length; i++) {
			if(i == 0) {
				smoke[i].SetActive(true);
			}
			else {
				smoke[i].SetActive(false);
			}
		}
		// The fill tween and the wait share one duration, so the bar fills as cooking ends.
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f,timeOfStoveForCook).OnComplete(() => {
			timer.SetActive(false);
		});
		yield return new WaitForSeconds(timeOfStoveForCook);
		hasDoneCook = true;
		Tutorial.instance.sendIDForTutorial("B1_1");
		SoundManager._instance.itemCookSound(1f);
		itemOnStove.GetComponent<CookingItem>().isCooked = true;
		if(!isAutoOn) {
			if(burnCorutine != null) {
				StopCoroutine(burnCorutine);
			}
			// In auto mode no burn timer starts, so the item stays cooked on the stove.
			burnCorutine = StartCoroutine(waitTillItemBurnt());
		}
	}

	public override void stopBurnCoroutine() {
		if(burnCorutine != null) {
			StopCoroutine(burnCorutine);
		}
	}

	IEnumerator waitTillItemBurnt() {
		timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
		// Index 1 of the counter sprites marks the burn phase, as index 0 marks cooking.
		timer.GetComponent<Image>().sprite = counterImages[1];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
		timer.SetActive(true);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f,ItemsEconomy.instance.TIMER_OF_BURNING_POORI_STOVE).OnComplete(() => {
			timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(() => {
				timer.SetActive(false);
			});
		});
		yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_POORI_STOVE);
		// The floating loop is stopped first so it can't overwrite the burn frames.
		if(justCookAnimationCoroutine != null) {
			StopCoroutine(justCookAnimationCoroutine);
		}
		// hasDoneCook is now true, so this pass plays the burn frames once and does not restart
		// the floating loop.
		animationCoroutine = StartCoroutine(startAnimationOfPoori());
		for(int i = 0; i < smoke.Length; i++) {
			if(i == 1) {
				smoke[i].SetActive(true);
			}
			else {
				smoke[i].SetActive(false);
			}
		}
		isBurnt = true;
		itemOnStove.GetComponent<CookingItem>().isCooked = false;
		itemOnStove.GetComponent<CookingItem>().isBurnt = true;
		achievementManager.instance.data.statistics.items_burned++;
		achievementManager.instance.saveData();
		stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
		itemOnStove.GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
	}

	IEnumerator startAnimationOfPoori() {
		bool readyTofloat = false;
		// The pass is fixed when it starts: instant cook sets hasDoneCook while the cook frames play.
		bool wasCooked = hasDoneCook;
		float durationOfAnimation = 0f;
		int counter = 0;
		if(!hasDoneCook) {
			// Each pass takes about 2 seconds: with 10 raw frames, each frame lasts 0.2 seconds.
			// The just-cooked frames that follow reuse this step, so 5 of them add 1 second.
			durationOfAnimation = (2f / rawToCookAnimation.Length);
		}
		else {
			durationOfAnimation = (2f / cookToBurnAnimation.Length);
		}
		while(true) {
			if(!wasCooked) {
				if(counter >= (readyTofloat ? justCookAnimation.Length : rawToCookAnimation.Length)) {
					// While raw, the cook frames play once and then the just-cooked frames play
					// once, each set to its own length.
					if(readyTofloat) {
						break;
					}
					readyTofloat = true;
					counter = 0;
				}
				if(itemOnStove != null) {
					if(!readyTofloat) {
						itemOnStove.GetComponent<Image>().sprite = rawToCookAnimation[counter];
					}
					else {
						itemOnStove.GetComponent<Image>().sprite = justCookAnimation[counter];
					}
				}
			}
			else {
				// A burnt item taken off the stove ends the burn frames.
				if(counter >= cookToBurnAnimation.Length || itemOnStove == null) {
					break;
				}
				itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
			}
			counter++;
			yield return new WaitForSeconds(durationOfAnimation);
		}
		counter = 0;
		// Only the raw-to-cooked pass hands over to the endless floating loop.
		if(!wasCooked) {
			if(justCookAnimationCoroutine != null) {
				StopCoroutine(justCookAnimationCoroutine);
			}
			justCookAnimationCoroutine = StartCoroutine(startJustCookAnimation());
		}
	}

	IEnumerator startJustCookAnimation() {
		int counter = 0;
		while(true) {
			// The counter wraps on the just-cooked length but indexes the burnt and floating
			// arrays, so both need at least that many frames.
			if(counter >= justCookAnimation.Length) {
				counter = 0;
			}
			if(itemOnStove != null) {
				if(isBurnt) {
					itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
				}
				else {
					itemOnStove.GetComponent<Image>().sprite = floatingAnimation[counter];
				}
			}
			else {
				// With no item on the stove, the loop ends itself.
				if(justCookAnimationCoroutine != null) {
					StopCoroutine(justCookAnimationCoroutine);
				}
			}
			counter++;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public override void disableSmoke() {
		// Clearing isBurnt means the next item's loop starts with floating frames.
		isBurnt = false;
		if(justCookAnimationCoroutine != null) {
			StopCoroutine(justCookAnimationCoroutine);
		}
		for(int i = 0; i < smoke.Length; i++) {
			smoke[i].SetActive(false);
		}
	}
}
