/*
 * Builds one poori order on a plate: a main cooked item, a second cooked item drawn through its
 * first child, and up to two add-ons. Each placement ends in scalePlate, which records the item's
 * name, restacks the children, plays a squash tween, looks up the combo id, adds the item's price
 * and calls serveAutoITem. A click with the main item present hands the plate to the plate
 * manager. Otherwise, with auto serve on, two quick taps send it to the trash. onServingAction
 * clears flags, names, price and child items so the plate can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PooriPlate : Plate {

	[Header("OTher Variables")]
	public bool isAdOn2Added;
	public bool isBhajiPlaced;

	public override void upgradeItems() {
		// The plate unlocks only when the saved flag for its unlockedNumber is 1; otherwise it is
		// left as it is.
		if(PlayerPrefs.GetInt(GameConstants.unlockPooriPlate + unlockedNumber,0) == 1) {
			isLocked = false;
			transform.parent.gameObject.SetActive(true);
			lockOfPlate.SetActive(false);
		}
	}

	public override void OnPointerClick(PointerEventData eventData) {
		if(isMainItemPlaced && isClickable) {
			// The tutorial is switched off only once the saved plate tutorial flag is 1.
			if(PlayerPrefs.GetInt(GameConstants.pooriPlateToturial,0) == 1) {
				Tutorial.instance.offTutorial();
			}
			plateManager.clickedOnPlate(this.gameObject);
		}
		else {
			if(isAutoServeOn) {
				increaseDoubleTapCounter();
			}
		}
	}

	void Start () {
		
	}

	public override void placeItem(GameObject item) {
		SoundManager._instance.itemTapSound(1f);
		Tutorial.instance.sendIDForTutorial("B1_1");
		item.GetComponent<CookingItem>().doFreeStove();
		// This adds the nameOfItem field, and scalePlate then adds the item's own name, so a main
		// item puts two entries into orderNames.
		orderNames.Add(nameOfItem);
		isMainItemPlaced = true;
		item.transform.position = positionOfItems.position;
		item.GetComponent<Image>().raycastTarget = false;
		item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		item.GetComponent<Image>().SetNativeSize();
		scalePlate(item);
	}

	public void placeBhaji(GameObject item) {
		SoundManager._instance.itemTapSound(1f);
		Tutorial.instance.sendIDForTutorial("B1_1");
		isBhajiPlaced = true;
		item.transform.position = positionOfItems.position;
		// The visible food is the first child, so it is moved and given the plate sprite instead
		// of the root image.
		item.transform.GetChild(0).position = positionOfItems.position;
		item.GetComponent<Image>().raycastTarget = false;
		item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
		item.GetComponent<CookingItem>().doFreeStove();
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
		scalePlate(item);
	}

	private void scalePlate(GameObject itemForName) {
		// The level 47 tutorial step fires only once both the main item and the second item are on
		// the plate.
		if(isMainItemPlaced && isBhajiPlaced && plateManager.gameManager.levelNumber == 47) {
			Tutorial.instance.sendIDForTutorial("B2_1");
		}
		SoundManager._instance.placePlateSound(1f);
		orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
		//reordering the items order
		for(int i = 0; i < parentOfItems.transform.childCount; i++) {
			// Later siblings draw over earlier ones in UI, so the poori goes to the bottom and an
			// AdOn4_2 item goes to the top.
			if(parentOfItems.transform.GetChild(i).GetComponent<AdOn4_2>() != null) {
				parentOfItems.transform.GetChild(i).SetAsLastSibling();
			}
			if(parentOfItems.transform.GetChild(i).GetComponent<Poori>() != null) {
				parentOfItems.transform.GetChild(i).SetAsFirstSibling();
			}
		}
		// The squash and settle bounces last 0.34 seconds in all and end at unit scale.
		parentOfItems.DOScale(new Vector3(1.3f,0.8f,1f),0.1f).OnComplete(() => {
			parentOfItems.DOScale(new Vector3(1f,1f,1f),0.1f).OnComplete(() => {
				parentOfItems.DOScale(new Vector3(1f,1.2f,1f),0.05f).OnComplete(() => {
					parentOfItems.DOScale(new Vector3(1f,1f,1f),0.05f).OnComplete(() => {
						parentOfItems.DOScale(new Vector3(1f,1.1f,1f),0.02f).OnComplete(() => {
							parentOfItems.DOScale(Vector3.one,0.02f);
						});
					});
				});
			});
		});
		idOfProduct = ProductsGame.instance.pooriComboId(orderNames);
		//setting the price and sending to manager
		priceOfItems = priceOfItems + itemForName.GetComponent<TappingItems>().priceOfItem;
		PRICE_OF_SERVING_ITEM = priceOfItems;
		serveAutoITem();
	}

	public bool canAdOnAdded() {
		// An add-on needs both the main and the second item, fits only once, and is refused after
		// the plate is sent.
		if(isAdOn2Added || !isMainItemPlaced || !isBhajiPlaced || isSentToCustomer ) {
			return false;
		}
		else {
			return true;
		}
	}

	public bool canAd_AdOnOf2() {
		if(!isMainItemPlaced || isAdOn3Added || !isBhajiPlaced || isSentToCustomer ) {
			return false;
		}
		else {
			return true;
		}
	}

	public void adAdOn2(GameObject adOn2) {
		isAdOn2Added = true;
		commonThings(adOn2);
	}

	public void adAdOn3(GameObject adOn3) {
		isAdOn3Added = true;
		// This add-on shows the AdOn4_2 plate sprite, so the item must carry that component.
		adOn3.GetComponent<Image>().sprite = adOn3.GetComponent<AdOn4_2>().vegiPlateImage;
		adOn3.GetComponent<Image>().SetNativeSize();
		commonThings(adOn3);
	}

	private void commonThings(GameObject item) {
		SoundManager._instance.itemTapSound(1f);
		item.transform.position = positionOfItems.position;
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		scalePlate(item);
	}

	/* Double Tap on plate */
	public override void increaseDoubleTapCounter() {
		// Each tap restarts a 0.5 second timer that zeroes the count, so only two taps within 0.5
		// seconds reach the trash.
		doubleTap++;
		if(doubleTap >= 2) {
			SoundManager._instance.trashSound(1f);
			// Raycasts stay off while the plate flies, so further taps can't restart the disposal.
			transform.GetComponent<Image>().raycastTarget = false;
			transform.DOMove(trash.position,0.3f).OnComplete(() => {
				onServingAction();
				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				doubleTap = 0;
			});
		}
		stopDoubleTapCoroutine();
		// Unity can't start a coroutine on an inactive object, hence the check.
		if(gameObject.activeSelf) {
			doubleTapCorouitne = StartCoroutine(startDoubleTapCoroutine());
		}
	}

	public override void stopDoubleTapCoroutine() {
		if(doubleTapCorouitne != null) {
			StopCoroutine(doubleTapCorouitne);
		}
	}

	IEnumerator startDoubleTapCoroutine() {
		yield return new WaitForSeconds(0.5f);
		doubleTap = 0;
	}


	/* Serving the order on time */
	public override void onServingAction() {
		if(doubleTapCorouitne != null) {
			stopDoubleTapCoroutine();
		}
		priceOfItems = 0;
		gameObject.SetActive(false);
		transform.position = originalPosition.position;
		isAdOn2Added = false;
		isAdOn3Added = false;
		isMainItemPlaced = false;
		isBhajiPlaced = false;
		isSentToCustomer = false;
		orderNames.Clear();
		//destroying the items on the plate
		for(int i = 0; i < parentOfItems.childCount; i++) {
			Destroy(parentOfItems.GetChild(i).gameObject);
		}
		// On completion the plate is shown again and takes raycasts after 0.3 seconds.
		transform.DOScale(Vector3.one,0.3f).OnComplete(() => {
			transform.gameObject.SetActive(true);
			transform.GetComponent<Image>().raycastTarget = true;
		});
	}

	public override void serveAutoITem() {
		base.serveAutoITem();
	}
}
