/*
 * Passes cooking-item actions on to GameManager and upgrades every cooking item in one pass. It
 * also counts trashed items, and in bonus levels it ends the level after three trashes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookingItemManager : MonoBehaviour
{
    [Header("Manager")]
    public GameManager gameManager;
    [Header("Scripts")]
    public CookingItem[] cookingItems;
    
    


    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeMeat()
    {
        for(int i=0;i<cookingItems.Length;i++)
        {
            cookingItems[i].upgradeItem();
        }
    }
 
    public void assignMeatToStove(GameObject item)
    {
        gameManager.assignMeatToStove(item);
    }

    public void placeMeatInPlate(GameObject meat)
    {
        gameManager.placeMeatInPLate(meat);
    }

    /// <summary>
    /// Every trash raises the persisted items_trashed statistic. The bonus-level icon count below
    /// only runs when the bonus flag in PlayerPrefs is 1.
    /// </summary>
    public void itemIsInBin(int binStatusNumber)
    {
        gameManager.setSideTargetStatus(binStatusNumber);
        Debug.Log("working..................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");
        achievementManager.instance.data.statistics.items_trashed++;
        achievementManager.instance.saveData();
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck) == 1)
        {
            // Greys out the trash icon at index itemIsInBinIcon before advancing it, so the first
            // trash dims child 0.
            gameManager.trashUI.transform.GetChild(gameManager.itemIsInBinIcon).GetComponent<
            Image>().sprite = gameManager.iconTrash_off;
            gameManager.itemIsInBinCount++;
            gameManager.itemIsInBinIcon++;
            // On the third trash both counters go back to 0 for the next bonus level, and the
            // bonus level is ended.
            if (gameManager.itemIsInBinCount == 3)
            {
                gameManager.itemIsInBinCount = 0;
                gameManager.itemIsInBinIcon = 0;
                gameManager.bunusLevelOver();
            }
        }
    }

    public void changePLateImage()
    {
        gameManager.changePLateImage();
    }
        

    // Update is called once per frame
    void Update()
    {

    }
}
