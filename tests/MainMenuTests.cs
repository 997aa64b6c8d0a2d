/*
 * Drives the main menu through its button handlers and checks what each one leaves behind: saved
 * values, static mode and menu state, the objects in the scene, and console output. Each test
 * starts from the clean state that the SceneTest base sets up. Menu() builds the menu through
 * Program.StartMainMenu, so every call makes a fresh menu and runs its setup again. Console output
 * is captured with Output, because ad calls, opened addresses and quitting are seen only as text
 * printed there.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	/// <summary>
	/// Returns the listener from a newly started menu; repeated calls build the menu again rather
	/// than reuse one.
	/// </summary>
	static MainMenuListener Menu()
	{
		return Program.StartMainMenu().GetComponent<MainMenuListener>();
	}

	[Fact]
	public void OpeningTheMainMenuSetsItUp()
	{
		// Saved uniform number 3 pairs with the asset placed under the matching Uniform_3 resource
		// path.
		PlayerPrefs.SetInt("UniformNumber", 3);
		Texture2D uniform = new Texture2D(1, 1);
		Resources.assets["Uniforms/Uniform_3"] = uniform;
		PlayerPrefs.SetString("MySelectedTeamName", "Brazil");
		AdConstants.isfirstTime = true;
		GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
		ControllerScript.team2 = 0;
		// Gives the menu a CoreLevels object to find; its goals value of 2 is expected to be
		// cleared to 0.
		CoreLevels levels = Add<CoreLevels>("CoreLevels");
		levels.goals = 2;

		MainMenuListener menu = null;
		// Output captures the ad log, so the menu is assigned inside the action to be usable
		// afterwards.
		string log = Output(() => menu = Menu());

		Assert.IsType<Texture2D>(menu.playerMat.mainTexture);
		// The material gets a Texture2D, but not the instance placed in the resources above.
		Assert.NotSame(uniform, menu.playerMat.mainTexture);
		Assert.Equal(3, PlayerPrefs.GetInt("UniformNumber"));
		Assert.Equal("Brazil", ControllerScript.team1Name);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		// Opening the menu clears the LEAGUE mode set before it back to NONE.
		Assert.Equal(GameModeManager.GameMode.NONE, GameModeManager.mode);
		Assert.Contains("AdController: OnBecomeActive", log);
		Assert.True(SoundEffectManager.instance.menuBackgroundSound.isPlaying);
		Assert.Equal(0, levels.goals);
		foreach (string button in new[] { "Rate Us", "Achievements", "Texture", "Texture (1)" })
		{
			Assert.False(menu.transform.parent.Find("Camera/Container/" + button).gameObject.activeSelf);
		}
		// Opening the menu a second time logs OnMainMenu, unlike the OnBecomeActive seen on the
		// first opening.
		Assert.Contains("AdController: OnMainMenu", Output(() => Menu()));
	}

	[Fact]
	public void AcceptingTheDailyChallengeLocksItForADay()
	{
		MainMenuListener menu = Menu();
		Assert.Equal("new challenge available", menu.remainingTime.text);
		Assert.True(menu.dailyChallengeButton.GetComponent<BoxCollider>().enabled);

		// Accepting starts the challenge: the mode becomes DAILY_CHALLENGE and the versus menu
		// replaces the main menu.
		menu.dailyChallenge();
		Assert.Equal(GameModeManager.GameMode.DAILY_CHALLENGE, GameModeManager.mode);
		Assert.True(InScene("VersusMenu3d(Clone)"));
		Assert.False(InScene("MainMenu"));

		menu = Menu();
		// Reopening straight after gives a countdown just under 24 hours, so it begins with 23:59.
		Assert.StartsWith("Time Left: 23:59:", menu.remainingTime.text);
		Assert.False(menu.dailyChallengeButton.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Color.grey, menu.dailyChallengeButton.GetComponent<UIButton>().defaultColor);
	}

	[Fact]
	public void DailyChallengeUnlocksOnlyAfterAWholeDay()
	{
		// A play date 23 hours ago leaves one hour, shown as 0:59 plus some seconds.
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-23)));
		Assert.StartsWith("Time Left: 0:59:", Menu().remainingTime.text);

		// One day and one second ago is past the full day, so the challenge is offered again.
		PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1).AddSeconds(-1)));
		Assert.Equal("new challenge available", Menu().remainingTime.text);
	}

	[Fact]
	public void KnockoutOpensWhenUnlocked()
	{
		// With the knockout already unlocked, no fee dialog appears and the tournament opens at
		// once.
		PlayerPrefs.SetInt("KO_Unlocked", 1);
		Menu().KnockOutButtonClicked();
		Assert.True(InScene("SuddenDeathTournament(Clone)"));
		Assert.False(InScene("MainMenu"));
		Assert.Equal(GameModeManager.GameMode.SUDDEN_DEATH, GameModeManager.mode);
	}

	[Fact]
	public void KnockoutFeeConfirmedChargesAndOpens()
	{
		FeeDialogPrefab();
		MainMenuListener menu = Menu();
		// Starting coins are 300 and AdsCoins adds 500, giving 800 before the fee.
		menu.AdsCoins();
		menu.KnockOutButtonClicked();
		MatchFeeDialogListener dialog = FeeDialog();
		// Expected dialog figures: a 500 fee, a 2500 prize and a reward of 100.
		Assert.Equal("500", dialog.descriptionLabel.text);
		Assert.Equal("2500", dialog.winningPrizeLabel.text);
		Assert.Equal("x    100", dialog.rewardLabel.text);
		Assert.True(dialog.closeButton.activeSelf);

		dialog.confirmButtonClicked();
		// The fee is paid: 800 - 500 = 300, and the header label shows the same total.
		Assert.Equal(300, GameConstants.getCoins());
		Assert.Equal("300", GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
		Assert.Equal(1, GameConstants.isKO_Unlocked());
		Assert.True(InScene("SuddenDeathTournament(Clone)"));
		Assert.False(InScene("EntryFeeDialog(Clone)"));
		Assert.False(InScene("MainMenu"));
	}

	[Fact]
	public void KnockoutFeeShortOfCoinsAsksForTheRest()
	{
		FeeDialogPrefab();
		MainMenuListener menu = Menu();
		menu.KnockOutButtonClicked();
		// Without AdsCoins only the starting 300 coins are there, so confirming the 500 fee fails.
		FeeDialog().confirmButtonClicked();
		// The shortfall is 500 - 300 = 200; the coins, the lock and the main menu stay as they
		// were.
		Assert.Equal(200, GameConstants.neededCoins);
		Assert.True(InScene("InsufficientAmoutDialog(Clone)"));
		Assert.Equal(300, GameConstants.getCoins());
		Assert.Equal(0, GameConstants.isKO_Unlocked());
		Assert.True(InScene("MainMenu"));
	}

	[Fact]
	public void FeeDialogClosedOnceChargesOnceWhenConfirmedLater()
	{
		FeeDialogPrefab();
		PlayerPrefs.SetInt("Coins", 2000);
		MainMenuListener menu = Menu();
		menu.KnockOutButtonClicked();
		// Closing the dialog takes no coins; the second confirm must charge exactly one fee, 2000
		// - 500 = 1500, so a confirm handler left over from the closed dialog must not charge
		// again.
		FeeDialog().closeButtonClicked();
		Assert.Equal(2000, GameConstants.getCoins());
		Assert.False(InScene("EntryFeeDialog(Clone)"));

		menu.KnockOutButtonClicked();
		FeeDialog().confirmButtonClicked();
		Assert.Equal(1500, GameConstants.getCoins());
	}

	[Fact]
	public void ChampionshipFeeConfirmedChargesAndOpens()
	{
		FeeDialogPrefab();
		PlayerPrefs.SetInt("Coins", 1500);
		Menu().ChampionShipButtonClicked();
		// The championship fee is 1000, so 1500 - 1000 = 500 coins remain after confirming.
		Assert.Equal("1000", FeeDialog().descriptionLabel.text);
		FeeDialog().confirmButtonClicked();
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.isWC_Unlocked());
		Assert.True(InScene("wcGroupStage(Clone)"));
		Assert.Equal(MenuManager.MenuState.WORLDCUP_MENU, MenuManager.state);
		Assert.Equal(GameModeManager.GameMode.WORLDCUP, GameModeManager.mode);
	}

	[Fact]
	public void LeagueUnlocksAndOpens()
	{
		// No coins are set, yet the league unlocks and opens with no fee dialog.
		Menu().LeagueButtonClicked();
		Assert.Equal(1, GameConstants.isLeaguae_Unlocked());
		Assert.True(InScene("LeaguaeLevelsMenu(Clone)"));
		Assert.False(InScene("MainMenu"));
		Assert.Equal(GameModeManager.GameMode.LEAGUE, GameModeManager.mode);
	}

	[Theory]
	[InlineData("careerButtonClicked", "CareerMenu", false, "MAIN_MENU", "TOURNAMENT")]
	[InlineData("quickStartButtonClicked", "VersusMenu3d", false, "FIGHT_MENU", "QUICK_MATCH")]
	[InlineData("quickButtonClicked", "VersusMenu3d", false, "MAIN_MENU", "QUICK_MATCH")]
	[InlineData("mapButtonClicked", "WorldMapMenu", false, "MAIN_MENU", "WORLDMAP")]
	[InlineData("tutorialButtonClicked", "PlayerCustomizationMenu", false, "MAIN_MENU", "TRAINING")]
	[InlineData("settingsButtonClicked", "SettingsMenu", true, "MAIN_MENU", "NONE")]
	[InlineData("PlayerGymButtonClicked", "PlayerGymMenu", false, "MAIN_MENU", "NONE")]
	[InlineData("EditPlayerButtonClicked", "PlayerLineUpMenu", true, "MAIN_MENU", "NONE")]
	[InlineData("languageButtonClicked", "LanguageSettings", false, "MAIN_MENU", "NONE")]
	[InlineData("OpenPlayerAchievementMenu", "PlayerAchievementsMenu", false, "ACHIEVEMENT_MENU", "NONE")]
	[InlineData("playerProgressButtonClicked", "PlayerAchievementsMenu", false, "MAIN_MENU", "NONE")]
	public void MenuButtonsOpenTheirMenu(string handler, string opened, bool menuStays, string state, string mode)
	{
		// The handler is called by name through SendMessage; menuStays tells whether the main menu
		// object is expected to survive the call.
		Program.StartMainMenu().SendMessage(handler);
		Assert.True(InScene(opened + "(Clone)"));
		Assert.Equal(menuStays, InScene("MainMenu"));
		Assert.Equal(state, MenuManager.state.ToString());
		Assert.Equal(mode, GameModeManager.mode.ToString());
	}

	[Fact]
	public void TutorialWithATeamTrainsAndLineUpAndStoreFollowTheirRules()
	{
		PlayerPrefs.SetString("MySelectedTeamName", "Brazil");
		MainMenuListener menu = Menu();
		// Clicking store twice still leaves a single StoreMenu instance.
		menu.storeButtonClicked();
		menu.storeButtonClicked();
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name == "StoreMenu(Clone)");
		Assert.Equal(StoreMenuListener.StoreMenuState.SELF_BUY, StoreMenuListener.state);

		menu.EditPlayerButtonClicked();
		Assert.Equal("you can substitute your players to make stronger line up", GameConstants.managerAdvice);

		menu.tutorialButtonClicked();
		// With a team selected, the tutorial loads the Training_Match level.
		Assert.Equal("Training_Match", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("RateUsButtonClicked", "https://play.google.com/store/apps/details?id=com.example.soccer.manager")]
	[InlineData("openThisGame", "https://play.google.com/store/apps/details?id=com.example.soccer.manager")]
	[InlineData("youtubeChannelButtonClicked", "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID")]
	[InlineData("FacebookButtonClicked", "http://facebook.com/examplestudio")]
	public void LinkButtonsOpenTheirAddress(string handler, string url)
	{
		GameObject menu = Program.StartMainMenu();
		// The address and line end must appear together, so the printed address has nothing after
		// it.
		Assert.Contains("OpenURL: " + url + Environment.NewLine, Output(() => menu.SendMessage(handler)));
	}

	[Fact]
	public void FacebookOpensTheAppWhenInstalledAndMoreGamesTellsTheAds()
	{
		MainMenuListener menu = Menu();
		// The installed package list is static, so it is cleared in finally to keep it from
		// reaching later tests even if the assertion fails.
		AndroidJavaObject.installedPackages.Add("com.facebook.katana");
		try
		{
			Assert.Contains("OpenURL: fb://profile/000000000000000", Output(menu.FacebookButtonClicked));
		}
		finally
		{
			AndroidJavaObject.installedPackages.Clear();
		}
		Assert.Contains("AdController: OnMoreGames", Output(menu.moreGamesButtonClicked));
		// The capitalised MoreGamesButtonClicked is checked with the ad state set to OnMainMenu.
		AdConstants.currentState = AdConstants.States.OnMainMenu;
		Assert.Contains("AdController: OnMoreGames", Output(menu.MoreGamesButtonClicked));
	}

	[Fact]
	public void CoinsResetAndExit()
	{
		MainMenuListener menu = Menu();
		menu.AdsCoins();
		// 300 starting coins plus the 500 from AdsCoins.
		Assert.Equal(800, GameConstants.getCoins());
		// Clearing saved values drops coins back to the 300 default.
		menu.ClearAllPlayerPreference();
		Assert.Equal(300, GameConstants.getCoins());
		Assert.Contains("Quit", Output(menu.exitButton));

		menu.AdsCoins();
		// After AdsCoins has raised coins again, ResetEverything brings them back to 300, reloads
		// MainMenuScene and removes the menu.
		menu.ResetEverything();
		Assert.Equal(300, GameConstants.getCoins());
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.False(InScene("MainMenu"));
	}
}
