/*
 * Tests the career menu. The menu reads saved competition progress into its sliders, count labels
 * and widgets. Its buttons either open an unlocked competition or charge an entry fee through a
 * fee dialog. Career builds a fresh menu on every call, so each click in the second test acts on a
 * new menu.
 */
using UnityEngine;
using Xunit;

public class CareerMenuTests : SceneTest
{
	static CareerMenuListener Career()
	{
		Header();
		CareerMenuListener career = Add<CareerMenuListener>("CareerMenu");
		GameObject menu = career.gameObject;
		career.KOMatchProgress = Add<UISlider>("KO Progress", menu);
		career.wcMatchprogress = Add<UISlider>("Cup Progress", menu);
		career.wcLeaguaeProgress = Add<UISlider>("League Progress", menu);
		career.totalKOteamsLabel = Add<UILabel>("KO Count", menu);
		career.wcTotalMatchesPlayedLabel = Add<UILabel>("Cup Count", menu);
		career.totalLeaguaeteamsLabel = Add<UILabel>("League Count", menu);
		career.KoProgressWidget = Obj("KO Widget", menu);
		career.WcProgressWidget = Obj("Cup Widget", menu);
		career.LeaguaeProgressWidget = Obj("League Widget", menu);
		Run(menu);
		return career;
	}

	[Fact]
	public void ProgressShowsEachCompetitionsCount()
	{
		// The expected counts sit one below the saved knockout and league numbers: knockout 5
		// gives 4 of 8, a value of 0.5, and league 4 gives 3 of 9.
		PlayerPrefs.SetInt("SuddenDeathMatchNumber", 5);
		PlayerPrefs.SetInt("wcMatchNumber", 2);
		PlayerPrefs.SetInt("wcknockoutMatch", 1);
		PlayerPrefs.SetInt("leaguaeMatchNumber", 4);
		PlayerPrefs.SetInt("KO_Unlocked", 1);
		PlayerPrefs.SetInt("WC_Unlocked", 2);
		PlayerPrefs.SetInt("Leaguae_Unlocked", 1);
		CareerMenuListener career = Career();

		Assert.Equal(MenuManager.MenuState.CAREER_MENU, MenuManager.state);
		Assert.Equal(0.5f, career.KOMatchProgress.value);
		Assert.Equal("4/8", career.totalKOteamsLabel.text);
		Assert.Equal(0.6f, career.wcMatchprogress.value);
		Assert.Equal("3/5", career.wcTotalMatchesPlayedLabel.text);
		Assert.Equal(3f / 9f, career.wcLeaguaeProgress.value);
		Assert.Equal("3/9", career.totalLeaguaeteamsLabel.text);
		// Only a saved unlock value of 1 shows a progress widget; the cup's 2 leaves it hidden.
		Assert.True(career.KoProgressWidget.activeSelf);
		Assert.False(career.WcProgressWidget.activeSelf);
		Assert.True(career.LeaguaeProgressWidget.activeSelf);
	}

	[Fact]
	public void CompetitionsOpenWhenUnlockedElseChargeTheirFee()
	{
		PlayerPrefs.SetInt("KO_Unlocked", 1);
		Career().KnockOutButtonClicked();
		Assert.True(InScene("SuddenDeathTournament(Clone)"));
		Assert.False(InScene("CareerMenu"));

		FeeDialogPrefab();
		// League costs 1500, so 2000 coins pay for it and leave 500.
		PlayerPrefs.SetInt("Coins", 2000);
		Career().LeaguaeButtonClicked();
		Assert.Equal("1500", FeeDialog().descriptionLabel.text);
		Assert.Equal("7500", FeeDialog().winningPrizeLabel.text);
		Assert.Equal("100", FeeDialog().rewardLabel.text);
		FeeDialog().confirmButtonClicked();
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.isLeaguae_Unlocked());
		Assert.True(InScene("LeaguaeLevelsMenu(Clone)"));
		Assert.Equal(GameModeManager.GameMode.LEAGUE, GameModeManager.mode);

		// With only 500 coins left, confirming the cup fee records 500 more needed, opens the
		// insufficient-funds dialog and leaves the cup locked.
		Career().ChampionShipButtonClicked();
		FeeDialog().confirmButtonClicked();
		Assert.Equal(500, GameConstants.neededCoins);
		Assert.True(InScene("InsufficientAmoutDialog(Clone)"));
		Assert.Equal(0, GameConstants.isWC_Unlocked());

		Career().BackButtonClicked();
		Assert.True(InScene("MainMenu(Clone)"));
	}
}
