/*
 * Runs a cuttable vegetable item. It picks one of three art sets from saved unlock flags, and it
 * shows or hides itself and its plates by unlock state. A click plays a chopping animation, then
 * spawns three plated copies. upgradeItem calls DoActiveItems first and then loads the raw, plated
 * and cutting sprites into the fields that startCutting reads, so it must run before a click for
 * the right art to show. isCutting lets only one cut run at a time, and the coroutine clears it
 * when the cut ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AdOn4_5 : Vegitables
{
    public Sprite[] cutAnimation1;
    public Sprite[] cutAnimation2;
    public Sprite[] cutAnimation3;

    /// <summary>
    /// cutAnimation is filled element by element from one of the three tier sets, so each tier set
    /// must be at least as long as this array.
    /// </summary>
    public Sprite[] cutAnimation;
    Sprite ImageForTable;
    public Sprite[] onionCutInPlate;
    private Sprite onionInPlate;
    public GameObject[] onionPlatesForUnlock;
    /// <summary>
    /// Once activeInstantCooking sets this, no code here clears it, so every later cut runs with no
    /// frame delay.
    /// </summary>
    bool isInstantCookOn;
    bool isCutting;
    Coroutine cuttingCoroutine;



    public override void activeInstantCooking()
    {
        isInstantCookOn = true;
    }
    public override void upgradeItem()
    {
        DoActiveItems();
        // Tier 2 is checked before tier 1, so the highest stored tier wins when both flags are 1.
        // With neither flag stored, the index 0 art is used.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "2", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[2];
            onionInPlate = onionCutInPlate[2];
            this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            ImageForTable= vegiRawImage[2];
            for (int i=0;i<cutAnimation.Length;i++)
            {
                cutAnimation[i] = cutAnimation3[i];
            }

        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "1", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[1];
            onionInPlate = onionCutInPlate[1];
            this.transform.GetComponent<Image>().sprite = vegiRawImage[1];
            ImageForTable = vegiRawImage[1];
            for (int i = 0; i < cutAnimation.Length; i++)
            {
                cutAnimation[i] = cutAnimation2[i];
            }
        }
        else
        {
            onionInPlate = onionCutInPlate[0];
            vegiPlateImage = vegiUpgrade2PlateImage[0];
            ImageForTable = vegiRawImage[0];
            this.transform.GetComponent<Image>().sprite = vegiRawImage[0];
            for (int i = 0; i < cutAnimation.Length; i++)
            {
                cutAnimation[i] = cutAnimation1[i];
            }
        }
        // The price is the same whichever tier branch ran.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES;
    }
    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // The Particles flag makes the unlock effect, sound and plate reveal play only the
            // first time the item is found unlocked. Later calls just activate the object.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1.0f);
                for (int i=0;i< onionPlatesForUnlock.Length; i++)
                {
                    onionPlatesForUnlock[i].SetActive(true);
                }
            }
            this.gameObject.SetActive(true );
        }
        else
        {
            // While locked, the onion plates are hidden together with the item.
            for (int i = 0; i < onionPlatesForUnlock.Length; i++)
            {
                onionPlatesForUnlock[i].SetActive(false);
            }
            this.gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        // A second click has no effect until the coroutine reaches its end and resets isCutting.
        if (isClickable && isCutting==false)
        {
            isCutting = true;
            Tutorial.instance.offTutorial();
            if (cuttingCoroutine != null)
                StopCoroutine(startCutting());
            cuttingCoroutine = StartCoroutine(startCutting());
        }
    }
    IEnumerator startCutting ()
    {
        int counter = 0;
        float time = 0;
        if (isInstantCookOn == true )
        {
            time = 0;
            SoundManager._instance.sparckleSound(1.0f);
        }
        else
        {
            SoundManager._instance.choppingSound(1.0f);
            // Spreads five seconds over the frames, so 10 frames wait 0.5 seconds each. In instant
            // mode the wait is zero, but the loop still yields once per frame sprite.
            time = 5f / cutAnimation.Length;
        }
        while (true)
        {
            if (counter >= cutAnimation.Length)
            {
                counter = 0;
                break;
            }
            // Child index 1 shows the cut frames. The plated clones destroy this same child.
            gameObject.transform.GetChild(1).transform.GetComponent<Image>().sprite = cutAnimation[counter];
            counter++;
            yield return new WaitForSeconds(time);
        }
        if (ItemsEconomy.instance.levelNumber == 125)
        {
            Tutorial.instance.sendIDForTutorial("A3_3");
        }
        isCutting = false;
        // Puts the raw sprite back once the animation has finished.
        this.transform.GetComponent<Image>().sprite = ImageForTable;
        for (int i = 0; i < 3; i++)
        {
            // Each copy is cloned from this object, so it carries this script. Its animation child
            // and unlock particles are removed, and raycastTarget off keeps it from taking taps
            // before the manager receives it.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = onionInPlate;
            Destroy(cloneObject.transform.GetChild(1).gameObject);
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }
}
