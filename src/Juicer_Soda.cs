/*
 * A soda machine that fills a glass on a timer and hands a copy to the manager for placement.
 * startJuicer runs a pouring animation, a timer ring and the glass fill over the same duration.
 * When the fill ends, it clones the glass with its table sprite and sends the clone on. isWorking
 * blocks a second fill until the first one is done. upgradeItem copies the chosen tier's pouring
 * frames and upgrades the glass's sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Juicer_Soda : MonoBehaviour
{
    [Header("Managers")]
    public Jicer_Soda_Manager juicer_Soda_Manager;
    [Header("GameObjects")]
    public GameObject glass, glassClone, glassPositionInJuicer, timer;
    [Header("Ui Stuff")]
    public Image poringImages;
    public Sprite[] spriteOfPouring;
    public Sprite[] spriteOf0Pouring;
    public Sprite[] spriteOf1Pouring;
    public Sprite[] spriteOf2Pouring;
    [Header("Other Variables")]
    public bool isWorking;
    public bool isLocked;

    public Coroutine fillCoutine;
    // Start is called before the first frame update
    void Start()
    {
        startJuicer();

    }


    public void startJuicer()
    {
        // Does nothing while a fill is running or while the machine is locked. Without this guard,
        // repeated calls would stack coroutines and tweens.
        if (!isWorking && !isLocked)
        {
            this.gameObject.SetActive(true);
            SoundManager._instance.pouringSound(1);
            isWorking = true;
            fillCoutine = StartCoroutine(startPouring());
            poringImages.gameObject.SetActive(true);
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            // The timer pops to 1.7 and settles at 1.5 over 0.4 s in total.
            timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            });
            
            // The timer ring and the glass fill both use TIMER_OF_SODA_MACHINE seconds, so the
            // ring ends when the glass is full.
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_SODA_MACHINE).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                });
            });
            // When the fill ends, the endless pouring loop is stopped, the stream is hidden and a
            // completion sound plays.
            glass.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_SODA_MACHINE).OnComplete(() =>
            {

                if (fillCoutine != null)
                {
                    StopCoroutine(fillCoutine);

                }
                poringImages.gameObject.SetActive(false);
                SoundManager._instance.fryingCompleteSound(1);

                // The clone is the object that gets served. It takes the table sprite, loses its
                // fill child and is made tappable at half scale. The template glass stays here for
                // the next fill.
                glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);
                glassClone.GetComponent<Image>().sprite = glassClone.GetComponent<Glass_Soda>().tableImage;
                glassClone.transform.GetChild(0).gameObject.SetActive(false);
                glassClone.SetActive(true);
                glassClone.transform.SetParent(this.transform);
                glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                glassClone.GetComponent<Image>().SetNativeSize();
                glassClone.GetComponent<Image>().raycastTarget = true;

                juicer_Soda_Manager.sendSodaGlassOnPositions(glassClone);

                // The flag and the fill amount are reset last, so the next startJuicer begins from
                // an empty glass.
                isWorking = false;
                glass.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            });

        }
    }


    public void upgradeItem()
    {

        // The tiers are checked from highest to lowest. Each loop runs over the source tier's
        // length, so spriteOfPouring must be at least that long.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + 2, 0) == 1)
        {
            for (int i = 0; i < spriteOf2Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf2Pouring[i];
            }

            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + 1, 0) == 1)
        {

            for (int i = 0; i < spriteOf1Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf1Pouring[i];
            }

            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
        else
        {

            for (int i = 0; i < spriteOf0Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf0Pouring[i];
            }
            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
    }

    /// <summary>
    /// Swaps between frames 0 and 1 every 0.1 s and never ends by itself. startJuicer's fill
    /// callback stops it. Each pouring array needs at least two sprites.
    /// </summary>
    IEnumerator startPouring()
    {
        poringImages.gameObject.SetActive(true);
        while (true)
        {
            poringImages.sprite = spriteOfPouring[0];
            yield return new WaitForSeconds(0.1f);
            poringImages.sprite = spriteOfPouring[1];
            yield return new WaitForSeconds(0.1f);
        }
    }
}
