/*
 * Runs the BBQ sauce item. It is shown or hidden by its saved unlock flag, its sprites come from
 * the meatShashlikUpgraded level that AdOn1_1 also reads plus the unlockBBQSauce level, and each
 * tap passes a plated copy to the sauce manager. upgradeItem must run before taps, since the plate
 * sprite it chooses is what gets cloned.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
 
public class AdOn3_1 : Sauce
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // Highest upgrade suffix wins, then highest sauce suffix. For example,
        // meatShashlikUpgraded "2" with unlockBBQSauce "1" gives sauceUpgrade2PlateImage[1] and
        // sauceRawImage[1].
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "2", 0) == 1)
            {
                saucePlateImage  = sauceUpgrade2PlateImage[2];
                GetComponent<Image>().sprite = sauceRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[1];
				GetComponent<Image>().sprite = sauceRawImage[1];
                
            }
            else
            {
                saucePlateImage = sauceUpgrade2PlateImage[0];
				// With no BBQ sauce flag set, index 0 is used on every plate array.
				GetComponent<Image>().sprite = sauceRawImage[0];
               
            }
        }
        else  if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[2];
				GetComponent<Image>().sprite = sauceRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[1];
				GetComponent<Image>().sprite = sauceRawImage[1];
                
            }
            else
            {
                saucePlateImage = sauceUpgrade1PlateImage[0];
				GetComponent<Image>().sprite = sauceRawImage[0];
               
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[2];
				GetComponent<Image>().sprite = sauceRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockBBQSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[1];
				GetComponent<Image>().sprite = sauceRawImage[1];
                
            }
            else
            {
                saucePlateImage = sauceUpgrade0PlateImage[0];
				GetComponent<Image>().sprite = sauceRawImage[0];
                
            }
        }
        // The price does not depend on the chosen sprites.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_BBQ_SAUCE;
    }
    public override void DoActiveItems()
    {
        // Flags use the GameObject name as part of the key, so two items with the same name share
        // one saved state.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
			if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name+"Particles", 0) == 0)
			{
				// The Particles flag stays 1 once written, so the unlock effect plays a single
				// time per name.
				PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
				unlockParticles.SetActive(true);
				SoundManager._instance.upgradeItemSound();
			}

			gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            // The copy inherits this component's state, so its particles are switched off and its
            // sprite swapped to the plated one.
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = saucePlateImage;
            // The clone is parented to this item; its scale is reset and it is sized to the new
            // sprite, and it ignores raycasts so this item stays tappable.
            cloneObject.transform.SetParent(transform );
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize(); 
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            // cloneObject is overwritten on each tap, after setPrice has been applied to the new
            // clone.
            sauceManager.clickOnSauce(cloneObject);
        }
    }
}
