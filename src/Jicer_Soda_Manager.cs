/*
 * Runs the soda juicers. upgradeItem upgrades every juicer and unlocks juicers from index 0 up to
 * the highest tier saved in PlayerPrefs. It then switches this object's Image and the head Image
 * to that tier's sprites and starts pouring on all juicers. Filled glasses are handed on to the
 * GameManager.
 */
using Managers;
using UnityEngine;
using UnityEngine.UI;

public class Jicer_Soda_Manager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Scripts")]
    public Juicer_Soda[] juicerSoda;

    [Header("UI Stuff")]
    public Sprite[] upgradeImage;
    public Sprite[] headImage;

    public Image head;



    // Start is called before the first frame update
    void Start()
    {
    }
    public void upgradeItem()
    {
        for (int i = 0; i < juicerSoda.Length; i++)
        {
            juicerSoda[i].upgradeItem();
        }

        // The saved flags are PlayerPrefs keys made by adding "2" or "1" to the unlock constant,
        // and a missing key reads as 0. The highest tier found wins. For example, if key+"2" is
        // missing and key+"1" is 1, juicers 0 and 1 are unlocked and sprite index 1 is used.
        // Juicers above the chosen tier keep their current isLocked value. Tier 2 needs at least
        // three juicers and three sprites in each array, and this object must have an Image
        // component.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            juicerSoda[2].isLocked = false;
            juicerSoda[1].isLocked = false;
            juicerSoda[0].isLocked = false;
            head.sprite = headImage[2];
            GetComponent<Image>().sprite = upgradeImage[2];

        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            juicerSoda[1].isLocked = false;
            juicerSoda[0].isLocked = false;
            GetComponent<Image>().sprite = upgradeImage[1];
            head.sprite = headImage[1];

        }
        else
        {
            juicerSoda[0].isLocked = false;
            GetComponent<Image>().sprite = upgradeImage[0];
            head.sprite = headImage[0];
        }

        startPouingOfJuicer();
    }
    /// <summary>
    /// startJuicer is called on every juicer, whatever its isLocked state.
    /// </summary>
    public void startPouingOfJuicer()
    {
        for (int i = 0; i < juicerSoda.Length; i++)
        {
            juicerSoda[i].startJuicer();
        }
    }

    public void sendSodaGlassOnPositions(GameObject juiceGlass)
    {
        gameManager.sendSodaGlassOnPositions(juiceGlass);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
