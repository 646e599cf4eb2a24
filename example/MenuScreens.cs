using NiobiumStudios;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small screens of "Main Menu" that only the scene wires (no script calls them): the daily
/// rewards calendar with IntegrationDailyRewards, the coming-up pages, a link button, a scene
/// button, the coins reward, the star effects and the chef.
/// </summary>
public static partial class Scenes
{
	/// <summary>Where the menu's link button leads.</summary>
	public const string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.cookinggame";

	static void buildMenuScreens(MainMenuUI ui, GameObject canvas, GameObject menuButtons)
	{
		// The rewards calendar: its Claim button claims the day's reward, IntegrationDailyRewards listens to onClaimPrize.
		GameObject dailyRewards = make("DailyRewards", canvas);
		DailyRewards rewards = add<DailyRewards>(dailyRewards);
		add<IntegrationDailyRewards>(dailyRewards);
		label(button("ClaimButton", dailyRewards, rewards.ClaimPrize), "Claim");

		label(button("RateUsButton", menuButtons, () => ui.clickOnLinkButtons(rateUsLink)), "Rate_Us");

		// Coming-up teasers, each opening its own page.
		for (int i = 1; i <= 2; i++)
		{
			GameObject teaser = button("ComingUp" + i, menuButtons, null);
			ComingUpThings things = add<ComingUpThings>(teaser);
			things.animatorToOFF = add<Animator>(teaser);
			things.pageToOpen = dialogue("ComingUpPage" + i, canvas);
			teaser.GetComponent<Button>().onClick.AddListener(things.tapOnOpenPage);
			button("CloseButton", things.pageToOpen, things.clickOnCrossButtonOfPage);
		}

		GameObject sceneButton = button("SceneButton", menuButtons, null);
		SceneButton loader = add<SceneButton>(sceneButton);
		sceneButton.GetComponent<Button>().onClick.AddListener(() => loader.LoadScene(mainMenu));

		// Coins a player taps to collect.
		CoinsAnimation coins = obj<CoinsAnimation>("CoinsReward", canvas);
		coins.gameObject.AddComponent<Image>();
		coins.coins = make("Coins", coins.gameObject, typeof(Image));
		coins.coinAnimation = add<Animation>(coins.coins);
		coins.coinsAnimation = add<Animation>(coins.gameObject);
		coins.coinsParticles = off(make("CoinsParticles", coins.gameObject, typeof(ParticleSystem))).GetComponent<ParticleSystem>();
		off(coins.gameObject);

		starFxController stars = obj<starFxController>("StarFx", canvas);
		stars.starFX = array(3, i => make("StarFx" + (i + 1), stars.gameObject));
		stars.delay = 0.5f;

		GameObject chef = make("Chef", canvas, typeof(Image), typeof(Animator));
		add<MISCL>(chef);
	}
}
