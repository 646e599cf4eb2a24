/*
 * Runs a timed cake-making station: a tap or a direct startMaking call starts one batch. During a
 * batch a coroutine cycles cutting frames on the station's Image while a radial timer fills. When
 * the batch tween completes, cakeToMake copies of the cakes template are spawned and passed to
 * gameManager.sendCakeOnPositions. upgradeItem reads PlayerPrefs upgrade flags to set the frame
 * set, the frame pace (limmitOfCutting) and how many cakes the next batch yields. isWorking is the
 * shared guard that keeps batches from overlapping.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CakeMaker : TappingItems
{
    [Header("Managers")] public GameManager gameManager;

    [Header("GameObjects")] public GameObject cakes;

    public GameObject cakeClone;

    public GameObject timer;
    /// <summary>
    /// Handle of the running frame loop, kept so that a new batch or the end of a batch can stop
    /// it.
    /// </summary>
    public Coroutine cuttingCoroutine;

    [Header("Other Variables")] public bool isWorking;
    /// <summary>
    /// Index of the next frame in cakeCuttingAnimation; the loop wraps it back to 0 when it reaches
    /// the array length.
    /// </summary>
    public int counterOfCake;
    /// <summary>
    /// Number of frame steps spread over one batch; the loop waits TIMER_OF_CAKE_MAKING /
    /// limmitOfCutting seconds per frame.
    /// </summary>
    public int limmitOfCutting;
    public int cakeToMake;

    public Sprite fullCake;

    public Sprite[] cakeCuttingAnimation, cake1CuttAnimation, cake2CuttAnimation, cake3CuttAnimation;
    public Sprite[] upgradeImage;

    void Start()
    {
    }

    public void startMaking()
    
    {
        // Guard so that a second call during a batch neither restarts the timer nor adds another
        // spawn callback.
        if (!isWorking)
        {
            Tutorial.instance.offTutorial();

            isWorking = true;
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);

            // Stops any leftover loop so that only one coroutine writes the station's sprite.
            if (cuttingCoroutine != null)
            {
                StopCoroutine(cuttingCoroutine);
            }

            // Each batch is cut from the first frame.
            counterOfCake = 0;
            cuttingCoroutine = StartCoroutine(cakeCuttAnimation());
            // Pop effect: the timer grows to 1.7 and then settles at 1.5. The 0.7 shrink at the
            // end leaves it small before it is hidden.
            timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            });
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_CAKE_MAKING)
                .OnComplete(() =>
                {
                    timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                    {
                        timer.SetActive(false);
                    });
                });
            // The scale tween to one serves as the batch timer and lasts as long as the fill. Its
            // OnComplete ends the batch, so isWorking is cleared and cakes appear only after the
            // full duration.
            transform.DOScale(Vector3.one, ItemsEconomy.instance.TIMER_OF_CAKE_MAKING).OnComplete(() =>
            {
                isWorking = false;
                if (cuttingCoroutine != null)
                {
                    StopCoroutine(cuttingCoroutine);
                }

                // Clones are parented to the station at half scale; cakeClone ends up holding only
                // the last one.
                for (int i = 0; i < cakeToMake; i++)
                {
                    cakeClone = Instantiate(cakes, cakes.transform.position, Quaternion.identity);

                    cakeClone.transform.SetParent(transform);
                    cakeClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    cakeClone.GetComponent<Image>().SetNativeSize();
                    cakeClone.SetActive(true);
                    gameManager.sendCakeOnPositions(cakeClone);
                }
            });
        }
    }

    IEnumerator cakeCuttAnimation()
    {
        // The cast to float keeps the fraction. For example, with a 6-second timer and
        // limmitOfCutting 9 (top tier), each frame shows for 6/9 ≈ 0.67 s. With limmitOfCutting 0
        // the division gives infinity and the first frame stays.
        float timeToWait = (float) ItemsEconomy.instance.TIMER_OF_CAKE_MAKING / limmitOfCutting;
        while (true)
        {
            if (counterOfCake == cakeCuttingAnimation.Length)
            {
                counterOfCake = 0;
            }

            GetComponent<Image>().sprite = cakeCuttingAnimation[counterOfCake];
            counterOfCake++;
            yield return new WaitForSeconds(timeToWait);
        }
    }

    /// <summary>
    /// Waits one second and then shows the full-cake sprite of the current tier.
    /// </summary>
    IEnumerator ChangeCakeImage()
    {
        yield return new WaitForSeconds(1);
        transform.GetComponent<Image>().sprite = fullCake;
    }

    public void upgradeItem()
    {
        // Sized from the tier-3 frames; the lower tiers size it from their own frames, so the
        // cutting loop wraps with no empty slot.
        cakeCuttingAnimation = new Sprite[cake3CuttAnimation.Length];
        // Tier flags are checked highest first, so tier 2 wins when both PlayerPrefs flags are 1,
        // and the else branch covers no upgrade. Each tier sets the frames, the pace (3, 6 or 9),
        // the sprite and the yield (1, 2 or 3).
        if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "2", 0) == 1)
        {
            fullCake = upgradeImage[2];
            limmitOfCutting = 9;
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            cakeToMake = 3;
            for (int i = 0; i < cake3CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake3CuttAnimation[i];
            }

            cakes.GetComponent<Cake>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "1", 0) == 1)
        {
            cakeCuttingAnimation = new Sprite[cake2CuttAnimation.Length];
            for (int i = 0; i < cake2CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake2CuttAnimation[i];
            }

            limmitOfCutting = 6;
            fullCake = upgradeImage[1];
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            cakeToMake = 2;
            cakes.GetComponent<Cake>().upgradeItem();
        }

        else
        {
            cakeCuttingAnimation = new Sprite[cake1CuttAnimation.Length];
            for (int i = 0; i < cake1CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake1CuttAnimation[i];
            }

            limmitOfCutting = 3;
            fullCake = upgradeImage[0];
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            cakeToMake = 1;
            cakes.GetComponent<Cake>().upgradeItem();
        }


        cakes.GetComponent<Cake>().upgradeItem();
    }
    
    
    /// <summary>
    /// Spawns a batch at once, with no timer, no animation and no isWorking check.
    /// </summary>
    public void serveCakeAuto()
    {
        for (int i = 0; i < cakeToMake; i++)
        {
            cakeClone = Instantiate(cakes, cakes.transform.position, Quaternion.identity);
            
            cakeClone.transform.SetParent(transform);
            cakeClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            cakeClone.GetComponent<Image>().SetNativeSize();
            cakeClone.SetActive(true);
            gameManager.sendCakeOnPositions(cakeClone);
        }
    }
    



    public override void OnPointerClick(PointerEventData eventData)
    {
        // isWorking is checked here too, so the tap sound plays only when a batch will really
        // start.
        if (isClickable && !isWorking)
        {
            SoundManager._instance.itemTapSound(1);
            startMaking();
        }
    }

    public void enableTouch()
    {
        isClickable = true;
    }

    public void disableTouch()
    {
        isClickable = false;
    }
}
