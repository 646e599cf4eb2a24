/*
 * A cake that can be served, taking its sprite from the saved cake maker upgrade level. It is
 * linked to a CakeHolder, which sets cakeHolder when placing it. Once linked, a tap or an
 * automatic serve passes it to the game manager with the cake id and price. When served, it frees
 * its holder, and it is either hidden or destroyed depending on auto serve.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Cake : OrderServingScript
{

    #region Public_Vaiables

    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public CakeHolder cakeHolder;
    public CakeMaker cakeMaker;

    public Sprite[] upgradedImage;

    [Header("Other Variables")]
    public int priceOfItem;
    public int unlockNumber;

    #endregion
    #region Unity_Methods
    void Start()
    {

    }



    public void upgradeItem()
    {
       
            // The highest saved upgradeCakeMaker level wins, checked 2 then 1, with index 0 as the
            // fallback.
            if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "2", 0) == 1)
            {
                this.transform.GetComponent<Image>().sprite = upgradedImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "1", 0) == 1)
            {
                this.transform.GetComponent<Image>().sprite = upgradedImage[1];
            }
            else
            {
                this.transform.GetComponent<Image>().sprite = upgradedImage[0];
            }
        
    }
    #endregion
    #region on_Click_Functionality
    public override void OnPointerClick(PointerEventData eventData)
    {
        // A cake with no holder link yet, such as one still being placed, ignores taps.
        if (cakeHolder != null && isClickable == true)
        {
            // The tutorial is switched off only once the cake plate tutorial flag has been saved
            // as 1.
            if (PlayerPrefs.GetInt(GameConstants.cakePlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.cake_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_CAKE;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }
    public void serveCake()
    {
        // Called by CakeHolder after placement, and it only acts while auto serve is on.
        if (cakeHolder != null && isAutoServeOn == true) {
            idOfProduct = ProductsGame.instance.cake_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_CAKE;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

    public override void onServingAction()
    {
        // The holder is cleared first so it can accept a new cake.
        cakeHolder.cakeOnPlace = null;
        cakeHolder.isFree = true;
        // With auto serve on, the object is only deactivated, not destroyed.
        if (isAutoServeOn == true) {

            this.gameObject.SetActive(false);
        }
        else {
            Destroy(this.gameObject);
        }

    }


    void deleteObject()
    {
        Destroy(this.gameObject);
    }
    #endregion
}
