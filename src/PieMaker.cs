/*
 * Turns one tap into a timed batch of pies. OnPointerClick calls startMaking, which shows the
 * closed-door sprite and runs a fill timer for timerOfMaker seconds. When the timer ends, it shows
 * the open door and spawns pieToMake copies of the pie template, each sent to gameManager.
 * upgradeItem sets the door sprites and batch size from saved upgrade flags. isWorking blocks a
 * second batch while one is running.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PieMaker : TappingItems
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("GameObjects")]
    public GameObject pie;
    public GameObject pieClone;
    public GameObject timer;
    public GameObject Glow;

    [Header("Other Variables")]
    public bool isWorking = false;
    public bool isInstantCook;
    public float timerOfMaker;
    public int pieToMake;
    public Sprite[] upgradeImage;
    public Sprite[] upgrade0OpenCloseDoor;
    public Sprite[] upgrade1OpenCloseDoor;
    public Sprite[] upgrade2OpenCloseDoor;
    public Sprite[] openCloseDoor;

    void Start()
    {
        
    }
    /// <summary>
    /// Once set, every later batch uses a zero timer. Nothing here clears the flag again.
    /// </summary>
    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        if (!isInstantCook) {
            timerOfMaker = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
        }
        else {
            timerOfMaker = 0;
        }
    }
    public void startMaking()
    {
        if (!isWorking) {
            setTime();
            SoundManager._instance.ovenDoorCloseSound(1);
            // Index 1 pairs with the door-close sound and index 0 with the door-open sound.
            // openCloseDoor therefore holds the open sprite first and the closed sprite second.
            transform.GetComponent<Image>().sprite = openCloseDoor[1];
            SoundManager._instance.ovenSound(1);
            Glow.SetActive(true);
            isWorking = true;
            Tutorial.instance.offTutorial();
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            });
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(()=>{
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(()=>{
                    timer.SetActive(false);
                });
            });
            // The scale tween acts as the batch clock: its OnComplete fires after timerOfMaker
            // seconds, the same length as the fill bar above, and releases isWorking.
            transform.DOScale(Vector3.one, timerOfMaker).OnComplete(() =>
            {
                isWorking = false;
                SoundManager._instance.ovenDoorOpenSound(1);
                transform.GetComponent<Image>().sprite = openCloseDoor[0];
                Glow.SetActive(false);
                // At upgrade tier 2, pieToMake is 3, so three clones are created and each is sent
                // to gameManager separately.
                for (int i = 0; i < pieToMake; i++) {
                    pieClone = Instantiate(pie, pie.transform.position, Quaternion.identity);
                    pieClone.transform.SetParent(transform);
                    pieClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    pieClone.GetComponent<Image>().SetNativeSize();
                    pieClone.SetActive(true);
                    gameManager.sendPieOnPositions(pieClone);
                }
            });
        }
    }
    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker+"2",0) == 1) {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            // Door sprites are copied element by element into the existing openCloseDoor array.
            // That array must be at least as long as the upgrade array, and any extra entries keep
            // their old sprites.
            for (int i = 0; i < upgrade2OpenCloseDoor.Length; i++)
            {
                openCloseDoor[i] = upgrade2OpenCloseDoor[i];
            }
            // Batch size follows the tier: 3 pies at tier 2, 2 at tier 1 and 1 otherwise.
            pieToMake = 3;
            pie.GetComponent<Pie>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker+"1",0) == 1) {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            for (int i = 0; i < upgrade1OpenCloseDoor.Length; i++)
            {
                openCloseDoor[i] = upgrade1OpenCloseDoor[i];
            }
            pieToMake = 2;
            pie.GetComponent<Pie>().upgradeItem();
        }
        else {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            for (int i = 0; i < upgrade0OpenCloseDoor.Length; i++)
            {
                openCloseDoor[i] = upgrade0OpenCloseDoor[i];
            }
            pieToMake = 1;
            pie.GetComponent<Pie>().upgradeItem();
        }
            pie.GetComponent<Pie>().upgradeItem();
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Taps during a running batch are ignored here as well as inside startMaking.
        if (isClickable && !isWorking)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound(1);
            startMaking();
        }
    }
}
