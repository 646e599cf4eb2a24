/*
 * Assembles a dosa order on a plate. placeItem takes the cooked main item, and adAdOn1 and adAdOn3
 * add extras; callers check canAdOnAdded and canAd_AdOnOf1 first. Every addition passes through
 * scalePlate, which bounces the plate, appends a name to orderNames, recomputes the product id
 * from the full list, adds the item's price and calls serveAutoITem. An empty plate with
 * auto-serve trashes itself on a double tap. onServingAction resets all order state and returns
 * the plate to its start position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DosaPlate : Plate
{
	private void Start() {}

	public override void upgradeItems() {
		// Unlocking also activates the parent object, which holds the plate.
		if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + this.unlockedNumber, 0) == 1) {
			this.isLocked = false;
			base.transform.parent.gameObject.SetActive(true);
			this.lockOfPlate.SetActive(false);
		}
	}

	public override void OnPointerClick(PointerEventData eventData) {
		// With a main item placed, a click goes to plateManager; otherwise taps count only when
		// auto-serve is on.
		if (this.isMainItemPlaced && this.isClickable) {
			if (PlayerPrefs.GetInt(GameConstants.dosaPlateToturial, 0) == 1) {
				Tutorial.instance.offTutorial();
			}
			this.plateManager.clickedOnPlate(base.gameObject);
		} else if (this.isAutoServeOn) {
			this.increaseDoubleTapCounter();
		}
	}

	public override void placeItem(GameObject item) {
		SoundManager._instance.itemTapSound(1f);
		Tutorial.instance.sendIDForTutorial("A1_1");
		// The plate's own name is added here and scalePlate adds the item's name, so the main item
		// contributes two entries before dosaComboId runs.
		this.orderNames.Add(this.nameOfItem);
		this.isMainItemPlaced = true;
		item.transform.position = this.positionOfItems.position;
		item.transform.GetChild(0).position = this.positionOfItems.position;
		item.GetComponent<Image>().raycastTarget = false;
		item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
		// The stove is freed before the item is reparented onto the plate.
		item.GetComponent<CookingItem>().doFreeStove();
		item.transform.SetParent(this.parentOfItems);
		item.transform.localScale = Vector3.one;
		item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
		this.scalePlate(item);
	}

	private void scalePlate(GameObject itemForName) {
		SoundManager._instance.placePlateSound(1f);
		this.orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
		this.parentOfItems.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.1f).OnComplete(delegate {
			this.parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(delegate {
				this.parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(delegate {
					this.parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(delegate {
						this.parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(delegate {
							this.parentOfItems.DOScale(Vector3.one, 0.02f);
						});
					});
				});
			});
		});
		// The id is recomputed from every name so far, so each extra changes the combo looked up.
		this.idOfProduct = ProductsGame.instance.dosaComboId(this.orderNames);
		this.priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
		this.PRICE_OF_SERVING_ITEM = this.priceOfItems;
		this.serveAutoITem();
	}

    public bool canAdOnAdded()
    {
        // True only while the main item is on the plate, the order is not yet sent, and
        // isAdOn1Added is still false.
        if (!isAdOn1Added && isMainItemPlaced && !isSentToCustomer) return true;

        return false;
    }

    public bool canAd_AdOnOf1()
    {
        // Same conditions, but gated on isAdOn3Added instead.
        if (isMainItemPlaced && !isAdOn3Added && !isSentToCustomer) return true;

        return false;
    }

    public void adAdOn1(GameObject adOn1)
    {
        isAdOn1Added = true;
        commonThings(adOn1);
    }

	public void adAdOn3(GameObject adOn3) {
		this.isAdOn3Added = true;
		this.commonThings(adOn3);
	}

	private void commonThings(GameObject item) {
		SoundManager._instance.itemTapSound(1f);
		item.transform.position = this.positionOfItems.position;
		item.transform.SetParent(this.parentOfItems);
		item.transform.localScale = Vector3.one;
		// Children carrying AdOn1_2 are moved to last sibling so they draw above items added after
		// them.
		for (int i = 0; i < this.parentOfItems.transform.childCount; i++) {
			if (this.parentOfItems.transform.GetChild(i).GetComponent<AdOn1_2>() != null) {
				this.parentOfItems.transform.GetChild(i).SetAsLastSibling();
			}
		}
		this.scalePlate(item);
	}

	public override void increaseDoubleTapCounter() {
		// Example: the first tap sets the counter to 1 and starts a 0.5 s reset. A second tap
		// inside that window reaches 2 and sends the plate to the trash. The tween completion then
		// zeroes the counter.
		this.doubleTap++;
		if (this.doubleTap >= 2) {
			SoundManager._instance.trashSound(1f);
			base.transform.GetComponent<Image>().raycastTarget = false;
			base.transform.DOMove(this.trash.position, 0.3f, false).OnComplete(delegate {
				this.plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				this.onServingAction();
				this.doubleTap = 0;
			});
		}
		this.stopDoubleTapCoroutine();
		// StartCoroutine cannot run on an inactive object, hence the check.
		if (base.transform.gameObject.activeSelf) {
			this.doubleTapCorouitne = base.StartCoroutine(this.startDoubleTapCoroutine());
		}
	}

	public override void stopDoubleTapCoroutine() {
		if (this.doubleTapCorouitne != null) {
			base.StopCoroutine(this.doubleTapCorouitne);
		}
	}

	private IEnumerator startDoubleTapCoroutine() {
		yield return new WaitForSeconds(0.5f);
		this.doubleTap = 0;
		yield break;
	}

	public override void onServingAction() {
		if (this.doubleTapCorouitne != null) {
			this.stopDoubleTapCoroutine();
		}
		this.priceOfItems = 0;
		// The plate is hidden and moved back at once. It reappears and becomes clickable only when
		// the 0.3 s scale tween completes.
		base.transform.gameObject.SetActive(false);
		base.transform.position = this.originalPosition.position;
		this.isAdOn1Added = false;
		this.isAdOn3Added = false;
		this.isMainItemPlaced = false;
		this.orderNames.Clear();
		this.isSentToCustomer = false;
		// Destroy takes effect at the end of the frame, so childCount stays stable while this loop
		// walks forward.
		for (int i = 0; i < this.parentOfItems.childCount; i++) {
			UnityEngine.Object.Destroy(this.parentOfItems.GetChild(i).gameObject);
		}
		base.transform.DOScale(Vector3.one, 0.3f).OnComplete(delegate {
			base.transform.gameObject.SetActive(true);
			base.transform.GetComponent<Image>().raycastTarget = true;
		});
	}

	public override void serveAutoITem() {
		base.serveAutoITem();
	}

	[Header("OTher Variables")]
	public bool isAdOn1Added;
}
