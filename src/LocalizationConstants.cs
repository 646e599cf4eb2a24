/*
 * Holds the string keys for the game's localized UI text as public static fields of one
 * MonoBehaviour class, so other code can name a key by field instead of by literal. Each value is
 * a lookup key, not display text. When passed to LocalizationManager.GetLocalizedValue, a value
 * must match a key in the loaded language JSON exactly, case included, or the lookup returns the
 * manager's missing-text string. The fields are neither const nor readonly, so an assignment
 * anywhere changes the key for every later reader.
 */
using UnityEngine;

/// <summary>
/// The class has only static fields, so no instance of this component is needed in a scene; readers
/// use LocalizationConstants.fieldName directly.
/// </summary>
public class LocalizationConstants : MonoBehaviour {

	

	// MainMenu


	public static string dailyBonus = "Daily_Bonus";
	/// <summary>
	/// Values in this group are the display words joined by underscores. Their exact casing must
	/// stay as it is in the JSON files, because the lookup is case-sensitive.
	/// </summary>
	public static string spin ="Spin";
	public static string rewards = "Rewards";
	public static string claim = "Claim";
	public static string privacyPolicy ="Privacy_Policy";
	public static string settings = "Settings";
	public static string musicOn ="Music_On";
	public static string soundOn = "Sound_On";
	public static string musicOf ="Music_Off";
	public static string soundOff ="Sound_Off";
	public static string moreGames ="More_Games";
	public static string megaOffer ="Mega_Offer";
	public static string shop ="Shop";
	public static string coins ="Coins";
	public static string gems ="Gems";
	public static string specialOffers ="Special_Offers";
	public static string buy ="Buy";
	public static string getEnergy ="Get_Energy";
	public static string timeToReFillEnergy ="Time_To_Refill_Energy";
	public static string youHaveFullEnergy = "You_Have_Full_Energy";
	public static string refillEnergy ="Refill_Energy";
	/// <summary>
	/// Whole sentences are keyed by their full wording, so rewording the key string means renaming
	/// the matching JSON key in every language file too.
	/// </summary>
	public static string youDontHaveEnoughEnergyToPlayThisLevelBuySomeEnergy ="You_Dont_Have_Enough_Energy_To_Play_This_Level_Buy_Some_Energy";
	public static string level ="Level";
	public static string target ="Target";
	public static string boosts ="Boosts";
	public static string earnCoinsInSeconds ="Earn_Coins_in_seconds";
	public static string noItemsShouldBurn ="No_Item_should_Burn";
	public static string dontDisposeAnyItem ="Dont_Dispose_any_item";
	public static string noCustomerShouldGetEngry ="No_Customer_should_get_angry";
	public static string boostItem ="Boost_item";

	public static string loading ="Loading" ;

	public static string paused ="Paused" ;
	public static string exit ="Exit" ;
	public static string alert ="Alert" ;
	public static string youWillLose ="You_Will_lose" ;
	public static string areYouSure ="Are_you_sure" ;
	public static string yes ="Yes" ;
	public static string sorry ="Sorry" ;
	public static string retry ="Retry" ;
	public static string map ="Map" ;
	public static string congratulations ="Congratulations" ;
	public static string home ="Home" ;
	public static string next ="Next" ;
	public static string combo ="Combo" ;
	/// <summary>
	/// The numbers 40 and 4 are only part of the key text. Nothing here sets how many seconds or
	/// customers are granted, so changing that amount leaves these keys, and the text they select,
	/// unchanged.
	/// </summary>
	public static string want40SecondsMore ="Want_40_Seconds_More" ;
	public static string want4CustomersMore ="Want_4_Customers_More" ;
	public static string need ="Need" ;
	public static string unlockAfterLevel ="Unlock_after_Level" ;
	public static string thisPowerUpWillNotLetAnythingBurn ="This_Power_up_will_Not_let_anything_Burn" ;
	public static string thisPowerUpWillUseForInstantCooking ="This_Power_up_will_use_for_instant_cooking" ;
	public static string thisPowerUpWillNotLetAnyCustomerGetAngry ="This_Power_up_will_not_let_any_customer_get_angry" ;
	public static string thisPowerUpwWillGiveYouDoubleCoins ="This_Power_up_will_give_you_double_coins" ;
	public static string autoServeCookedItems ="Auto_Serve_Cooked_items" ;
	public static string rateUs ="Rate_Us" ;
	public static string didYouLikeOurGame ="Did_You_Like_Our_Game" ;
	public static string play ="Play" ;
	public static string upgrade ="Upgrade" ;
	public static string recommended ="Recommended" ;
	/// <summary>
	/// Spelled contiNue because continue is a C# keyword and cannot be a plain field name; the key
	/// value itself is the ordinary word.
	/// </summary>
	public static string contiNue ="Continue" ;
	public static string information = "Information" ;
	/// <summary>
	/// Keys from here down to becomeAFamousStarChef are whole promotional lines, keyed the same way
	/// as the sentence keys above.
	/// </summary>
	public static string screenShots = "Screenshots";
	public static string varietyOfFoodItems = "Variety_of_food_items" ;
	public static string serveWorldsBestDishesAndDrinks = "Serve_Worlds_best_dishes_and_drinks" ;
	public static string amazingIndianFoodRestaurant = "Amazing_Indian_food_restaurant" ;
	public static string serveCustomersWithDeliciousDishes = "Serve_Customers_with_delicious_dishes" ;
	public static string topCuisineItemsAroundTheWorld = "Top_cuisine_items_around_the_world" ;
	public static string lotOfAmazingRestaurantsToPlay = "Lot_of_amazing_restaurants_to_play" ;
	public static string becomeAFamousStarChef = "Become_a_famous_star_chef" ;



	public static string boostBundle = "Boost_Bundle" ;
	public static string boostYourKitchen = "Boost_your_kitchen" ;
	public static string bigSale = "Big_sale" ;
	public static string get8PowerUps = "Get_8_Power_ups" ;
	public static string getIt = "Get_it" ;
	public static string megaBundle = "Mega_Bundle" ;
	public static string economyBundle = "Economy_Bundle" ;
	public static string limitedTimeOffer = "Limited_Time_Offer" ;



	public static string findAJob = "Find_a_job" ;
	public static string noJobAvailbale = "No_Job_Availbale" ;
	public static string searchForExtraLevelsAvailableAroundTheMap = "Search_for_extra_levels_available_around_the_map" ;
	

	//Achivements  |
	//             V

	public static string achivements =  "Achivements";
	/// <summary>
	/// Achievement keys embed their target counts (4, 5, 1000, 30, 500, 100) in the string. Nothing
	/// in this class ties them to a counter, so a changed threshold needs a new key and JSON entry
	/// if the text should follow it.
	/// </summary>
	public static string useInstantCook4imes = "Use_Instant_Cook_4_times";
	public static string useNoBurnPan4Times ="Use_No_Burn_Pan_4_times";
	public static string useNoAngryCustomer4Times ="Use_No_angry_customer_4_times";
	public static string use2xCoins4Times = "Use_2x_coins_4_times";
	public static string useMoreCustomers5Times ="Use_More_customers_5_times";
	public static string UseMoreSeconds5Times = "Use_More_Seconds_5_times";
	public static string serve1000Customers = "Serve_1000_customers";
	public static string playFor30Days = "Play_for_30_days";
	public static string recieve500Likes = "Recieve_500_likes";
	public static string serve100FoodItems = "Serve_100_food_items";



	public static string tapOnSteak = "Tap_on_steak";
	public static string tapOnCookedSteak = "Tap_on_cooked_steak";
	public static string tapOnPlate = "Tap_on_plate";
	public static string tapOnFish = "Tap_on_fish";
	public static string tapOnFriedFish = "Tap_on_fried_fish";
	public static string tapOnCake = "Tap_on_cake";
	public static string tapOnGlass = "Tap_on_glass";
	/// <summary>
	/// tapOnMixSaled and tapOnMixSalad hold the same key, so either field selects the same
	/// localized entry. A change to one does not carry over to the other.
	/// </summary>
	public static string tapOnMixSaled = "Tap_on_mix_salad";
	public static string tapOnSauce = "Tap_on_sauce";
	public static string tapOnKatchup = "Tap_on_ketchup";
	public static string tapOnSalad = "Tap_on_salad";
	public static string tapOnShashlik = "Tap_on_shashlik";
	public static string tapOnCookedShashlik = "Tap_on_cooked_shahslik";
	public static string tapOnRice = "Tap_on_rice";
	public static string tapOnFreidRice = "Tap_on_fried_rice";
	public static string tapOnPie = "Tap_on_pie";
	public static string tapOnMixSalad = "Tap_on_mix_salad";
	public static string tapOnOven = "Tap_on_oven";
	/// <summary>
	/// This value reads Tap_to_Cook rather than following the Tap_on pattern of its neighbours, and
	/// lookups use the value as written.
	/// </summary>
	public static string tapOnCook = "Tap_to_Cook";
	public static string tapOnCookedItem = "Tap_on_cooked_item";
	public static string tapOnSideOrder = "Tap_on_side_order";
	public static string tapOnOnion = "Tap_on_Onion";
	/// <summary>
	/// This is the only value here that starts with a lowercase letter. The manager's Dictionary
	/// uses the default ordinal comparer, so the JSON key must be written the same way.
	/// </summary>
	public static string clickHere = "click_Here";



	
}
