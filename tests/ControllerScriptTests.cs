/*
 * Tests the static scene loaders and saved settings of ControllerScript, the opponent table that
 * sets each level's team name and enemy strengths, and the line-up entry that turns the last
 * result into manager advice. Probe is the loading overlay's component and counts how often the
 * overlay is created.
 */
using UnityEngine;
using Xunit;

public class Probe : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives each object and each test; the theory sets it to 0 just before a
	/// load.
	/// </summary>
	public static int awakes;

	void Awake()
	{
		awakes++;
	}
}

public class ControllerScriptTests : SceneTest
{
	[Theory]
	[InlineData("LoadEntranceScene", "EntranceScene")]
	[InlineData("LoadGamePlayScene", "Football_Match")]
	[InlineData("LoadMainMenuScene", "MainMenuScene")]
	[InlineData("LoadLevelMenuScene", "MapScene")]
	[InlineData("LoadVictoryMenuScene", "Victory Scene")]
	[InlineData("LoadTrainingScene", "Training_Match")]
	public void ScenesLoadUnpausedBehindTheLoadingOverlay(string loader, string scene)
	{
		Prefab<Probe>("SubMenus/LoadingMenu");
		Probe.awakes = 0;
		Obj("Old");
		Time.timeScale = 0;
		// Each loader is invoked by reflection with no instance and no arguments, starting from a
		// time scale of 0. It must load its scene, set the time scale back to 1, create the
		// overlay exactly once and drop the old object.
		typeof(ControllerScript).GetMethod(loader).Invoke(null, null);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Probe.awakes);
		Assert.False(InScene("Old"));
	}

	[Fact]
	public void TutorialPlaysTheMatchAgainstOpponentOne()
	{
		ControllerScript.displayTutorial();
		Assert.Equal(1, ControllerScript.team2);
		Assert.Equal(GameModeManager.GameMode.TUTORIAL, GameModeManager.mode);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsAreSavedAtOnce()
	{
		SoundEffectManager sound = Add<SoundEffectManager>("Sound");
		sound.menuBackgroundSound = sound.gameObject.AddComponent<AudioSource>();
		Run(sound.gameObject);
		// Turning sound off stops the menu music and also keeps a later playMenuBackgroundSound
		// call from starting it.
		ControllerScript.toggleSoundOnOff(true);
		Assert.True(sound.menuBackgroundSound.isPlaying);
		ControllerScript.toggleSoundOnOff(false);
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(sound.menuBackgroundSound.isPlaying);
		sound.playMenuBackgroundSound();
		Assert.False(sound.menuBackgroundSound.isPlaying);

		// Defaults read here: snow on, the first-time flag false until playedFirstTime, and play
		// time factor 2.
		Assert.True(ControllerScript.isSnowOn());
		ControllerScript.toggleSnowOnOff(false);
		Assert.False(ControllerScript.isSnowOn());
		Assert.False(ControllerScript.isPlayingFirstTime());
		ControllerScript.playedFirstTime();
		Assert.True(ControllerScript.isPlayingFirstTime());
		ControllerScript.clickedFirstTime();
		Assert.True(ControllerScript.isClickedFirstTime());
		ControllerScript.userHasRatedApp();
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Equal(2, ControllerScript.getGamePlayTimeFactor());
		ControllerScript.setGamePlayTimeFactor(3);
		Assert.Equal(3, ControllerScript.getGamePlayTimeFactor());
		ControllerScript.toggleisEveryPlayOnOff(0);
		Assert.False(ControllerScript.isEveryPlayOn());
	}

	[Fact]
	public void OpponentStrengthAndNameFollowTheLevel()
	{
		GameConstants.selectedContinent = "America";
		// Level 3 of America names Uruguay and sets defence 58, speed 50 and attack 60.
		Assert.Equal("Uruguay", ControllerScript.getTeamNameInt(3));
		Assert.Equal((58, 50, 60), (GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_SPEED_VALUE, GameConstants.ENEMY_ATTACK_VALUE));
	}

	[Fact]
	public void OpponentByContinentAndLevelsOutsideTheTable()
	{
		GameConstants.selectedContinent = "Europe";
		Assert.Equal("Germany", ControllerScript.getTeamNameInt(11));
		GameConstants.selectedContinent = "Oceania";
		Assert.Equal("Austrailia", ControllerScript.getTeamNameInt(4));
		GameConstants.selectedContinent = "League";
		Assert.Equal("Benefica", ControllerScript.getTeamNameInt(0));
		Assert.Equal((60, 20, 45), (GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_SPEED_VALUE, GameConstants.ENEMY_ATTACK_VALUE));

		// An empty continent with level 13 yields an empty name, and the enemy values read the
		// same as after the League lookup.
		GameConstants.selectedContinent = string.Empty;
		Assert.Equal(string.Empty, ControllerScript.getTeamNameInt(13));
		Assert.Equal((60, 20, 45), (GameConstants.ENEMY_DEFENCE_VALUE, GameConstants.ENEMY_SPEED_VALUE, GameConstants.ENEMY_ATTACK_VALUE));
	}

	[Fact]
	public void LineUpAfterAWinAdvisesRestAndMakesTheHeader()
	{
		GameConstants.winner = GameConstants.WINNER.WINNER_PLAYER;
		GameConstants.totalConsecutiveLoses = 3;
		// After a win the loss run goes back to 0, the tired-team advice is set, and both the
		// header and the line-up menu are created.
		ControllerScript.lineUpMenuCalled();
		Assert.Equal(0, GameConstants.totalConsecutiveLoses);
		Assert.Equal("Your team players look tired, lets substitute them", GameConstants.managerAdvice);
		Assert.True(ControllerScript.isTeamTired);
		Assert.True(InScene("Header(Clone)"));
		Assert.True(InScene("PlayerLineUpMenu(Clone)"));
	}

	[Fact]
	public void LineUpAdviceFollowsTheRunOfLosses()
	{
		// An object already tagged Header keeps a header clone from being made.
		Obj("Header", null, "Header");
		GameConstants.winner = GameConstants.WINNER.WINNER_NONE;
		GameConstants.totalConsecutiveLoses = 0;
		string[] advice = new string[7];
		// Each call without a win lengthens the loss run, so the advice moves through three and
		// six losses in a row to training; only the first 12 characters are compared.
		for (int i = 0; i < 7; i++)
		{
			ControllerScript.lineUpMenuCalled();
			advice[i] = GameConstants.managerAdvice.Substring(0, 12);
		}
		Assert.Equal(new[] { "Its a first ", "Its a worry ", "Its been 3 d", "Its a worry ", "Its a worry ", "Its been 6 d", "Train player" }, advice);
		Assert.False(InScene("Header(Clone)"));
		// Every call creates another line-up menu without removing the last, so seven remain.
		Assert.Equal(7, System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == "PlayerLineUpMenu(Clone)").Length);
	}
}
