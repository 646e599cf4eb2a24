/*
 * A slot on the counter that holds one finished soda glass. When a glass is placed, the slot marks
 * itself busy, links the glass back to it, animates the glass in two legs and tries to auto-serve
 * it. The glass clears glassOnPlace and sets isFree again when it is served.
 */
using UnityEngine;
using DG.Tweening;

public class GlassHolder_Soda : MonoBehaviour
{
    [Header("Managers")]
    public GlassHolderManager glassHolderManager;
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
        // The key is the shared soda-glass prefix plus unlockedNumber. Unlocking also frees the
        // slot. There is no else branch, so this method never locks a slot.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }

    public void placeGlassOnPosition(GameObject glass)
    {
        // The slot is marked busy and linked right away, before any animation, so no second glass
        // is given to it in the meantime.
        isFree = false;
        glassOnPlace = glass;
        glassOnPlace.GetComponent<Glass_Soda>().glassHolder = this;
        glassOnPlace.transform.DOScale(Vector3.one, 0.5f);
        glassOnPlace.transform.SetParent(this.transform);
        if (glassOnPlace.transform != null)
        {
            // The glass first moves to movePosition in 0.2 s, then to the slot over timeToReach.
            // serveReadyItems is called when the second leg starts, not when it ends.
            glassOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                glassOnPlace.transform.DOMove(this.transform.position, timeToReach);
                serveReadyItems();
            });

        }
    }


    public void serveReadyItems()
    {
        if (glassOnPlace != null)
        {
            Debug.Log("Hello run");
            glassOnPlace.GetComponent<Glass_Soda>().serveDrinkAuto();
        }
       
    }

    /// <summary>
    /// Passes the auto-serve power-up on to the glass in this slot, if there is one.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Soda>().autoServePowerUpisActive();
        }
    }

}
