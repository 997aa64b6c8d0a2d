/*
 * Holds the thirteen challenge levels for the selected continent and, on each physics step of a
 * world-map match, checks whether the level at index ControllerScript.team2 has been beaten. Awake
 * stores the single instance and builds the table. FixedUpdate arms itself once the Football_Match
 * scene is loaded in WORLDMAP mode. It then tests the rule for that level's challenge type until
 * the level is marked unlocked. Losing a timed challenge pauses the game and shows a restart
 * dialog, whose confirm handler clears this state and reloads the match.
 */
using UnityEngine;

public class CoreLevels : MonoBehaviour {

    /// <summary>
    /// Static and shared by every instance, rebuilt on each Awake; always indexed by
    /// ControllerScript.team2, so that value has to stay between 0 and 12.
    /// </summary>
    public static LevelManager.Level[] levelsArray;
	public static CoreLevels instance;

    /// <summary>
    /// The counters and timeMatch are read by the checks below but only ever zeroed in this class.
    /// </summary>
    public int goals;
    public int passPerGoals;
    public int totalPassInMatch;
    public float timeMatch;

    private void Awake()
    {
		// When several of these objects wake, the last one to do so becomes the instance that PASS
		// checks read passPerGoals from.
		instance = this;
        SetLevelValues();
    }

    public void SetLevelValues()
    {
		// Only these three continent names get the first table; any other value falls through to
		// the second.
		if (GameConstants.selectedContinent.Equals("America") || GameConstants.selectedContinent.Equals("Oceania") || GameConstants.selectedContinent.Equals("Europe")) {
			levelsArray = new LevelManager.Level[13];
			levelsArray [0] = new LevelManager.Level (4700f, 0, 0, true, 0, 2, "Win the match in last few minutes", "ATTACK", false);
			levelsArray [1] = new LevelManager.Level (4200f, 3, 3, true, 4, 2, "6 players got injured, Win a match with only 4 players", "PLAYERS", false);
			levelsArray [2] = new LevelManager.Level (0f, 2, 1, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
			levelsArray [3] = new LevelManager.Level (4500f, 0, 0, true, 1, 2, "Score 1 goal in last 15 mins", "TimeLapse", false);
			levelsArray [4] = new LevelManager.Level (2000f, 0, 3, true, 0, 0, "Team in a serious problem,save your team", "ATTACK", false);
			levelsArray [5] = new LevelManager.Level (500f, 2, 3, true, 5, 0, "goal with minimum 5 passes required in a match", "PASS", false);
			levelsArray [6] = new LevelManager.Level (0f, 0, 0, true, 2, 0, "Score 2 goals in first 15 mins", "TimeLapse", false);
			levelsArray [7] = new LevelManager.Level (4200f, 3, 3, true, 2, 2, "Win a match against women team", "WOMEN", false);
			levelsArray [8] = new LevelManager.Level (4500f, 4, 3, true, 2, 2, "Its almost half time passed, Defend well to win", "DEFEND", false);
			levelsArray [9] = new LevelManager.Level (3400f, 0, 0, true, 10, 2, "Score a goal with minimum 10 passes", "PASS", false);
			levelsArray [10] = new LevelManager.Level (4500f, 1, 0, true, 2, 2, "Defend the goal post to win", "DEFEND", false);
			levelsArray [11] = new LevelManager.Level (4300f, 0, 1, true, 2, 2, "Women team is winning, Make a strategy to win against women", "WOMEN", false);
			levelsArray [12] = new LevelManager.Level (0f, 2, 4, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
		} else {
			// Same length, but different order and tuning; entry 6 here starts at 4500 rather than
			// 0, so its two goals must come in the 4500 to 5399 window instead of the first 15
			// minutes.
			levelsArray = new LevelManager.Level[13];
			levelsArray [0] = new LevelManager.Level (0f, 2, 4, true, 0, 0, "save your player from being injured", "BOMB", false);
			levelsArray [1] = new LevelManager.Level (4000f, 1, 3, true, 2, 2, "Women team is winning, Make a strategy to win against women", "WOMEN", false);
			levelsArray [2] = new LevelManager.Level (4800f, 3, 3, true, 0, 2, "Last 10 minutes, score level. win a match", "ATTACK", false);
			levelsArray [3] = new LevelManager.Level (1500f, 2, 1, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
			levelsArray [4] = new LevelManager.Level (2000f, 0, 5, true, 0, 0, "Team in a serious problem,save your team", "ATTACK", false);
			levelsArray [5] = new LevelManager.Level (500f, 2, 3, true, 5, 0, "goal with minimum 5 passes required in a match", "PASS", false);
			levelsArray [6] = new LevelManager.Level (4500f, 0, 0, true, 2, 2, "Score 2 goal in last 15 mins", "TimeLapse", false);
			levelsArray [7] = new LevelManager.Level (5000f, 3, 3, true, 2, 2, "Win a match against women team", "WOMEN", false);
			levelsArray [8] = new LevelManager.Level (4500f, 4, 3, true, 2, 2, "Its almost half time passed, Defend well to win", "DEFEND", false);
			levelsArray [9] = new LevelManager.Level (3400f, 0, 0, true, 10, 2, "Score a goal with minimum 10 passes", "PASS", false);
			levelsArray [10] = new LevelManager.Level (4500f, 2, 0, true, 2, 2, "You are winning, defend to win", "DEFEND", false);
			levelsArray [11] = new LevelManager.Level (2000f, 2, 3, true, 4, 0, "Win a match with only 4 players", "PLAYERS", false);
			levelsArray [12] = new LevelManager.Level (5000f, 0, 1, true, 0, 2, "Lead the scores to win the match", "ATTACK", false);
		}
    }

	/// <summary>
	/// Latches once per match so arming happens a single time; resetValues clears it for the next
	/// match.
	/// </summary>
	private bool shouldStartCheckingUpdate;
    /// <summary>
    /// Can be cleared on its own to stop checking while staying armed, as the failure branch and
    /// unknown challenge types do.
    /// </summary>
    private bool checkForChallangeComplete;

    /// <summary>
    /// Clears both flags so the next FixedUpdate in the match scene re-arms, and relocks the
    /// current level so it can be played again.
    /// </summary>
    public void resetValues()
    {
        goals = 0;
        passPerGoals = 0;
        totalPassInMatch = 0;
        timeMatch = 0;
        shouldStartCheckingUpdate = checkForChallangeComplete = false;
        levelsArray[ControllerScript.team2].levelUnlocked = false;
    }

    private void FixedUpdate()
    {
        // check for level complete
        if (!shouldStartCheckingUpdate && Application.loadedLevelName.Equals("Football_Match") && GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            // Both flags are set together here, so checking starts at once.
            shouldStartCheckingUpdate = true;
            checkForChallangeComplete = true;
        }
        // Once levelUnlocked is true this whole block is skipped, so each success branch runs at
        // most once per match.
        if (shouldStartCheckingUpdate&&checkForChallangeComplete&&!levelsArray[ControllerScript.team2].levelUnlocked) {


            if (levelsArray[ControllerScript.team2].challengeType == "TimeLapse")
            {
                // The goals count in the 15 minutes from the level's start time, so timeLimit is 899
                // for a level that starts at 0 and 5399 for one that starts at 4500. Success needs
                // goals to equal matchGoal exactly while timeMatch is under timeLimit; with more goals
                // than matchGoal neither this branch nor the failure branch fires.
                float timeLimit = levelsArray[ControllerScript.team2].startTime + 899;
                if (goals == levelsArray[ControllerScript.team2].matchGoal&&timeMatch<timeLimit)
                {
                    // Only the TimeLapse and PASS successes end the match themselves; the other
                    // types just mark the level unlocked.
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                    levelsArray[ControllerScript.team2].isHalf = 2;
                    CoreGame.inGame.gameOver = true;
                    Debug.Log("level unlocked");
                    // gameEndController runs 3 seconds later, after gameOver has been raised.
                    Invoke("gameEndController", 3f);
                }
                else if (goals < levelsArray[ControllerScript.team2].matchGoal && timeMatch > timeLimit)
                {
                    // Freezes play while the dialog is up; restartMatch sets the scale back to 1.
                    Time.timeScale = 0;
                    // Stops further checks so the dialog is only built once.
                    checkForChallangeComplete = false;
                    // Subscribed on each loss and removed in restartMatch, so repeated restarts do
                    // not stack handlers.
                    AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
                    AlertDialogManager.descriptionText = "you lost the challenge, Restart match?";
                    AlertDialogManager.enableCloseButton = false;
                    AlertDialogManager.shouldShowCoinWidget = false;
                    Instantiate(Resources.Load("SubMenus/AlertDialog"));
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "PASS")
            {
                // Needs at least matchGoal passes and a goal by the local side; for entry 9, ten
                // or more passes succeed, nine do not.
                if (instance.passPerGoals >= levelsArray[ControllerScript.team2].matchGoal && CoreGame.inGame.scoredbylocal) {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                    levelsArray[ControllerScript.team2].isHalf = 2;
                    CoreGame.inGame.gameOver = true;
                    Debug.Log("level unlocked");
                    Invoke("gameEndController", 3f);
                } 
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "ATTACK" || levelsArray[ControllerScript.team2].challengeType == "PLAYERS" || levelsArray[ControllerScript.team2].challengeType == "WOMEN")
            {
                // A strict lead is required once timeMatch reaches 5400; with 899 spanning 15
                // minutes, that is the 90-minute mark.
                if (GameStatsScript.ownTeamGoals>GameStatsScript.otherTeamGoals&&timeMatch>= 5400)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if(levelsArray[ControllerScript.team2].challengeType == "DEFEND")
            {
                // Unlike ATTACK, a draw is enough here, for example 1–1 at 5400.
                if(GameStatsScript.ownTeamGoals >= GameStatsScript.otherTeamGoals && timeMatch >= 5400)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "BOMB")
            {
                // Exactly nine opponent deaths unlock at once; otherwise the level falls back to
                // the DEFEND rule of a draw or lead at 5400.
                if (GameStatsScript.totalOpponentDeaths == 9)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
                else if (GameStatsScript.ownTeamGoals >= GameStatsScript.otherTeamGoals && timeMatch >= 5400)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else
            {
                // An unrecognised challenge type turns checking off for the rest of the match.
                checkForChallangeComplete = false;
            }

        }
	}

    private void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        // Static state is reset before restarting, so the reloaded scene starts from cleared
        // values.
        GameConstants.SuddenDeathQuitAndResetStaticVariables();

        restartMatch();
    }

    private void restartMatch()
    {
        // Restores normal time that the failure branch set to zero, before reloading the scene.
        Time.timeScale = 1;
        resetValues();
        ControllerScript.LoadGamePlayScene();
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    private void gameEndController()
    {
        Debug.Log("gameEndController");
        CoreGame.inGame.gamefinished();
        // Clears any other pending calls to this method, so gamefinished is not called twice.
        CancelInvoke("gameEndController");
    }
}
