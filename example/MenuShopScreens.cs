using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of "Main Menu" the map's worlds, the rewarded-gems button and the profile with
/// its achievements need: built with the level map by buildMainMenu.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The last level of each world on the map: world w holds kitchen w's levels (ItemsEconomy's
	/// gpNumber), whose content is scene w.
	/// </summary>
	public static readonly int[] lastLevelOfWorld = { 20, 40, 80, 120, 140 };

	/// <summary>Keys the gate of a world needs: nine in ten of the levels before it.</summary>
	public static int keysForWorld(int world)
	{
		return world == 0 ? 0 : lastLevelOfWorld[world - 1] * 9 / 10;
	}

	/// <summary>The rows of the achievements panel, one per entry of Resources/CookingAchievements.</summary>
	public const int achievementRows = 13;

	/// <summary>The language-pack key naming each row's achievement, in the order of Resources/CookingAchievements.</summary>
	public static readonly string[] achievementKeys =
	{
		"Happy_customer", "First_key", "First_upgrade", "Serve_1000_customers", "Serve_100_food_items", "Drink_master",
		"Use_Instant_Cook_4_times", "Use_No_Burn_Pan_4_times", "Use_2x_coins_4_times", "Use_No_angry_customer_4_times",
		"Store_complete", "Use_More_Seconds_5_times", "Use_More_customers_5_times"
	};

	static void buildMenuShopScreens(MainMenuUI ui, LevelManager levelManager, GameObject canvas)
	{
		// Gems for a video, on the level map.
		RewardedGems rewardedGems = add<RewardedGems>(button("RewardedGemsButton", levelManager.gameObject, null));
		rewardedGems._mainMenuUI = ui;
		rewardedGems._rewardText = text("Reward", rewardedGems.gameObject);
		rewardedGems.GetComponent<Button>().onClick.AddListener(rewardedGems.onClick);

		buildProfile(ui, canvas);
	}

	/// <summary>
	/// The map's worlds, one scroll view each with its stones. The last level of a world is a bonus
	/// level (table 1) and carries the gate to the next world, which ActiveNewWorld opens once the
	/// keys are there; each later world's banner pays the unlock reward.
	/// </summary>
	static void buildWorlds(MainMenuUI ui, LevelManager levelManager)
	{
		GameObject screen = levelManager.gameObject;
		ActiveNewWorld activeNewWorld = obj<ActiveNewWorld>("ActiveNewWorld", screen);
		activeNewWorld.mainMenuUI = ui;
		List<Level> levels = new List<Level>();
		levelManager.scrolViews = array(lastLevelOfWorld.Length, world =>
		{
			GameObject view = make("World" + (world + 1), screen);
			GameObject content = make("Content", view);
			int keys = keysForWorld(world);
			if (world > 0)
			{
				off(view);
				Level last = levels[levels.Count - 1];
				last.isBonusLevel = true;
				last.isTable1 = true;
				GameObject gate = off(button("NewWorldButton", last.transform.parent.gameObject, null));
				NewWorld newWorld = add<NewWorld>(gate);
				newWorld.needKeys = keys;
				newWorld.worldNumber = world;
				gate.GetComponent<Button>().onClick.AddListener(() => activeNewWorld.loadWorld(gate));
				last.newWorldButton = gate;
				button("CollectButton", make("NewWorldBanner", view, typeof(Image)), activeNewWorld.unlockWorld);
			}
			for (int number = world == 0 ? 1 : lastLevelOfWorld[world - 1] + 1; number <= lastLevelOfWorld[world]; number++)
			{
				Level level = Scenes.level(number, content, levelManager);
				level.sceneNumber = world;
				level.scrolViewNumber = world;
				level.requiredKeys = keys;
				level.slotKeys = keys;
				levels.Add(level);
			}
			return view;
		});
		levelManager.levels = levels.ToArray();
		activeNewWorld.worlds = levelManager.scrolViews;
	}

	/// <summary>
	/// The profile: statistics, the gems held, and the achievements panel (the dialogue's second
	/// child, which MainMenuUI.showAchievements opens) with one row per achievement. A row's
	/// children are as SetProfileValues reads them: 0 icon, 1 name, 2 trophy, 3 rank, 4 reward,
	/// 5 gem, 6 bar (fill, count), 7 collect button, 8 done mark.
	/// </summary>
	static void buildProfile(MainMenuUI ui, GameObject canvas)
	{
		GameObject dialogue = ui.achievementsDialogue;
		GameObject panel = dialogue.transform.GetChild(1).gameObject;
		SetProfileValues profile = add<SetProfileValues>(dialogue);
		GameObject stats = make("Statistics", dialogue);
		profile.customer_served = text("CustomersServed", stats);
		profile.coins_earned = text("CoinsEarned", stats);
		profile.gems_earned = text("GemsEarned", stats);
		profile.levels_tried = text("LevelsTried", stats);
		profile.levels_failed = text("LevelsFailed", stats);
		profile.angry_customers = text("AngryCustomers", stats);
		profile.boosts_used = text("BoostsUsed", stats);
		profile.items_burned = text("ItemsBurned", stats);
		profile.items_trashed = text("ItemsTrashed", stats);
		profile.customer_likes = text("CustomerLikes", stats);
		profile.diamondText = text("Gems", dialogue);
		profile.position1 = point("GemsFrom", dialogue, 0f, 0f).gameObject;
		profile.position2 = point("GemsTo", dialogue, 0f, 600f).gameObject;

		// The achievements tab and the badge counting rewards ready to collect; the menu's
		// achievements button carries the other badge.
		GameObject tab = button("AchievementsTab", dialogue, ui.showAchievements);
		profile.notificationInDialogueText = text("Count", make("Badge", tab, typeof(Image)));
		GameObject statsButton = FirstSession.child(ui.mainMenuScreen, "AchievementsButton");
		add<Animator>(statsButton);
		profile.StatsButton = statsButton;
		profile.notificationText = text("Count", make("Badge", statsButton, typeof(Image)));
		button("BackButton", panel, ui.hideAchievements);

		profile.leftTargetText = new string[achievementRows];
		profile.rightTargetText = new string[achievementRows];
		profile.achievements = array(achievementRows, i =>
		{
			GameObject row = make("Achievement" + i, panel, typeof(Image));
			image("Icon", row);
			text("Name", row);
			image("Trophy", row);
			image("Rank", row);
			text("Reward", row);
			image("Gem", row);
			GameObject bar = make("Bar", row, typeof(Image));
			image("Fill", bar);
			text("Count", bar);
			int number = i;
			off(button("CollectButton", row, () => profile.btnCollectReward(number)));
			off(make("Done", row, typeof(Image)));
			profile.leftTargetText[i] = achievementKeys[i];
			profile.rightTargetText[i] = "";
			return row;
		});
		profile.gems = array(5, i => image("FlyingGem" + i, dialogue).gameObject);
	}
}
