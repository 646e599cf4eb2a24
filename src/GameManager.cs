/*
 * Runs one level of a cooking game. On start it copies the level's targets from ItemsEconomy,
 * shows the matching kitchen layout and unlocked items, picks which goal (coins, dishes or
 * thumbs-up) drives the progress bar, and starts sending customers on timed coroutines. Kitchen
 * objects call into it as a hub: it forwards clicks on food, glasses and desserts to the right
 * manager, and each served order is reported through getAndSetTargetesThing. Customer sends and
 * the time-out both lead to commonThingsOnGameComplete, which judges the goal and then completes
 * the level, fails it, or offers a paid extension through the warning dialogue. The counters
 * customerCounter and customersInOut and the flags isTimeOut, isGameCompleted and sideTargetStatus
 * are shared by these paths, so an extension rewinds them before it restarts the customer
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// The manager references are assigned in the Inspector. Only pieMaker and
/// indianDishesHolderManager are ever null-checked here, and only in some of the calls that use
/// them.
/// </summary>
public class GameManager : MonoBehaviour
{

    //Managrs
    [Header("Managers")]
    public StoveManager stoveManager;
    public CookingItemManager cookingItemManager;
    public PlateManager plateManager;
    public VegitableManager vegitableManager;
    public GlassHolderManager glassHolderManager;
    public CustomerManager customerManager;
    public DessertHolderManager dessertHolderManager;
    public GameComplete gameComplete;
    public UiMAnager uiManager;
    public SauceManager sauceManager;
    public CupCakes cupCakes;
    public Juicer juicer;
    public CakeMaker cakeMaker;
    public HummusMaking hummuseMaker;
    public PowerUp powerUps;
    public PieMaker pieMaker;
    public OfferPackManager offerPackMAnager;
    public IndianDishesHolderManager indianDishesHolderManager;
    public SweetManager sweetManager;
    public Jicer_Soda_Manager juicer_Soda_Mangaer;

    //GameObjects
    [Header("GameObjects")]
    public GameObject rateDialogue;
    public GameObject shopDialogue;
    public GameObject warningDialogue;
    public GameObject gamePlayUI;
    /// <summary>
    /// One gameplay root per layout. playGame activates only the entry at index gpNumber and
    /// deactivates all the others.
    /// </summary>
    public GameObject[] gplays;
    /// <summary>
    /// Indexed by the values in unlockItemNumber, not by level, so every value ItemsEconomy
    /// supplies must be a valid index into this array.
    /// </summary>
    public GameObject[] unlockItemsbyLevel;
    /// <summary>
    /// On the first play of a tutorial level, each entry's Image stops receiving raycasts. Every
    /// entry therefore needs an Image component.
    /// </summary>
    public GameObject[] objectsForTutorial;

    //All Other Variables
    [Header("Other Variables")]
    public List<string> idsOfOrders;
    /// <summary>
    /// Progress toward the goal. Only the value that matches currentTask is compared with its
    /// target when the level ends.
    /// </summary>
    public int serveDishes;
    public int thumbsUp;
    public int currentCoins;
    public int totalCustomersOfLevel;
    /// <summary>
    /// Counts customer sends, including sends past totalCustomersOfLevel. Because it is incremented
    /// before use, the first customer reads order index 0.
    /// </summary>
    public int customerCounter;
    /// <summary>
    /// Counts customers sent through sendNextCustomer. The completion check passes once it reaches
    /// totalCustomersOfLevel.
    /// </summary>
    public int customersInOut;


    //Target Things
    [Header("Target Things")]
    public int levelNumber;
    public int subLevelNumber;
    public int targetLTime;
    public int targetLDishes;
    public int targetLThumbsUp;
    public int targetLCoins;
    public int targetLKeys;
    public int targetLCustomerTime;
    /// <summary>
    /// When setSideTargetStatus receives this number during play, the level fails.
    /// </summary>
    public int sideTarget;
    /// <summary>
    /// 0 for a timed level and 1 for a customer-count level. It selects the warning dialogue's text
    /// and icon and which extension a purchase grants.
    /// </summary>
    public int warningNumber;
    /// <summary>
    /// 0 when the player held enough gems at the moment the warning dialogue opened, and 1
    /// otherwise. The Buy button charges gems on 0 and opens the shop on 1.
    /// </summary>
    public int shopStatus;
    /// <summary>
    /// Selects the background, the gameplay root, the music track and the layout-specific upgrades.
    /// </summary>
    public int gpNumber;
    /// <summary>
    /// Price of the current extension offer. It is rolled each time the dialogue opens, and that
    /// same value is charged when the player buys.
    /// </summary>
    int randomGemNumber;

    public int[] unlockItemNumber;
    /// <summary>
    /// 0 = coins, 1 = dishes, 2 = thumbs-up. If no target is positive, it keeps its default of 0.
    /// </summary>
    public int currentTask;
    /// <summary>
    /// Set when the side target is hit. While it is set, sendNextCustomer does nothing and a failed
    /// goal skips the extension offer.
    /// </summary>
    public bool sideTargetStatus;

    //Bool

    public bool isTyping;
    public bool isTimeOut;
    /// <summary>
    /// Guards the end-of-level logic so that the several delayed checks judge the level only once.
    /// A gem purchase clears it to allow a second judgement.
    /// </summary>
    public bool isGameCompleted;
    public bool doubleCoinsOn;
    /// <summary>
    /// Blocks repeated Buy taps while the dialogue's close animation plays. It is cleared again
    /// when the level is judged or the shop opens.
    /// </summary>
    public bool isWarningDialogueClicked;
    /// <summary>
    /// Set once the level succeeds. After that, side-target reports are ignored.
    /// </summary>
    bool isSucceeded;
    //UI Texts and Images

    public Text warningdialogueText;
    public Text warningHeading;
    public Text textForCoins;
    public Text textForGems;
    public Text priceOfWarningDialogue;
    public Image coinsForShowOnBar;
    public Image gemsForShowOnBar;
    public Image[] bg;

    public Image imageOfAlertDialogue;
    public Sprite[] iconOfAlertDialogue;


    public Animation adButton;

    public int itemIsInBinCount;
    public int itemIsInBinIcon;
    /// <summary>
    /// How many extension offers have been shown this level. A third request fails the level
    /// instead of showing the dialogue.
    /// </summary>
    int warningDialogueCounter;


    public GameObject angryCustomerUI;
    public GameObject bonusLevelHeader;
    public GameObject trashUI;

    public Sprite iconAngryCustomer_off;
    public Sprite iconTrash_off;

    /// <summary>
    /// playGame must run first, because the music, layout and customer coroutines all depend on the
    /// fields it copies from ItemsEconomy.
    /// </summary>
    void Start()
    {


        playGame();

        StartCoroutine(playAnimationOfAdButton());
        showCoins();
        showGems();

        shopDialogue.GetComponent<Shop>().checkForRemoveAdButton();
        // Clears the persisted completion flag at the start of every attempt.
        PlayerPrefs.SetInt(GameConstants.isLevelCompleted, 0);


        // Every attempt counts as a level tried, whether it ends in success or failure.
        achievementManager.instance.data.statistics.levels_tried++;
        achievementManager.instance.saveData();
        AdsUtility.hideBigBanner();
    }

    /// <summary>
    /// Loads the level configuration and sets up the scene. The later steps read levelNumber,
    /// subLevelNumber and gpNumber, so the copies at the top must come first.
    /// </summary>
    public void playGame()
    {

        isGameCompleted = false;
        levelNumber = ItemsEconomy.instance.levelNumber;
        subLevelNumber = ItemsEconomy.instance.subLevelNumber;
        targetLTime = ItemsEconomy.instance.targetTime;
        targetLDishes = ItemsEconomy.instance.targetDishes;
        targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
        targetLCoins = ItemsEconomy.instance.targetCoins;
        targetLKeys = ItemsEconomy.instance.targetKeys;
        gpNumber = ItemsEconomy.instance.gpNumber;
        targetLCustomerTime = ItemsEconomy.instance.targetCustomerTime;
        totalCustomersOfLevel = ItemsEconomy.instance.totalCustomerOfLevel;
        sideTarget = ItemsEconomy.instance.sideTarget;
        // gamePlayMusic must hold at least gpNumber + 1 tracks.
        SoundManager._instance.changeTrack(SoundManager._instance.gamePlayMusic[gpNumber]);


        // The array is sized from ItemsEconomy's list, so an empty list unlocks nothing.
        unlockItemNumber = new int[ItemsEconomy.instance.unlockItemNumbers.Length];

        // Enables only the background at gpNumber. The other backgrounds keep whatever state the
        // scene gave them.
        for (int i = 0; i < bg.Length; i++)
        {
            if (i == gpNumber)
            {
                bg[gpNumber].enabled = true;
            }
        }

        // Needs levelNumber and subLevelNumber, which are set just above.
        doOffClicksOfObjectsForTutorial();

        for (int i = 0; i < gplays.Length; i++)
        {
            if (gpNumber == i)
            {
                gplays[i].SetActive(true);
            }
            else
            {
                gplays[i].SetActive(false);
            }
        }

        // For each listed index, this writes a persisted unlock flag keyed by the object's name
        // and activates the object. For example, unlockItemNumbers {2, 5} unlocks and shows
        // unlockItemsbyLevel[2] and [5].
        for (int i = 0; i < unlockItemNumber.Length; i++)
        {
            unlockItemNumber[i] = ItemsEconomy.instance.unlockItemNumbers[i];
            PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + unlockItemsbyLevel[unlockItemNumber[i]].name, 1);
            unlockItemsbyLevel[unlockItemNumber[i]].SetActive(true);
        }


        // Tells the customer manager how long each customer waits.
        customerManager.setTotalTimeOfCustomer(targetLCustomerTime);
        // The first positive target wins, in the order coins, dishes, thumbs-up. For example,
        // coins 0, dishes 12 and thumbs-up 5 gives currentTask 1 with a bar target of 12, and the
        // thumbs-up target is ignored.
        if (targetLCoins > 0)
        {
            currentTask = 0;
            uiManager.setTotalTarget(currentTask, targetLCoins, sideTarget);
        }
        else if (targetLDishes > 0)
        {
            currentTask = 1;
            uiManager.setTotalTarget(currentTask, targetLDishes, sideTarget);
        }
        else if (targetLThumbsUp > 0)
        {
            currentTask = 2;
            uiManager.setTotalTarget(currentTask, targetLThumbsUp, sideTarget);
        }

        // A positive time target makes the level timed. Otherwise the header counts down the
        // level's customers.
        if (targetLTime > 0)
        {
            warningNumber = 0;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, targetLTime);
        }
        else
        {
            warningNumber = 1;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, totalCustomersOfLevel);
        }

        // On these levels, sub-level 0 runs the tutorial, which sends a single customer. All other
        // plays send the regular wave of four.
        if (levelNumber == 1 || levelNumber == 21 || levelNumber == 41 || levelNumber == 81 || levelNumber == 121)
        {
            if (subLevelNumber == 0)
            {
                StartCoroutine(startTutorial());
            }
            else
            {
                StartCoroutine(startSendingCustomer());
            }
        }
        else
        {

            StartCoroutine(startSendingCustomer());
        }


        // Both calls run before any customer arrives, because the customer coroutines wait at
        // least 3 seconds.
        powerUps.activeAnyPowerUpAvailable();
        UpgradeItemsAllItems();


        // Bonus level. While gemsForBunusLevelPlay is still 0, the play costs 1 energy and sets
        // that flag. Once the flag is 1, each play costs 5 gems.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            Debug.Log("Here");
            bonusLevelHeader.SetActive(true);

            if (PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
            {
                ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(5);
            }
            else
            {
                PlayerPrefs.SetInt(GameConstants.gemsForBunusLevelPlay, 1);
                ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
            }

        }

        CustomAnalytics.logLevelStarted(levelNumber.ToString(), subLevelNumber.ToString());

    }


    /// <summary>
    /// Sends one customer after 3 seconds. Later customers come only through sendNextCustomer.
    /// </summary>
    IEnumerator startTutorial()
    {

        yield return new WaitForSeconds(3);
        commonThingsOnCustomerSend();
    }

    /// <summary>
    /// Sends four customers, with the waits running one after another: at 3, 8, 15 and 24 seconds
    /// after the start. It is also restarted after an extension purchase and on each bonus-level
    /// loop.
    /// </summary>
    IEnumerator startSendingCustomer()
    {

        yield return new WaitForSeconds(3);
        commonThingsOnCustomerSend();


        yield return new WaitForSeconds(5);
        commonThingsOnCustomerSend();


        yield return new WaitForSeconds(7);
        commonThingsOnCustomerSend();


        yield return new WaitForSeconds(9);
        commonThingsOnCustomerSend();

    }


    /// <summary>
    /// Applies the layout-specific upgrades for gpNumber, then the upgrades shared by all layouts.
    /// A gpNumber outside 0–4 gets only the shared ones.
    /// </summary>
    public void UpgradeItemsAllItems()
    {

        switch (gpNumber)
        {
            case 0:
                juicer.upgradeItem();
                cakeMaker.upgradeItem();
                break;

            case 1:
                pieMaker.upgradeItem();
                juicer_Soda_Mangaer.upgradeItem();
                break;

            case 2:

                indianDishesHolderManager.upgradeItems();
                break;

            case 3:

                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradItems();

                break;

            case 4:
                hummuseMaker.upgradeItem();
                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradItems();

                break;

        }

        stoveManager.upgradeStoves();
        cookingItemManager.upgradeMeat();
        plateManager.upgradePlates();
        vegitableManager.upgradeVegitable();
        glassHolderManager.upgradeGlassHolders();
        vegitableManager.upgradeVegitable();
        sauceManager.upgradSauce();
        dessertHolderManager.upgradeCakeHolder();
        cupCakes.DoActiveItems();


    }

    /// <summary>
    /// Ends a bonus level, which never finishes through the normal completion check.
    /// </summary>
    public void bunusLevelOver()
    {
        gameComplete.levelOver();
    }


    /// <summary>
    /// The forwarders from here on let kitchen objects reach each manager through this one
    /// reference, without holding their own links to the managers.
    /// </summary>
    public void clickeOnSweet(GameObject sweet)
    {
        plateManager.adAdOn3(sweet);
    }

    public void fillSodaGlass()
    {
        juicer_Soda_Mangaer.startPouingOfJuicer();
    }

    public void changePLateImage()
    {
        plateManager.changePLateImage();
    }

    public void jugFillGlass(GameObject glass)
    {

        juicer.jugFillGlass(glass);
    }

    public void glassFilled()
    {
        glassHolderManager.glassFilled();
    }

    public void placeJugOnOriginalPlace()
    {
        juicer.placeJugOnOriginalPlace();
    }

    public void sendCakeOnPositions(GameObject cake)
    {
        dessertHolderManager.placeCakesOnTable(cake);
    }
    public void sendPieOnPositions(GameObject pie)
    {
        dessertHolderManager.sendPieOnPositions(pie);
    }

    public void resetBoosts()
    {
        powerUps.resetPowerUps();
    }

    public void adComboCoins(int coins)
    {
        uiManager.adComboCoins(coins);
    }

    public int getComboCoins()
    {
        return uiManager.getComboCoins();
    }

    public void upgradeJuicer()
    {
        juicer.upgradeItem();
    }

    public int isAnyCustomerWaiting()
    {
        return customerManager.isAnyCustomerWaiting();
    }

    public void giveCupCakeToCustomer(GameObject cupCake, int waitingCustomerNumber)
    {
        customerManager.giveCupCakeToCustomer(cupCake, waitingCustomerNumber);
    }

    /// <summary>
    /// Called for each served order. The reward is doubled while the double-coins boost is on; for
    /// example, 15 becomes 30. The reward is added to the level's coins and passed to
    /// ItemsEconomy's total-coins setter. Only the progress value for currentTask moves, so dishes
    /// are counted only on dish levels and thumbs-up only on thumbs-up levels.
    /// </summary>
    public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery)
    {

        if (doubleCoinsOn)
        {
            rewardOfItems = 2 * rewardOfItems;
        }

        currentCoins += rewardOfItems;
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = rewardOfItems;
        showCoins();
        showGems();
        // The coins are added above for every task, but only a coins level feeds them to the
        // progress bar.
        if (currentTask == 0)
        {

            uiManager.updateTargetedBar(currentCoins);
        }
        else if (currentTask == 1)
        {
            serveDishes += dishesServed;
            uiManager.updateTargetedBar(serveDishes);
        }
        else if (currentTask == 2)
        {
            // An angry customer adds no thumbs-up, but the bar still refreshes with the unchanged
            // count.
            if (!isAngery)
            {
                thumbsUp += 1;
                achievementManager.instance.data.statistics.customer_likes++;
                achievementManager.instance.saveData();
            }
            uiManager.updateTargetedBar(thumbsUp);
        }
    }

    /// <summary>
    /// customerCounter is 1-based, so customer 3 gets levelDataList[2]. When the counter exceeds
    /// the list size, idsOfOrders keeps the previous order.
    /// </summary>
    public void prePareOrder()
    {
        if (customerCounter <= ItemsEconomy.instance.levelDataList.Count)
        {
            idsOfOrders = ItemsEconomy.instance.levelDataList[customerCounter - 1];
        }
    }

    public void clickedOnItemForServing(GameObject plateClicked)
    {
        customerManager.clickedOnItem(plateClicked);
    }

    /// <summary>
    /// The bun's component decides the placement. An object with neither component is ignored.
    /// </summary>
    public void clickOnBun(GameObject buns)
    {
        if (buns.GetComponent<PattyBun>() != null)
        {
            plateManager.placePattyBun(buns);
        }
        else if (buns.GetComponent<SausagesBun>() != null)
        {
            plateManager.placeSausageBun(buns);
        }
    }

    public void clickeOnSauce(GameObject sauce)
    {
        plateManager.adAdOn3(sauce);
    }


    public void sendGlassOnPositions(GameObject glass)
    {


    }

    public void sendSodaGlassOnPositions(GameObject glass)
    {
        glassHolderManager.placeSodaGlassOnTable(glass);
    }
    public void assignMeatToStove(GameObject item)
    {
        stoveManager.placeItemOnStove(item);

    }

    public void clickeOnVegitable(GameObject vegi)
    {

        plateManager.adAdOn(vegi);
    }

    public void placeMeatInPLate(GameObject item)
    {
        plateManager.placeCookingItemInPlate(item);
    }

    public void changeScene(int number)
    {
        uiManager.loadScene(number);
    }

    /// <summary>
    /// Ignored after a time-out or a side-target failure. Counting the finished customer before
    /// sending the next is what lets the completion check reach totalCustomersOfLevel.
    /// </summary>
    public void sendNextCustomer()
    {
        if (!isTimeOut && !sideTargetStatus)
        {
            customersInOut++;
            commonThingsOnCustomerSend();
        }
    }

    public void sendIDForTutorial(string id)
    {
        Tutorial.instance.sendIDForTutorial(id);
    }

    /// <summary>
    /// Sends the next customer while the level still has customers left. On a bonus level, running
    /// past the total resets the counter and starts a new wave, so customers keep coming until
    /// bunusLevelOver. On a normal level, every send schedules a completion check 2 seconds later.
    /// </summary>
    void commonThingsOnCustomerSend()
    {
        customerCounter++;
        if (customerCounter <= totalCustomersOfLevel)
        {
            uiManager.descreaseCustomerCounter();
            prePareOrder();
            customerManager.sendCustomerWithOrder(idsOfOrders, currentTask);
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                customerCounter = 0;
                StartCoroutine(startSendingCustomer());
            }
        }
        // This check runs even after the last customer, so the final sendNextCustomer call
        // triggers the check that ends the level.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
        {
            StartCoroutine(commonThingsOnGameComplete(2));
        }

    }

    /// <summary>
    /// Waits, then judges the level only if all customers have finished or time ran out. Several of
    /// these can be pending at once; isGameCompleted lets only the first one act.
    /// </summary>
    IEnumerator commonThingsOnGameComplete(int time)
    {
        yield return new WaitForSeconds(time);

        if (totalCustomersOfLevel <= customersInOut || isTimeOut)
        {
            if (!isGameCompleted)
            {
                uiManager.stopTimer();
                commonThingsOnGameComplete();
            }
        }
    }

    /// <summary>
    /// The matching number marks the side target as hit, clears the customers and fails the level 4
    /// seconds later. Any other number clears the status. Reports are ignored once the level has
    /// been judged or has succeeded.
    /// </summary>
    public void setSideTargetStatus(int sideTargetNumber)
    {
        if (!isGameCompleted && !isSucceeded)
        {
            if (sideTargetNumber == sideTarget)
            {
                sideTargetStatus = true;
                customerManager.resetCustomer();
                StartCoroutine(waitForCustomerGone());
                return;
            }

            sideTargetStatus = false;
        }
    }

    /// <summary>
    /// The 4-second wait gives the customers time to leave before the failure screen appears.
    /// </summary>
    IEnumerator waitForCustomerGone()
    {

        yield return new WaitForSeconds(4);
        powerUps.resetPowerUps();


        gamePlayUI.SetActive(false);
        gameComplete.levelFailed();
    }

    /// <summary>
    /// Pops the dialogue in (1.1x, then 1x, 0.3 s each) and only then pauses the game. DOTween
    /// tweens run on scaled time by default, so pausing first would freeze the animation.
    /// </summary>
    public void callRateDialogue()
    {

        rateDialogue.transform.parent.gameObject.SetActive(true);
        rateDialogue.SetActive(true);
        rateDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {

            rateDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {
                Time.timeScale = 0;
            });
        });

    }

    /// <summary>
    /// Setting the flag stops levelCompleted from ever showing the rate dialogue again.
    /// </summary>
    public void clickOnLikeButton()
    {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        AdsUtility.openRateApp();
        commonThingsOnRateDialogue("Like Button Pressed from Rate Dialogue");
    }

    public void clickOnDontLikeButton()
    {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        AdsUtility.sendFeedbackEmail("support@kitchenstudio.example");
        commonThingsOnRateDialogue("Don't Like Button Pressed from Rate Dialogue");
    }

    /// <summary>
    /// Leaves the flag unset, so the dialogue can come back when the completion counter reaches 5
    /// again.
    /// </summary>
    public void clickOnNotNow()
    {
        AdsUtility.hideBigBanner();
        commonThingsOnRateDialogue("Not Now Button Pressed from Rate Dialogue");
    }

    /// <summary>
    /// Time is restored first so that the shrink tween can run. The tween's callback then continues
    /// with the same offer-pack and completion flow as a normal win.
    /// </summary>
    public void commonThingsOnRateDialogue(string text)
    {
        Time.timeScale = 1;
        CustomAnalytics.logDesignEvent(text + "_gameplay");
        SoundManager._instance.buttonSound(1f);
        rateDialogue.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.3f).OnComplete(() =>
        {

            rateDialogue.SetActive(false);

            offerPackMAnager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        });

    }

    /// <summary>
    /// Judges the level: target &lt;= progress for currentTask. For example, 10 dishes needed with
    /// 9 served goes to the fail-or-offer path. isGameCompleted is set only after the judgement, so
    /// a gem purchase that clears it allows a second judgement later.
    /// </summary>
    public void commonThingsOnGameComplete()
    {
        showGems();
        showCoins();
        gamePlayUI.SetActive(false);
        uiManager.stopTimer();
        Tutorial.instance.offTutorial();

        isWarningDialogueClicked = false;

        // Reached from the delayed checks as well as directly. This guard makes any repeated call
        // only refresh the display and hide the gameplay UI.
        if (!isGameCompleted)
        {

            switch (currentTask)
            {
                case 0:


                    if (targetLCoins <= currentCoins)
                    {

                        levelCompleted();
                    }
                    else
                    {

                        doLevelFailOrShowWarningdialogue();
                    }


                    break;
                case 1:


                    if (targetLDishes <= serveDishes)
                    {
                        levelCompleted();
                    }
                    else
                    {
                        doLevelFailOrShowWarningdialogue();
                    }

                    break;

                case 2:

                    if (targetLThumbsUp <= thumbsUp)
                    {
                        levelCompleted();
                    }
                    else
                    {
                        doLevelFailOrShowWarningdialogue();
                    }

                    break;

            }

            powerUps.resetPowerUps();
            isGameCompleted = true;
            customerManager.resetCustomer();

        }
    }


    /// <summary>
    /// A missed goal normally gets an extension offer. If the side target was hit, the level fails
    /// with no offer.
    /// </summary>
    void doLevelFailOrShowWarningdialogue()
    {

        if (!sideTargetStatus)
        {

            showWarningDialogue();
        }
        else
        {
            gameComplete.levelFailed();
        }
    }

    /// <summary>
    /// Setting isTimeOut stops new customers and satisfies the completion check. The level is then
    /// judged 5 seconds later, after the customers have been cleared.
    /// </summary>
    public void timeEndOfLevel()
    {
        isTimeOut = true;
        customerManager.resetCustomer();
        StartCoroutine(doGameComplete());
    }

    IEnumerator doGameComplete()
    {
        yield return new WaitForSeconds(5);
        StartCoroutine(commonThingsOnGameComplete(0));
    }

    /// <summary>
    /// 0 = happy customers, 1 = no burning, 2 = instant cooking, 3 = double coins. Each boost adds
    /// to the boosts_used statistic and to its own persisted counter.
    /// </summary>
    public void activePowerUp(int number)
    {
        switch (number)
        {
            case 0:
                customerManager.activeHappyCustomerPowerUp();

                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();

                PlayerPrefs.SetInt(GameConstants.noAngryBoostCounter, PlayerPrefs.GetInt(GameConstants.noAngryBoostCounter) + 1);


                break;
            case 1:
                stoveManager.saveBurntPowerUp();
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();

                PlayerPrefs.SetInt(GameConstants.noBurnBoostCounter, PlayerPrefs.GetInt(GameConstants.noBurnBoostCounter) + 1);

                break;
            case 2:
                stoveManager.activeInstantCooking();

                // These two managers are skipped when they are not assigned.
                if (pieMaker != null)
                {
                    pieMaker.activeInstantCooking();
                }

                if (indianDishesHolderManager != null)
                {
                    indianDishesHolderManager.activeInstantCooking();
                }

                sauceManager.instantCookPowerUp();
                vegitableManager.activeInstantCooking();
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();

                PlayerPrefs.SetInt(GameConstants.instantCookingBoostCounter, PlayerPrefs.GetInt(GameConstants.instantCookingBoostCounter) + 1);
                break;
            case 3:
                // This class never sets the flag back to false.
                doubleCoinsOn = true;
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();

                PlayerPrefs.SetInt(GameConstants.doubleCoinsBoostCounter, PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostCounter) + 1);
                break;
        }

    }

    /// <summary>
    /// Draws one integer from 10 to 19 and uses it for both waits, then calls itself again with a
    /// new draw. For example, a draw of 12 stops the animation at 12 seconds and replays it at 24.
    /// </summary>
    IEnumerator playAnimationOfAdButton()
    {

        int randTime = Random.Range(10, 20);

        yield return new WaitForSeconds(randTime);

        adButton.Stop();

        yield return new WaitForSeconds(randTime);

        adButton.Play();

        StartCoroutine(playAnimationOfAdButton());
    }


    public void clickOnAdsButton()
    {
        SoundManager._instance.buttonSound(1f);
        CustomAnalytics.logDesignEvent("ad_button_gameplay_clicked");
        AdsUtility.showAd(false, false);
    }

    /// <summary>
    /// Shows at most two extension offers per level; the next request fails the level. The price is
    /// random from 30 to 39 gems. The dialogue text is the same whether or not the player can
    /// afford it, and only the analytics event and shopStatus differ.
    /// </summary>
    void showWarningDialogue()
    {


        if (warningDialogueCounter < 2)
        {
            warningDialogueCounter++;
            randomGemNumber = Random.Range(30, 40);
            // Reads the gem balance straight from PlayerPrefs, while the gem bar shows
            // ItemsEconomy's total.
            if (PlayerPrefs.GetInt(GameConstants.totalGems, 0) >= randomGemNumber)
            {
                shopStatus = 0;

                // The English string is set first, and LocalizedText.updateText then refreshes the
                // label from it.
                if (warningNumber == 0)
                {

                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningdialogueText.text = "Want 40 Seconds More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                    CustomAnalytics.logDesignEvent("more_time_offer_shown");
                }
                else
                {

                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningdialogueText.text = "Want 4 Customers More?";
                    warningHeading.GetComponent<LocalizedText>().updateText();
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    CustomAnalytics.logDesignEvent("more_customer_offer_shown");
                }

            }
            else
            {
                shopStatus = 1;
                if (warningNumber == 0)
                {

                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningdialogueText.text = "Want 40 Seconds More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                    CustomAnalytics.logDesignEvent("more_time_offer_shown_nogems");
                }
                else
                {

                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningdialogueText.text = "Want 4 Customers More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                    CustomAnalytics.logDesignEvent("more_customer_offer_shown_nogems");
                }

            }

            // The parent container must be active before the dialogue itself can show.
            warningDialogue.transform.parent.gameObject.SetActive(true);
            warningDialogue.SetActive(true);
            SoundManager._instance.popUpSound(1f);
            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {

                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            });

        }
        else
        {
            gameComplete.levelFailed();
        }
    }


    /// <summary>
    /// Declining the offer closes the dialogue and fails the level once the close animation
    /// finishes.
    /// </summary>
    public void clickOnNoButtonOdWarningDialogue()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1);
        warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {

                warningDialogue.transform.parent.gameObject.SetActive(false);
                warningDialogue.SetActive(false);

                gameComplete.levelFailed();
            });
        });

    }

    /// <summary>
    /// A purchase works only if the player could afford it when the dialogue opened; otherwise this
    /// opens the shop. A successful purchase charges the same randomGemNumber that was shown and
    /// clears isGameCompleted, so the level can be judged again.
    /// </summary>
    public void clickOnBuyButtonOfWarningDialogue()
    {
        if (!isWarningDialogueClicked)
        {
            isWarningDialogueClicked = true;

            SoundManager._instance.buttonSound(1f);
            SoundManager._instance.popUpSound(1);

            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {
                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
                {

                    warningDialogue.transform.parent.gameObject.SetActive(false);
                    warningDialogue.SetActive(false);


                    // Depends on shopStatus as set when the dialogue opened, not on the gem
                    // balance at the moment of the tap.
                    if (shopStatus == 0)
                    {
                        gamePlayUI.SetActive(true);
                        ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(randomGemNumber);
                        showGems();

                        if (warningNumber == 0)
                        {
                            // The time extension clears the time-out and zeroes both customer
                            // counters, so a fresh wave of four customers is sent against the
                            // added time.
                            isTimeOut = false;
                            uiManager.addSecondsTime();
                            customersInOut = 0;
                            customerCounter = 0;
                            StartCoroutine(startSendingCustomer());

                            CustomAnalytics.logDesignEvent("get_more_time_offer_purchased");
                            PlayerPrefs.SetInt(GameConstants.wantMoreTimeCounter, PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter) + 1);

                            achievementsDataMoreTime();
                        }
                        else
                        {


                            // Lowering customersInOut by 4 means four more customers must finish.
                            // For example, 10 of 10 becomes 6 of 10. Lowering customerCounter by 8
                            // lets the new wave's sends fall within totalCustomersOfLevel again.
                            customerCounter = customerCounter - 8;
                            customersInOut -= 4;
                            uiManager.decreaseCustomer();
                            StartCoroutine(startSendingCustomer());

                            PlayerPrefs.SetInt(GameConstants.wantMoreCustomersCounter, PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter) + 1);
                            achievementsDataMoreCustomer();
                            CustomAnalytics.logDesignEvent("get_more_customers_offer_purchased");
                        }

                        CustomAnalytics.spent_virtual_currency("gems", randomGemNumber);
                        isGameCompleted = false;
                    }
                    else
                    {
                        // Closing the shop re-runs showWarningDialogue, which uses up another of
                        // the two offers.
                        openShopDialogue();
                        CustomAnalytics.logDesignEvent("open_shop_levelfail_warning");

                    }

                });
            });
        }
    }


    /// <summary>
    /// Moves achievement 11 forward by the number of time purchases: 2–5 gives stage one (quarter
    /// bar), 6–14 stage two (half bar), 15–24 stage three (three-quarter bar), and 25 or more
    /// completes it. A count of 1 changes nothing, and nothing changes once the achievement is
    /// completed. For example, 7 purchases sets stage two.
    /// </summary>
    public void achievementsDataMoreTime()
    {

        int moreTimes = PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter);

        if (moreTimes >= 2 && moreTimes < 6)
        {
            if (achievementManager.instance.data.achievements[11].status < (int)AchivementStatus.COMPLETED)
            {
                achievementManager.instance.data.achievements[11].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[11].stage = (int)AchivementStageStatus.ONE;
                achievementManager.instance.data.achievements[11].no_collection = 1;
                achievementManager.instance.data.achievements[11].bar_filling = AChivementsBranchCompletedValues.ONE_FOURTH;
                achievementManager.instance.saveData();

            }
        }
        else
        {
            if (moreTimes >= 6 && moreTimes < 15)
            {
                if (achievementManager.instance.data.achievements[11].status < (int)AchivementStatus.COMPLETED)
                {
                    achievementManager.instance.data.achievements[11].status = (int)AchivementStatus.STARTED;
                    achievementManager.instance.data.achievements[11].stage = (int)AchivementStageStatus.TWO;
                    achievementManager.instance.data.achievements[11].no_collection = 1;
                    achievementManager.instance.data.achievements[11].bar_filling = AChivementsBranchCompletedValues.TWO_FOURTH;
                    achievementManager.instance.saveData();

                }
            }
            else
            {
                if (moreTimes >= 15 && moreTimes < 25)
                {
                    if (achievementManager.instance.data.achievements[11].status < (int)AchivementStatus.COMPLETED)
                    {
                        achievementManager.instance.data.achievements[11].status = (int)AchivementStatus.STARTED;
                        achievementManager.instance.data.achievements[11].stage = (int)AchivementStageStatus.THREE;
                        achievementManager.instance.data.achievements[11].no_collection = 1;
                        achievementManager.instance.data.achievements[11].bar_filling = AChivementsBranchCompletedValues.THREE_FOURTH;
                        achievementManager.instance.saveData();

                    }
                }
                else
                {
                    if (moreTimes >= 25)
                    {
                        if (achievementManager.instance.data.achievements[11].status < (int)AchivementStatus.COMPLETED)
                        {
                            achievementManager.instance.data.achievements[11].status = (int)AchivementStatus.COMPLETED;
                            achievementManager.instance.data.achievements[11].stage = (int)AchivementStageStatus.THREE;
                            achievementManager.instance.data.achievements[11].no_collection = 1;
                            achievementManager.instance.data.achievements[11].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                            achievementManager.instance.saveData();

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same bands as the time achievement, applied to achievement 12 and the
    /// customer-purchase counter.
    /// </summary>
    public void achievementsDataMoreCustomer()
    {

        int moreCustomers = PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter);

        if (moreCustomers >= 2 && moreCustomers < 6)
        {
            if (achievementManager.instance.data.achievements[12].status < (int)AchivementStatus.COMPLETED)
            {
                achievementManager.instance.data.achievements[12].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[12].stage = (int)AchivementStageStatus.ONE;
                achievementManager.instance.data.achievements[12].no_collection = 1;
                achievementManager.instance.data.achievements[12].bar_filling = AChivementsBranchCompletedValues.ONE_FOURTH;
                achievementManager.instance.saveData();

            }
        }
        else
        {
            if (moreCustomers >= 6 && moreCustomers < 15)
            {
                if (achievementManager.instance.data.achievements[12].status < (int)AchivementStatus.COMPLETED)
                {
                    achievementManager.instance.data.achievements[12].status = (int)AchivementStatus.STARTED;
                    achievementManager.instance.data.achievements[12].stage = (int)AchivementStageStatus.TWO;
                    achievementManager.instance.data.achievements[12].no_collection = 1;
                    achievementManager.instance.data.achievements[12].bar_filling = AChivementsBranchCompletedValues.TWO_FOURTH;
                    achievementManager.instance.saveData();

                }
            }
            else
            {
                if (moreCustomers >= 15 && moreCustomers < 25)
                {
                    if (achievementManager.instance.data.achievements[12].status < (int)AchivementStatus.COMPLETED)
                    {
                        achievementManager.instance.data.achievements[12].status = (int)AchivementStatus.STARTED;
                        achievementManager.instance.data.achievements[12].stage = (int)AchivementStageStatus.THREE;
                        achievementManager.instance.data.achievements[12].no_collection = 1;
                        achievementManager.instance.data.achievements[12].bar_filling = AChivementsBranchCompletedValues.THREE_FOURTH;
                        achievementManager.instance.saveData();

                    }
                }
                else
                {
                    if (moreCustomers >= 25)
                    {
                        if (achievementManager.instance.data.achievements[12].status < (int)AchivementStatus.COMPLETED)
                        {
                            achievementManager.instance.data.achievements[12].status = (int)AchivementStatus.COMPLETED;
                            achievementManager.instance.data.achievements[12].stage = (int)AchivementStageStatus.THREE;
                            achievementManager.instance.data.achievements[12].no_collection = 1;
                            achievementManager.instance.data.achievements[12].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                            achievementManager.instance.saveData();

                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Clearing the click guard lets the Buy button work again when the warning dialogue comes back
    /// after the shop.
    /// </summary>
    public void openShopDialogue()
    {
        isWarningDialogueClicked = false;
        SoundManager._instance.popUpSound(1);
        shopDialogue.transform.parent.gameObject.SetActive(true);
        shopDialogue.SetActive(true);

        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {

            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    /// <summary>
    /// After the shop closes, this shows the warning dialogue again. If two offers were already
    /// shown, that call fails the level instead.
    /// </summary>
    public void clickOnCrossButtonOfShop()
    {
        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popUpSound(1);
        Debug.Log("working");
        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {

                shopDialogue.SetActive(false);
                shopDialogue.transform.parent.gameObject.SetActive(false);
                showWarningDialogue();
            }
            );
        });
    }

    /// <summary>
    /// Plays the bar animation and shows the game-wide coin total, not the coins earned this level.
    /// </summary>
    public void showCoins()
    {

        coinsForShowOnBar.GetComponent<Animation>().Play();
        textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
    }

    public void showGems()
    {

        gemsForShowOnBar.GetComponent<Animation>().Play();
        textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();
    }

    /// <summary>
    /// Runs only on sub-level 0 of a level listed in GameConstants.levelNumberForTutorial, and only
    /// once per level, because of the persisted flag. It turns off raycasts on the tutorial objects
    /// so that taps on them are ignored.
    /// </summary>
    void doOffClicksOfObjectsForTutorial()
    {

        for (int i = 0; i < GameConstants.levelNumberForTutorial.Length; i++)
        {
            if (levelNumber == GameConstants.levelNumberForTutorial[i])
            {
                if (subLevelNumber == 0 && PlayerPrefs.GetInt(GameConstants.tutorialLevel1Status + levelNumber.ToString(), 0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.tutorialLevel1Status + levelNumber.ToString(), 1);
                    for (int j = 0; j < objectsForTutorial.Length; j++)
                    {
                        objectsForTutorial[j].GetComponent<Image>().raycastTarget = false;
                    }
                }

            }
        }
    }



    /// <summary>
    /// Reads a persisted completion counter. When it equals 5 and the player has not rated, the
    /// rate dialogue is shown (and goes on to the completion screen), and the counter is saved as
    /// 1. Otherwise the completion screen shows at once and the counter goes up by one. After a
    /// rating, the counter passes 5 and never matches again.
    /// </summary>
    void levelCompleted()
    {
        isSucceeded = true;
        int dialoueCounter = PlayerPrefs.GetInt(GameConstants.dialogueCounter, 0);

        if (dialoueCounter == 5 && PlayerPrefs.GetInt("callRateDialogue", 0) == 0)
        {
            callRateDialogue();
            dialoueCounter = 0;
        }

        else
        {
            offerPackMAnager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        }
        dialoueCounter++;
        PlayerPrefs.SetInt(GameConstants.dialogueCounter, dialoueCounter);



    }

    public void closeOfferPack()
    {
        offerPackMAnager.closeOfferPack();
    }


    /// <summary>
    /// Marks each holder and the customer manager for auto-serve, then serves the items that are
    /// already ready, which would otherwise wait for the next new item.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        plateManager.autoServePowerUpisActive();
        glassHolderManager.autoServePowerUpisActive();

        if (indianDishesHolderManager != null)
        {
            indianDishesHolderManager.autoServePowerUpisActive();
        }
        dessertHolderManager.autoServePowerUpisActive();
        customerManager.autoServePowerUpisActive();

        serveReadyItems();
    }

    /// <summary>
    /// The holders are served in a fixed order: plates, glasses, the Indian dishes holder if
    /// assigned, then desserts.
    /// </summary>
    public void serveReadyItems()
    {
        plateManager.serveReadyItems();
        glassHolderManager.serveReadyItems();

        if (indianDishesHolderManager != null)
        {
            indianDishesHolderManager.serveReadyItems();
        }
        dessertHolderManager.serveReadyItems();
    }




}
