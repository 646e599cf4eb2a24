/*
 * Applies the power-ups bought before a game. activeAnyPowerUpAvailable reads four PlayerPrefs
 * flags, sets the matching bool and, for each flag set to 1, calls activePowerUp with index 0 to
 * 3: happy customers, no burn, quick cook, double coins. activePowerUp claims a display slot,
 * tells GameManager, shows the icon and moves it into the slot. resetPowerUps frees the slots and
 * clears the flags. The auto-serve methods forward to AutoServeCustomerBoost and GameManager.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// PowerUp.cs is attached on PowerUps gameObject in GamePlay Scene
/// </summary>
public class PowerUp : MonoBehaviour
{

    [Header("Manager")]
    public GameManager gameManager;

    [Header("Positions")]
    public Transform[] positions;
    public AutoServeCustomerBoost autoServe;
    [Header("List of Power Ups")]
    public bool[] positionStatus;
    public bool isDoubleCoins;
    public bool isInstantCooking;
    public bool isHappyCustomers;
    public bool isBurntSave;

    [Header("GameObject")]
    public GameObject informationDialogue;
    public GameObject boostDialogue;

    [Header("UI Elements")]
    public Image[] powerUpImages;

    /// <summary>
    /// Activate the PowerUps if it is purchased from PreGame Screen
    /// </summary>
    public void activeAnyPowerUpAvailable()
    {
        // Each flag defaults to 0, so a power-up is active only when a 1 was stored.
        if (PlayerPrefs.GetInt(GameConstants.autoOfCustomer, 0) == 1)
        {
            isHappyCustomers = true;
            activePowerUp(0);
            // Design Events
            CustomAnalytics.logDesignEvent("HappyPowerUpActive");
        }
        else
        {
            isHappyCustomers = false;
        }
        if (PlayerPrefs.GetInt(GameConstants.autoOfStoves, 0) == 1)
        {
            Debug.Log(" Yes Come here no burn");
            isBurntSave = true;
            activePowerUp(1);
            // Design Events
            CustomAnalytics.logDesignEvent("NoBurnPowerUpActive");
        }
        else
        {
            isBurntSave = false;
        }
        if (PlayerPrefs.GetInt(GameConstants.instantOfStoves, 0) == 1)
        {
            isInstantCooking = true;
            activePowerUp(2);
            // Design Events
            CustomAnalytics.logDesignEvent("QuickCookPowerUpActive");
        }
        else
        {
            isInstantCooking = false;
        }
        if(PlayerPrefs.GetInt(GameConstants.doubleCoins, 0) == 1)
        {
            isDoubleCoins = true;
            activePowerUp(3);
            // Design Events
            CustomAnalytics.logDesignEvent("2XCoinsPowerUpActive");
        }
        else
        {
            isDoubleCoins = false;
        }
    }

    /// <summary>
    /// Each activated power-up takes the first free slot; if every slot is taken, freeSlot stays 0
    /// and the icon moves onto the first slot.
    /// </summary>
    private void activePowerUp(int powerUpNumber)
    {

        // Example: with slots [true, false, false], the loop marks index 1 and the icon moves to
        // positions[1].
        int freeSlot = 0;
        for (int i = 0; i < positionStatus.Length; i++)
        {
            if (!positionStatus[i])
            {
                positionStatus[i] = true;
                freeSlot = i;
                break;
            }
        }
        gameManager.activePowerUp(powerUpNumber);
        powerUpImages[powerUpNumber].gameObject.SetActive(true);
        SoundManager._instance.powerUpActiveSound();
        powerUpImages[powerUpNumber].transform.DOMove(positions[freeSlot].position, 1f);
    }
    /// <summary>
    /// Clearing the flags means the next call to activeAnyPowerUpAvailable finds none set unless
    /// they are stored again.
    /// </summary>
    public void resetPowerUps()
    {
        for (int i = 0; i < positionStatus.Length; i++)
        {
            positionStatus[i] = false;
        }
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);
        PlayerPrefs.SetInt(GameConstants.instantOfStoves, 0);
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);
    }
    public void clickOnAutoServePowerUp()
    {
        autoServe.Particles.SetActive(true);
    }
    public void diableAutoServe()
    {
        // Disabling undoes the boost and hides the particles; clickOnAutoServePowerUp only shows
        // the particles.
        autoServe.unBoostItem();
        autoServe.Particles.SetActive(false);
    }
    public void autoServePowerUpisActive()
    {
        gameManager.autoServePowerUpisActive();
    }
}
