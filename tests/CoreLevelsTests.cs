/*
 * Tests how CoreLevels judges a world-map level's challenge on FixedUpdate and what a won or lost
 * challenge then does. Match rebuilds the match scene for one continent and level with the given
 * score and match time. Unlocked runs one FixedUpdate and reads that level's flag from the static
 * levels table.
 */
using UnityEngine;
using Xunit;

public class CoreLevelsTests : SceneTest
{
	/// <summary>
	/// The match scene in world-map mode, playing the continent's level.
	/// </summary>
	static CoreLevels Match(string continent, int level, int own = 0, int other = 0, float time = 0)
	{
		Application.LoadLevelAsync("Football_Match");
		GameConstants.selectedContinent = continent;
		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		ControllerScript.team2 = level;
		GameStatsScript.ownTeamGoals = own;
		GameStatsScript.otherTeamGoals = other;
		GameStatsScript.totalOpponentDeaths = 0;
		GameObject game = Obj("Game");
		game.AddComponent<CoreGame>();
		CoreLevels levels = game.AddComponent<CoreLevels>();
		Run(game);
		// Set after Run, so the given time is what the next FixedUpdate sees.
		levels.timeMatch = time;
		return levels;
	}

	static bool Unlocked(CoreLevels levels)
	{
		levels.gameObject.SendMessage("FixedUpdate");
		return CoreLevels.levelsArray[ControllerScript.team2].levelUnlocked;
	}

	[Fact]
	public void ChallengeWonEndsTheMatch()
	{
		// The table depends on the continent: level 3 is a bomb challenge in Africa but a
		// time-lapse one in America.
		CoreLevels levels = Match("Africa", 3);
		Assert.Equal("BOMB", CoreLevels.levelsArray[3].challengeType);
		levels = Match("America", 3, 1, 0, 5000);
		Assert.Equal("TimeLapse", CoreLevels.levelsArray[3].challengeType);
		levels.goals = 1;

		// Winning ends the match as a player win, counts one match played and one won, and loads
		// the victory scene.
		Assert.True(Unlocked(levels));
		Assert.Equal(2, CoreLevels.levelsArray[3].isHalf);
		Assert.True(CoreGame.inGame.gameOver);
		Assert.Equal(GameConstants.WINNER.WINNER_PLAYER, GameConstants.winner);
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesPlayed());
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesWon());
		Assert.Equal("Victory Scene", Application.loadedLevelName);
	}

	[Fact]
	public void ChallengesAreCheckedOnlyInTheWorldMapMatch()
	{
		CoreLevels levels = Match("America", 3, 1, 0, 5000);
		levels.goals = 1;
		// Changing the mode after start-up is enough to skip the check.
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		Assert.False(Unlocked(levels));
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void TimeLapseGoalsCountOnlyInTheLevelsFifteenMinutes()
	{
		// Two goals unlock the level at a match time of 800 but not at 1000, so the limit lies
		// between them.
		CoreLevels levels = Match("America", 6, time: 1000);
		levels.goals = 2;
		Assert.False(Unlocked(levels));
		levels = Match("America", 6, time: 800);
		levels.goals = 2;
		Assert.True(Unlocked(levels));
	}

	[Fact]
	public void PassChallengeNeedsThePassesAndALocalGoal()
	{
		CoreLevels levels = Match("America", 5);
		levels.passPerGoals = 5;
		Assert.False(Unlocked(levels));
		// Five passes count only once the goal was scored by the local side, and four are too few.
		CoreGame.inGame.scoredbylocal = true;
		levels.passPerGoals = 4;
		Assert.False(Unlocked(levels));
		levels.passPerGoals = 5;
		Assert.True(Unlocked(levels));
		Assert.Equal("Victory Scene", Application.loadedLevelName);
		// The pass challenge loads the victory scene yet records no winner and no win.
		Assert.Equal(GameConstants.WINNER.WINNER_NONE, GameConstants.winner);
		Assert.Equal(0, ControllerScript.totalNumberOfMatchesWon());
	}

	[Fact]
	public void AttackPlayersAndWomenNeedALeadAtFullTime()
	{
		foreach (int level in new[] { 0, 1, 7 })
		{
			// Levels 0, 1 and 7 need a lead at time 5400: a draw at 5400 and a lead at 5399 both
			// fail, and a win stays in the match scene.
			Assert.False(Unlocked(Match("America", level, 2, 2, 5400)));
			Assert.False(Unlocked(Match("America", level, 3, 2, 5399)));
			Assert.True(Unlocked(Match("America", level, 3, 2, 5400)));
			Assert.Equal("Football_Match", Application.loadedLevelName);
		}
	}

	[Fact]
	public void DefendAndBombAcceptADrawAtFullTime()
	{
		Assert.False(Unlocked(Match("America", 8, 2, 3, 5400)));
		Assert.False(Unlocked(Match("America", 8, 3, 3, 5399)));
		Assert.True(Unlocked(Match("America", 8, 3, 3, 5400)));
		Assert.False(Unlocked(Match("America", 2, 1, 2, 5400)));
		Assert.True(Unlocked(Match("America", 2, 1, 1, 5400)));
		CoreLevels levels = Match("America", 2, 0, 1, 100);
		// Level 2 also unlocks before full time, even while losing, once opponent deaths reach 9.
		GameStatsScript.totalOpponentDeaths = 9;
		Assert.True(Unlocked(levels));
	}

	[Fact]
	public void TimeLapseLostAsksToRestartAndRestarts()
	{
		AlertDialogManager prefab = Prefab<AlertDialogManager>("SubMenus/AlertDialog");
		prefab.descriptionLabel = Add<UILabel>("Text", prefab.gameObject);
		prefab.closeButton = Obj("Close", prefab.gameObject);
		prefab.coinWidget = Obj("Coins", prefab.gameObject);
		PlayerPrefs.SetInt("SuddenDeathMatchNumber", 4);
		CoreLevels levels = Match("America", 3, 0, 0, 5400);

		// Two FixedUpdates after the lost challenge still leave a single dialog, with the game
		// paused and its close and coin widgets hidden.
		Assert.False(Unlocked(levels));
		Assert.False(Unlocked(levels));
		Assert.Equal(0, Time.timeScale);
		AlertDialogManager dialog = GameObject.Find("AlertDialog(Clone)").GetComponent<AlertDialogManager>();
		Assert.Single(Object.FindObjectsOfType<AlertDialogManager>());
		Assert.Equal("you lost the challenge, Restart match?", dialog.descriptionLabel.text);
		Assert.False(dialog.closeButton.activeSelf);
		Assert.False(dialog.coinWidget.activeSelf);

		// Confirming resumes time, clears the match time and reloads the match scene; the
		// sudden-death tournament then reads match 1 instead of the saved 4.
		dialog.confirmButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0f, levels.timeMatch);
		Assert.Equal("Football_Match", Application.loadedLevelName);
		Assert.False(InScene("Game"));
		GameConstants.LoadSuddenDeathTournament();
		Assert.Equal(1, GameConstants.suddenDeathMatchNumber);
	}
}
