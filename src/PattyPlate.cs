using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Burger plate: a cooked patty, then its bun, tomato (add-on 1) and ketchup (add-on 3); it can be
/// binned by double tap when auto-serve is on.
/// </summary>
public class PattyPlate : Plate
{
	[Header("OTher Variables")]
	public bool isAdOn1Added;

	public override void upgradeItems()
	{
		// PlatesUpgrade saves one flag per bought plate, keyed by the plate's unlockedNumber.
		if (PlayerPrefs.GetInt(GameConstants.unlockPlates + unlockedNumber, 0) == 1)
		{
			isLocked = false;
			transform.parent.gameObject.SetActive(true);
			lockOfPlate.SetActive(false);
		}
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (isMainItemPlaced && isClickable)
		{
			plateManager.clickedOnPlate(gameObject);
		}
		else if (isAutoServeOn)
		{
			increaseDoubleTapCounter();
		}
	}

	public override void placeItem(GameObject meat)
	{
		SoundManager._instance.itemTapSound(1f);
		// As on the other plates, the plate's name goes first and the patty's follows in scalePlate.
		orderNames.Add(nameOfItem);
		isMainItemPlaced = true;
		meat.transform.position = positionOfItems.position;
		meat.transform.GetChild(0).position = positionOfItems.position;
		meat.GetComponent<Image>().raycastTarget = false;
		meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
		meat.GetComponent<CookingItem>().doFreeStove();
		meat.transform.SetParent(parentOfItems);
		meat.transform.localScale = Vector3.one;
		meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
		scalePlate(meat);
	}

	/// <summary>
	/// PlateManager.placePattyBun calls this on a PattyPlate. Plate.placeBun only puts the bun under
	/// the items and adds its name, so the id and price are brought up to date here.
	/// </summary>
	public new void placeBun(GameObject buns)
	{
		base.placeBun(buns);
		commonThingsOfOrder(buns);
	}

	void scalePlate(GameObject itemForName)
	{
		SoundManager._instance.placePlateSound(1);
		orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
		parentOfItems.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.1f).OnComplete(() =>
		{
			parentOfItems.DOScale(Vector3.one, 0.1f);
		});
		commonThingsOfOrder(itemForName);
	}

	/// <summary>
	/// The combo id is recomputed from the whole orderNames list, and the price grows with each item
	/// until onServingAction resets it.
	/// </summary>
	void commonThingsOfOrder(GameObject item)
	{
		idOfProduct = ProductsGame.instance.pattyComboId(orderNames);
		priceOfItems += item.GetComponent<TappingItems>().priceOfItem;
		PRICE_OF_SERVING_ITEM = priceOfItems;
		serveAutoITem();
	}

	public bool canAdOnAdded()
	{
		if (isAdOn1Added || !isMainItemPlaced || isSentToCustomer)
		{
			return false;
		}
		return true;
	}

	public bool canAd_AdOnOf1()
	{
		if (!isMainItemPlaced || isAdOn3Added || isSentToCustomer)
		{
			return false;
		}
		return true;
	}

	public void adAdOn1(GameObject adOn1)
	{
		isAdOn1Added = true;
		commonThings(adOn1);
	}

	public void adAdOn3(GameObject adOn3)
	{
		isAdOn3Added = true;
		commonThings(adOn3);
	}

	void commonThings(GameObject item)
	{
		SoundManager._instance.itemTapSound(1f);
		item.transform.position = positionOfItems.position;
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		scalePlate(item);
	}

	public override void increaseDoubleTapCounter()
	{
		// Two taps within 0.5 s send the plate to the bin.
		doubleTap++;
		if (doubleTap >= 2)
		{
			SoundManager._instance.trashSound(1);
			transform.GetComponent<Image>().raycastTarget = false;
			transform.DOMove(trash.position, 0.3f).OnComplete(() =>
			{
				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				onServingAction();
				doubleTap = 0;
			});
		}
		stopDoubleTapCoroutine();
		if (gameObject.activeSelf)
		{
			doubleTapCorouitne = StartCoroutine(startDoubleTapCoroutine());
		}
	}

	public override void stopDoubleTapCoroutine()
	{
		if (doubleTapCorouitne != null)
		{
			StopCoroutine(doubleTapCorouitne);
		}
	}

	IEnumerator startDoubleTapCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		doubleTap = 0;
	}

	/// <summary>
	/// Empties the plate and shows it again at its place after 0.3 seconds.
	/// </summary>
	public override void onServingAction()
	{
		stopDoubleTapCoroutine();
		priceOfItems = 0;
		gameObject.SetActive(false);
		transform.position = originalPosition.position;
		isAdOn1Added = false;
		isAdOn3Added = false;
		isMainItemPlaced = false;
		isSentToCustomer = false;
		orderNames.Clear();
		for (int i = 0; i < parentOfItems.childCount; i++)
		{
			Destroy(parentOfItems.GetChild(i).gameObject);
		}
		transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
		{
			gameObject.SetActive(true);
			transform.GetComponent<Image>().raycastTarget = true;
		});
	}

	public override void doFreePlates()
	{
		onServingAction();
		base.doFreePlates();
	}
}
