/*
 * Sets a sauce item's raw and plated sprites, mixing animation frames, mix time and price from the
 * saved sauce upgrade level. A tap passes through clickOnItem, guarded by isClickable and
 * isMixing, into startMixing. startMixing clones this object, strips the clone's children and
 * hands it as a plated serving to sauceManager. activeInstantCooking only raises a flag here.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdOn4_4 : Sauce
{
    public GameObject mixer;
    public Sprite[] mixAnimation1;
    public Sprite[] mixAnimation2;
    public Sprite[] mixAnimation3;
    public Sprite[] mixAnimation;
    public Image mixSauce;
    /// <summary>
    /// Mixing duration picked by upgradeItem: 2 at the base level, and 1 at levels 1 and 2.
    /// </summary>
    float time;

    bool isInstantCookOn;
    bool isMixing;
    public override void activeInstantCooking()
    {
        isInstantCookOn = true;
    }

    public override void upgradeItem()
    {
        DoActiveItems();
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSauce + "2", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[2];
            transform.GetComponent<Image>().sprite = sauceRawImage[2];

            // The copy length comes from mixAnimation, so mixAnimation1 to mixAnimation3 each need
            // at least as many frames; the existing array's slots are overwritten in place.
            for (int i = 0; i < mixAnimation.Length; i++)
            {
                mixAnimation[i] = mixAnimation3[i];
            }
            time = 1;
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSauce + "1", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[1];
            transform.GetComponent<Image>().sprite = sauceRawImage[1];
            for (int i = 0; i < mixAnimation.Length; i++)
            {
                mixAnimation[i] = mixAnimation2[i];
            }
            time = 1;
        }
        else
        {
            saucePlateImage = sauceUpgrade2PlateImage[0];
            transform.GetComponent<Image>().sprite = sauceRawImage[0];
            for (int i = 0; i < mixAnimation.Length; i++)
            {
                mixAnimation[i] = mixAnimation1[i];
            }
            time = 2f;
        }

        priceOfItem = ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE;
    }
    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound();
            }
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        
        // isMixing turns away a tap while it is set; startMixing clears it again as its first
        // step.
        if (isClickable && !isMixing)
        {
            if(PlayerPrefs.GetInt(GameConstants.mandiSouceToturial,0) == 1) {
                Tutorial.instance.offTutorial();

            }
            isMixing = true;
            Tutorial.instance.offTutorial();
            startMixing();
        }
    }

    void startMixing()
    {
        isMixing = false;
        cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
        // The clone's children are removed, so the copy carries neither the particles nor any
        // other child object; Destroy takes effect at frame end, so the child indices stay valid
        // through the loop.
        for(int i=0; i <cloneObject.transform.childCount; i++)
        {
            Destroy(cloneObject.transform.GetChild(i).gameObject);
        }
        cloneObject.GetComponent<Image>().sprite = saucePlateImage;
        cloneObject.transform.SetParent(this.transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        cloneObject.GetComponent<Image>().raycastTarget = false;

        setPrice(cloneObject);
        sauceManager.clickOnSauce(cloneObject);
    }    
}
