/*
 * Base class for sauce slots. It holds the manager, sprite arrays and clone field that subclasses
 * fill in, and it routes taps to the virtual clickOnItem. Most hooks here are empty, so each
 * subclass supplies unlocking, sprite choice and click handling. autoServe provides a shared
 * clone-and-hand-off path that relies on saucePlateImage having been set by the subclass.
 */
using DG.Tweening;
using PowerTools.QuickTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;

public class Sauce : TappingItems
{
    [Header("Managers")]
    public SauceManager sauceManager;
    
    [Header("GameObjects")]
    public GameObject cloneObject;

    [Header("UI Stuff")]
    public Sprite saucePlateImage;
    public Sprite[] sauceUpgrade0PlateImage;
    public Sprite[] sauceUpgrade1PlateImage;
    public Sprite[] sauceUpgrade2PlateImage;
    public Sprite[] sauceRawImage;

    [Header("Other Variables")]
    public int unlockedNumber;
    public int siblingIndexNumber;

    #region Unity_Methods
    void Start()
    {
    }


    #endregion
    #region Methods

    public virtual void DoActiveItems() { }



    public virtual void upgradeItem()
    {

    }

    public virtual void setPrice(GameObject clone)
    {

    }

    public virtual void activeInstantCooking()
    {

    }

    #endregion

    #region on_Click_Functionality
    /// <summary>
    /// Taps are forwarded without a clickable check, so each subclass's clickOnItem has to test
    /// isClickable itself.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        
            clickOnItem();
        
    }

    public virtual void clickOnItem()
    {
        
    }

    public virtual void disableTouch()
    {
        isClickable = false;
    }

    public virtual void enableTouch()
    {
        isClickable = true;
    }

    #endregion

    #region AutoServe_Features
    /// <summary>
    /// Unlike the subclass click handlers, this does not check isClickable, so auto serve still
    /// works while touch is disabled.
    /// </summary>
    public virtual void autoServe()
    {
        Tutorial.instance.offTutorial();
        // The clone copies this object with its components, then becomes a passive plated item
        // under this slot and is priced before being passed to sauceManager.
        cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
        cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
        cloneObject.GetComponent<Image>().sprite = saucePlateImage;
        cloneObject.transform.SetParent(this.transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        cloneObject.GetComponent<Image>().raycastTarget = false;
        setPrice(cloneObject);
        sauceManager.clickOnSauce(cloneObject);
    }
    #endregion

}
