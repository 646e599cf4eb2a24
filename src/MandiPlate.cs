/*
 * Builds a mandi order on a plate. Rice, meat and add-ons are parented under parentOfItems, and
 * each placement adds the item's name and price and recomputes the combo id. The canAd methods
 * gate add-ons on the placed flags. A tap serves the plate through plateManager once rice and meat
 * are both on it, and two quick taps with auto serve on send it to the bin. onServingAction clears
 * every flag and child so the plate can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MandiPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added = false;

    /// <summary>
    /// These placement flags are read by the canAd methods and OnPointerClick, and all of them are
    /// cleared in onServingAction.
    /// </summary>
    public bool isKababPlaced = false;
    public bool isRicePlaced = false;
    public bool isMeatPlaced = false;


    /// <summary>
    /// adAdOn2 sets this together with isAdOn2Added, so one add-on blocks both
    /// canAd_AdOnOf4_ofMandi and canAd_AdOnOf3_ofMandi.
    /// </summary>
    public bool isMandiSaledPlaced = false;

    public override void upgradeItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockMandiPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // placeItem sets isMainItemPlaced for rice, so serving needs both rice and meat. A tap on
        // an incomplete plate only counts toward the bin gesture when auto serve is on.
        if (isMainItemPlaced == true && isClickable == true && isMeatPlaced == true)
        {
            if (PlayerPrefs.GetInt(GameConstants.mandiPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(this.gameObject);
        }
        else
        {
            if (isAutoServeOn)
            {
                increaseDoubleTapCounter();
                return;
            }
        }
    }

    void Start()
    {

    }

    public override void placeItem(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        item.GetComponent<CookingItem>().doFreeStove();
        // Tags decide what the item is. An item with neither tag is still placed and priced, but
        // it sets no flag.
        if (item.tag == "mandiMeat")
        {
            item.GetComponent<CookingItem>().doFreeStove();
            Tutorial.instance.sendIDForTutorial("B1_3");
            isMeatPlaced = true;
        }
        if (item.tag == "mandiRice")
        {
            isMainItemPlaced = true;
            Tutorial.instance.sendIDForTutorial("B1_3");

            isRicePlaced = true;
        }

        item.transform.position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        // The child image takes the plate sprite chosen by the item's upgradeItem. SetNativeSize
        // then resizes it to that sprite after the parent scale is reset to one.
        item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;


        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        scalePlate(item);
    }




    /// <summary>
    /// Unlike placeItem, here meat sets isMainItemPlaced while rice only sets isRicePlaced, and
    /// isMeatPlaced is left unchanged; this changes what OnPointerClick and the auto serve check
    /// see.
    /// </summary>
    public void placeKabab(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        if (item.tag == "mandiRice")
        {
            Tutorial.instance.sendIDForTutorial("B1_3");
            isRicePlaced = true;
        }
        if (item.tag == "mandiMeat")
        {
            isMainItemPlaced = true;
            Tutorial.instance.sendIDForTutorial("B1_3");
            // For meat, the first child of its current parent is hidden by setting its alpha to 0,
            // before the item is moved off that parent.
            item.transform.parent.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        item.transform.position = positionOfItems.position;
        item.transform.GetChild(0).position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.GetComponent<CookingItem>().doFreeStove();
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        scalePlate(item);
    }

    void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(1);
        // Every placement, add-ons included, appends a name, so orderNames holds one entry per
        // item in placement order. Each item needs a TappingItems component.
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // Children are reordered for drawing: AdOn2_3 moves to the end so it draws on top, while
        // Kabab and AdOn4_3 move to index 1, just above the first child.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn2_3>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsLastSibling();
            }

            if (parentOfItems.transform.GetChild(i).GetComponent<Kabab>() != null)
            {
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            }

            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn4_3>() != null)
            {
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            }
        }

        // This squash-and-stretch bounce chains six tweens for 0.34 s in total (0.1 + 0.1 + 0.05 +
        // 0.05 + 0.02 + 0.02).
        parentOfItems.DOScale(new Vector3(1.3f, 0.8f, 1), 0.1f).OnComplete(() =>
        {
            parentOfItems.DOScale(new Vector3(1, 1, 1), 0.1f).OnComplete(() =>
            {
                parentOfItems.DOScale(new Vector3(1, 1.2f, 1), 0.05f).OnComplete(() =>
                {
                    parentOfItems.DOScale(new Vector3(1, 1.0f, 1), 0.05f).OnComplete(() =>
                    {
                        parentOfItems.DOScale(new Vector3(1, 1.1f, 1), 0.02f).OnComplete(() =>
                        {
                            parentOfItems.DOScale(Vector3.one, 0.02f);
                        });
                    });
                });
            });
        });

        // The combo id is recomputed from the whole name list each time, so it reflects every item
        // placed so far.
        idOfProduct = ProductsGame.instance.mandiComboId(orderNames);

        // Prices accumulate. With illustrative prices, rice at 5 and then meat at 8 gives 13,
        // which becomes the serving price.
        priceOfItems = priceOfItems + itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;


        // Once meat is on the plate, every later placement also tries to auto serve.
        if (isMeatPlaced)
            serveAutoITem();
    }


    public bool canAdOnAdded()
    {
        // A regular add-on needs the main item and kabab placed, no earlier regular add-on, and a
        // plate not yet sent.
        if (isAdOn2Added == true || isMainItemPlaced == false || isKababPlaced == false || isSentToCustomer == true)
        {
            return false;
        }
        return true;
    }


    public bool canAd_AdOnOf3()
    {
        if (isMainItemPlaced == false || isAdOn3Added == true || isKababPlaced == false || isSentToCustomer == true)
        {
            return false;
        }
        return true;
    }


    public bool canAd_AdOnOf4_ofMandi()
    {
        // Unlike the other checks, this one ignores isSentToCustomer. It reads isAdOn2Added, which
        // adAdOn2 sets.
        if (isMainItemPlaced == false || isMeatPlaced == false || isAdOn2Added == true)
        {
            return false;
        }
        return true;
    }


    public bool canAd_AdOnOf3_ofMandi()
    {
        if (isMainItemPlaced == false || isMandiSaledPlaced == true || isSentToCustomer == true)
        {
            return false;
        }
        return true;
    }
    public void adAdOn2(GameObject adOn2)
    {
        isAdOn2Added = true;
        isMandiSaledPlaced = true;
        commonThings(adOn2);
    }

    public void adAdOn3(GameObject adOn3)
    {
        isAdOn3Added = true;
        commonThings(adOn3);

    }

    /// <summary>
    /// Add-ons keep their own sprite and raycast setting. Only position, parent and scale change
    /// before scalePlate records the name and price.
    /// </summary>
    void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    public override void increaseDoubleTapCounter()
    {
        // Each tap restarts a 0.5 s window. A tap at 0 s and another at 0.3 s reach 2 and bin the
        // plate, while a second tap at 0.6 s finds the counter already reset to 0.
        doubleTap = doubleTap + 1;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(1);
            // Raycasts are turned off so the plate cannot be tapped while it moves to the bin.
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                onServingAction();
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                doubleTap = 0;
            });
        }
        stopDoubleTapCoroutine();
        // A coroutine cannot start on an inactive object, so the reset window only starts while
        // the plate is active.
        if (gameObject.activeSelf == true)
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
        isMandiSaledPlaced = false;
        isMainItemPlaced = false;
        isKababPlaced = false;
        isSentToCustomer = false;
        isMeatPlaced = false;
        isRicePlaced = false;
        orderNames.Clear();
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // walks it.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }

        // The plate is hidden, moved back and emptied. After the 0.3 s scale tween it is shown
        // again and accepts taps.
        transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void serveAutoITem()
    {
        base.serveAutoITem();
    }

    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
}
