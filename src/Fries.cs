/*
 * A finished fries item: its price comes from ItemsEconomy.PRICE_OF_FRIES, which Start and
 * upgradeItem set from PlayerPrefs unlock flags, and a click hands the item to gameManager for
 * serving. Serving frees both its holder and the fryer, then destroys the item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Fries : OrderServingScript
{


    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public FriesHolder friesHolder;
    public Fryer fryer;

    [Header("Other Variables")]
    public int priceOfItem;
    public int unlockNumber;

    public Sprite[] upgradedImage;
    void Start()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + GameConstants.coinsUpgraded, 0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_FRIES = 15;
        }
    }

    /// <summary>
    /// Checks run from level 1 to 3, so the highest unlocked level wins; e.g. levels 1 and 2
    /// unlocked give upgradedImage[1] and price 10.
    /// </summary>
    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[0];
            ItemsEconomy.instance.PRICE_OF_FRIES = 8;
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[1];
            ItemsEconomy.instance.PRICE_OF_FRIES = 10;
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup3", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[2];
            ItemsEconomy.instance.PRICE_OF_FRIES = 12;
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing while friesHolder is null; FriesHolder.placeFriesOnPosition sets it.
        if (friesHolder != null)
        {
            if(PlayerPrefs.GetInt(GameConstants.friesClickedToturial,0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            // The current price is copied at click time, before the handoff.
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_FRIES;
            gameManager.clickedOnItemForServing(gameObject);
        }

    }

    public override void onServingAction()
    {
        friesHolder.isFree = true;
        fryer.isFree = true;

        Destroy(gameObject);
    }

}
