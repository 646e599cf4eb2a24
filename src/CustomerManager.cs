/*
 * Manages customers during a level. It seats a free customer from the pool at the first open
 * position, matches tapped items against waiting customers' orders, and animates each served item
 * to its order bubble. It updates persistent serve counters and tiered achievements as it goes,
 * and tracks angry customers in bonus levels. customerOnTableList is the shared record of seated
 * customers: sendCustomerWithOrder adds to it, removecustomerFromList takes out one entry, and
 * resetCustomer clears it. clickedOnItem and isAnyCustomerWaiting search it. Most other methods
 * pass calls on to GameManager or to every customer in the pool.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CustomerManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    public Coroutine positionCoroutine;
    [Header("Scripst")]
    public List<Customer> customerOnTableList = new List<Customer>();
    public CustomerStayPosition[] customerStayPosition;
    public Customer[] customer;
    /// <summary>
    /// Angry customers in the current bonus level. It resets to 0 after the third.
    /// </summary>
    public int angryCustomerCounter;

    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Called once per served customer. It raises both the PlayerPrefs counter and the achievement
    /// statistic, then updates two achievements.
    /// </summary>
    public void customerServed()
    {
       
        int customerServingCounter = PlayerPrefs.GetInt(GameConstants.customerServingCounter, 0);
        customerServingCounter++;
        PlayerPrefs.SetInt(GameConstants.customerServingCounter, customerServingCounter);
        achievementManager.instance.data.statistics.customer_served++;
        achievementManager.instance.saveData();
        // The happy-customer achievement is completed with a full bar the first time any customer
        // is served.
        if (achievementManager.instance.data.achievements[(int)AChievementNames.HAPPY_CUSTOMER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
        {
            achievementManager.instance.data.achievements[(int)AChievementNames.HAPPY_CUSTOMER_ACHIEVEMENT].status = (int)AchivementStatus.COMPLETED;
            achievementManager.instance.data.achievements[(int)AChievementNames.HAPPY_CUSTOMER_ACHIEVEMENT].bar_filling = 1;
            achievementManager.instance.saveData();
        }

        // Tiers by total customers served: 500–999 is stage ONE, 1000–1999 is TWO, 2000–4999 is
        // THREE, and 5000 or more completes the achievement. Below 500 nothing changes. While the
        // achievement is not completed, the same tier values are rewritten and saved on every
        // serve. For example, the 1000th customer moves it to stage TWO with a half-filled bar.
        if (achievementManager.instance.data.statistics.customer_served >= 500 && achievementManager.instance.data.statistics.customer_served < 1000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].stage = (int)AchivementStageStatus.ONE;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.ONE_FOURTH;
                achievementManager.instance.saveData();


            }
        }
        else if (achievementManager.instance.data.statistics.customer_served >= 1000 && achievementManager.instance.data.statistics.customer_served < 2000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].stage = (int)AchivementStageStatus.TWO;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.TWO_FOURTH;
                achievementManager.instance.saveData();


            }
        }
        else if (achievementManager.instance.data.statistics.customer_served >= 2000 && achievementManager.instance.data.statistics.customer_served < 5000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.THREE_FOURTH;
                achievementManager.instance.saveData();

            }
        }
        else if (achievementManager.instance.data.statistics.customer_served >= 5000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].status = (int)AchivementStatus.COMPLETED;
                // Completion keeps stage THREE and sets a full bar, and the status check then
                // stops any further rewrites.
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                achievementManager.instance.saveData();

            }
        }

       
    }

    /// <summary>
    /// Searches seated customers in list order and serves the first waiting one whose order list
    /// contains this item's product id.
    /// </summary>
    public void clickedOnItem(GameObject clickedItem)
    {
        Debug.Log("hi..........>>>>>>>>>.....>>>>>>>");
        for (int i = 0; i < customerOnTableList.Count; i++)
        {
            if (customerOnTableList[i].isWaiting)
            {
                for (int j = 0; j < customerOnTableList[i].orderID.Count; j++)
                {
                    // The comparison must happen before resetProductID below clears the id.
                    if (clickedItem.GetComponent<OrderServingScript>().idOfProduct.Equals(customerOnTableList[i].orderID[j]))
                    {
                        SoundManager._instance.itemThrowSound(1);
                        clickedItem.GetComponent<OrderServingScript>().isSentToCustomer = true;
                        // Overwrites the matched order slot so the same order cannot be matched by
                        // another item.
                        customerOnTableList[i].orderID[j] = "Garbage_Customer";
                        clickedItem.GetComponent<OrderServingScript>().resetProductID();
                        serveItem(customerOnTableList[i], j, clickedItem);

                        // One item fills exactly one order, so the search stops at the first
                        // match.
                        return;
                    }
                }
            }
        }
        // An item that matched nobody counts as a tap on its plate, unless auto-serve is active.
        if (!gameManager.powerUps.autoServe.isActive)
        {
            if (clickedItem.GetComponent<Plate>() != null)
            {
                clickedItem.GetComponent<Plate>().increaseDoubleTapCounter();
            }
        }

    }

    /// <summary>
    /// Applies the same waiting time to every customer in the pool, seated or not.
    /// </summary>
    public void setTotalTimeOfCustomer(int targetLCustomerTime)
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].setTimeOfCustomer(targetLCustomerTime);
        }
    }

    /// <summary>
    /// Shrinks the item to 0.3 scale over 0.2 seconds while moving it to the order bubble over 0.4
    /// seconds. All crediting waits for the move to finish.
    /// </summary>
    void serveItem(Customer customer, int orderNumber, GameObject item)
    {
        item.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f);
        float timeToMove = 4f / 10f;
        if (item.transform != null)
        {
            // On arrival: hide the bubble and its children, add the item's price to the customer's
            // reward, update the customer, add combo coins, run the item's own serving action, and
            // finally count the dish.
            item.transform.DOMove(customer.orders[orderNumber].transform.position, timeToMove).OnComplete(delegate
            {
                customer.orders[orderNumber].SetActive(false);
                for (int j = 0; j < customer.orders[orderNumber].transform.childCount; j++)
                {

                    customer.orders[orderNumber].transform.GetChild(j).gameObject.SetActive(false);
                }
                SoundManager._instance.itemRecieveSound(1);
                customer.rewardOfItems = customer.rewardOfItems + item.GetComponent<OrderServingScript>().priceOfServingItem;
                customer.getDishesAndSet();
                customer.gotFood();
                gameManager.adComboCoins(item.GetComponent<OrderServingScript>().priceOfServingItem);
                item.GetComponent<OrderServingScript>().onServingAction();
                dishServed(item);
            });
        }

    }

    /// <summary>
    /// Keeps two persisted dish counters and raises both on each serve. Only the ForAchive counter
    /// drives the achievement tiers.
    /// </summary>
    void dishServed(GameObject item)
    {


        int dishServingCounter = PlayerPrefs.GetInt(GameConstants.dishServingCounter, 0);
        int dishServingCounterForAchive = PlayerPrefs.GetInt(GameConstants.dishServingCounterForAchive, 0);
        dishServingCounter++;
        dishServingCounterForAchive++;
        PlayerPrefs.SetInt(GameConstants.dishServingCounter, dishServingCounter);

        PlayerPrefs.SetInt(GameConstants.dishServingCounterForAchive, dishServingCounterForAchive);


        // Dish tiers: 500–1499 is stage ONE, 1500–2499 is TWO, 2500–4999 is THREE, and 5000 or
        // more completes the achievement. Below 500 nothing changes.
        if (dishServingCounterForAchive >= 500 && dishServingCounterForAchive < 1500)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.ONE;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.ONE_FOURTH;
                achievementManager.instance.saveData();
            }
        }
        else if (dishServingCounterForAchive >= 1500 && dishServingCounterForAchive < 2500)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.TWO;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.TWO_FOURTH;
                achievementManager.instance.saveData();
            }
        }
        else if (dishServingCounterForAchive >= 2500 && dishServingCounterForAchive < 5000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.THREE_FOURTH;
                achievementManager.instance.saveData();
            }
        }
        else if (dishServingCounterForAchive >= 5000)
        {
            if (achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
            {

                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.COMPLETED;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].no_collection = 1;
                achievementManager.instance.data.achievements[(int)AChievementNames.DISH_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                achievementManager.instance.saveData();
            }
        }


        // Drinks are counted twice: they have already been added to the dish counters above, and
        // they are also counted here.
        if (item.GetComponent<OrderServingScript>().isDrink)
        {
            int drinkServingCounter = PlayerPrefs.GetInt(GameConstants.drinkServingCounter, 0);
            int drinkServingCounterForAchive = PlayerPrefs.GetInt(GameConstants.drinkServingCounterForAchive, 0);
            drinkServingCounter++;
            drinkServingCounterForAchive++;
            PlayerPrefs.SetInt(GameConstants.drinkServingCounter, drinkServingCounter);
            PlayerPrefs.SetInt(GameConstants.drinkServingCounterForAchive, drinkServingCounterForAchive);


            // Drink tiers: 300–899 is stage ONE, 900–1499 is TWO, 1500–1999 is THREE, and 2000 or
            // more completes the achievement. For example, the 900th drink sets stage TWO with a
            // half bar.
            if (drinkServingCounterForAchive >= 300 && drinkServingCounterForAchive < 900)
            {
                if (achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
                {

                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.ONE;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].no_collection = 1;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.ONE_FOURTH;
                    achievementManager.instance.saveData();
                }
            }
            else if (drinkServingCounterForAchive >= 900 && drinkServingCounterForAchive < 1500)
            {
                if (achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
                {

                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.TWO;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].no_collection = 1;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.TWO_FOURTH;
                    achievementManager.instance.saveData();
                }
            }
            else if (drinkServingCounterForAchive >= 1500 && drinkServingCounterForAchive < 2000)
            {
                if (achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
                {

                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.STARTED;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].no_collection = 1;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.THREE_FOURTH;
                    achievementManager.instance.saveData();
                }
            }
            else if (drinkServingCounterForAchive >= 2000)
            {
                if (achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status < (int)AchivementStatus.COMPLETED)
                {

                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].status = (int)AchivementStatus.COMPLETED;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].stage = (int)AchivementStageStatus.THREE;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].no_collection = 1;
                    achievementManager.instance.data.achievements[(int)AChievementNames.DRINK_MASTER_ACHIEVEMENT].bar_filling = AChivementsBranchCompletedValues.FOUR_FOURTH;
                    achievementManager.instance.saveData();
                }
            }


        }


    }
   
    public void sendNextCustomer()
    {
        if (gameManager != null)
        {
            gameManager.sendNextCustomer();
        }

    }

    /// <summary>
    /// Takes the first pool customer not yet sent and marks it as sent. In levels 1 and 21 the pool
    /// is also reordered before seating.
    /// </summary>
    public void sendCustomerWithOrder(List<string> orderIDs, int targetedObjectNumber)
    {
        Customer chosenCustomer = null;
        for (int i = 0; i < customer.Length; i++)
        {
            if(customer[i].isSent==false)
            {
                 customer[i].isSent = true;  
            
            chosenCustomer = customer[i];
            if (gameManager.levelNumber != 1 && gameManager.levelNumber != 21)
            {

                break;
            }



            // Shifts each entry one slot left and writes the chosen customer into the last slot.
            // When the chosen customer was at index 0, [A,B,C] becomes [B,C,A].
            for (int j = 0; j < customer.Length - 1; j++)
            {
                if (customer[j] != null)
                {
                    customer[j] = customer[j + 1];

                }
            }

            customer[customer.Length - 1] = chosenCustomer;
            break;
            }
        }

        if (chosenCustomer != null)
        {
            // The chosen customer gets the first unoccupied stay position, is appended to
            // customerOnTableList, and receives its order. If every position is occupied, nothing
            // further happens here.
            for (int i = 0; i < customerStayPosition.Length; i++)
            {
                if (!customerStayPosition[i].isOccupied)
                {
                    customerStayPosition[i].isOccupied = true;
                    customerStayPosition[i].customerHoldingSpace = chosenCustomer;
                    customerOnTableList.Add(chosenCustomer);
                    chosenCustomer.customerStayPosition = customerStayPosition[i];
                    chosenCustomer.sendCustomerWithOrder(orderIDs, targetedObjectNumber);
                    return;
                }
            }
        }
        else
        {
            // No unsent customer was left, so the level's customer count is taken back by one.
            gameManager.customerCounter--;
        }

    }

    /// <summary>
    /// Finds the waiting seated customer with the smallest timeOfCustomer, using
    /// targetLCustomerTime as the starting bound. Because the test is &gt;=, a tie goes to the
    /// later index; for example, waiting times 12, 8, 8 give index 2. The result is an index into
    /// customerOnTableList, which is the form giveCupCakeToCustomer takes.
    /// </summary>
    public int isAnyCustomerWaiting()
    {
        float timeOfWaitingCustomer = gameManager.targetLCustomerTime;
        int waitingCustomerNumber = 0;
        bool isAnyWaiting = false;
        if (customerOnTableList.Count > 0)
        {
            for (int i = 0; i < customerOnTableList.Count; i++)
            {
               
                if (customerOnTableList[i].isWaiting)
                {
                    
                    if (timeOfWaitingCustomer >= customerOnTableList[i].timeOfCustomer)
                    {
                        timeOfWaitingCustomer = customerOnTableList[i].timeOfCustomer;
                        waitingCustomerNumber = i;
                    }
                    isAnyWaiting = true;
                }
            }
            if (isAnyWaiting == true)
            {
                return waitingCustomerNumber;
            }
            else
            {
                // 10 is the return value for no waiting customer, and it is also returned when the
                // list is empty.
                return 10;
            }
        }
        else
        {
            return 10;
        }
    }

    /// <summary>
    /// Sets isAutoOn on every pooled customer, not only the seated ones.
    /// </summary>
    public void activeHappyCustomerPowerUp()

    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].isAutoOn = true;
        }

    }

    public void giveCupCakeToCustomer(GameObject cupCake, int waitingCustomerNumber)
    {
        customerOnTableList[waitingCustomerNumber].giveCupCakeToCustomer(cupCake);

    }

    /// <summary>
    /// Each angry customer updates the side target and the persisted statistic. In bonus levels it
    /// also uses one of three strikes.
    /// </summary>
    public void customerIsAngry(int sideTargetNumber)
    {
        gameManager.setSideTargetStatus(sideTargetNumber);
        achievementManager.instance.data.statistics.angry_customers++;
        achievementManager.instance.saveData();

        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck) == 1)
        {
            angryCustomerCounter++;
            // The counter is raised first, so the first angry customer dims icon child 0. The
            // third one resets the counter and ends the bonus level.
            gameManager.angryCustomerUI.transform.GetChild(angryCustomerCounter-1).GetComponent<
            Image>().sprite = gameManager.iconAngryCustomer_off;
            if (angryCustomerCounter == 3)
            {
                angryCustomerCounter = 0;
                gameManager.bunusLevelOver();
            }
            
        }
    }

    public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery)
    {
        if (gameManager != null)
        {
            gameManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
        }
    }

    public void removecustomerFromList(Customer customer)
    {
        customerOnTableList.Remove(customer);
    }

    public void customerStayPositionIsFree()
    {
    }

    IEnumerator checkIfAllPositionsAreFree()
    {
        bool isAnyOccupied = false;
        yield return new WaitForSeconds(3);
        for (int i = 0; i < customerStayPosition.Length; i++)
        {
            if (customerStayPosition[i].isOccupied)
            {
                isAnyOccupied = true;
            }
        }

        if (!isAnyOccupied && gameManager != null && gameManager.isGameCompleted)
        {
        }
        
    }

    /// <summary>
    /// Resets every pooled customer and then empties the seated list, so later searches start from
    /// no one.
    /// </summary>
    public void resetCustomer()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].resetCustomer();
        }
        customerOnTableList.Clear();
    }

    public void sendIDForTutorial(string id)
    {
        gameManager.sendIDForTutorial(id);
    }

    public void autoServePowerUpisActive()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].autoServePowerUpisActive();
        }
    }

    public void serveReadyItems()
    {
        gameManager.serveReadyItems();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
