/*
 * Puts fries on the first free, unlocked holder, destroying them if there is none, and upgrades
 * every fries holder in one pass.
 */
using UnityEngine;

public class FriesHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public FriesHolder[] friesHolders;

    /// <summary>
    /// Holders are checked in array order, and the first match returns.
    /// </summary>
    public void placeFriessOnTable(GameObject fries)
    {
        for (int i = 0; i < friesHolders.Length; i++)
        {
            if (friesHolders[i].isFree && !friesHolders[i].isLocked)
            {
                friesHolders[i].placeFriesOnPosition(fries);
                return;
            }


        }
        Destroy(fries);
    }

    public void upgradeFriesHolder()
    {
        for (int i = 0; i < friesHolders.Length; i++)
        {
            friesHolders[i].upgradeItem();
        }

    }
}
