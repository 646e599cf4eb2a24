/*
 * Runs one plate for a main item and its add-ons: placing an item or add-on parents it under
 * parentOfItems, plays a squash bounce, adds its price and name, and looks up a product id from
 * the collected names. A tap on a filled plate passes it to plateManager; with auto serve on, two
 * taps on an empty plate within half a second send it to the trash. onServingAction clears
 * everything and brings the plate back to its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

[System.Serializable]
public class JalaibiPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn1Added;
    // Use this for initialization
    void Start()
    {

    }

    public override void upgradeItems()
    {
        // The plate and its parent are shown only when this plate's unlock key is 1; otherwise
        // they stay as they are.
        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiPlates + unlockedNumber, 0) == 1)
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
            // GetInt without a default returns 0 when the key is missing.
            if (PlayerPrefs.GetInt(GameConstants.jalaibiToturial) == 1)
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
            }
        }
    }
    public override void placeItem(GameObject item)
    {
        SoundManager._instance.itemTapSound(1f);
        Tutorial.instance.sendIDForTutorial("A1_2");
        // Because scalePlate adds the item's own name as well, a main item adds two entries to
        // orderNames and each add-on adds one.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        item.transform.position = positionOfItems.position;
        item.transform.GetChild(0).position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.GetComponent<Image>().SetNativeSize();
        item.transform.SetParent(parentOfItems);
        // Sibling index 1 places the item right after the first child of parentOfItems in draw
        // order.
        item.transform.SetSiblingIndex(1);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

       
        scalePlate(item);
    }

    void scalePlate(GameObject itemForName)
    {
      
        SoundManager._instance.placePlateSound(1f);
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // Squash and stretch: 1.3 by 0.8, back to 1, y to 1.2, back, y to 1.1, back, about 0.34
        // seconds in all. The price and id below update at once, without waiting for it.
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
        // Prices add up per item: a main item at 10 and an add-on at 5 give 15.
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        idOfProduct = ProductsGame.instance.jalaibiComboId(orderNames);
        serveAutoITem();
    }

    IEnumerator serveAutoPowerUpWait()
    {
        yield return new WaitForSeconds(1.0f);
        plateManager.clickedOnPlate(this.gameObject);
    }

    /// <summary>
    /// Add-on 1 is allowed once per plate, and only onto a main item that is still on the plate.
    /// </summary>
    public bool canAdOnAdded()
    {
        if(isAdOn1Added || !isMainItemPlaced || isSentToCustomer)
        {
            return false;
        }
        return true;
    }
    public bool canAd_AdOnOf3()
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
        
        // Any AdOn3 child is moved to the end so it draws over the other items, including the one
        // just added.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if(parentOfItems.transform.GetChild(i).GetComponent<AdOn3>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsLastSibling();
            }
        }
        scalePlate(item);
    }

    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }

   public override void increaseDoubleTapCounter()
    {
        // Two taps within 0.5 seconds bin the plate: a tap at 0.0 gives 1 and a reset at 0.5; a
        // tap at 0.3 gives 2 and starts the move to trash. A tap after 0.5 starts again from 1.
        doubleTap++;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(1f);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                onServingAction();
                doubleTap = 0;

            });
          

        }

        // Each tap restarts the half-second reset, so the window counts from the latest tap.
        stopDoubleTapCoroutine();

        if (transform.gameObject.activeSelf)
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
        if(doubleTapCorouitne != null)
        {
            stopDoubleTapCoroutine();
        }
        priceOfItems = 0;
        // The plate is hidden and reset while its children are destroyed; Destroy takes effect at
        // the end of the frame, so the index loop still visits every child.
        transform.gameObject.SetActive(false);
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
        // The plate is shown again and takes taps only after this 0.3-second tween completes.
        transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void doFreePlates()
    {
        onServingAction();
        base.doFreePlates();
    }

    public override void serveAutoITem()
    {
        base.serveAutoITem();
    }
}
