/*
 * A slot that holds one pie. When a pie is placed, the slot marks itself busy, makes the pie fully
 * opaque, scales it and moves it in two legs. Only after arriving does the pie become tappable,
 * get parented and try to auto-serve. It uses the same upgrade key prefix as the pie's sprites, so
 * a slot unlocks together with its pie-maker tier.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PieHolder : MonoBehaviour
{
    [Header("Managers")]
    public DessertHolderManager dessertHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject pieOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;

    public float scaleOfItem;
    public float timeToReach;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void upgradeItem()
    {
        // The key is the pie-maker upgrade prefix plus unlockedNumber. There is no else branch, so
        // this method never locks a slot.
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }

    public void placePieOnPosition(GameObject pie)
    {
        Tutorial.instance.sendIDForTutorial("C1_0_Click");
        // The slot is marked busy and linked before the animation, so it can't be given a second
        // pie in the meantime.
        isFree = false;
        pieOnPlace = pie;
        pieOnPlace.GetComponent<Pie>().pieHolder = this;
        pieOnPlace.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        pieOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(1);
        if (pieOnPlace.transform != null)
        {
            // The pie moves to movePosition in 0.2 s, then to the slot over timeToReach. It scales
            // to scaleOfItem over 0.4 s at the same time.
            pieOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                pieOnPlace.transform.DOMove(this.transform.position, timeToReach).OnComplete(() =>
                {
                    if (pieOnPlace.transform != null)
                    {
                        // Tapping is allowed and auto-serve is tried only once the pie has
                        // arrived. Unlike the soda holder, parenting also waits until the move
                        // ends.
                        pieOnPlace.GetComponent<Image>().raycastTarget = true;
                        pieOnPlace.transform.SetParent(this.transform);
                        servePieAuto();
                    }
                });
            });

        }
    }

    public void servePieAuto()
    {
        if (pieOnPlace != null)
        {
            pieOnPlace.GetComponent<Pie>().serveAutoPie();
        }            
    }

    /// <summary>
    /// Passes the auto-serve power-up on to the pie in this slot, if there is one.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if(pieOnPlace != null)
        {
            pieOnPlace.GetComponent<Pie>().autoServePowerUpisActive();
        }
    }

}
