using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the offer packs whose level is reached and that are not sold yet, one at a time; each
/// pack pops up once per scene, and closing one shows the next.
/// </summary>
public class OfferPackManager : MonoBehaviour
{
    [Header("Scripts")]
    public OfferPack[] offerPacks;

    private List<OfferPack> shownPacks = new List<OfferPack>();

    /// <summary>
    /// On the menu the buttons of the available packs are turned on as well; the kitchen has none.
    /// </summary>
    public void showAvailabeOfferPack(bool isFromGamePlay)
    {
        bool isPackShown = false;
        for (int i = 0; i < offerPacks.Length; i++)
        {
            // Cleared first so a pack sold since the last check is not offered again.
            offerPacks[i].isAvailabe = false;
            offerPacks[i].makeAvailableIfConditionMeet();
            if (offerPacks[i].isAvailabe)
            {
                if (!isFromGamePlay)
                {
                    offerPacks[i].enableOfferButton();
                }
                if (!isPackShown && !shownPacks.Contains(offerPacks[i]))
                {
                    isPackShown = true;
                    shownPacks.Add(offerPacks[i]);
                    offerPacks[i].showOfferPack();
                }
            }
        }
    }

    /// <summary>
    /// Closes the pack on screen, whether it popped up by itself or was opened from its button.
    /// </summary>
    public void closeOfferPack()
    {
        for (int i = 0; i < offerPacks.Length; i++)
        {
            if (offerPacks[i].gameObject.activeSelf)
            {
                offerPacks[i].closePack();
            }
        }
    }
}
