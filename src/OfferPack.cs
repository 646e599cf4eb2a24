/*
 * Controls one offer pack popup. makeAvailableIfConditionMeet marks the pack available once its
 * level flag is set and its own sold flag is still clear. showOfferPack pops it in; closePack
 * shrinks it away, hides it with its parent and tells offerPackManager through
 * showAvailabeOfferPack(false).
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class OfferPack : MonoBehaviour {

	[Header("Managers")]
    public OfferPackManager offerPackManager;
    public GameObject button;
    [Header("Other Variables")]
    public string offerId;
    public bool isAvailabe;
     public int availabeOnLevel;
    public int offerPackNumber;

	// Use this for initialization
	void Start () {
		
	}
	
    public void makeAvailableIfConditionMeet()
    {
        // The stored flag for availabeOnLevel must equal 1 before any sold check runs.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + availabeOnLevel, 0) == 1)
        {
            // Each number from 1 to 5 checks its own sold key. Any other number, or a sold pack,
            // leaves isAvailabe as it was, since this method only ever sets it to true.
            switch (offerPackNumber)
            {
                case 1:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack1Sell, 0) == 0)
                    {
                        isAvailabe = true;
                    }
                    
                    break;
                case 2:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack2Sell, 0) == 0)
                    {
                        isAvailabe = true;
                    }
                    
                    break;
                case 3:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack3Sell, 0) == 0)
                    {

                        isAvailabe = true;
                    }
                    
                    break;
                case 4:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack4Sell, 0) == 0)
                    {

                        isAvailabe = true;
                    }
                    
                    break;
                case 5:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack5Sell, 0) == 0)
                    {
                        isAvailabe = true;
                    }
                    
                    break;


            }
        }
       
    }

    public void enableOfferButton()
    {
        button.SetActive(true);
    }
    public void showOfferPack()
    {
        // The parent is activated first, because a child stays hidden while its parent is
        // inactive.
        this.transform.parent.gameObject.SetActive(true);
        this.transform.gameObject.SetActive(true);
        SoundManager._instance.popUpSound(1);       
        // Grows to 1.2 over 0.2 seconds, then settles back to normal size over another 0.2.
        this.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.20f).OnComplete(delegate () {
            this.transform.DOScale(Vector3.one, 0.20f);
        });
    }

    public void clickOnCrossButton()
    {
        // Adds a button click ahead of the popup sound that closePack plays itself.
        SoundManager._instance.buttonSound(1);      
        closePack();
    }
    public void closePack()
    {       
        SoundManager._instance.popUpSound(1);
        this.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.20f).OnComplete(delegate ()
        {
            this.transform.DOScale(new Vector3(0.3f,0.3f,0.3f), 0.20f).OnComplete(delegate () {
                // Deactivation waits for both scale steps, so the shrink is seen before the pack
                // disappears.
                this.transform.parent.gameObject.SetActive(false);
                this.transform.gameObject.SetActive(false);
                offerPackManager.showAvailabeOfferPack(false);


            });
        });
        
    }
    
}
