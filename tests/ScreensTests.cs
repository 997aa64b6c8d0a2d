/*
 * Exercises the screens around the main menu, each built by hand from Add and Obj: the fields the
 * inspector would fill are assigned, then Run sends Awake and Start to the objects. Update,
 * LateUpdate and OnClick are sent by hand where a test needs frames or clicks, so every frame's
 * step can be counted. The checks cover the country flags for a map, the final dialogs, the
 * achievement progress bar, the colour picker, the more-games panel and the customization camera.
 */
using UnityEngine;
using Xunit;

public class ScreensTests : SceneTest
{
	/// <summary>
	/// Builds a level selection manager for the given map number and runs its start-up, so the
	/// screens that read the selected map can find it.
	/// </summary>
	static LevelSelectionManager Map(int mapNumber)
	{
		LevelSelectionManager map = Add<LevelSelectionManager>("LevelSelection");
		map.selectedMapNumber = mapNumber;
		Run(map.gameObject);
		return map;
	}

	[Fact]
	public void CountrySelectionFillsTheFlagsInOrder()
	{
		// Map 3 selects the Oceania continent, which has five teams.
		Map(3);
		CountrySelectionMenuListener menu = Add<CountrySelectionMenuListener>("CountryMenu");
		menu.countryButtonsParent = Obj("Flags", menu.gameObject);
		// Seven flag slots for five teams; the two spare slots are expected to be removed.
		for (int i = 0; i < 7; i++)
		{
			GameObject flag = Obj("Flag" + i, menu.countryButtonsParent);
			flag.AddComponent<UISprite>();
			flag.AddComponent<UIButton>();
		}
		Run(menu.gameObject);

		Assert.Equal("Oceania", GameConstants.selectedContinent);
		string[] teams = { "Austrailia", "Newzealand", "Indonesia", "Fiji", "PNG" };
		for (int i = 0; i < teams.Length; i++)
		{
			GameObject flag = menu.countryButtonsParent.transform.GetChild(i).gameObject;
			Assert.Equal(teams[i], flag.name);
			Assert.Equal(teams[i], flag.GetComponent<UISprite>().spriteName);
			UIButton button = flag.GetComponent<UIButton>();
			// The normal, hover and pressed sprites must all use the team's name.
			Assert.Equal(new[] { teams[i], teams[i], teams[i] }, new[] { button.normalSprite, button.hoverSprite, button.pressedSprite });
		}
		Assert.False(InScene("Flag5"));
		Assert.False(InScene("Flag6"));

		menu.backButtonClicked();
		Assert.True(InScene("MapSelectionMenu(Clone)"));
		Assert.False(InScene("CountryMenu"));
	}

	[Fact]
	public void FlagClickPicksTheOpponentAndLoadsTheMatch()
	{
		LevelSelectionManager map = Map(1);
		// The object's name, Egypt, becomes the chosen opponent, and the match level loads.
		Add<CountrySelectionButtonListener>("Egypt").gameObject.SendMessage("OnClick");
		Assert.Equal("Egypt", map.selectedOponentCountry);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void TeamSelectionSceneOpensTheMenuForTheMode()
	{
		Application.LoadLevelAsync("TeamSelectionScene");
		// Run once with the tournament flag on and once with it off, so both the tournament menu
		// and the team select menu are created.
		ControllerScript.isTorunament = true;
		Run(Obj("Manager").AddComponent<MySceneManager>().gameObject);
		ControllerScript.isTorunament = false;
		Run(Obj("Manager").AddComponent<MySceneManager>().gameObject);
		Assert.True(InScene("TournamentMenu(Clone)"));
		Assert.True(InScene("TeamSelectMenu(Clone)"));
	}

	[Fact]
	public void StoreLinkOpensItsPackage()
	{
		OpenUrlOnButtonClick link = Add<OpenUrlOnButtonClick>("Link");
		link.androidURL = "com.example.other";
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.other", Output(() => link.gameObject.SendMessage("OnClick")));
	}

	[Fact]
	public void AchievementsShowTheFiguresAndFillTheWinRate()
	{
		PlayerPrefs.SetInt("MatchedPlayed", 4);
		PlayerPrefs.SetInt("MatchedWon", 1);
		PlayerPrefs.SetInt("TotalWinsChallenges", 2);
		PlayerPrefs.SetInt("TotalPlayedChallenges", 3);
		PlayerPrefs.SetInt("TotalGoals", 7);
		PlayerPrefs.SetInt("TotalPasses", 30);
		PlayerAchievementsMenu menu = Add<PlayerAchievementsMenu>("Achievements");
		GameObject g = menu.gameObject;
		menu.totalMatchesWonLabel = Add<UILabel>("Won", g);
		menu.totalMatchesPlayedLabel = Add<UILabel>("Played", g);
		menu.winRateLabel = Add<UILabel>("Rate", g);
		menu.challengesLabel = Add<UILabel>("Challenges", g);
		menu.totalGoalsLabel = Add<UILabel>("Goals", g);
		menu.totalPassLabel = Add<UILabel>("Passes", g);
		menu.percentageSliderLabel = Add<UILabel>("Percent", g);
		menu.progressSlider = Add<UISlider>("Slider", g);
		g.AddComponent<AudioSource>();
		Run(g);

		// Expected labels: 1 won, 4 played, challenges as 2/3, 7 goals and 30 passes.
		Assert.Equal(new[] { "1", "4", "2/3", "7", "30" }, new[] { menu.totalMatchesWonLabel.text, menu.totalMatchesPlayedLabel.text, menu.challengesLabel.text, menu.totalGoalsLabel.text, menu.totalPassLabel.text });
		g.SendMessage("Update");
		// Each Update moves the slider by 0.005, starting from zero.
		Assert.Equal(0.005f, menu.progressSlider.value);
		Assert.NotNull(menu.GetComponent<AudioSource>());
		// 61 frames at 0.005 would pass 0.25, but the slider stops at the win rate of 1 / 4 = 25%,
		// so the upper bound allows one step over at most.
		for (int i = 0; i < 60; i++)
		{
			g.SendMessage("Update");
		}
		Assert.InRange(menu.progressSlider.value, 0.25f, 0.255f);
		Assert.Equal("25%", menu.winRateLabel.text);
		// The AudioSource is removed once the bar has finished filling.
		Assert.Null(menu.GetComponent<AudioSource>());

		menu.progressBarHelpButton();
		Assert.True(InScene("AlertDialog(Clone)"));
		Assert.True(AlertDialogManager.enableCloseButton);
		menu.backButtonClicked();
		Assert.True(InScene("MainMenu(Clone)"));
		Assert.False(InScene("Achievements"));
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
	}

	[Theory]
	[InlineData(MenuManager.MenuState.SUDDEN_DEATH_MENU, "koFinalDialog")]
	[InlineData(MenuManager.MenuState.WORLDCUP_MENU, "wcFinalDialog")]
	[InlineData(MenuManager.MenuState.CAREER_MENU, "leaguaeFinalDialog")]
	public void FinalDialogFollowsTheCompetition(MenuManager.MenuState state, string dialog)
	{
		// The menu state decides which final dialog opens; the career state maps to the league
		// dialog.
		MenuManager.state = state;
		PlayerCelebrationMenuListener menu = Add<PlayerCelebrationMenuListener>("Celebration");
		Run(menu.gameObject);
		Assert.True(InScene(dialog + "(Clone)"));
		menu.backButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ColourPickerPaintsThePixelUnderThePointer()
	{
		Texture2D texture = new Texture2D(4, 4);
		// A 4 by 4 texture with one red pixel at (3, 2).
		texture.SetPixel(3, 2, new Color(1, 0, 0));
		PlayerColorChanger picker = Add<PlayerColorChanger>("Picker");
		picker.uiTexture = Add<UITexture>("Texture", picker.gameObject);
		picker.uiTexture.mainTexture = texture;
		picker.itemColor = new Material();
		// With paramX 1, the pointer at x 2 is expected to read the pixel at x 3, so paramX shifts
		// the sampled column.
		picker.paramX = 1;
		Run(picker.gameObject);
		Input.mousePosition = new Vector3(2, 2, 0);
		picker.OnClick();
		Assert.Equal(new Color(1, 0, 0), picker.itemColor.color);
	}

	[Fact]
	public void MoreGamesPanelPausesAndHidesTheJoystickWhileOpen()
	{
		Application.LoadLevelAsync("Football_Match");
		GameObject joystick = Obj("Joystick", null, "MobileJoystick");
		MoreGamesSlidingMenuManager panel = Add<MoreGamesSlidingMenuManager>("MoreGames");
		GameObject g = panel.gameObject;
		panel.knobArrowSprite = Add<UISprite>("Knob", g);
		panel.slidingBackground = Obj("Sliding", g);
		panel.transparentBackgroudImage = Obj("Shade", g);
		panel.facebookButton = Obj("Facebook", g);
		panel.rateUsButton = Obj("Rate", g);
		Run(g);
		// The panel starts closed at x -334.9 with the rate button hidden.
		Assert.Equal(-334.9f, panel.slidingBackground.transform.localPosition.x);
		Assert.False(panel.rateUsButton.activeSelf);

		panel.knobArrowButtonClicked();
		// Opening the panel stops time and hides the object tagged MobileJoystick.
		Assert.Equal(0, Time.timeScale);
		Assert.False(joystick.activeSelf);
		Assert.Equal(28.18f, panel.slidingBackground.transform.localPosition.x);
		Assert.Equal(180, panel.knobArrowSprite.transform.localEulerAngles.z);
		Assert.True(panel.facebookButton.activeSelf);
		Assert.True(panel.rateUsButton.activeSelf);

		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.basketball.league", Output(panel.rateusButtonClicked));
		Assert.True(ControllerScript.hasUserRatedApp());

		// Closing restores time scale 1 and the joystick, and hides the rate button again.
		panel.knobArrowButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.True(joystick.activeSelf);
		Assert.False(panel.rateUsButton.activeSelf);

		// Opened again and then destroyed while open, the panel must still bring the joystick
		// back.
		panel.knobArrowButtonClicked();
		Object.Destroy(g);
		Assert.True(joystick.activeSelf);
	}

	[Fact]
	public void CustomizationCameraEasesToTheCloseUpAndBack()
	{
		CameraAdjustments camera = Add<CameraAdjustments>("Camera");
		Run(camera.gameObject);
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU;
		camera.gameObject.SendMessage("LateUpdate");
		Vector3 position = camera.transform.position;
		// One LateUpdate moves the camera 4/60 of the way toward the glove close-up at x 0.53, z
		// 2.92.
		Assert.Equal(0.53f * 4 / 60, position.x, 5);
		Assert.Equal(2.92f * 4 / 60, position.z, 5);

		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		camera.gameObject.SendMessage("LateUpdate");
		// Back in the main custom menu state, one frame keeps 59/60 of x, a slower step back
		// toward zero.
		Assert.Equal(position.x * 59 / 60, camera.transform.position.x, 5);
	}
}
