/*
 * A level button on the map. playAnimations reads the progress that finished levels wrote to
 * PlayerPrefs and picks the locked, current or completed look, stars and key display. It also adds
 * a level's key to the stored key total once. checkIsLevelOpen sets isOpen from that total against
 * requiredKeys. selectLevel, wired to the button in Start, uses isOpen, energy, sub-level progress
 * and download state to open the objective or target screen, start a download, or show why the
 * level can't be played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level : MonoBehaviour
{
    //Managers
    [Header("Managers")]
    public LevelManager levelManager;

    //GameObjects
    [Header("GameObjects")]
    public GameObject whiteCircle;

    public GameObject particles, proPic, starParent;
    public GameObject[] nextKeyDoor;
    public GameObject text, keyObject;
    public Transform[] keyMovePosition;
    public GameObject newWorldButton;

    //Variables
    [Header("Variables")]
    public int levelNumber;

    /// <summary>
    /// sceneNumber indexes AssetsLoadingScript.isDownloaded, and slotKeys caps the keyStatus
    /// display.
    /// </summary>
    public int subLevelNumbers, key, requiredKeys, slotKeys, stars, sceneNumber;
    public int scrolViewNumber;
    public bool isBonusLevel, isTable1;
    public float valueOfScroll;
    public bool isOpen;

    //UI Stuff
    [Header("UI Stuff")]
    public Sprite completeLevelStone;

    public Sprite unlockLevelStone, lockImage;
    public Image selfImage;
    public Text keyStatus;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(selectLevel);
    }

    public void playAnimations()
    {
        selfImage.sprite = lockImage;
        // With no stored key count this reads 0.
        if (PlayerPrefs.GetInt(GameConstants.keyValue) >= requiredKeys)
        {
            gameObject.SetActive(true);
            transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            });
            for (int i = 0; i < nextKeyDoor.Length; i++)
            {
                nextKeyDoor[i].SetActive(true);
            }
        }

        //Setting the first level default to show available
        PlayerPrefs.SetInt(GameConstants.levelNumber + 1, 1);

        // Defaults to 1 when GameComplete has never stored progress for this level.
        subLevelNumbers = PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels +
                        levelNumber.ToString(), 1);
        checkIsLevelOpen();
        // A value of 1 means the level is reached: level 1 always, or any level whose predecessor
        // was completed.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + levelNumber, 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.keyGot + levelNumber) == 1)
            {
                // The "isAdded of" flag ensures the key is counted once; for example, a total of 2
                // becomes 3 on the first visit and later visits skip this.
                if (PlayerPrefs.GetInt(GameConstants.keyGot + "isAdded of" + levelNumber.ToString()) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.keyGot + "isAdded of" + levelNumber.ToString(), 1);
                    int keyCount = PlayerPrefs.GetInt(GameConstants.keyValue, 0);
                    keyCount += 1;
                    PlayerPrefs.SetInt(GameConstants.keyValue, keyCount);
                    StartCoroutine(keyAddAnimation());
                }
            }
            keyObject.SetActive(false);
            proPic.SetActive(true);
            whiteCircle.SetActive(true);
            particles.SetActive(true);
            text.SetActive(true);

            starParent.SetActive(true);
            // If the next level isn't reached, this is the current frontier level, so it gets the
            // unlocked look and the scroll moves to it.
            if (PlayerPrefs.GetInt(GameConstants.levelNumber + (levelNumber + 1), 0) != 1)
            {
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.12f, 0.38f, 0.61f, 1f);
                selfImage.sprite = unlockLevelStone;
                levelManager.changeScrollValue(this);
            }
            else
            {
                // Stored 1, 2 or 3 becomes 2, 3 or 4 and lights that many stars; other values
                // light none and stay as they are. After the bump, selectLevel treats anything
                // above 3 as no job left, so a stored 3 leads to showNoJobAvailableDialogue.
                switch (subLevelNumbers)
                {
                    case 1:
                        subLevelNumbers = 2;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        break;
                    case 2:
                        subLevelNumbers = 3;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        break;
                    case 3:
                        subLevelNumbers = 4;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        break;
                }
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.37f, 0.39f, 0.301f, 255f);
                selfImage.sprite = completeLevelStone;
                if (newWorldButton != null)
                {
                    newWorldButton.SetActive(true);
                }
                levelManager.activeScrolView(scrolViewNumber);
                levelManager.changeScrollValue(this);
                // A completed level keeps its key icon until its key has been added to the total.
                if (PlayerPrefs.GetInt(GameConstants.keyGot + "isAdded of" + levelNumber.ToString()) == 1)
                {
                    keyObject.SetActive(false);
                }
                else
                {
                    keyObject.SetActive(true);
                }
                proPic.SetActive(false);
                whiteCircle.SetActive(false);
                particles.SetActive(false);
            }
            transform.GetComponent<Button>().enabled = true;
        }
        else
        {
            starParent.SetActive(false);
        }

        if (keyStatus != null)
        {
            // The stored count is capped at slotKeys for display: 7 keys with slotKeys 5 shows
            // "5/5".
            if (PlayerPrefs.GetInt(GameConstants.keyValue) <= slotKeys)
            {
                keyStatus.text = PlayerPrefs.GetInt(GameConstants.keyValue) + "/" + slotKeys;
            }
            else
            {
                keyStatus.text = slotKeys + "/" + slotKeys;
            }
        }
        text.GetComponent<Text>().text = levelNumber.ToString();



    }

    /// <summary>
    /// After 1 s the key fades out over 1 s while moving to keyMovePosition[0] over 5 s. It is then
    /// hidden and snapped to keyMovePosition[1].
    /// </summary>
    IEnumerator keyAddAnimation()
    {
        yield return new WaitForSeconds(1f);
        SoundManager._instance.itemUnlockSound(1f);
        keyObject.GetComponent<Animation>().Stop();
        keyObject.SetActive(true);
        DOTweenModuleUI.DOFade(keyObject.GetComponent<Image>(), 0f, 1f);
        keyObject.transform.DOMove(keyMovePosition[0].position, 5f, false).OnComplete(() =>
        {
            keyObject.SetActive(false);
            keyObject.transform.DOMove(keyMovePosition[1].position, 0f, false);
        });
    }

    /// <summary>
    /// Checks run in order: isOpen, energy above 0, sub-level at most 3, content downloaded.
    /// </summary>
    public void selectLevel()
    {
        SoundManager._instance.buttonSound(1f);
        if (isOpen)
        {
            if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME > 0)
            {
                // Re-arms the energy notification so the next shortage schedules one again.
                PlayerPrefs.SetInt("isNotificationForEnergySet", 0);

                if (subLevelNumbers <= 3)
                {
                    AdsUtility.showAd(false, true);
                    ItemsEconomy.instance.initializeData(levelNumber, subLevelNumbers);
                    // The chosen level and sub-level are stored for the gameplay scene to read.
                    PlayerPrefs.SetInt(GameConstants.levelNumber, levelNumber);
                    PlayerPrefs.SetInt(GameConstants.subLevels, subLevelNumbers);
                    if (AssetsLoadingScript.instance.isDownloaded[sceneNumber])
                    {
                        if (isBonusLevel)
                        {
                            Debug.Log("Yes");
                            // GameComplete.levelOver checks this flag before granting gems per
                            // thousand coins.
                            PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 1);
                            if (isTable1)
                            {
                                levelManager.showObjectiveScreen(1);
                            }
                            else
                            {
                                levelManager.showObjectiveScreen(2);
                            }
                        }
                        else
                        {
                            Debug.Log("Yes No");
                            PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 0);
                            levelManager.showTargetScreen();
                        }
                    }
                    else
                    {
                        // Points the loader at this level's scene before starting the download.
                        AssetsLoadingScript.instance.counter = sceneNumber;
                        AssetsLoadingScript.instance.LoadDLCButton();
                    }
                }
                else
                {
                    levelManager.showNoJobAvailableDialogue();
                }
            }
            else
            {
                levelManager.showEnergyLowMsg();
                // The flag limits scheduling to one local notification until a level is started
                // with energy again.
                if (PlayerPrefs.GetInt("isNotificationForEnergySet", 0) == 0)
                {
                    PlayerPrefs.SetInt("isNotificationForEnergySet", 1);
                    SimpleLocalNotifications.LocalNotifications.SchedulewithCallBack(1, "Cooking Day - Top Restuarant", "You Energy is Refilled, Challenge Yourself for Next Levels.", false);
                }

            }
        }
        else
        {
            //Keys Not Available.
            levelManager.ShowWhyLevelCantOpen(requiredKeys, true);
        }
    }

    private void checkIsLevelOpen()
    {
        // With no stored key count this reads 1, so a level needing at most one key opens on a
        // fresh install.
        if (PlayerPrefs.GetInt(GameConstants.keyValue, 1) >= requiredKeys)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
    }
}
