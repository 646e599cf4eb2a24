/*
 * One table slot for a finished fries item. placeFriesOnPosition marks the slot taken, links the
 * item back to it, scales it and moves it to movePosition and then onto the slot, parenting it
 * only after both moves finish. upgradeItem unlocks the slot when the matching level flag is set.
 */
using UnityEngine;
using DG.Tweening;

public class FriesHolder : MonoBehaviour
{


    [Header("Managers")]
    public FriesHolderManager friesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;

    public float scaleOfItem;
    public float timeToReach;
    void Start()
    {
        
    }

    public void upgradeItem()
    {

        if(PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "Soup" + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
        }
    }

    public void placeFriesOnPosition(GameObject fries)
    {
        isFree = false;
        fries.GetComponent<Fries>().friesHolder = this;


        fries.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem,scaleOfItem),0.4f);

        fries.transform.DOMove(movePosition.position,0.2f).OnComplete(() =>
        {
            fries.transform.DOMove(transform.position,timeToReach).OnComplete(() => {


                fries.transform.SetParent(transform);

            });
        });

    }
}
