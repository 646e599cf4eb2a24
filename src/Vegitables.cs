/*
 * Base class for the tappable vegetable items. It holds their sprites and manager, offers empty
 * virtual hooks for subclasses and forwards clicks to clickOnItem. In autoServe it builds a plated
 * copy of the item and hands it to vegitableManager.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine;
public class Vegitables : TappingItems
{
    [Header("Managers")]
    public VegitableManager vegitableManager;

    [Header("GameObjects")]
    public GameObject cloneObject;

    [Header("UI Stuff")]
    public Sprite vegiPlateImage;
    public Sprite[] vegiUpgrade0PlateImage;
    public Sprite[] vegiUpgrade1PlateImage;
    public Sprite[] vegiUpgrade2PlateImage;
    public Sprite[] vegiRawImage;

    [Header("Other Variables")]
    public int unlockedNumber;   
    void Start()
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
    public virtual void activeInstantCooking()
    {
        
    }
    public virtual void disableTouch()
    {
        // isClickable comes from TappingItems; these two methods only flip it.
        isClickable = false;
    }
    public virtual void enableTouch()
    {
        isClickable = true;
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        clickOnItem();
    }
    public virtual void clickOnItem()
    {
    }

    public virtual void autoServe()
    {
        Tutorial.instance.offTutorial();
       // The copy includes this component and all children, so the clone's own unlock particles
       // have to be turned off separately.
       cloneObject = Instantiate(gameObject, this.transform.position, Quaternion.identity);
        cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
        cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
        cloneObject.transform.SetParent(this.transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        // Turning off raycasts keeps the plated copy from taking taps meant for the item under it.
        cloneObject.GetComponent<Image>().raycastTarget = false;
        // setPrice is a hook that subclasses can override to act on the clone before
        // vegitableManager receives it.
        setPrice(cloneObject);
        vegitableManager.clickeOnVegitable(cloneObject);


    }
  }
