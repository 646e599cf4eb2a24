/*
 * Manages one glass slot: it unlocks from a saved flag, takes a glass, animates it into place and
 * forwards auto-serve calls to whatever glass it holds.
 */
using UnityEngine;
using DG.Tweening;

public class GlassHolder_SugerCane : MonoBehaviour {
   [Header("Managers")]
   public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject glassOnPosition;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;

    public int unlockedNumber; 
    public float timeToReach;
    void Start () {
		
	}
	
	
    public void upgradeItem()
    {
        // isLocked and isFree change here only when this slot's unlock key is 1; otherwise they
        // keep their serialized values.
        if(PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + unlockedNumber,0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }

    /// <summary>
    /// The glass moves to movePosition over 0.2 seconds, then back to the holder over timeToReach;
    /// serveItemAuto is called as the second move starts, not when it ends.
    /// </summary>
    public void placeGlassiOnPosition(GameObject glass)
    {
        isFree = false;
        glassOnPosition = glass;
        glassOnPosition.GetComponent<SugerCan_JuiceGlass>().glassHolder = this;
        glassOnPosition.transform.DOScale(Vector3.one, 0.5f);
        glassOnPosition.transform.parent = transform;
        if (glassOnPosition.transform != null)
        {
            glassOnPosition.transform.DOMove(movePosition.position, 0.2f).OnComplete(() => {
                glassOnPosition.transform.DOMove(transform.position, timeToReach);
                serveItemAuto();
            });
        }
        
    }

    public void serveItemAuto()
    {
        // Does nothing while no glass is placed.
        if(glassOnPosition != null)
        {
            glassOnPosition.GetComponent<SugerCan_JuiceGlass>().serveJuiceAuto();
        }
    }
    public void autoServePowerUpisActive()
    {
        if(glassOnPosition != null)
        {
            glassOnPosition.GetComponent<SugerCan_JuiceGlass>().autoServePowerUpisActive();
        }
    }
}
