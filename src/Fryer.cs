/*
 * A tappable fryer. A tap while it is clickable and free starts a cooking run with a filling timer
 * and smoke, and after ItemsEconomy.TIMER_OF_FRYER seconds it clones the fries template
 * firesToMake times and hands each clone to friesHolderManager. upgradeItem swaps the sprite by
 * unlock level and passes the upgrade to the template, so later clones carry it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class Fryer : TappingItems
{


    [Header("Managers")]
    public GameManager gameManager;
    public FriesHolderManager friesHolderManager;

    [Header("GameObjects")]
    public GameObject fires;
    public GameObject friesClone;
    public GameObject whiteSmoke;
    public GameObject friesInFryer;
    public GameObject timer;

    public Animator animationOfSoup;

    [Header("Other Variables")]
    public bool isFree;
    public bool isWorking;

    public int firesToMake;

    public Sprite[] upgradeImage;
    void Start()
    {
        
    }

    public void startFryer()
    {
        // isWorking blocks a second run while one is cooking.
        if (!isWorking)
        {
            animationOfSoup.enabled = true;
            whiteSmoke.SetActive(true);
            SoundManager._instance.boilingSound(1f);
            isWorking = true;
            isFree = false;

            // The fill is reset to 0 before showing, so each run starts empty.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() => {
                timer.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f);
            });

            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(()=> {
                    timer.SetActive(false);
                });
            });

            // This scale tween acts as the cooking timer: its OnComplete ends the run after
            // TIMER_OF_FRYER seconds, the same duration as the fill.
            transform.DOScale(Vector3.one, ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete(() =>
             {
                 // isWorking is cleared here, but isFree stays false until Fries.onServingAction
                 // sets it.
                 isWorking = false;

                 animationOfSoup.enabled = false;

                 whiteSmoke.SetActive(false);
                 SoundManager._instance.fryingCompleteSound(1f);
                 for (int  i= 0;  i< firesToMake; i++)
                 {
                     friesClone = Instantiate(fires, fires.transform.position, Quaternion.identity);
                     friesClone.transform.SetParent(transform);

                     // Each clone starts at half scale and native size; the holder later scales it
                     // to scaleOfItem.
                     friesClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f); 
                     friesClone.GetComponent<Image>().SetNativeSize();

                     friesClone.SetActive(true);
                     friesHolderManager.placeFriessOnTable(friesClone);
                }

             });
        }


    }

    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            fires.GetComponent<Fries>().upgradeItem();
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            fires.GetComponent<Fries>().upgradeItem();
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup3", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            fires.GetComponent<Fries>().upgradeItem();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // isClickable comes from TappingItems; isFree keeps the fryer idle until its fries are
        // served.
        if (isClickable && isFree)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound(1f);

            startFryer();
            
        }
        
    }

}
