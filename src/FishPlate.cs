/*
 * A fish serving plate that collects a cooked fish and optional add-ons. It keeps a running price,
 * the list of item names and a combo id from ProductsGame.fishComboId. Every addition goes through
 * scalePlate, which bounces the plate, refreshes price and id, and calls serveAutoITem. A tapped
 * full plate goes to plateManager.clickedOnPlate; with auto-serve on, two quick taps bin it
 * instead. onServingAction resets all of this so the plate can be reused.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FishPlate : Plate
{
	[Header("OTher Variables")]
	public bool isAdOn2Added;
	 public Sprite plateImage;
	 public Image defaultPlate;



	public override void upgradeItems()
	{
		// Unlock only: nothing here locks a plate again when the flag is 0.
		if (PlayerPrefs.GetInt(GameConstants.unlockFishPlates + unlockedNumber, 0) == 1)
		{
			isLocked = false;
			transform.parent.gameObject.SetActive(true);
			lockOfPlate.SetActive(false);
		}
	}


	public void changeImageToLongPlate()
	{
		defaultPlate.sprite = plateImage;
		transform.GetChild(0).GetComponent<Image>().sprite = plateImage;
		defaultPlate.SetNativeSize();
		transform.GetChild(0).GetComponent<Image>().SetNativeSize();
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (isMainItemPlaced && isClickable)
		{
			// The tutorial is closed only once the fish-plate tutorial flag is 1.
			if (PlayerPrefs.GetInt(GameConstants.fishPlateToturial, 0) == 1)
			{
				Tutorial.instance.offTutorial();
			}

			plateManager.clickedOnPlate(gameObject);
		}
		else if(isAutoServeOn)
		{
			increaseDoubleTapCounter();
		}
	}

	// Use this for initialization
	void Start()
	{
	}

	public override void placeItem(GameObject meat)
	{
		
		SoundManager._instance.itemTapSound(1);
		Tutorial.instance.sendIDForTutorial("B1");
		// The plate's own name goes in first and scalePlate then adds the fish name, so after one
		// fish orderNames holds two entries: the plate name, then the fish name.
		orderNames.Add(nameOfItem);
		isMainItemPlaced = true;
		meat.transform.position = positionOfItems.position;
			meat.transform.GetChild(0).position = positionOfItems.position;
		// Raycasts are turned off so that taps on the fish reach the plate.
		meat.GetComponent<Image>().raycastTarget = false;
		meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
		// Freeing the stove also stops its burn coroutine, so a plated fish cannot turn burnt
		// later.
		meat.GetComponent<CookingItem>().doFreeStove();
		meat.transform.SetParent(parentOfItems);
		// Index 1 keeps the fish above the first child of parentOfItems.
		meat.transform.SetSiblingIndex(1);
		meat.transform.localScale = Vector3.one;
		meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
		scalePlate(meat);
	}

	/// <summary>
	/// PlateManager.placeSausageBun calls this on a FishPlate. Plate.placeBun only puts the bun under
	/// the items and adds its name, so the price and id are brought up to date here.
	/// </summary>
	public new void placeBun(GameObject buns)
	{
		base.placeBun(buns);
		priceOfItems += buns.GetComponent<TappingItems>().priceOfItem;
		PRICE_OF_SERVING_ITEM = priceOfItems;
		idOfProduct = ProductsGame.instance.fishComboId(orderNames);
		serveAutoITem();
	}

	void scalePlate(GameObject itemForName)
	{
		SoundManager._instance.placePlateSound(1);
		orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
		// Six chained scale steps last 0.1+0.1+0.05+0.05+0.02+0.02 = 0.34 s. The price and id
		// below update at once, not after the bounce.
		parentOfItems.DOScale(new Vector3(1.3f,1.3f,1f), 0.1f).OnComplete(() =>
		{
			parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(() =>
			{
			parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(() =>
			{
				parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(() =>
				{
					parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(() =>
					{
						parentOfItems.DOScale(Vector3.one, 0.02f);
					});
				});
			});
		});
		});

		priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
		PRICE_OF_SERVING_ITEM = priceOfItems;
		// The id is rebuilt from the whole name list each time, so it reflects every add-on.
		idOfProduct = ProductsGame.instance.fishComboId(orderNames);
		serveAutoITem();

	}

	/// <summary>
	/// True only while the main item is on, add-on 2 is not yet on, and the plate has not been
	/// sent.
	/// </summary>
	public bool canAdOnAdded()
	{
		if ( !isAdOn2Added && isMainItemPlaced && !isSentToCustomer)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// False until the main item is on, and false again once add-on 3 is on or the plate has been
	/// sent.
	/// </summary>
	public bool canAd_AdOnOf2()
	{
		if (!isMainItemPlaced || isAdOn3Added || isSentToCustomer)
		{
			return false;
		}

		return true;
	}

	

	public void adAdOn2(GameObject adOn2)
	{
		isAdOn2Added = true;
		commonThings(adOn2);
	}

	public void adAdOn3(GameObject adOn3)
	{
		isAdOn3Added = true;
		commonThings(adOn3);
	}

	void commonThings(GameObject item)
	{
		SoundManager._instance.itemTapSound(1);
		item.transform.position = positionOfItems.position;
		item.transform.SetParent(parentOfItems);
		// Each AdOn2 child is made the first sibling, so it draws behind the other items on the
		// plate.
		for (int i = 0; i < parentOfItems.transform.childCount; i++)
		{
			if (parentOfItems.transform.GetChild(i).GetComponent<AdOn2>() != null)
			{
				parentOfItems.transform.GetChild(i).SetAsFirstSibling();
			}
		}
		item.transform.localScale = Vector3.one;
		scalePlate(item);
	}

	public override void increaseDoubleTapCounter()
	{
		// Two taps inside the 0.5 s window bin the plate. Taps at 0 s and 0.4 s reach 2, while a
		// second tap at 0.6 s comes after the reset and counts as 1.
		doubleTap += 1;
		if (doubleTap >= 2)
		{
			
		SoundManager._instance.trashSound(1);
			// Blocks further taps while the plate flies to the bin.
			transform.GetComponent<Image>().raycastTarget = false;
			transform.DOMove(trash.position, 0.3f).OnComplete(() =>
			{
				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				onServingAction();
				doubleTap = 0;
			});
		}
		// Each tap restarts the reset timer. It is started only while the object is active,
		// because a coroutine cannot start on an inactive object.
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

	public override void onServingAction()
	{
		if (doubleTapCorouitne != null)
		{
			stopDoubleTapCoroutine();
		}
		priceOfItems = 0;
			gameObject.SetActive(false);
		transform.position = originalPosition.position;
		isAdOn2Added = false;
		isAdOn3Added = false;
		isMainItemPlaced = false;
		isSentToCustomer = false;
		orderNames.Clear();
		// Destroy takes effect at the end of the frame, so childCount stays the same during this
		// loop and every child is reached.
		for (int i = 0; i < parentOfItems.childCount; i++)
		{
			Destroy(parentOfItems.GetChild(i).gameObject);
		}

		// The 0.3 s tween acts as a delay before the plate shows again and accepts taps.
		transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
		{
			gameObject.SetActive(true);
			transform.GetComponent<Image>().raycastTarget = true;
		});
	}

	public override void doFreePlates()
	{
		// Local state is reset before the base class frees the plate.
		onServingAction();
		base.doFreePlates();
	}

	public override void serveAutoITem()
	{
		
		base.serveAutoITem();
	}
}
