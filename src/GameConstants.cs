/// <summary>
/// Shared names and numbers of the game. The string keys are PlayerPrefs keys; several are
/// prefixes to which a level number, a tier number or an object name is appended, so every key
/// is a distinct string.
/// </summary>
public static class GameConstants
{
    // PlayerPrefs keys
    public const string ShawarmaMeatUpgraded = "ShawarmaMeatUpgraded";
    /// <summary>
    /// Each key's text matches its constant's name letter for letter, including the odd spellings.
    /// PlayerPrefs finds a saved value only by this exact string. Changing the text therefore
    /// leaves whatever players saved under the old text unread. Renaming only the constant changes
    /// nothing that is stored.
    /// </summary>
    public const string ShawarmaMeatwithbreadUpgraded = "ShawarmaMeatwithbreadUpgraded";
    /// <summary>
    /// achievementCollectCounter and achievementCounter are two separate entries, so a count
    /// written under one is never seen when reading the other.
    /// </summary>
    public const string achievementCollectCounter = "achievementCollectCounter";
    public const string achievementCounter = "achievementCounter";
    public const string autoOfCustomer = "autoOfCustomer";
    public const string autoOfStoves = "autoOfStoves";
    /// <summary>
    /// The boost keys form two groups: five ending in FirstUse and four ending in Counter. Their
    /// stems differ, as in noAngryCustomerBoostFirstUse against noAngryBoostCounter and
    /// instantCookBoostFirstUse against instantCookingBoostCounter. Use these constants rather than
    /// building one key from another's text.
    /// </summary>
    public const string autoServeBoostFirstUse = "autoServeBoostFirstUse";
    public const string autoServeCustomers = "autoServeCustomers";
    public const string bhajiUpgraded = "bhajiUpgraded";
    /// <summary>
    /// bunusLevelCheck and gemsForBunusLevelPlay both spell the word "bunus". A lookup typed by
    /// hand must use that spelling, or it reads an entry that was never written.
    /// </summary>
    public const string bunusLevelCheck = "bunusLevelCheck";
    public const string cakePlateToturial = "cakePlateToturial";
    public const string chiniesRiceUpgraded = "chiniesRiceUpgraded";
    public const string coffeeToturial = "coffeeToturial";
    public const string coinsUpgraded = "coinsUpgraded";
    public const string cupCakeUpgraded = "cupCakeUpgraded";
    public const string customerServingCounter = "customerServingCounter";
    public const string dailySpinInMiliSecondsToStore = "dailySpinInMiliSecondsToStore";
    public const string dialogueCounter = "dialogueCounter";
    public const string differenceMinSavedForEnergy = "differenceMinSavedForEnergy";
    /// <summary>
    /// dishServingCounter and dishServingCounterForAchive are separate stored values. A serve
    /// counted under one is not counted under the other unless both keys are written.
    /// </summary>
    public const string dishServingCounter = "dishServingCounter";
    public const string dishServingCounterForAchive = "dishServingCounterForAchive";
    public const string dosaPlateToturial = "dosaPlateToturial";
    public const string dosaUpgraded = "dosaUpgraded";
    public const string doubleCoins = "doubleCoins";
    public const string doubleCoinsBoostCounter = "doubleCoinsBoostCounter";
    public const string doubleCoinsBoostFirstUse = "doubleCoinsBoostFirstUse";
    /// <summary>
    /// The same split holds for drinks: drinkServingCounter and drinkServingCounterForAchive are
    /// updated and read independently of each other.
    /// </summary>
    public const string drinkServingCounter = "drinkServingCounter";
    public const string drinkServingCounterForAchive = "drinkServingCounterForAchive";
    public const string energyDownStatus = "energyDownStatus";
    /// <summary>
    /// The three energy time keys energyTimeInMiliSecondsForDifference,
    /// energyTimeInMiliSecondsToStore and energyTimeToStore are distinct entries. Writing one
    /// leaves the other two as they were.
    /// </summary>
    public const string energyTimeInMiliSecondsForDifference = "energyTimeInMiliSecondsForDifference";
    public const string energyTimeInMiliSecondsToStore = "energyTimeInMiliSecondsToStore";
    public const string energyTimeToStore = "energyTimeToStore";
    public const string firstTimeGiveAssets = "firstTimeGiveAssets";
    public const string fishPlateToturial = "fishPlateToturial";
    public const string friesClickedToturial = "friesClickedToturial";
    public const string gemsForBunusLevelPlay = "gemsForBunusLevelPlay";
    public const string hummusClickedToturial = "hummusClickedToturial";
    public const string installDateDay = "installDateDay";
    public const string instantCookBoostFirstUse = "instantCookBoostFirstUse";
    public const string instantCookingBoostCounter = "instantCookingBoostCounter";
    public const string instantOfStoves = "instantOfStoves";
    public const string isCurrentTimeSavedForEnergy = "isCurrentTimeSavedForEnergy";
    public const string isDailySpinForFirstTime = "isDailySpinForFirstTime";
    public const string isDataLoadedForOfferItems = "isDataLoadedForOfferItems";
    public const string isDataLoadedForPlayerAchievements = "isDataLoadedForPlayerAchievements";
    public const string isEnergyTimeInMiliSecondsStoreForDifference = "isEnergyTimeInMiliSecondsStoreForDifference";
    /// <summary>
    /// isLanguageSelected and isSeletedLanguage differ only in word order and spelling, but they
    /// are two entries. A flag set under one reads as unset under the other, and the Get call
    /// returns whatever default it passes.
    /// </summary>
    public const string isLanguageSelected = "isLanguageSelected";
    public const string isLevelCompleted = "isLevelCompleted";
    public const string isRemoveAds = "isRemoveAds";
    public const string isSeletedLanguage = "isSeletedLanguage";
    public const string isTimerRunningForEnergy = "isTimerRunningForEnergy";
    public const string isautoServeCustomersUnlocked = "isautoServeCustomersUnlocked";
    public const string jalaibiToturial = "jalaibiToturial";
    public const string jalaibiUpgraded = "jalaibiUpgraded";
    public const string kababUpgraded = "kababUpgraded";
    public const string keyGot = "keyGot";
    public const string keyValue = "keyValue";
    public const string lassiGlassToturial = "lassiGlassToturial";
    public const string levelNumber = "levelNumber";
    public const string mandiMeatUpgraded = "mandiMeatUpgraded";
    public const string mandiPlateToturial = "mandiPlateToturial";
    public const string mandiRiceUpgraded = "mandiRiceUpgraded";
    public const string mandiSouceToturial = "mandiSouceToturial";
    public const string meatFishUpgraded = "meatFishUpgraded";
    public const string meatPattyUpgraded = "meatPattyUpgraded";
    public const string meatShashlikUpgraded = "meatShashlikUpgraded";
    public const string musicStatus = "musicStatus";
    public const string nanClickedToturial = "nanClickedToturial";
    public const string noAngryBoostCounter = "noAngryBoostCounter";
    public const string noAngryCustomerBoostFirstUse = "noAngryCustomerBoostFirstUse";
    public const string noBurnBoostCounter = "noBurnBoostCounter";
    public const string noBurnBoostFirstUse = "noBurnBoostFirstUse";
    /// <summary>
    /// offerPack1Sell to offerPack5Sell are five separate constants that differ only in their
    /// digit, like the product ids offerPack1 to offerPack5 further down.
    /// </summary>
    public const string offerPack1Sell = "offerPack1Sell";
    public const string offerPack2Sell = "offerPack2Sell";
    public const string offerPack3Sell = "offerPack3Sell";
    public const string offerPack4Sell = "offerPack4Sell";
    public const string offerPack5Sell = "offerPack5Sell";
    public const string pieToturial = "pieToturial";
    public const string pooriPlateToturial = "pooriPlateToturial";
    public const string pooriSaladPlateToturial = "pooriSaladPlateToturial";
    public const string pooriSaladToturial = "pooriSaladToturial";
    public const string pooriUpgraded = "pooriUpgraded";
    public const string prathaPlateToturial = "prathaPlateToturial";
    public const string prathaUpgraded = "prathaUpgraded";
    public const string ricePlateToturial = "ricePlateToturial";
    public const string shashlikPlateToturial = "shashlikPlateToturial";
    public const string shawarmaBreadToturial = "shawarmaBreadToturial";
    public const string shawarmaBreadUpgraded = "shawarmaBreadUpgraded";
    public const string shawarmaPlateToturial = "shawarmaPlateToturial";
    public const string sheeraPlateToturial = "sheeraPlateToturial";
    public const string shouldLevelScreenActive = "shouldLevelScreenActive";
    public const string shouldTargetScreenOn = "shouldTargetScreenOn";
    public const string sodaDrinkToturial = "sodaDrinkToturial";
    public const string soundStatus = "soundStatus";
    public const string subLevels = "subLevels";
    public const string sugerCaneGlassToturial = "sugerCaneGlassToturial";
    /// <summary>
    /// The four table keys differ only in the digit 1 to 4, and each holds its own count. A fifth
    /// table has no key here until a constant is added.
    /// </summary>
    public const string table1UpgradeCounts = "table1UpgradeCounts";
    public const string table2UpgradeCounts = "table2UpgradeCounts";
    public const string table3UpgradeCounts = "table3UpgradeCounts";
    public const string table4UpgradeCounts = "table4UpgradeCounts";
    public const string totalGems = "totalGems";
    public const string tutorialLevel1Status = "tutorialLevel1Status";
    public const string unlockBBQSauce = "unlockBBQSauce";
    public const string unlockBhajiStoves = "unlockBhajiStoves";
    public const string unlockChiniesRiceSauce = "unlockChiniesRiceSauce";
    public const string unlockChinies_Rice_Salad = "unlockChinies_Rice_Salad";
    public const string unlockCoffee_Cups = "unlockCoffee_Cups";
    public const string unlockDosaPlates = "unlockDosaPlates";
    public const string unlockDosaSauce = "unlockDosaSauce";
    public const string unlockDosaStoves = "unlockDosaStoves";
    public const string unlockFishPlates = "unlockFishPlates";
    public const string unlockFishStoves = "unlockFishStoves";
    public const string unlockFriesPackets = "unlockFriesPackets";
    public const string unlockGulabJaman = "unlockGulabJaman";
    public const string unlockIceCreamGlasses = "unlockIceCreamGlasses";
    public const string unlockItemsStatus = "unlockItemsStatus";
    public const string unlockJalaibiPlates = "unlockJalaibiPlates";
    public const string unlockJalaibiStove = "unlockJalaibiStove";
    public const string unlockJuiceGlasses = "unlockJuiceGlasses";
    public const string unlockJuice_Suger_Cane_Glasses = "unlockJuice_Suger_Cane_Glasses";
    public const string unlockKababStoves = "unlockKababStoves";
    public const string unlockKitchup = "unlockKitchup";
    public const string unlockLassiGlasses = "unlockLassiGlasses";
    public const string unlockLettuce = "unlockLettuce";
    public const string unlockMandiMeatStoves = "unlockMandiMeatStoves";
    public const string unlockMandiPlate = "unlockMandiPlate";
    public const string unlockNewWorld = "unlockNewWorld";
    public const string unlockOnionPlate = "unlockOnionPlate";
    public const string unlockOnionSalad = "unlockOnionSalad";
    public const string unlockPattyStoves = "unlockPattyStoves";
    /// <summary>
    /// unlockPlates, unlockScene2Plates, unlockShawarmaPlate and unlockShawarmaPlates are four
    /// separate flags. The last two differ by one letter, so choosing the wrong constant quietly
    /// reads a different saved value.
    /// </summary>
    public const string unlockPlates = "unlockPlates";
    public const string unlockPooriPlate = "unlockPooriPlate";
    public const string unlockPooriStove = "unlockPooriStove";
    public const string unlockPrathaPlate = "unlockPrathaPlate";
    public const string unlockPrathaStove = "unlockPrathaStove";
    public const string unlockRiceCookerStove = "unlockRiceCookerStove";
    public const string unlockSauce = "unlockSauce";
    public const string unlockScene2PlateRice = "unlockScene2PlateRice";
    public const string unlockScene2Plates = "unlockScene2Plates";
    public const string unlockShashlikStoves = "unlockShashlikStoves";
    public const string unlockShawarmaFries = "unlockShawarmaFries";
    public const string unlockShawarmaMeatStove = "unlockShawarmaMeatStove";
    public const string unlockShawarmaPlate = "unlockShawarmaPlate";
    public const string unlockShawarmaPlates = "unlockShawarmaPlates";
    public const string unlockShawarmaStove = "unlockShawarmaStove";
    public const string unlockSheeraPlate = "unlockSheeraPlate";
    public const string unlockSodaGlasses = "unlockSodaGlasses";
    public const string unlockTomato = "unlockTomato";
    /// <summary>
    /// unlockChinies_Rice_Salad and unlock_Chinies_Rice_Stoves place their underscores differently.
    /// Each key must be used exactly as written here.
    /// </summary>
    public const string unlock_Chinies_Rice_Stoves = "unlock_Chinies_Rice_Stoves";
    public const string upgradeCakeMaker = "upgradeCakeMaker";
    public const string upgradeDosaSalad = "upgradeDosaSalad";
    public const string upgradeGolGappyMaker = "upgradeGolGappyMaker";
    public const string upgradeHummusMaking = "upgradeHummusMaking";
    /// <summary>
    /// upgradeHummusMakingCount begins with the full text of upgradeHummusMaking, yet the two are
    /// independent entries. Deleting or overwriting one leaves the other untouched.
    /// </summary>
    public const string upgradeHummusMakingCount = "upgradeHummusMakingCount";
    public const string upgradeKheer = "upgradeKheer";
    public const string upgradeMandiSalad = "upgradeMandiSalad";
    public const string upgradeMandiSauce = "upgradeMandiSauce";
    public const string upgradePieMaker = "upgradePieMaker";
    public const string upgradePooriSald = "upgradePooriSald";
    public const string upgradePooriSauce = "upgradePooriSauce";
    public const string upgradePrathaSald = "upgradePrathaSald";
    public const string upgradePrathaSauce = "upgradePrathaSauce";
    public const string upgradeShawarmaSauce = "upgradeShawarmaSauce";
    public const string upgradeTandoor = "upgradeTandoor";
    public const string wantMoreCustomersCounter = "wantMoreCustomersCounter";
    public const string wantMoreTimeCounter = "wantMoreTimeCounter";

    // In-app product ids, passed to InAppPurchases.PurchaseItem and compared in Shop.PurchaseSuccessful
    public const string coinPackOf300 = "com.cooking.coin_pack_of_300";
    /// <summary>
    /// All twelve product ids start with "com.cooking." and must equal the ids defined in the
    /// store. A purchase is matched to its reward by comparing these strings, so a single-character
    /// difference leaves the bought item unrecognised. The number in each coin and gem id matches
    /// the number in its constant's name; for example, coinPackOf1000 is
    /// "com.cooking.coin_pack_of_1000".
    /// </summary>
    public const string coinPackOf1000 = "com.cooking.coin_pack_of_1000";
    public const string coinPackOf1500 = "com.cooking.coin_pack_of_1500";
    public const string gemsPackOf100 = "com.cooking.gems_pack_of_100";
    public const string gemsPackOf500 = "com.cooking.gems_pack_of_500";
    public const string gemsPackOf1000 = "com.cooking.gems_pack_of_1000";
    /// <summary>
    /// This store id is a different string from the PlayerPrefs key isRemoveAds above. One names
    /// the product sold, the other an entry saved on the device.
    /// </summary>
    public const string removeAds = "com.cooking.remove_ads";
    public const string offerPack1 = "com.cooking.offer_pack_1";
    public const string offerPack2 = "com.cooking.offer_pack_2";
    public const string offerPack3 = "com.cooking.offer_pack_3";
    public const string offerPack4 = "com.cooking.offer_pack_4";
    public const string offerPack5 = "com.cooking.offer_pack_5";

    // Analytics ids, logged as id + "_Purchased"
    public const string gameAnalyticsIdRemoveAds = "RemoveAds";
    /// <summary>
    /// With the suffix added, this id is logged as "CoinPackOf1000_Purchased". These analytics ids
    /// use capitals and no underscores, while the product ids use lower case and underscores, so
    /// neither can be derived from the other by a simple transform.
    /// </summary>
    public const string gameAnalyticsIdcoinPackOf1000 = "CoinPackOf1000";
    public const string gameAnalyticsIdcoinPackOf1500 = "CoinPackOf1500";
    public const string gameAnalyticsIdcoinPackOf300 = "CoinPackOf300";
    public const string gameAnalyticsIdgemsPackOf100 = "GemsPackOf100";
    public const string gameAnalyticsIdgemsPackOf1000 = "GemsPackOf1000";
    /// <summary>
    /// The analytics list holds seven ids: one for remove ads and three each for coin and gem
    /// packs. Each one keeps the pack size from its product's name.
    /// </summary>
    public const string gameAnalyticsIdgemsPackOf500 = "GemsPackOf500";

    // Play Games ids
    public const string coinsLeaderBoard = "leaderboard_coins";
    /// <summary>
    /// The coins and gems leaderboards are separate ids, so a score posted to one does not appear
    /// on the other.
    /// </summary>
    public const string gemsLeaderBoard = "leaderboard_gems";
    /// <summary>
    /// This Play Games achievement id is unrelated to the local key unlockNewWorld. Setting the
    /// saved flag does not report the achievement, and reporting it does not set the flag.
    /// </summary>
    public const string achievmentNewWorldUnlock = "achievement_new_world_unlocked";

    // Animator int parameter of the customer body, and its states
    public const string customerState = "customerState";
    /// <summary>
    /// These numbers are written to the customerState int parameter. The customer Animator's
    /// transitions test that parameter against the same numbers, so changing a value here also
    /// requires changing the matching transition condition.
    /// </summary>
    public const int normalAnimCustomer = 0;
    public const int moveAnimCustomer = 1;
    /// <summary>
    /// The five states use the distinct values 0 to 4. Giving two states the same number would make
    /// the Animator unable to tell them apart.
    /// </summary>
    public const int hyAnimCustomer = 2;
    public const int smileAnimCustomer = 3;
    /// <summary>
    /// angryAnimCustomer is the highest value, 4. A new state needs an unused number and its own
    /// transitions in the controller.
    /// </summary>
    public const int angryAnimCustomer = 4;

    /// <summary>
    /// Being const, these values are built into each place that uses them at compile time. They are
    /// the plain numbers 0, 1 and 2 under names, so changing one alters every comparison and
    /// assignment made with it.
    /// </summary>
    public const int VALUE_OF_INT_ZERO = 0;
    public const int VALUE_OF_INT_ONE = 1;
    public const int VALUE_OF_INT_TWO = 2;

    // Which screen asked for the rewarded video ("ShopCheck", "MainMenucheck", "GameComplete")
    public static string checkForWatchVideo = "";
    // Index of the chosen language, set by LocalizationManager
    public static int selectedLanguage = 0;
    // The first level of each kitchen, whose first sub level plays the tutorial
    public static int[] levelNumberForTutorial = { 1, 21, 41, 81, 121 };
}
