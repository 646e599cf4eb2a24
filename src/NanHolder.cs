/*
 * Holds one naan slot. upgradeItem unlocks the slot from a tandoor upgrade flag keyed by
 * unlockedNumber. placeNanOnPosition claims the slot, flies the naan through movePosition onto the
 * slot, parents it, and offers it to auto-serve. The slot becomes free again only through
 * Nan.onServingAction, which resets isFree and nanOnPlace.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NanHolder : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;
    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject nanOnPlace;
    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float  scaleOfItem;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void upgradeItem()
    {
        // The key ends with this slot's unlockedNumber; without the saved flag the slot stays
        // locked.
        if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }
    public void placeNanOnPosition(GameObject nan)
    {
        Tutorial.instance.sendIDForTutorial("D1_2_Click");
			// The slot is marked busy and linked to the naan before any tween, so no second naan
			// lands here and the naan can free the slot later.
			isFree = false;
            nanOnPlace = nan;
			nanOnPlace.GetComponent<Nan>().nanHolder = this;
            nanOnPlace.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            nanOnPlace.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem, scaleOfItem), 0.4f);
    
        
            SoundManager._instance.cakeOrPiePlaceSound(1);
			if (nanOnPlace.transform != null)
			{
				// This is a two-step flight: 0.2 s to movePosition, then timeToReach to this slot.
				// Only at the end does the naan become clickable, parented, and reset to scale 1
				// (overriding the scaleOfItem tween), and it is then offered to auto-serve.
				nanOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
				{
					nanOnPlace.transform.DOMove(this.transform.position, timeToReach).OnComplete(() =>
					{
						if (nanOnPlace.transform != null)
						{
							nanOnPlace.GetComponent<Image>().raycastTarget = true;
							nanOnPlace.transform.SetParent(this.transform);
							nanOnPlace.transform.localScale = Vector3.one;
                            serveItemAuto();
						}

					});

				});

			}
		
    }
    /// <summary>
    /// This does nothing when the slot is empty; the naan itself checks isAutoServeOn.
    /// </summary>
    public void serveItemAuto(){
        if(nanOnPlace != null){
            nanOnPlace.GetComponent<Nan>().serveNanAuto();
        }
    }
     public void autoServePowerUpisActive()
      {
        // Passes the power-up activation on to the naan in the slot, if there is one.
        if(nanOnPlace!=null){
            nanOnPlace.GetComponent<Nan>().autoServePowerUpisActive();
        } 
      }
}
