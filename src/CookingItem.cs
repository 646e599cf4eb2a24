/*
 * Base for tappable cooking items, used both as a raw-item source and as the copy that gets
 * cooked. Tapping a clickable source clones it and dresses the clone from imagesTransforamtion:
 * index 0 goes on the root image and index 1 on the child. FishStove later fades the root out and
 * the child in, and uses index 2 when the item burns. A subclass prices the clone through
 * setPriceOfItem, and cookingItemManager gives it a stove. The same handler later sends a cooked
 * copy to a plate or throws a burnt one in the bin, and doFreeStove releases the stove it sat on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CookingItem : TappingItems
{
    [Header("Managers")]
    public CookingItemManager cookingItemManager;

    [Header("Scripts")]
    public Stove occupiesStove;

    [Header("GameObjects")]
    public GameObject itemClone;

    public GameObject trashObject;
    [Header("UI Stuff")]
    public Sprite[] imagesTransforamtion;
    public Sprite[] Upgraded0mages;
    public Sprite[] Upgraded1Images;
    public Sprite[] upgraded2Images;
    public Sprite plateCookingItemImage;
    public Sprite[] cookingItemPlate;

    public Sprite[] cookingItemRawImages;

    [Header("Other Variables")]
    public bool isCooked;

    public bool isBurnt, HastutorialRun;
    public int unlockedNumber;


    void Start()
    {
    }

    public virtual void setPriceOfItem(GameObject meat)
    {
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only this first branch needs isClickable. The cooked and burnt branches still respond on
        // clones, which are made non-clickable below.
        if (isClickable && !isBurnt && !isCooked)
        {
            if (!HastutorialRun)
            {
                HastutorialRun = true;
                Tutorial.instance.offTutorial();
            }


            itemClone = Instantiate(gameObject, transform.position, Quaternion.identity);
            // The copy must not spawn copies itself, and it gets its own tutorial flag.
            itemClone.GetComponent<CookingItem>().isClickable = false;
            itemClone.GetComponent<CookingItem>().HastutorialRun = false;
            itemClone.transform.SetParent(transform.parent);

            itemClone.transform.GetChild(0).GetComponent<Image>().sprite = imagesTransforamtion[1];
            itemClone.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
            itemClone.GetComponent<Image>().sprite = imagesTransforamtion[0];
            itemClone.GetComponent<Image>().SetNativeSize();
            itemClone.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            // Virtual hook: subclasses write the price on the clone, not on this source item.
            setPriceOfItem(itemClone);

            cookingItemManager.assignMeatToStove(itemClone);
        }

        else if (isCooked)
        {
            if (!HastutorialRun)
            {
                Tutorial.instance.offTutorial();
            }

            cookingItemManager.placeMeatInPlate(transform.gameObject);
        }

        else if (isBurnt)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.trashSound(1);
            // The stove is freed before the move, so its timer and burn coroutine stop at once.
            // The item is destroyed only when the 0.3 s move to the bin ends.
            doFreeStove();
            transform.DOMove(trashObject.transform.position, 0.3f).OnComplete(() =>
            {
                cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                Destroy(transform.gameObject);
            });
        }
    }

    public virtual void upgradeItem()
    {
    }

    public virtual void disableTouch()
    {
        isClickable = false;
    }

    public virtual void enaableTouch()
    {
        isClickable = true;
    }

    /// <summary>
    /// Undoes what a stove set up for this item: it clears the stove's item, smoke, cook flag and
    /// timer, and kills the fill tween without firing its completion callback. It then stops the
    /// burn coroutine and drops the link, so a second call finds occupiesStove null and does
    /// nothing.
    /// </summary>
    public void doFreeStove()
    {
        if (occupiesStove != null)
        {
            occupiesStove.itemOnStove = null;
            occupiesStove.disableSmoke();
            occupiesStove.hasDoneCook = false;
            GetComponent<Animation>().Stop();
            occupiesStove.timer.transform.GetChild(0).GetComponent<Image>().DOKill();
            occupiesStove.timer.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            occupiesStove.timer.SetActive(false);
            occupiesStove.isFree = true;
            occupiesStove.stopBurnCoroutine();
            occupiesStove = null;

        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
