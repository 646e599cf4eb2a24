/*
 * Holds one lassi glass slot. The slot unlocks from saved progress, takes a glass, links the glass
 * back to itself, and passes auto-serve requests on to the glass it holds.
 */
using DG.Tweening;
using UnityEngine;

public class GlassHolder_Lassi : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject glassOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem()
    {
        // The unlock key is joined with this slot's number; a saved 1 frees the slot.
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }
    public void placeLassiOnPosition(GameObject glass)
    {
        // Claims the slot and sets the glass's back-reference, which the glass needs before it can
        // be served.
        isFree = false;
        glassOnPlace = glass;
        glassOnPlace.gameObject.GetComponent<Glass_Lassi>().glassHolder = this;
        glassOnPlace.transform.DOScale(Vector3.one, 0.5f);
        glassOnPlace.transform.SetParent(transform);
        if (glassOnPlace.transform != null)
        {
            // The glass hops to movePosition in 0.2 s, then glides home over timeToReach; auto
            // serve is tried as the glide starts, not when it ends.
            glassOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                glassOnPlace.transform.DOMove(transform.position, timeToReach);
                serveItemAuto();
            });
        }

    }

    public void serveItemAuto()
    {
        // An empty slot has nothing to pass on.
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Lassi>().serveDrinkAuto();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Lassi>().autoServePowerUpisActive();
        }
    }
}
