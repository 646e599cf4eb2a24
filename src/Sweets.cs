/*
 * Base class for tappable sweet items. Taps are routed from OnPointerClick to the virtual
 * clickOnItem, while DoActiveItems, upgradeItem, setPrice and clickOnItem are empty hooks for
 * subclasses to fill. autoServe does a tap's work without the isClickable check, cloning this
 * object with sweetPlateImage and passing it to sweetManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Sweets : TappingItems
{

    [Header("Managers")]
    public SweetManager sweetManager;
    [Header("GameObjects")]
    public GameObject cloneObject;

    [Header("UI Stuff")]
    public Sprite sweetPlateImage;
    public Sprite[] sweetUpgrade0PlateImage;
    public Sprite[] sweetUpgrade1PlateImage;
    public Sprite[] sweetUpgrade2PlateImage;
    public Sprite[] sweetRawImage;

    [Header("Other Variables")]
    public int unlockedNumber;
    public int siblingIndexNumber;
    private void Start()
    {

    }

    public virtual void DoActiveItems()
    {

    }
    public virtual void upgradeItem()
    {

    }

    public virtual void setPrice(GameObject clone)
    {

    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        clickOnItem();
    }

    public virtual void clickOnItem()
    {
    }

    /// <summary>
    /// disableTouch and enableTouch only flip isClickable, which subclasses' clickOnItem checks and
    /// autoServe ignores.
    /// </summary>
    public virtual void disableTouch()
    {
        isClickable = false;
    }
    public virtual void enableTouch()
    {
        isClickable = true;
    }
    public virtual void autoServe()
    {

        Tutorial.instance.offTutorial();
        cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
        // The clone is looked up as Sweets, so this works for any subclass attached to the copy.
        cloneObject.GetComponent<Sweets>().unlockParticles.SetActive(false);
        cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
        cloneObject.transform.SetParent(this.transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        cloneObject.GetComponent<Image>().raycastTarget = false;
        setPrice(cloneObject);
        sweetManager.clickOnSweet(cloneObject);
    }
}
