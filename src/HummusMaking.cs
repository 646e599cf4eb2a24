/*
 * Runs a tap-driven hummus maker. A tap while idle runs startMaking, which sets the duration from
 * instant-cook state, shows a radial timer and plays a frame animation. A scale tween to unit
 * scale of the same length serves as the delay. When that tween completes, it clears isWorking,
 * stops the animation and clones the hummus template hummusToMake times for the dish manager to
 * place. upgradeItem must run before the first make, because it sets the frames the animation
 * reads. DoActiveItems shows or hides the maker by saved unlock state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class HummusMaking : TappingItems
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("GameObjects")]
    public GameObject hummus;
    public GameObject hummusClone;
    public GameObject timer;
    Coroutine hummusMakingCoroutine;
    [Header("Other Variables")]
    public bool isWorking = false;
    /// <summary>
    /// setTime overwrites this at the start of each make.
    /// </summary>
    public float timerOfMaker;
    public int hummusToMake;
    public Sprite[] upgradeImage;
    public Sprite[] hummus1AnimationImages;
    public Sprite[] hummus2AnimationImages;
    public Sprite[] hummus3AnimationImages;
    /// <summary>
    /// Stays null until upgradeItem runs, and hummusAnimation reads it.
    /// </summary>
    Sprite[] hummusAnimationImages;
    bool isInstantCook;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        if (isInstantCook == true)
        {
            timerOfMaker = 0;
        }
        else
        {
            timerOfMaker = ItemsEconomy.instance.TIMER_OF_HUMMUS;
        }
    }
    public void startMaking()
    {
        Debug.LogError("HummusToMake" + hummusToMake);
        // isWorking blocks a second make until the scale tween's callback clears it.
        if (isWorking == false)
        {
            setTime();
            isWorking = true;
            Tutorial.instance.offTutorial();
           
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
               timer.transform.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.2f));
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(
                 () => timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                 {
                     timer.SetActive(false);
                     Tutorial.instance.sendIDForTutorial("C1_3");
                 }));
            // Stops any earlier animation before starting a new one.
            if (hummusMakingCoroutine != null)
                StopCoroutine(hummusMakingCoroutine);
            hummusMakingCoroutine = StartCoroutine(hummusAnimation());
            if (isInstantCook == true)
            {
                SoundManager._instance .sparckleSound(1.0f);
            }
            // Tweening to unit scale only serves as a timer. If the maker is already at scale one,
            // nothing visible changes, but the callback still fires after timerOfMaker.
            this.transform.DOScale(Vector3.one, timerOfMaker).OnComplete(() =>
            {
                // isWorking is cleared before spawning, so another tap can start the next batch
                // right away.
                isWorking = false;
                if (hummusMakingCoroutine != null)
                    StopCoroutine(hummusMakingCoroutine);
                 SoundManager._instance.ovenDoorOpenSound(1.0f);
                for (int i = 0; i < hummusToMake; i++)
                {
                    Debug.LogError("HummusToMakeLoop" + hummusToMake);
                    hummusClone = Instantiate(hummus, hummus.transform.position, Quaternion.identity);
                    hummusClone.transform.SetParent(this.transform);
                    hummusClone.transform.localScale = new Vector3(1, 1, 1);
                    hummusClone.GetComponent<Image>().SetNativeSize();
                    hummusClone.SetActive(true);
                    // The dish manager decides where each clone goes.
                    indianDishesHolderManager.placeHummusOnPlace(hummusClone);
                }
            });

        }
    }
    public void upgradeItem()
    {
        // The sprite and the frame set follow the highest stored tier flag.
        if (PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + "2", 0) == 1)
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[2];
            hummusToMake = 3;
            hummus.GetComponent<Hummus>().upgradeItem();
            hummusAnimationImages = hummus3AnimationImages;
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + "1", 0) == 1)
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[1];
            hummusToMake = 2;
            hummus.GetComponent<Hummus>().upgradeItem();
            hummusAnimationImages = hummus2AnimationImages;
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[0];
            hummusToMake = 1;
            hummus.GetComponent<Hummus>().upgradeItem();
            hummusAnimationImages = hummus1AnimationImages;
        }
        hummus.GetComponent<Hummus>().upgradeItem();
        // The final count comes from the stored count, which defaults to 1, and replaces the 1, 2
        // or 3 that the branches set.
        hummusToMake = PlayerPrefs.GetInt(GameConstants.upgradeHummusMakingCount, 1);
    }
    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (isClickable && isWorking == false)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound(1.0f);
            startMaking();
        }
    }
    public void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // The Particles flag makes the unlock effect and sound play only the first time the
            // maker is found unlocked.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1.0f);
            }
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    IEnumerator hummusAnimation()
    {
        // With 6 seconds over 4 frames, each wait is 1.5 seconds and the last frame appears at 4.5
        // seconds, since no wait follows it. In instant mode every wait is zero.
        float timerOfAnimation = timerOfMaker / hummusAnimationImages.Length;
        int counter = 0;
        while (true)
        {
            gameObject.GetComponent<Image>().sprite = hummusAnimationImages[counter];
            counter++;
            if (counter >= hummusAnimationImages.Length)
                break;
            yield return new WaitForSeconds(timerOfAnimation);
        }
    }
}
