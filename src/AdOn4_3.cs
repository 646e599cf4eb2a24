/*
 * Runs one sauce add-on that the player taps to mix: the tap swaps in mixing sprites, fades the
 * raw image out while the mixed sauce fades in, then clones the item as a plated sauce and hands
 * the clone to sauceManager. upgradeItem must run before a tap, since it sets the frames, plate
 * sprite, fade time and price that startMixing and the clone use. isMixing holds from the tap
 * until the fade finishes, so taps in between do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class AdOn4_3 : Sauce
{
    public GameObject mixer;
    public Sprite [] mixAnimation1;
    public Sprite [] mixAnimation2;
    public Sprite [] mixAnimation3;
    public Sprite [] mixAnimation;
    public Image mixSauce;

    /// <summary>
    /// Fade length in seconds for one mix: 2 at the base tier, 1 at either upgrade, and 0 once
    /// instant cooking is on.
    /// </summary>
    private float time;
    bool isInstantCookOn;
    bool isMixing;

    public override void activeInstantCooking()
    {
        isInstantCookOn = true;
    }
    
    /// <summary>
    /// The tier-2 key is checked before tier-1, so a save with both set gets tier 2. Frames are
    /// copied by element into mixAnimation, which keeps its own length, so each mixAnimationN must
    /// be at least as long.
    /// </summary>
    public override void upgradeItem()
    {
        DoActiveItems();
        if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "2",0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[2];
            transform.GetComponent<Image>().sprite = sauceRawImage[2];
            for (int i = 0; i < mixAnimation.Length; i++)
            {
                mixAnimation[i] = mixAnimation3[i];
            }
            time = 1;
        }
        else if(PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "1", 0) == 1)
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
            transform.GetComponent<Image>().sprite = sauceRawImage[0] ;
            for (int i = 0; i < mixAnimation.Length; i++)
            {
                mixAnimation[i] = mixAnimation1[i];
            }
            time = 2;
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE;
    }

    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            // The particles and sound play only on the first activation; the key saved here stops
            // them on later calls.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1);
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
        if(isClickable && !isMixing)
        {
            if(PlayerPrefs.GetInt(GameConstants.pooriSaladToturial,0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            isMixing = true;
            Tutorial.instance.offTutorial();
            startMixing();
        }
    }

    void startMixing()
    {
        // Only frames 0 to 2 of mixAnimation are read, for the raw image, the sauce and the mixer.
        transform.GetComponent<Image>().sprite = mixAnimation[0];
        mixSauce.sprite = mixAnimation[1];
        mixer.GetComponent<Image>().sprite = mixAnimation[2];
        if (isInstantCookOn)
        {
            // isInstantCookOn is not cleared here, so every mix after activeInstantCooking uses a
            // zero-length fade until upgradeItem sets time again.
            time = 0;
            SoundManager._instance.sparckleSound(1);
        }
        else
        {
            SoundManager._instance.choppingSound(1);
        }
        mixer.SetActive(true);
        mixSauce.DOFade(1, time);
        mixer.GetComponent<Animation>().Play();
        // When the raw image has faded out, the state is reset and its alpha goes straight back to
        // 1 before the plated copy is built.
        transform.GetComponent<Image>().DOFade(0, time).OnComplete(() => {
            isMixing = false;
            mixer.GetComponent<Animation>().Stop();
            mixSauce.DOFade(0, 0);
            mixer.SetActive(false);
            transform.GetComponent<Image>().DOFade(1, 0).OnComplete(() =>
            {
                // Instantiate copies the children too; they are destroyed so the clone shows only
                // the plate sprite, and raycasts are turned off on it so it does not catch taps.
                cloneObject = Instantiate(transform.gameObject, this.transform.position, Quaternion.identity);
                for (int i = 0; i < cloneObject.transform.childCount; i++)
                {
                    Destroy(cloneObject.transform.GetChild(i).gameObject);
                }
                cloneObject.GetComponent<Image>().sprite = saucePlateImage;
                cloneObject.transform.SetParent(transform);
                cloneObject.transform.localScale = Vector3.one;
                cloneObject.GetComponent<Image>().SetNativeSize();
                cloneObject.GetComponent<Image>().raycastTarget = false;
                setPrice(cloneObject);
                sauceManager.clickOnSauce(cloneObject);
            });


        });
        
    }

    
}
