/*
 * Manages a serving plate that receives a cooked item and add-ons. It keeps a list of order names
 * from which a combo id and a running price are recomputed after each addition. placeItem, adAdOn1
 * and adAdOn3 all end in scalePlate, which bounces the plate, updates idOfProduct and
 * PRICE_OF_SERVING_ITEM and calls serveAutoITem. A tap on a filled plate goes to plateManager.
 * With auto serve on, other taps count toward a double tap that bins the plate. onServingAction
 * clears all per-order state.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShashlikPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn1Added = false;

    void Start()
    {
        
    }

    public override void upgradeItems()
    {
        // Each plate has its own unlock key made from unlockedNumber. A plate without the flag
        // keeps its current locked state.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates+unlockedNumber, 0) == 1) {
            isLocked = false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.shashlikPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(gameObject);
            return;
        }
        if (isAutoServeOn)
        {
            increaseDoubleTapCounter();
        }
    }
    public override void placeItem(GameObject meat)
    {
        SoundManager._instance.itemTapSound(1f);
        Tutorial.instance.sendIDForTutorial("A1_0");
        // The plate's own nameOfItem is added here, and scalePlate adds the placed item's name as
        // well. The combo id is computed from the full list.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        meat.transform.position = positionOfItems.position;
        // The child image is the plated look of the item and gets plateCookingItemImage.
        // doFreeStove is called on the item before it is reparented onto the plate.
        meat.transform.GetChild(0).position = positionOfItems.position;
        meat.GetComponent<Image>().raycastTarget = false;
        meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
        meat.GetComponent<CookingItem>().doFreeStove();
        meat.transform.SetParent(parentOfItems);
        meat.transform.localScale = new Vector3(1f, 1f, 1f);
        meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(meat);
    }

    void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(1);
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // The bounce steps run 1.3, 1.2 and then 1.1 with shorter steps each time, adding up to
        // 0.1+0.1+0.05+0.05+0.02+0.02 = 0.34 s.
        parentOfItems.DOScale(new Vector3(1.3f,1.3f,1f),0.1f).OnComplete(()=>{
            parentOfItems.DOScale(new Vector3(1f,1f,1f),0.1f).OnComplete(()=>{
                parentOfItems.DOScale(new Vector3(1f,1.2f,1f),0.05f).OnComplete(()=>{
                    parentOfItems.DOScale(new Vector3(1f,1f,1f),0.05f).OnComplete(()=>{
                        parentOfItems.DOScale(new Vector3(1f,1.1f,1f),0.02f).OnComplete(()=>{
                            parentOfItems.DOScale(Vector3.one,0.02f);
                        });
                    });
                });
            });
        });
        // The id and price update at once, not after the bounce. For example, a main item priced
        // 10 plus an add-on priced 3 gives priceOfItems 13, which is copied to
        // PRICE_OF_SERVING_ITEM.
        idOfProduct = ProductsGame.instance.shashlikComboId(orderNames);
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoITem();
    }
    public bool canAdOnAdded()
    {
        // Only one first add-on is allowed, and only while a main item is on a plate not yet sent.
        if (isAdOn1Added || !isMainItemPlaced || isSentToCustomer)
        {
            return false;
        }
        return true;
    }
    public bool canAd_AdOnOf1()
    {
        // Returns false when isAdOn3Added is set, when no main item is placed, or when the plate
        // has been sent.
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
        // UI images draw in sibling order, so moving AdOn3_1 children to the first slot draws them
        // beneath the other items on the plate.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn3_1>() != null) {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
            }
        }
        scalePlate(item);
    }
    public override void increaseDoubleTapCounter()
    {
        // A tap at 0 s and another at 0.3 s reach 2 and bin the plate. A tap at 0.6 s instead
        // comes after the 0.5 s reset, so the count starts again at 1.
        doubleTap++;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(1);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position,0.3f).OnComplete(()=>{
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                onServingAction();
                doubleTap = 0;
            });
        }
        stopDoubleTapCoroutine();
        // Each tap restarts the 0.5 s reset window. The coroutine is only started while the object
        // is active, since Unity cannot start a coroutine on an inactive GameObject.
        if(transform.gameObject.activeSelf)
            doubleTapCorouitne = StartCoroutine(startDoubleTapCoroutine());
    }
    public override void stopDoubleTapCoroutine()
    {
        if(doubleTapCorouitne != null)
            StopCoroutine(doubleTapCorouitne);
    }
    IEnumerator startDoubleTapCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        doubleTap = 0;
    }
    public override void onServingAction()
    {
        if(doubleTapCorouitne != null)
            stopDoubleTapCoroutine();
        priceOfItems = 0;
        transform.gameObject.SetActive(false);
        transform.position = originalPosition.position;
        isAdOn1Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        orderNames.Clear();
        isSentToCustomer = false;
        // Destroy takes effect at the end of the frame, so childCount and the indices stay stable
        // during this loop and every child is removed.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        // The plate is hidden and returned to originalPosition, then shown again and made tappable
        // after the 0.3 s tween. This restores the raycastTarget that the trash path turned off.
        transform.DOScale(Vector3.one,0.3f).OnComplete(()=>{
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }
    public override void serveAutoITem()
    {
        base.serveAutoITem();
    }
}
