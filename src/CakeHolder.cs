/*
 * A cake slot that a placed cake flies into. Once it arrives, the slot links the cake back to
 * itself and tries to auto-serve it. isFree and cakeOnPlace track occupancy, and
 * Cake.onServingAction clears them when served. upgradeItem unlocks the slot from a saved cake
 * maker flag.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CakeHolder : MonoBehaviour
{

    #region Public_Variables

    [Header("Managers")]
    public DessertHolderManager cakeHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject cakeOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;

    #endregion


    #region Unity_Methods
    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem()
    {
        // The key is built from unlockedNumber, so a slot with unlockedNumber 1 reads
        // upgradeCakeMaker + "1". Nothing here ever locks it again.
        if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }
    #endregion
    #region Methods
    public void placeCakeOnPosition(GameObject cake)
    {

        Tutorial.instance.sendIDForTutorial("c1_Click");
        // The slot is marked busy and linked to the cake before the tween starts, so it cannot
        // take a second cake during the flight.
        isFree = false;

        cakeOnPlace = cake;
        cakeOnPlace.GetComponent<Cake>().cakeHolder = this;

        cakeOnPlace.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        cakeOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(1);

        if (cakeOnPlace.transform != null)

            cakeOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(()=> {
                cakeOnPlace.transform.DOMove(this.transform.position, timeToReach).OnComplete(()=> {
                    if (cakeOnPlace.transform != null) {
                        // Raycasts are enabled only on arrival, so the cake cannot be tapped in
                        // mid-flight. Cake.OnPointerClick also needs the cakeHolder link set
                        // above.
                        cakeOnPlace.GetComponent<Image>().raycastTarget = true;
                        cakeOnPlace.transform.SetParent(this.transform);
                        // Auto serve is tried as soon as the cake lands, and Cake.serveCake
                        // ignores it unless auto serve is on.
                        serveCakeAuto();
                    }
                });
          });
    }

    public void serveCakeAuto()
    {
        if (cakeOnPlace != null)
        {
            cakeOnPlace.GetComponent<Cake>().serveCake();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (cakeOnPlace != null)
        {
            cakeOnPlace.GetComponent<Cake>().autoServePowerUpisActive();
        }
    }
    public void doFreeSpaces()
    {
        // The slot is freed and any held cake is destroyed whether or not it was served.
        isFree = true;
        if (cakeOnPlace != null)
        {
            Destroy(cakeOnPlace);
        }

        cakeOnPlace = null;
    }
    #endregion
}
