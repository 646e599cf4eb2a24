/*
 * Handles the in-game store. Each buy button logs an analytics event and starts a store purchase
 * with this object as the callback, and PurchaseSuccessful matches the returned SKU to grant
 * coins, gems or boosts, mark offer packs as sold and report the exchange. Coin and gem grants
 * from purchases go through addCoins or addGems, which refresh the coin or gem display and also
 * switch off ads through removeAdInaPP. A saved flag makes that switch act only once. A rewarded
 * video grants free coins only when the shop set the shared video tag before showing it. Display
 * refreshes use levelManager and fall back to gameManager, while closeOfferPack notifies both when
 * present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour, InAppPurchasesCallBacks, RewardedVideoListenrer
{

	[Header ("GameObject")]
	public GameObject removeAdsButton;
	/// <summary>
	/// Tab panels of the shop; clickOnEnableMode indexes this array and coinsAndGemsImages with the
	/// same index.
	/// </summary>
	public GameObject[] gemsAndCoins;
	public GameObject freeCoinsButton;

	[Header ("Managers")]
	public GameManager gameManager;
	public LevelManager levelManager;

	/// <summary>
	/// Index 0 marks the selected tab and index 1 the unselected ones.
	/// </summary>
	public Sprite[]  whiteAndBlackSprites;

	public Image[] coinsAndGemsImages;
    public Text loadingInappText;

    void Start()
	{
		int coins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        checkForRemoveAdButton();
    }

   public void checkForRemoveAdButton() {
        // Without a remove-ads button nothing changes here, including the loading text.
        if (removeAdsButton != null)
        {
            // A saved 0 means ads are still on, so the button stays white and the loading text
            // shows; any other value hides both.
            if (PlayerPrefs.GetInt(GameConstants.isRemoveAds, 0) == 0)
            {
                Debug.Log("HEllo 2");
                removeAdsButton.GetComponent<Image>().color = Color.white;
                loadingInappText.gameObject.SetActive(true);
            }
            else
            {
                Debug.Log("HEllo");
                loadingInappText.gameObject.SetActive(false);
                removeAdsButton.GetComponent<Image>().color = Color.gray;
                removeAdsButton.SetActive(false);
            }
        }
    }
	public void clickOnEnableMode(int number)
	{
        SoundManager._instance.buttonSound(1);
        // The tab whose index equals number is shown with the selected sprite and the others are
        // hidden; a number outside the range hides every tab. coinsAndGemsImages must be at least
        // as long as gemsAndCoins.
        for (int i = 0; i < gemsAndCoins.Length; i++)
        {
            if (number == i)
            {
                coinsAndGemsImages[i].sprite = whiteAndBlackSprites[0];
                gemsAndCoins[i].SetActive(true);
            }
            else
            {
                coinsAndGemsImages[i].sprite = whiteAndBlackSprites[1];
                gemsAndCoins[i].SetActive(false);
            }
        }
    }

    private void OnDestroy()
    {
    }
    #region BUYBUTTONS

    public void clickonBuySmallPackButton()
	{
        SoundManager._instance.buttonSound(1);

        // Each buy button follows the same order: click sound, an analytics event named from the
        // pack id plus "_Opened", then the purchase request. The reward is granted only later, in
        // PurchaseSuccessful.
        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf300+"_Opened");

		InAppPurchases.PurchaseItem(GameConstants.coinPackOf300, this);
	}

	public void clickonBuyMediumPackButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf1000 + "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.coinPackOf1000, this);
	}

	public void clickonBuyLargePackButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf1500 + "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.coinPackOf1500, this);
	}

	public void clickonBuySmallPackGemsButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf100 + "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.gemsPackOf100, this);
	}

	public void clickonBuyMediumPackGemsButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf500 + "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.gemsPackOf500, this);
	}

	public void clickonBuyLargePackGemsButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf1000+ "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.gemsPackOf1000, this);
	}

	public void clickOnRemoveAdsButton()
	{
        SoundManager._instance.buttonSound(1);

        CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdRemoveAds + "_Opened");

        InAppPurchases.PurchaseItem(GameConstants.removeAds, this);
	}

	public void clickOnPacks(int packNumber)
	{
		SoundManager._instance.buttonSound(1);
		// Only pack numbers 1 to 5 start a purchase; any other number just plays the click sound.
		switch (packNumber)
		{
			case 1:
				InAppPurchases.PurchaseItem(GameConstants.offerPack1, this);
				CustomAnalytics.logDesignEvent("Offer1Opened");
				break;
			case 2:
				InAppPurchases.PurchaseItem(GameConstants.offerPack2, this);
				CustomAnalytics.logDesignEvent("Offer2Opened");
				break;
			case 3:
				InAppPurchases.PurchaseItem(GameConstants.offerPack3, this);
				CustomAnalytics.logDesignEvent("Offer3Opened");
				break;
			case 4:
				InAppPurchases.PurchaseItem(GameConstants.offerPack4, this);
				CustomAnalytics.logDesignEvent("Offer4Opened");
				break;
			case 5:
				InAppPurchases.PurchaseItem(GameConstants.offerPack5, this);
				CustomAnalytics.logDesignEvent("Offer5Opened");
				break;

		}
	}
    #endregion

    public void clickOnGetFreeCoins()
	{
        // The tag is set before the video starts because RewardedVideoComplete grants coins only
        // while it holds this value.
        GameConstants.checkForWatchVideo = "ShopCheck";
		SoundManager._instance.buttonSound(1);

		   Debug.Log("Reward Given after watch Video");

        AdsUtility.showRewardedVideo(this);

	}

	public void RewardedVideoComplete()
	{
        Debug.Log("rewardOnRewardedVideo reward Given ");
		// If the tag holds any other value, a completed video grants nothing here.
		if (GameConstants.checkForWatchVideo == "ShopCheck") {	

			// Passes 100 straight to the ItemsEconomy coin property, so unlike addCoins this
			// reward does not turn ads off.
			ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 100;

			// The level screen's display is used when assigned; otherwise gameManager must be set.
			if (levelManager != null) {
				levelManager.showCoins ();
			} else {
				gameManager.showCoins ();
			}

        SoundManager._instance.coinsAddSound(1);

            // The conversion report pairs each resource gained with its amount and the thing
            // spent, here one rewarded video, with -1.
            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("coins", 100);
            cost.Add("RewardedVideo", -1);
            GameOfWhales.Converting(cost, "shop");

        }

    }

	/// <summary>
	/// Shared by coin packs and offer packs: passes the amount to ItemsEconomy, refreshes the
	/// display, turns ads off and records the earned currency.
	/// </summary>
	public void addCoins(int coins) {
		
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
		if (levelManager != null) {
			levelManager.showCoins ();
		} else {
			gameManager.showCoins ();
		}
        // Every coin grant also removes ads; after the first call this does nothing, because
        // removeAdInaPP checks the saved flag.
        removeAdInaPP();
        CustomAnalytics.earn_virtual_currency("coins", coins);
    }

	/// <summary>
	/// Same flow as addCoins but for gems, and unlike addCoins it plays the coins-add sound itself.
	/// </summary>
	public void addGems(int gems) {
		
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;
        SoundManager._instance.coinsAddSound(1);
		if (levelManager != null) {
			levelManager.showGems ();
		} else {
			gameManager.showGems ();
		}
        removeAdInaPP();
        CustomAnalytics.earn_virtual_currency("gems", gems);
    }

	/// <summary>
	/// Called by the purchase system with the bought SKU. The first matching branch grants the
	/// pack, logs a "_Purchased" event and sends a conversion report with the SKU at -1. An SKU
	/// that matches no branch changes nothing.
	/// </summary>
	public void PurchaseSuccessful(string sku)
	{
        if (sku.Equals(GameConstants.coinPackOf300))
        {
            addCoins(500);
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf300 + "_Purchased");
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("coins", 500);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }

		else if(sku.Equals(GameConstants.coinPackOf1000))
		{
			addCoins(1000);
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf1000 + "_Purchased");
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("coins", 1000);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.coinPackOf1500))
		{
			addCoins(1500);
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdcoinPackOf1500 + "_Purchased");
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("coins", 1500);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.gemsPackOf100))
		{
			CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf100 + "_Purchased");
			addGems(100);
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("gems", 100);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.gemsPackOf500))
		{
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf500 + "_Purchased");
            addGems(500);
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("gems", 500);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.gemsPackOf1000))
		{
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdgemsPackOf1000 + "_Purchased");
            addGems(1000);
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("gems", 1000);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.offerPack1))
		{
			// Offer packs also save a sold flag and ask the managers to close the offer window.
			// Both addGems and addCoins call removeAdInaPP here, but only the first call acts.
			addGems(100);
			addCoins(500);
            PlayerPrefs.SetInt(GameConstants.offerPack1Sell, 1);
            closeOfferPack();
            CustomAnalytics.logDesignEvent("Offer1_Purchased");
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("gems", 100);
            cost.Add("coins", 500);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.offerPack2))
		{
			addGems(500);
			addCoins(1500);
            PlayerPrefs.SetInt(GameConstants.offerPack2Sell, 1);
            CustomAnalytics.logDesignEvent("Offer2_Purchased");
            closeOfferPack();
            removeAdInaPP();
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("gems", 500);
            cost.Add("coins", 1500);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.offerPack3))
		{
			// Boost packs grant an equal count of each of the four boosts: 4 here, 6 in pack 4 and
			// 8 in pack 5. These branches do not turn ads off.
			int totalNoBurnBoosts = 4;
			int totalNoAngryCustomer = 4;
			int totalDoubleCoinsBoosts = 4;
			int totalInstantCookBoost = 4;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = totalNoBurnBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = totalNoAngryCustomer;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = totalDoubleCoinsBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = totalInstantCookBoost;
            SoundManager._instance.coinsAddSound(1);
            CustomAnalytics.logDesignEvent("Offer3_Purchased");
            PlayerPrefs.SetInt(GameConstants.offerPack3Sell, 1);
            closeOfferPack();

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("no_burn", 4);
            cost.Add("no_angry_customer", 4);
            cost.Add("double_coins", 4);
            cost.Add("instant_cook", 4);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.offerPack4))
		{
			int totalNoBurnBoosts = 6;
			int totalNoAngryCustomer = 6;
			int totalDoubleCoinsBoosts = 6;
			int totalInstantCookBoost = 6;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = totalNoBurnBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = totalNoAngryCustomer;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = totalDoubleCoinsBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = totalInstantCookBoost;
			PlayerPrefs.SetInt(GameConstants.offerPack4Sell, 1);
            CustomAnalytics.logDesignEvent("Offer4_Purchased");
            closeOfferPack();
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("no_burn", 6);
            cost.Add("no_angry_customer", 6);
            cost.Add("double_coins", 6);
            cost.Add("instant_cook", 6);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.offerPack5))
		{
			int totalNoBurnBoosts = 8;
			int totalNoAngryCustomer = 8;
			int totalDoubleCoinsBoosts = 8;
			int totalInstantCookBoost = 8;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = totalNoBurnBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = totalNoAngryCustomer;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = totalDoubleCoinsBoosts;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = totalInstantCookBoost;
			PlayerPrefs.SetInt(GameConstants.offerPack5Sell, 1);
            CustomAnalytics.logDesignEvent("Offer5_Purchased");
            closeOfferPack();
            SoundManager._instance.coinsAddSound(1);

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("no_burn", 8);
            cost.Add("no_angry_customer", 8);
            cost.Add("double_coins", 8);
            cost.Add("instant_cook", 8);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }
        else if(sku.Equals(GameConstants.removeAds))
        {
            // The remove-ads purchase only switches ads off and reports "no_ads" as gained.
            CustomAnalytics.logDesignEvent(GameConstants.gameAnalyticsIdRemoveAds + "_Purchased");
            removeAdInaPP();

            Dictionary<string, long> cost = new Dictionary<string, long>();
            cost.Add("no_ads", 1);
            cost.Add(sku, -1);
            GameOfWhales.Converting(cost, "shop");
        }

    }

    void removeAdInaPP() {
        // The flag is saved first, so later calls skip the whole block, including the analytics
        // event and AdsUtility.removeAds.
        if (PlayerPrefs.GetInt(GameConstants.isRemoveAds, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.isRemoveAds, 1);
            if (removeAdsButton != null)
            {
                removeAdsButton.GetComponent<Image>().color = Color.gray;
                // The button is greyed, disabled and hidden, so it cannot start another purchase.
                removeAdsButton.GetComponent<Button>().enabled = false;
                removeAdsButton.SetActive(false);
            }
            loadingInappText.gameObject.SetActive(false);
            CustomAnalytics.logDesignEvent("AdsRemoved");
            AdsUtility.removeAds();
        }
    }

	public void PurchaseFailed(string sku)
	{

	}


	void closeOfferPack()
	{
        // Both managers are told to close the offer window when both are assigned; a missing one
        // is skipped.
        if (gameManager != null)
        {
			gameManager.closeOfferPack ();
        }
		if(levelManager != null)
		{
			levelManager.closeOfferPack();

		}

    }


   
}
