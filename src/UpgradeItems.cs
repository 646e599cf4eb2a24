/*
 * Base class for the upgrade cards. It holds the references set in the inspector and the state
 * that each subclass fills in, and it passes a button click on to the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItems : MonoBehaviour {
    [Header ("Managers")]
    public UpgradeItemsManager upgradeItemsManager;
    [Header ("UI Stuff")]
    public Sprite boxImage;
    public Sprite[] upgradeImages;
    public Sprite[] advantageImage;
    public Sprite[] quantityImage;
    public Image finishUpgradeImage;
    public GameObject priceInfo;
    public Text coinsInfoText;
    [Header ("Other Variables")]
    public int priceOfUpgrade;
    public int tableNumber;
    /// <summary>
    /// Current step, starting at 1. Subclasses use unlockedNumber - 1 to index upgradeImages and
    /// use the number as the suffix of the PlayerPrefs key saved on purchase.
    /// </summary>
    public int unlockedNumber;

    public int quantityFrom;

    public int quantityTo;
    public int advantageFrom;
    public int advantageTo;
    public int effectFactor;
    public int unlockLevelNumber;
    public bool isUpgradedComplete;
    public bool isUnlocked;



    void Start () {
        coinsInfoText.text = priceOfUpgrade.ToString ();
    }

    public virtual void updateStatusOfUpgrade () {

    }

    public void clickOnUpgrade () {
        CustomAnalytics.logDesignEvent (this.name + "_Upgraded");
        Debug.Log (this.name + " button clicked");
        // The analytics event is logged before the manager handles the click.
        upgradeItemsManager.clickOnItemForUpgrade (this.gameObject);
    }

    public virtual void upgradeClickedItem () {
        
    }

    public void upgradeComplete (string itemName, string currencyName, int price) {
        Debug.Log ("Upgade Complete::" + itemName + ": Currency:" + currencyName + ": Price:" + price);
    }
}
