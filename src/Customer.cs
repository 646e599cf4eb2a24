/*
 * Runs one customer's visit from arrival to exit. sendCustomerWithOrder resets state and walks the
 * customer to its stay position. On arrival, openOrderBox pops the order bubble, and loadOrders
 * fills the ingredient icons before the patience coroutine starts. Each served dish calls gotFood,
 * and once no order slot is active, collectReward animates the payout and quitCustomer frees the
 * spot and walks the customer out. The countdown makes the customer angry at half time and forces
 * collectReward at zero. Every restart of the countdown first stops the coroutine held in
 * timerCoroutineOfCustomer, so only one timer runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Customer : MonoBehaviour
{
    [Header("Manager")]
    public CustomerManager customerManager;
    public CustomerStayPosition customerStayPosition;

    [Header("GameObjects")]
    public GameObject orderBox;                     // Box in which customer order will come instature 
    public GameObject[] orders;                        // Possible orders of customer 
    public GameObject coinsParticles;               // Particle to play when reward is given of targeted items 
    public GameObject body;

    [Header("Positions")]
    public Transform[] positionsOfCustomer;                 // Positions of customer return path 
    public Transform[] positionsOfMoveTargetImages;         // Positions of targeted items image animation 
    public Transform[] textPositions;                       // Text positions of animation       

    [Header("UI Stuff")]
    public Image patienceBar;
    public Image targetedImage;                     // Image of targeted item 
    public Text coinsText;
    public Sprite[] imagesOfTarget;
    public Sprite[] bodySprites;

    public bool isAnimationDependent;
    public bool isAutoServeOn;

    [Header("Other Variables")]

    public List<string> orderID;                    // ID of all orders are stored here
    /// <summary>
    /// Remaining patience in seconds. It is copied from totalTime, scaled by order size, and
    /// lowered by one per tick of startTimerOfCustomer.
    /// </summary>
    public float timeOfCustomer;                    // Total time to finish customer exprience 
    public bool isTimeOut;                          // Is customer timed out
    public bool isWaiting;                          // Is waiting for arder to be complete
    public bool isSent;                             // Is customer is on his path
    public bool isAngery;                           // Is customer angry
    public bool isMan;
    public int rewardOfItems;                       // Reward for completing the customer Steps
    /// <summary>
    /// Index into imagesOfTarget. The value 2 keeps the target image visible while the customer
    /// waits, and 0 allows coin particles at payout.
    /// </summary>
    public int targetedNumber;
    /// <summary>
    /// Raised by getDishesAndSet; a zero here hides the target image at payout.
    /// </summary>
    public int dishesServed;
    public int totalTime;
    /// <summary>
    /// When true, the timer coroutine shows the bar but never counts down, so the customer cannot
    /// time out.
    /// </summary>
    public bool isAutoOn;
    /// <summary>
    /// Handle of the running countdown; it is stopped before every restart and on payout, quit,
    /// reset and refresh.
    /// </summary>
    public Coroutine timerCoroutineOfCustomer;      // Timer coroutine of customer

    // Sets total time of patience bar 
    public void setTimeOfCustomer(int customerTime)
    {
        // Takes effect only at the next resetThing, which runs at the start of the next
        // sendCustomerWithOrder.
        totalTime = customerTime;
    }

    // Function sends customer 
    public void sendCustomerWithOrder(List<string> orderIDs, int targetedObjectNumber)
    {
        // Must come first: it restores timeOfCustomer from totalTime before the order-size
        // division below and clears the previous orderID entries.
        resetThing();
        gameObject.transform.gameObject.SetActive(true);
        playAnimationOfCustomer(GameConstants.moveAnimCustomer, true);
        // A non-empty bodySprites switches to sprite mode: index 0 is used on arrival, 1 in
        // gotFood and 2 when angry; otherwise the Animator states are used.
        if (bodySprites.Length != 0)
        {
            body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[0];
        }
        targetedNumber = targetedObjectNumber;
        targetedImage.enabled = false;
        // targetedObjectNumber must be a valid index into imagesOfTarget.
        targetedImage.sprite = imagesOfTarget[targetedObjectNumber];
        if (targetedObjectNumber == 2)
        {
            targetedImage.enabled = true;
        }
        // The order box, and with it the timer, starts only after the walk of timeToReachPosition
        // seconds ends. The time scaling below runs at once, so the timer already sees the scaled
        // value.
        transform.DOMove(customerStayPosition.transform.position, customerStayPosition.timeToReachPosition).OnComplete(() =>
        {
            doOffAnimationOfCustomer();
            playAnimationOfCustomer(GameConstants.hyAnimCustomer, false);
            openOrderBox();
        });
        int orderSize = orderIDs.Count;

        // Fewer dishes mean less patience. With totalTime 30, one dish gives 10 s, two give 15 s
        // and three keep 30 s; any other count leaves the time unchanged.
        if (orderSize == 1)
        {
            timeOfCustomer = timeOfCustomer / 3;
        }
        else if (orderSize == 2)
        {
            timeOfCustomer = timeOfCustomer / 2;
        }
        else if (orderSize == 3)
        {
            timeOfCustomer = timeOfCustomer / 1;
        }
        // Copies the IDs into this customer's own list, which sendNextCustomer later clears.
        for (int i = 0; i < orderSize; i++)
        {
            orderID.Add(orderIDs[i]);
        }
    }

    // Function to open order box of the customer
    public void openOrderBox()
    {
        orderBox.SetActive(true);
        // Grow-then-settle pop: scales to 1, then to 0.9, and only then loads the orders and
        // starts the timer.
        orderBox.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f).OnComplete(() =>
            {
                loadOrders();
                if (timerCoroutineOfCustomer != null)
                {
                    StopCoroutine(timerCoroutineOfCustomer);
                }
                // A coroutine cannot start on an inactive GameObject, so a customer hidden during
                // the pop gets no timer.
                if (gameObject.transform.gameObject.activeSelf)
                {
                    timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
                }
            });
        });
    }

    // Function loads orders of the customer
    private void loadOrders()
    {
        // Order i fills slot orders[i]. This needs orders to have at least orderID.Count slots and
        // each slot to have a child per ingredient of its order.
        SoundManager._instance.loadOrderSound(1);
        List<string> ingridientsList = new List<string>();
        for (int i = 0; i < orderID.Count; i++)
        {
            orders[i].SetActive(true);
            ingridientsList = ProductsGame.instance.getIngridientsList(orderID[i]);
            for (int j = 0; j < ingridientsList.Count; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(true);
                // Each icon stores its ingredient name beside its sprite; SetNativeSize then
                // resizes the icon to that sprite.
                orders[i].transform.GetChild(j).GetComponent<IngridientName>().ingridientName = ingridientsList[j];
                orders[i].transform.GetChild(j).GetComponent<Image>().sprite = ProductsGame.instance.getSprite(ingridientsList[j]);
                orders[i].transform.GetChild(j).GetComponent<Image>().SetNativeSize();
            }
            // On tutorial levels each order ID goes to the manager, once per matching entry in
            // levelNumberForTutorial.
            for (int j = 0; j < GameConstants.levelNumberForTutorial.Length; j++)
            {
                if (customerManager.gameManager.levelNumber == GameConstants.levelNumberForTutorial[j])
                {
                    customerManager.sendIDForTutorial(orderID[i]);
                }
            }
        }
        isWaiting = true;
        // Auto-serve runs only after isWaiting is set and the slots are filled.
        checkIfIsAutoServe();
    }

    public void getDishesAndSet()
    {
        dishesServed++;
    }
    // Function called when the customer gets food
    public void gotFood()
    {
        // The happy reaction plays on every dish, not only the last one.
        happySound();
        if (bodySprites.Length != 0)
        {
            body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[1];
        }
        else
        {
            playAnimationOfCustomer(GameConstants.smileAnimCustomer, false);
        }
        // Completion is judged by slot visibility. A served slot must already be inactive here, so
        // only the call that finds every slot hidden reaches the payout.
        for (int i = 0; i < orders.Length; i++)
        {
            if (orders[i].activeSelf)
            {
                return;
            }
        }
        customerManager.customerServed();
        collectReward();
    }

    // Function to collect reward 
    private void collectReward()
    {
        // Stopping the countdown keeps the timeout path from calling collectReward a second time.
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }
        customerManager.removecustomerFromList(this);
        // Particles are switched off first, then switched back on only for target 0 with a
        // positive reward.
        coinsParticles.SetActive(false);
        SoundManager._instance.coinsAddSound(1);
        coinsText.text = "+" + rewardOfItems.ToString();
        if (targetedNumber == 0 && rewardOfItems > GameConstants.VALUE_OF_INT_ZERO)
        {
            coinsParticles.SetActive(true);
        }
        // && binds tighter than ||, so this reads as (target 2 and angry) or no reward or no
        // dishes. For example, a timeout with 0 dishes hides the image. Only the else branch
        // enables coinsText.
        if (targetedNumber == 2 && isAngery || rewardOfItems == GameConstants.VALUE_OF_INT_ZERO || dishesServed == GameConstants.VALUE_OF_INT_ZERO)
        {
            targetedImage.enabled = false;
        }
        else
        {
            targetedImage.enabled = true;
            coinsText.enabled = true;
        }
        // The text fades to 0 over 1 s while it moves to textPositions[0]. It is then hidden, made
        // opaque again and snapped to textPositions[1] for the next payout.
        coinsText.DOFade(GameConstants.VALUE_OF_INT_ZERO, GameConstants.VALUE_OF_INT_ONE);
        coinsText.transform.DOMove(textPositions[0].position, 1).OnComplete(() =>
        {
            coinsText.enabled = false;
            coinsText.DOFade(GameConstants.VALUE_OF_INT_ONE, GameConstants.VALUE_OF_INT_ZERO);
            coinsText.transform.DOMove(textPositions[1].position, GameConstants.VALUE_OF_INT_ZERO);
        });
        // The target image travels to position 1 in 0.2 s and to position 2 in 0.4 s. Only then is
        // the result reported and quitCustomer called, about 0.6 s after payout starts.
        targetedImage.transform.DOMove(positionsOfMoveTargetImages[1].position, 0.2f).OnComplete(() =>
        {
            targetedImage.transform.DOMove(positionsOfMoveTargetImages[2].position, 0.4f).OnComplete(() =>
            {

                customerManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
                targetedImage.enabled = false;
                targetedImage.transform.DOMove(positionsOfMoveTargetImages[0].position, 0.1f);
                quitCustomer();
            });
        });
    }

    // Function leaves the customer 
    public void quitCustomer()
    {
        isWaiting = false;
        // Hides every slot and every child, not just those that were filled, so the next order
        // starts from a blank box.
        for (int i = 0; i < orders.Length; i++)
        {
            orders[i].SetActive(false);
            for (int j = 0; j < orders[i].transform.childCount; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
        offPatienceBar();
        orderBox.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                orderBox.SetActive(false);
                playAnimationOfCustomer(GameConstants.moveAnimCustomer, true);
                // Reading timeToOutPosition before sendNextCustomer matters, because that call
                // nulls customerStayPosition. A second quit finds it null and skips the walk-out.
                if (customerStayPosition != null)
                {
                    float timeToOut = customerStayPosition.timeToOutPosition;
                    sendNextCustomer();
                    // After the exit walk the object is disabled and parked instantly at
                    // positionsOfCustomer[1].
                    transform.DOMove(positionsOfCustomer[0].position, timeToOut).OnComplete(() =>
                    {
                        isSent = false;
                        doOffAnimationOfCustomer();
                        gameObject.transform.gameObject.SetActive(false);
                        coinsParticles.SetActive(false);
                        transform.DOMove(positionsOfCustomer[1].position, GameConstants.VALUE_OF_INT_ZERO);
                    });
                }
            });
        });
    }

    // Angry Sounds of custmer
    public void angrySound()
    {
        if (isMan)
        {
            SoundManager._instance.maleAngrySound(1f);
        }
        else
        {
            SoundManager._instance.femaleAngrySound(1f);
        }
    }

    // Request Sounds of custmer 
    public void waitSound()
    {
        if (isMan)
        {
            SoundManager._instance.maleWaitingSound(1f);
        }
        else
        {
            SoundManager._instance.femaleWaitingSound(1f);
        }
    }

    // Happy Sounds of custmer
    public void happySound()
    {
        if (isMan)
        {
            SoundManager._instance.maleHappySound(1f);
        }
        else
        {
            SoundManager._instance.femaleHappySound(1f);
        }
    }

    // Function changes the customer position on customer stay position 
    private void sendNextCustomer()
    {
        if (customerStayPosition != null)
        {
            // The spot is marked free and the manager is told before it is asked for the next
            // customer. The reference is then nulled so a repeat call does not free the spot
            // twice.
            customerStayPosition.isOccupied = false;
            customerStayPosition.customerHoldingSpace = null;
            customerManager.customerStayPositionIsFree();
            customerStayPosition = null;
        }
        orderID.Clear();
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }
        customerManager.sendNextCustomer();
    }

    IEnumerator startTimerOfCustomer()
    {
        // halfTime is fixed once, at the start of this run. With 10 s, it is 5, and the customer
        // turns angry after five ticks and times out after ten.
        float halfTime = timeOfCustomer / GameConstants.VALUE_OF_INT_TWO;
        patienceBar.transform.parent.gameObject.SetActive(true);
        if (!isAutoOn)
        {
            patienceBar.DOFillAmount(GameConstants.VALUE_OF_INT_ZERO, timeOfCustomer);
            while (true)
            {
                // This block repeats on every tick after half time, but the sounds play only on
                // the first pass because isAngery guards them.
                if (halfTime >= timeOfCustomer)
                {
                    if (!isAngery)
                    {
                        angrySound();
                        SoundManager._instance.wrongPickSound(1f);
                    }
                    if (bodySprites.Length != 0)
                    {
                        body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[2];
                    }
                    else
                    {
                        playAnimationOfCustomer(GameConstants.angryAnimCustomer, true);
                    }
                    isAngery = true;
                    targetedImage.enabled = false;
                }
                // Uses <= so a start time that is not whole, such as 7.5, still ends at -0.5. A
                // start of 0 ends at once without waiting.
                if (timeOfCustomer <= GameConstants.VALUE_OF_INT_ZERO)
                {
                    customerManager.customerIsAngry(ItemsEconomy.instance.customerAngryStatusNumber);
                    break;
                }
                yield return new WaitForSeconds(GameConstants.VALUE_OF_INT_ONE);
                // The fill tween runs on its own clock; only this decrement decides anger and
                // timeout.
                timeOfCustomer = timeOfCustomer - 1;
            }
            angrySound();
            isTimeOut = true;
            collectReward();
        }
    }

    // Function to off patience bar of the customer
    public void offPatienceBar()
    {
        // DOKill(true) completes the running fill tween before the bar is reset to full for the
        // next customer.
        patienceBar.transform.parent.gameObject.SetActive(false);
        patienceBar.DOKill(true);
        patienceBar.fillAmount = GameConstants.VALUE_OF_INT_ONE;
    }

    // Resets customer values on entering the new level
    private void resetThing()
    {
        timeOfCustomer = totalTime;
        rewardOfItems = GameConstants.VALUE_OF_INT_ZERO;
        orderID.Clear();
        // Clears anger and timeout. isAutoServeOn and isSent are left as they are.
        isTimeOut = isAngery = false;
        dishesServed = 0;
    }

    void Update()
    {

    }

    /// <summary>
    /// Only a customer flagged isSent is also walked out; others are just reset in place.
    /// </summary>
    public void resetCustomer()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }
        resetThing();
        if (isSent)
        {
            quitCustomer();
        }
    }

    public void giveCupCakeToCustomer(GameObject cupCake)
    {
        SoundManager._instance.sparckleSound(1);
        // The cupcake flies to the customer in 0.3 s and is destroyed; only then is patience
        // refreshed.
        cupCake.transform.DOMove(transform.position, 0.3f).OnComplete(() =>
        {
            Destroy(cupCake);
            refreshCustomer();
        });
    }

    // Function to refresh the customer timer 
    public void refreshCustomer()
    {
        // Refills the bar in 0.2 s, then restarts the countdown from
        // gameManager.targetLCustomerTime, not from totalTime. The new run computes a fresh
        // halfTime.
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }
        patienceBar.DOKill();
        patienceBar.DOFillAmount(GameConstants.VALUE_OF_INT_ONE, 0.2f).OnComplete(() =>
        {
            isAngery = false;
            if (targetedNumber == 2)
            {
                targetedImage.enabled = true;
            }
            timeOfCustomer = customerManager.gameManager.targetLCustomerTime;
            if (gameObject.transform.gameObject.activeSelf)
            {
                timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
            }
        });
    }

    // Function to play animation of the customer
    private void playAnimationOfCustomer(int animationNumber, bool onAnimator)
    {
        // Without animation dependence, a request to use the animator only re-enables it and sets
        // no state. All other calls set the customerState integer.
        if (!isAnimationDependent & onAnimator)
        {
            body.GetComponent<Animator>().enabled = true;
            return;
        }
        body.GetComponent<Animator>().SetInteger(GameConstants.customerState, animationNumber);
    }
    private void doOffAnimationOfCustomer()
    {
        if (!isAnimationDependent)
        {
            body.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// DOKill without completion freezes the bar at its current fill.
    /// </summary>
    public void stopTimer()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
            patienceBar.DOKill();
        }
    }

    private void checkIfIsAutoServe()
    {
        if (isAutoServeOn)
        {
            // Called once the orders are loaded, so the manager can serve finished items straight
            // away.
            customerManager.serveReadyItems();
        }
    }

    public void autoServePowerUpisActive()
    {
        // Nothing in resetThing clears this flag, so auto-serve stays on for later visits of this
        // customer.
        isAutoServeOn = true;
    }
}
