/*
 * A plate that builds a pratha combo: the main pratha goes on through placeItem and the kabab
 * through placeKabab. The two add-ons go on through adAdOn2 and adAdOn3, gated by canAdOnAdded and
 * canAd_AdOnOf3, which need both main and kabab placed. Every addition goes through scalePlate,
 * which records the name, reorders children, plays a squash animation, recomputes the product id
 * and running price, and tries auto-serve. Tapping a filled plate hands it to plateManager; with
 * auto-serve on, two quick taps on an unfilled plate send it to the bin. onServingAction resets
 * all state so the same plate is reused.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PrathaPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;
    public bool isKababPlaced;
    public override void upgradeItems()
    {
        // The parent object is activated as well, so the plate shows even if its parent was
        // inactive.
        if (PlayerPrefs.GetInt(GameConstants.unlockPrathaPlate + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            this.transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only a plate holding its main item can be served; otherwise a tap counts only as a
        // double-tap step, and only with auto-serve on.
        if (isMainItemPlaced && isClickable)
        {
                if(PlayerPrefs.GetInt(GameConstants.prathaPlateToturial,0) == 1){
                        Tutorial.instance.offTutorial();
                }
                plateManager.clickedOnPlate(this.gameObject);
        }
        else if(isAutoServeOn == true)
        {
            increaseDoubleTapCounter();
        }

    }
    void Start()
    {
        
    }
    public override void placeItem(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        Tutorial.instance.sendIDForTutorial("B1_2");
        item.GetComponent<CookingItem>().doFreeStove();
        // orderNames gets this plate's nameOfItem here and the item's own name in scalePlate;
        // prathaComboId is computed from that whole list.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        item.transform.position = positionOfItems.position;
        // With raycast off, the placed item no longer catches taps meant for the plate.
        item.GetComponent<Image>().raycastTarget = false;
        // The child image switches to the item's plate sprite before being resized to native size.
        item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
           
         item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(item);

    
    }
    public void placeKabab(GameObject item)
    {
        SoundManager._instance.itemTapSound(1);
        Tutorial.instance.sendIDForTutorial("B1_2");
        isKababPlaced = true;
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
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // AdOn2_3 children move to the end so they are drawn on top; Kabab and AdOn4_3 move to
        // index 1, just above the bottom child.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn2_3>() != null)
                parentOfItems.transform.GetChild(i).SetAsLastSibling();
            if (parentOfItems.transform.GetChild(i).GetComponent<Kabab>() != null)
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            if(parentOfItems.transform.GetChild(i).GetComponent<AdOn4_3>() != null){
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            }

        }
        // A squash-and-stretch chain: 0.1+0.1+0.05+0.05+0.02+0.02 = 0.34 s in total, ending at
        // scale one.
        parentOfItems.DOScale(new Vector3(1.3f, 0.8f, 1f), 0.1f).OnComplete(()=>{
        parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(()=>{
          parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(()=>{
               parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(()=>{
                parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(()=>{
                    parentOfItems.DOScale(Vector3.one, 0.02f);
                });
               });
            });
        });
        });
        
        // The id comes from the full name list, while the price adds up; a pratha at 30 then a
        // kabab at 20 gives 50. That total becomes PRICE_OF_SERVING_ITEM before auto-serve is
        // tried.
        idOfProduct = ProductsGame.instance.prathaComboId(orderNames);
        priceOfItems = priceOfItems + itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoITem();
    }
    /// <summary>
    /// Add-on 2 can go on only once, only after main and kabab, and never once the plate is sent to
    /// a customer.
    /// </summary>
    public bool canAdOnAdded()
    {
        if (isAdOn2Added == true || isMainItemPlaced == false || isKababPlaced == false || isSentToCustomer == true)
            return false;
        else
            return true;
    }
    public bool canAd_AdOnOf3()
    {
        // Add-on 3 follows the same rules, using its own isAdOn3Added flag.
        if (isMainItemPlaced == false || isAdOn3Added == true || isKababPlaced == false || isSentToCustomer == true)
            return false;
        else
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
    /// <summary>
    /// Add-ons are only placed, parented and scaled to one; unlike main items, their raycast and
    /// sprite are left as they are.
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
        // The second tap within the window flies the plate to the trash, then resets it and
        // reports the bin status to plateManager.
        doubleTap = doubleTap + 1;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(1);
            this.transform.GetComponent<Image>().raycastTarget = false;
            this.transform.DOMove(trash.position,0.3f).OnComplete(() =>
            {
                onServingAction();
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                doubleTap = 0;
            });

        }
        // Each tap restarts the 0.5 s window that clears the counter; StartCoroutine runs only
        // while the object is active.
        stopDoubleTapCoroutine();
        if(this.gameObject.activeSelf)
        doubleTapCorouitne = StartCoroutine(startDoubleTapCoroutine());
    }
    public override void stopDoubleTapCoroutine(){
        if(doubleTapCorouitne != null){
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
        // Price, flags and names are cleared so the next order starts empty, and the plate is
        // hidden and moved back to originalPosition.
        priceOfItems = 0;
        this.gameObject.SetActive(false);
        this.transform.position = originalPosition.position;
        isAdOn2Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        isKababPlaced = false;
        isSentToCustomer = false;
        orderNames.Clear();
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during this
            // loop and every child is reached.
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        // The 0.3 s tween works as a delay: when it ends the plate shows again and takes taps,
        // undoing the raycast-off set during the trash flight.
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
    public override void autoServePowerUpisActive(){
         base.autoServePowerUpisActive();
     }
}
