/*
 * Builds one shawarma order on a plate. Bread marks the main item, meat completes it, and add-ons
 * go on once bread is present. Each placement records the item's name, adds its price and looks up
 * the combo id from the names. A placement made after the meat is down triggers the auto-serve.
 * Double taps send the plate to the trash, and onServingAction resets every flag and destroys the
 * placed items so the plate can be used again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShawarmaPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn1Added;
    public bool isBreadPlaced, isMeatPlaced;
 
    // Start is called before the first frame update
    void Start()
    {
        
    }
    #region UpgradeItems
    public override void upgradeItems()
    {
        // The key is the plate constant plus unlockedNumber, one flag per plate slot; unlocking
        // also shows the parent object.
        if(PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlates+unlockedNumber,0)==1)
        {
            isLocked=false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }
    #endregion
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Serving needs bread, meat and a clickable plate. Otherwise taps count toward a trash
        // double tap, but only while auto-serve is on.
        if (isMainItemPlaced && isClickable && isMeatPlaced)
        {
            if(PlayerPrefs.GetInt(GameConstants.shawarmaBreadToturial,0)==1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(this.gameObject);
        }else{
            if(isAutoServeOn)
            {
                increaseDoubleTapCounter();
            }
        }
    }
    #region placeItems and setPositionOfitems, serving plates
    public override void placeItem(GameObject item)
    {
     
SoundManager._instance.itemTapSound(1);
        if (item.tag == "shawarmaBread")
        {
            item.GetComponent<CookingItem>().doFreeStove();
            Tutorial.instance.sendIDForTutorial("A1_3");
            isMainItemPlaced = true;
            isBreadPlaced = true;
        }
        if (item.tag == "shawarmaMeat")
        {
            item.GetComponent<CookingItem>().doFreeStove();
            isMeatPlaced = true;
            Tutorial.instance.sendIDForTutorial("A1_3");
            // Runs before reparenting, so it makes the first child of the meat's old parent
            // transparent.
            item.transform.parent.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        item.transform.position = positionOfItems.position;
        item.transform.GetChild(0).position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.GetComponent<Image>().SetNativeSize();
        item.transform.SetParent(parentOfItems);
        // Index 1 draws the item just above the container's first child.
        item.transform.SetSiblingIndex(1);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
      
        scalePlate(item);
        if (item.tag == "shawarmaMeat")
        {
            // By now the parent is parentOfItems, so this hides that container's first child.
            item.transform.parent.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }

    }
    private void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(1);

        // Every placement adds a name, add-ons included, so the combo id reflects the whole plate.
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);

        parentOfItems.transform.DOScale(new Vector3(1.3f, 0.8f, 1f), 0.1f).OnComplete(() =>
        {
            parentOfItems.transform.DOScale(new Vector3(1, 1, 1), 0.1f).OnComplete(() =>
             {
               parentOfItems.transform.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(() =>
                 {
                    parentOfItems.transform.DOScale(new Vector3(1, 1, 1), 0.05f).OnComplete(() =>
                    {
                       parentOfItems.transform.DOScale(new Vector3(1, 1.1f, 1), 0.02f).OnComplete(() =>
                        {
                              parentOfItems.transform.DOScale(Vector3.one, 0.02f);
                        });
                    });
                 });
             });
        });

        // Prices add up per placement: bread at 5 plus meat at 10 gives a serving price of 15.
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        idOfProduct = ProductsGame.instance.shawarmaComboId(orderNames);
        // Bread placed after meat also triggers the auto-serve, since the flag stays set.
        if (isMeatPlaced)
        {
            serveAutoITem();

        }
    }
    /// <summary>
    /// Serves this plate one second after it starts.
    /// </summary>
    IEnumerator serveAutoPowerUpWait()
    {
        yield return new WaitForSeconds(1);
        plateManager.clickedOnPlate(this.gameObject);
    }
    #endregion
    #region onServinActions and resetItemChilds
    /// <summary>
    /// An add-on 1 needs bread on the plate, no add-on 1 yet, and a plate not yet sent.
    /// </summary>
    public bool canAdOnAdded()
    {
        if (isAdOn1Added||(!isMainItemPlaced)||isSentToCustomer)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public bool canAd_AdOnOf3()
    {
        if (!isMainItemPlaced || isAdOn3Added||isSentToCustomer)
        {
            return false;
        }
        else
        {
            return true;
        }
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
       SoundManager._instance.itemTapSound(1);
        item.transform.position = positionOfItems.position;
     
        item.transform.SetParent(parentOfItems);
        // The adon3_4 item sits at index 2, behind later layers. The loop then moves each AdOn3
        // child to the end so it draws on top.
        if(item.tag=="adon3_4")
        {
            item.transform.SetSiblingIndex(2);
        }
        item.transform.localScale = Vector3.one;
        for (int i = 0; i < parentOfItems.transform.childCount; i += 1)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn3>() != null)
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
    #endregion
    #region DoubleTapsOn Plates
    public override void increaseDoubleTapCounter()
    {
        doubleTap++;
        // A second tap inside the 0.5 s window sends the plate to the trash, reports the bin
        // status, then resets the plate.
        if (doubleTap >= 2)
        {
       SoundManager._instance.trashSound(1);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f, false).OnComplete(() =>
             {
                 plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                 onServingAction();
                 doubleTap = 0;
             });
        }
        stopDoubleTapCoroutine();
        // Each tap restarts the 0.5 s window. It starts only while the object is active, since a
        // coroutine cannot start on an inactive object.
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
    #endregion
    public override void onServingAction()
    {
        if (doubleTapCorouitne != null)
        {
            stopDoubleTapCoroutine();
        }
      
        priceOfItems = 0;
        transform.gameObject.SetActive(false);
        transform.position = originalPosition.position;

        isAdOn1Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        isSentToCustomer = false;
        isBreadPlaced = false;
        isMeatPlaced = false;
        orderNames.Clear();

        // Destroy takes effect at the end of the frame, so the children stay in place while this
        // index loop runs.
        for (int i = 0; i < parentOfItems.childCount; i += 1)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        // The plate stays hidden until this 0.3 s tween ends, and only then turns clickable again.
        this.transform.DOScale(Vector3.one, 0.3f).OnComplete(()=>{
              this.transform.gameObject.SetActive(true);
        transform.GetComponent<Image>().raycastTarget = true;});
      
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
