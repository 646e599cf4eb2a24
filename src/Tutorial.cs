using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The hand that guides the tutorial levels. Each step id the game sends ("A1_0", "C1_0_Click",
/// "UseForSidetutprial" + n ...) is looked up in stepIds, and the hand is put on the screen object
/// at the same index of stepTargets. An id may be listed more than once: each send shows the next
/// entry of that id, so one order can lead the player from the stove to the plate.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public static Tutorial instance;

    [Header("GameObjects")]
    public GameObject hand;

    [Header("Steps")]
    public string[] stepIds;
    public GameObject[] stepTargets;

    private List<int> shownSteps = new List<int>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Steps are shown only while the level being played is one of the tutorial levels; a step id
    /// with no target in this scene does nothing.
    /// </summary>
    public void sendIDForTutorial(string id)
    {
        if (!isTutorialLevel())
        {
            return;
        }
        for (int i = 0; i < stepIds.Length; i++)
        {
            if (stepIds[i] == id && !shownSteps.Contains(i))
            {
                shownSteps.Add(i);
                if (stepTargets[i] != null)
                {
                    MoveHandOnPositionAndClick(stepTargets[i]);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Puts the hand on the object to tap and presses it once.
    /// </summary>
    public void MoveHandOnPositionAndClick(GameObject target)
    {
        hand.SetActive(true);
        hand.transform.DOKill();
        hand.transform.position = target.transform.position;
        hand.transform.localScale = Vector3.one;
        hand.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f).OnComplete(() =>
        {
            hand.transform.DOScale(Vector3.one, 0.3f);
        });
    }

    public void offTutorial()
    {
        hand.transform.DOKill();
        hand.SetActive(false);
    }

    bool isTutorialLevel()
    {
        for (int i = 0; i < GameConstants.levelNumberForTutorial.Length; i++)
        {
            if (ItemsEconomy.instance.levelNumber == GameConstants.levelNumberForTutorial[i])
            {
                return true;
            }
        }
        return false;
    }
}
