/*
 * Places finished cakes and pies on the first holder that is both free and unlocked. When none is
 * free, a cake is tinted back to full color and flies to the trash before it is destroyed, while a
 * pie is destroyed at once. The remaining methods apply power-up activation, auto-serving, space
 * freeing and upgrades to every holder. Only doFreeSpaces skips the pie holders.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DessertHolderManager : MonoBehaviour
{
    [Header("Managers")]

    public GameManager gameManager;
    public Transform trash;
    [Header("Scripts")]
    public Cake cake;
    public Pie pie;

    public CakeHolder[] cakeHolders;
    public PieHolder[] pieHolders;

    /// <summary>
    /// Holders are tried in array order, so earlier holders fill first.
    /// </summary>
    public void placeCakesOnTable(GameObject cake)
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            if (cakeHolders[i].isFree && !cakeHolders[i].isLocked)
            {
                cakeHolders[i].placeCakeOnPosition(cake);
                return;
            }
        }

        SoundManager._instance.itemThrowSound(1);
        Debug.Log("Hello"); cake.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        // The cake is destroyed only after its 0.3 second move to the trash finishes.
        cake.transform.DOMove(trash.position, 0.3f).OnComplete(delegate
        {
            Destroy(cake);
        });

    }

    /// <summary>
    /// The single cake and pie references may be unset, so each is checked before use. Every holder
    /// is notified as well.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if(cake!=null)
        { 
        cake.autoServePowerUpisActive();
        }
        if (pie != null)
        {
            pie.autoServePowerUpisActive();
        }
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < pieHolders.Length; i++)
        {
            pieHolders[i].autoServePowerUpisActive();
        }
    }

    public void serveReadyItems()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
                cakeHolders[i].serveCakeAuto();
        }
        for (int i = 0; i < pieHolders.Length; i++)
        {

            pieHolders[i].servePieAuto();
            
        }
    }

    public void doFreeSpaces()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].doFreeSpaces();
        }
    }

    public void sendPieOnPositions(GameObject pie)
    {

        for (int i = 0; i < pieHolders.Length; i++)
        {
            if (pieHolders[i].isFree && !pieHolders[i].isLocked)
            {
                pieHolders[i].placePieOnPosition(pie);
                return;
            }
        }
        Destroy(pie);
    }

    public void upgradeCakeHolder()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].upgradeItem();
        }

        for (int i = 0; i < pieHolders.Length; i++)
        {
            pieHolders[i].upgradeItem();
        }

    }

 }
