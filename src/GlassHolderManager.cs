/*
 * Handles drink glasses, moving soda glasses onto the first available holder and passing power-up,
 * serving and upgrade calls on to every glass, soda glass and soda holder it holds. Jug filling
 * goes one glass at a time: fillGlass hands a glass to the GameManager, and each glassFilled call
 * auto-serves the jug glasses and then either requests the next fill or sends the jug back.
 * Serving and clicks also go through the GameManager.
 */
using Managers;
using UnityEngine;

public class GlassHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Scripts")]
    public Glass[] glasses;

    public Glass_Soda[] glass_Sodas;
    public GlassHolder_Soda[] sodaGlassHolders;



    /// <summary>
    /// Holders are checked in array order, so the lowest-index holder that is both free and
    /// unlocked takes the glass. For holders [locked, occupied, free], index 2 is used. If none
    /// qualifies, Unity destroys the glass object.
    /// </summary>
    public void placeSodaGlassOnTable(GameObject glass)
    {
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            if (sodaGlassHolders[i].isFree && !sodaGlassHolders[i].isLocked)
            {
                sodaGlassHolders[i].placeGlassOnPosition(glass);
                return;
            }
        }

        Destroy(glass);
    }

    public void autoServePowerUpisActive()
    {
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < glass_Sodas.Length; i++)
        {
            glass_Sodas[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            sodaGlassHolders[i].autoServePowerUpisActive();
        }
    }
    /// <summary>
    /// Jug glasses are served before the soda holders are served one by one.
    /// </summary>
    public void serveReadyItems()
    {
        serveAutoGlassOfJug();

        Debug.Log("Hello");
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            Debug.Log("Hello in loop");
            sodaGlassHolders[i].serveReadyItems();
        }
    }

    public void clickedOnItemForServing(GameObject glass)
    {
        gameManager.clickedOnItemForServing(glass);
    }

    public void fillGlass(GameObject glass)
    {
        gameManager.jugFillGlass(glass);
    }

    /// <summary>
    /// Only one fill is requested per call, because the loop returns at the first match. For
    /// glasses [filled, locked, empty], index 2 is filled. When every glass is filled or locked,
    /// the jug goes back to its original place.
    /// </summary>
    public void glassFilled()
    {
        serveAutoGlassOfJug();
        for (int i = 0; i < glasses.Length; i++)
        {
            if (!glasses[i].isFilled && !glasses[i].isLocked)
            {
                fillGlass(glasses[i].gameObject);
                return;
            }
        }
        gameManager.placeJugOnOriginalPlace();
    }

    void serveAutoGlassOfJug()
    {
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].serveDrinkAuto();
        }
    }


    /// <summary>
    /// Soda holders are upgraded before jug glasses.
    /// </summary>
    public void upgradeGlassHolders()
    {
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            sodaGlassHolders[i].upgradeItem();
        }

        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].upgradeItem();
        }
    }



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
