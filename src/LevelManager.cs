using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LevelManager is attached to the level selection screen. It draws the map through each Level,
/// keeps the current level in view, and shows the target screen or the reason a level can't
/// start.
/// </summary>
public class LevelManager : MonoBehaviour
{
    [Header("Managers")]
    public MainMenuUI mainMenuUI;

    [Header("Scripts")]
    public Level[] levels;

    [Header("GameObjects")]
    // One scroll view per world. The Levels are children of their view's content, which is moved
    // to bring a level into view.
    public GameObject[] scrolViews;
    public GameObject targetScreen;
    // 0 coins, 1 dishes, 2 thumbs up: the level's main target, in GameManager's order.
    public GameObject[] targetIcons;
    // 0 time, 1 customers: what ends the level.
    public GameObject[] timeOrCustomersIcons;
    // 0 table 1, 1 table 2: the objective screens of the bonus levels.
    public GameObject[] objectiveScreens;
    // The dialogues below open inside their parent (the dark backdrop), as MainMenuUI's do, and
    // close with MainMenuUI.clickOnCrossOfDialogues.
    public GameObject noJobDialogue;
    public GameObject energyLowMsg;
    public GameObject whyCantOpenDialogue;
    public GameObject levelLockedMessage;
    public GameObject worldLockedMessage;

    [Header("UI Stuff")]
    public Text levelText;
    public Text targetText;
    public Text timeOrCustomersText;
    public Text keysNeededText;

    [Header("Other Variables")]
    // The level the player has reached; the upgrade items read it.
    public int levelNumber;

    /// <summary>
    /// Draws every level in map order. The last level the player has reached becomes levelNumber.
    /// A replay from a level end opens that level's target screen again.
    /// </summary>
    public void playAnimationsOfLevel()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].playAnimations();
            if (PlayerPrefs.GetInt(GameConstants.levelNumber + levels[i].levelNumber, 0) == 1)
            {
                levelNumber = levels[i].levelNumber;
            }
        }
        showCoins();
        showGems();
        if (PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn, 0) == 1)
        {
            PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 0);
            showTargetScreen();
        }
    }

    /// <summary>
    /// Moves the content of the level's scroll view so the level comes into view; valueOfScroll is
    /// the level's height on the map.
    /// </summary>
    public void changeScrollValue(Level level)
    {
        Transform content = level.transform.parent;
        content.localPosition = new Vector3(content.localPosition.x, -level.valueOfScroll, content.localPosition.z);
    }

    public void activeScrolView(int number)
    {
        for (int i = 0; i < scrolViews.Length; i++)
        {
            scrolViews[i].SetActive(i == number);
        }
    }

    /// <summary>
    /// Shows the targets ItemsEconomy holds for the chosen level. Only one main target is shown,
    /// checked in GameManager's order: coins, then dishes, then thumbs up.
    /// </summary>
    public void showTargetScreen()
    {
        SoundManager._instance.popUpSound(1);
        levelText.text = ItemsEconomy.instance.levelNumber + " - " + (ItemsEconomy.instance.subLevelNumber + 1);
        int task = 0;
        int target = 0;
        if (ItemsEconomy.instance.targetCoins > 0)
        {
            task = 0;
            target = ItemsEconomy.instance.targetCoins;
        }
        else if (ItemsEconomy.instance.targetDishes > 0)
        {
            task = 1;
            target = ItemsEconomy.instance.targetDishes;
        }
        else if (ItemsEconomy.instance.targetThumbsUp > 0)
        {
            task = 2;
            target = ItemsEconomy.instance.targetThumbsUp;
        }
        for (int i = 0; i < targetIcons.Length; i++)
        {
            targetIcons[i].SetActive(i == task);
        }
        targetText.text = target.ToString();
        // A time target above zero makes a timed level; otherwise the customer count ends it.
        if (ItemsEconomy.instance.targetTime > 0)
        {
            timeOrCustomersIcons[0].SetActive(true);
            timeOrCustomersIcons[1].SetActive(false);
            timeOrCustomersText.text = ItemsEconomy.instance.targetTime.ToString();
        }
        else
        {
            timeOrCustomersIcons[0].SetActive(false);
            timeOrCustomersIcons[1].SetActive(true);
            timeOrCustomersText.text = ItemsEconomy.instance.totalCustomerOfLevel.ToString();
        }
        targetScreen.SetActive(true);
        targetScreen.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            targetScreen.transform.DOScale(Vector3.one, 0.2f);
        });
    }

    public void hideTargetScreen()
    {
        targetScreen.SetActive(false);
    }

    /// <summary>
    /// Bonus levels show the objective screen of their table (1 or 2) instead of the targets.
    /// </summary>
    public void showObjectiveScreen(int table)
    {
        SoundManager._instance.popUpSound(1);
        GameObject objectiveScreen = objectiveScreens[table - 1];
        objectiveScreen.SetActive(true);
        objectiveScreen.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            objectiveScreen.transform.DOScale(Vector3.one, 0.2f);
        });
    }

    /// <summary>
    /// Click listener on the Play button of the target and objective screens: loads the kitchen
    /// for the chosen level's gpNumber.
    /// </summary>
    public void clickOnPlayButton()
    {
        SoundManager._instance.buttonSound(1);
        mainMenuUI.loadScene();
    }

    public void showNoJobAvailableDialogue()
    {
        showDialogue(noJobDialogue);
    }

    public void showEnergyLowMsg()
    {
        showDialogue(energyLowMsg);
    }

    /// <summary>
    /// Tells how many keys the level (isLevel true) or the new world (false) needs.
    /// </summary>
    public void ShowWhyLevelCantOpen(int keysNeeded, bool isLevel)
    {
        keysNeededText.text = keysNeeded.ToString();
        levelLockedMessage.SetActive(isLevel);
        worldLockedMessage.SetActive(!isLevel);
        showDialogue(whyCantOpenDialogue);
    }

    public void showCoins()
    {
        mainMenuUI.showCoins();
    }

    public void showGems()
    {
        mainMenuUI.showGems();
    }

    public void closeOfferPack()
    {
        mainMenuUI.closeOfferPack();
    }

    void showDialogue(GameObject dialogue)
    {
        SoundManager._instance.popUpSound(1);
        dialogue.transform.parent.gameObject.SetActive(true);
        dialogue.SetActive(true);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(Vector3.one, 0.2f);
        });
    }
}
