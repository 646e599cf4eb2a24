/*
 * A serving plate in the assembly area, built on OrderServingScript. placeBun parents a bun under
 * parentOfItems at positionOfItems and adds its name to orderNames; doFreePlates destroys
 * everything placed and resets the order state. With auto-serve on and a main item placed,
 * serveAutoITem waits 0.5 s and then passes the plate to PlateManager.clickedOnPlate. The
 * remaining item and double-tap hooks are empty virtuals for subclasses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plate.cs is attach to plate gameObject in AssemblyArea in GamePlay Scene
/// </summary>
public class Plate : OrderServingScript
{

    [Header("Managers")]
    public PlateManager plateManager;

    [Header("Positions")]
    public Transform originalPosition;
    public Transform positionOfItems;
    public Transform parentOfItems;

    public Transform trash;
    public GameObject lockOfPlate;
    [Header("Other Variables")]
    public string nameOfItem;
    public bool isAdOn3Added;
    public bool isMainItemPlaced;
    public bool isLocked;
    public bool isUpgraded;
    public int unlockedNumber;
    public int doubleTap;
    public int priceOfItems;
    public Coroutine doubleTapCorouitne;
    Coroutine autoServeCoroutine;
    // Use this for initialization
    void Start()
    {
    }


    //only for frier and grill plates
    public virtual void upgradeItems()
    {

    }
    /// <summary>
    /// Place the Bun on the Plate
    /// </summary>
    /// <param name="buns">gameObject of Bun</param>
    public void placeBun(GameObject buns)
    {
        SoundManager._instance.placePlateSound();
        buns.transform.SetParent(parentOfItems);
        // Index 0 keeps the bun as the first child, ahead of any item added later.
        buns.transform.SetSiblingIndex(0);
        buns.transform.position = positionOfItems.position;
        buns.GetComponent<Animation>().Play();
        orderNames.Add(buns.GetComponent<TappingItems>().nameOfItem);
    }

    /// <summary>
    /// Place the item at PoistionOfItems Position
    /// </summary>
    /// <param name="item">GameObject of item</param>
    public virtual void placeItem(GameObject item)
    {

    }
    public virtual void stopDoubleTapCoroutine()
    {

    }
    public virtual void increaseDoubleTapCounter()
    {

    }
    public virtual void doFreePlates()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and every child is reached.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            Destroy(parentOfItems.transform.GetChild(i).gameObject);
        }
        idOfProduct = "";
        orderNames.Clear();
        isMainItemPlaced = false;
        isAdOn3Added = false;
    }
    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
    public void serveReadyItems()
    {
        serveAutoITem();
    }
    public virtual void serveAutoITem()
    {
        // All three must hold: auto-serve on, plate active (a coroutine cannot start on an
        // inactive object), and a main item on the plate.
        if (isAutoServeOn && gameObject.activeSelf && isMainItemPlaced)
        {
            // Only one pending serve per plate; a second call within 0.5 s restarts the delay
            // instead of serving twice.
            if (autoServeCoroutine != null)
            {
                StopCoroutine(autoServeCoroutine);
            }
            autoServeCoroutine = StartCoroutine(servePlateAuto());
        }
    }

    IEnumerator servePlateAuto()
    {
        yield return new WaitForSeconds(0.5f);
        plateManager.clickedOnPlate(gameObject);
    }
}
