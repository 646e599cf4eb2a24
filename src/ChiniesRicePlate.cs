/*
 * A rice plate takes a main rice item and up to two add-ons. It records their names, rebuilds the
 * combo id and adds up the serving price on each addition. A click hands the filled plate to the
 * plate manager. With auto-serve on, a double tap on an empty plate throws it to the trash.
 * onServingAction clears all plate state and destroys the placed items, so the plate can be
 * reused. The add-on checks must be called before adAdOn2 or adAdOn3, because those methods do not
 * check anything themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections;

public class ChiniesRicePlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;


    public override void upgradeItems()
    {
        // The key is the prefix plus unlockedNumber. There is no else branch, so this method only
        // ever unlocks a plate and never locks one.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2PlateRice + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            this.transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {

        // Only a plate that holds its main item and is clickable goes to the manager. Any other
        // tap only counts toward a double tap, and only while auto-serve is on.
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.ricePlateToturial) == 1)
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

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Moves the item and its child sprite onto the plate, swaps the child to the plate image and
    /// frees the stove. It turns off the item's raycast so it can't be tapped again. placeItem adds
    /// the plate's own nameOfItem, and scalePlate then adds the item's name, so one main item gives
    /// orderNames two entries.
    /// </summary>
    public override void placeItem(GameObject meat)
    {
        SoundManager._instance.itemTapSound(1);
        Tutorial.instance.sendIDForTutorial("B1_0");
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        meat.transform.position = positionOfItems.position;
        meat.transform.GetChild(0).transform.position = positionOfItems.position;
        meat.GetComponent<Image>().raycastTarget = false;
        meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
        meat.GetComponent<CookingItem>().doFreeStove();
        meat.transform.SetParent(parentOfItems);
        meat.transform.localScale = Vector3.one;
        meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

        scalePlate(meat);
    }

    void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(1);

        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // This is a squash-and-stretch chain lasting 0.1+0.1+0.05+0.05+0.02+0.02 = 0.34 s. The
        // tweens run on their own, so the id, price and auto-serve lines below run at once, before
        // the animation ends.
        parentOfItems.DOScale(new Vector3(1.3f, 0.8f, 1), 0.1f).OnComplete(() =>
        {
            parentOfItems.DOScale(new Vector3(1f, 1f, 1), 0.1f).OnComplete(() =>
            {
                parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(() =>
                {
                    parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(() =>
                    {
                        parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(() =>
                        {
                            parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.02f);
                        });
                    });
                });
            });
        });
        // The combo id is computed again from the whole name list each time. The price adds up:
        // for example, a main item at 10 plus an add-on at 5 gives 15, and that total is copied to
        // the serving price.
        idOfProduct = ProductsGame.instance.chiniesRiceComboId(orderNames);
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoITem();
    }

    /// <summary>
    /// Returns true only while the main item is on the plate, the plate hasn't been sent, and
    /// add-on 2 isn't there yet. This stops the same add-on from being added twice.
    /// </summary>
    public bool canAdOnAdded()
    {
        if (isAdOn2Added)
        {
            return false;
        }
        else
        {
            if (isMainItemPlaced && !isSentToCustomer)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
    /// <summary>
    /// Uses the same rule as above, but for add-on 3 and its isAdOn3Added flag.
    /// </summary>
    public bool canAd_AdOnOf2()
    {
        if (!isMainItemPlaced || isAdOn3Added || isSentToCustomer)
        {
            return false;
        }
        else
        {
            return true;
        }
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

    /// <summary>
    /// Shared placing step for add-ons. Each ChiniesRice child is moved to the first sibling slot.
    /// UI draws earlier siblings first, so the rice ends up behind the add-ons.
    /// </summary>
    void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        item.transform.position = this.positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<ChiniesRice>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
            }

        }
        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    /// <summary>
    /// Each tap raises the counter and restarts a 0.5 s reset timer. A second tap within that
    /// window sends the plate to the trash over 0.3 s and then resets it. The timer only starts
    /// while the object is active, because StartCoroutine fails on an inactive object.
    /// </summary>
    public override void increaseDoubleTapCounter()
    {
        doubleTap++;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(1);
            GetComponent<Image>().raycastTarget = false;
            this.transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                onServingAction();
                doubleTap = 0;
            });
            plateManager.checkForBunusLevelFail();
        }

        stopDoubleTapCoroutine();
        if (this.gameObject.activeSelf)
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
    /// Sets the price to zero, hides the plate, moves it back to its place, and clears the add-on
    /// flags, the names and the sent flag so the next order starts clean.
    /// </summary>
    public override void onServingAction()
    {
        if (doubleTapCorouitne != null)
        {
            stopDoubleTapCoroutine();
        }


        priceOfItems = 0;
        this.gameObject.SetActive(false);
        this.transform.position = originalPosition.position;

        isAdOn2Added = false;
        isAdOn3Added = false;

        isMainItemPlaced = false;
        orderNames.Clear();
        isSentToCustomer = false;
        // Destroy only takes effect at the end of the frame, so childCount stays the same during
        // the loop and every child is reached.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }

        // The 0.3 s scale tween to one works as a delay. Only when it finishes is the plate shown
        // again and made tappable.
        this.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            this.transform.gameObject.SetActive(true);
            this.transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void serveAutoITem()
    {
        base.serveAutoITem();
    }

}
