/*
 * Holds game-wide static state and helpers: team indices and names, fixed team lists per
 * continent, scene loading, PlayerPrefs-backed settings and counters, opponent lookup, and the
 * manager advice shown before the line-up menu. These static values survive scene loads, so
 * callers can set them before calling a Load method. getTeamNameInt returns an opponent name and
 * also writes the enemy defence, speed and attack values in GameConstants. Settings are read with
 * defaults, so a missing key reads as its default. Every PlayerPrefs write here is followed by
 * Save.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerScript : MonoBehaviour
{
    public static string myRegion;

    /// <summary>
    /// Team indices; displayTutorial sets team2 to 1.
    /// </summary>
    public static int team1;
    public static int team2;

    public static string team1Name;
    public static string team2Name;

    public static string myPlayerName = string.Empty;
	public static string tournamentPlaayingTeam = string.Empty;
    public static bool isTorunament;

    public static bool isGameEnd = false;

    public static int rateCount = 1;

    /// <summary>
    /// Holds the same 12 codes, in the same order, that getArrayOfLeagueTeams returns. The
    /// LeagueTeams field used by getTeamNameInt holds a different list of 10 names.
    /// </summary>
    public static string[] getArrayOfTopInternationalTeams=new string[] { "RMD", "DTN", "BYN", "BAR", "MNO", "JVS", "ATL", "LCS", "ARS", "PRS", "MNC", "NPL"};

	public  static string[] getArrayOfPlayers= new string[]{ "Runy","Brian","Massi","Zindan","Raldo","Fish","George","Harris","Ivan","Mohid","Klint","Hasan","Dino","Neo","Owen"};
	/// <summary>
	/// Has the same count as getArrayOfPlayers, 15 entries. The entries are strings, not numbers,
	/// and some of them repeat.
	/// </summary>
	public  static string[] getNumberOfPlayers= new string[]{ "0","1","2","3","4","5","6","7","8","9","10","22","2","4","0"};


    /// <summary>
    /// getTeamNameInt indexes these arrays by team number, so each length limits the valid numbers
    /// for its continent: America 9, Oceania 5, Africa 7, Europe 12, League 10, Asia 12.
    /// </summary>
    public static string[] AmericanTeams = new string[] { "USA", "Canada", "Panama", "Uruguay", "Venezuela", "Jamaica", "Mexico", "Brazil", "Argentina" };
    public static string[] OceanicTeams = new string[] { "Newzealand", "Indonesia", "Fiji", "PNG", "Austrailia" };
    public static string[] AfricanTeams = new string[] { "Angola", "Ukraine", "South Africa", "Nicaragua", "Senegal", "Egypt", "Ivory Coast" };
    public static string[] EuropianTeams = new string[] { "Turkey", "Poland", "Russia", "Bulgaria", "France", "Serbia", "England", "Ireland", "Italy", "Spain", "Portugal", "Germany" };
    public static string[] LeagueTeams = new string[] { "Benefica", "Chelsea", "Dortmund", "Juventus", "Paris", "Sevilla", "ATL Madrid", "Bayern", "Real Madrid", "Barcelona" };
    public static string[] AsianTeams = new string[] { "China", "Cuba", "Dominican", "North Korea", "India", "Iraq", "Japan", "Kazakhstan", "Pakistan", "Philippines", "South Korea", "Thailand" };
   

    /// <summary>
    /// isTeamTired is set to true by lineUpMenuCalled.
    /// </summary>
    public static bool sprintEnabled=false;
    public static bool powerEnabled=false;
    public static bool isTeamTired=false;

    void Start()
    {
        
        

    }

    void Update()
    {

    }

    /// <summary>
    /// Every Load method sets Time.timeScale back to 1, because the value is global and persists
    /// across scenes; this keeps a paused game from opening the next scene paused. Each one also
    /// creates the loading menu before the asynchronous load starts.
    /// </summary>
    public static void LoadEntranceScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("EntranceScene");
    }
    public static void LoadGamePlayScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("Football_Match");

    }

    public static void LoadMainMenuScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("MainMenuScene");
    }

    public static void LoadLevelMenuScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("MapScene");
    }
    public static void LoadVictoryMenuScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("Victory Scene");
    }
    /// <summary>
    /// Sets team2 and the tutorial mode before loading, since these statics stay set through the
    /// scene load.
    /// </summary>
    public static void displayTutorial(){
        team2 = 1;
        GameModeManager.mode = GameModeManager.GameMode.TUTORIAL;
        LoadGamePlayScene ();
    }
    /// <summary>
    /// Each getArrayOf method builds a new array on every call, so callers can change the result
    /// without touching the static fields. The Oceania list starts with Austrailia, while
    /// OceanicTeams starts with Newzealand, so the same index gives a different team in each.
    /// </summary>
    public static string[] getArrayOfAmericanTeams()
    {
        return new string[] { "USA", "Canada", "Panama", "Uruguay", "Venezuela", "Jamaica", "Mexico", "Brazil", "Argentina" };
    }

    public static string[] getArrayOfAfricanTeams()
    {
        return new string[] { "Angola", "Ukraine", "South Africa", "Nicaragua", "Senegal", "Egypt", "Ivory Coast" };
    }

    public static string[] getArrayOfOceaniaTeams()
    {
        return new string[] { "Austrailia", "Newzealand", "Indonesia", "Fiji", "PNG" };
    }

    public static string[] getArrayOfEuropianTeams()
    {
        return new string[] { "Turkey", "Poland", "Russia", "Bulgaria", "France", "Serbia", "England", "Ireland", "Italy", "Spain", "Portugal", "Germany" };
    }

    public static string[] getArrayOfAsianTeams()
    {
        return new string[] { "China", "Cuba", "Dominican", "North Korea", "India", "Iraq", "Japan", "Kazakhstan", "Pakistan", "Philippines", "South Korea", "Thailand" };
    }

    /// <summary>
    /// Returns 45 names: the continent lists in the order America, Oceania, Africa, Europe, Asia,
    /// with America's entries reordered so Argentina and Brazil come first.
    /// </summary>
    public static string[] getArrayOfTeams()
    {
        return new string[] { "Argentina", "Brazil", "USA", "Mexico", "Canada", "Panama", "Uruguay", "Venezuela", "Jamaica","Austrailia", "Newzealand", "Indonesia", "Fiji", "PNG", "Angola", "Ukraine", "South Africa", "Nicaragua", "Senegal", "Egypt", "Ivory Coast","Turkey", "Poland", "Russia", "Bulgaria", "France", "Serbia", "England", "Ireland", "Italy", "Spain", "Portugal", "Germany","China", "Cuba", "Dominican", "North Korea", "India", "Iraq", "Japan", "Kazakhstan", "Pakistan", "Philippines", "South Korea", "Thailand"};
    }
    public static string[] getArrayOfLeagueTeams()
    {
        return new string[] { "RMD", "DTN", "BYN", "BAR", "MNO", "JVS", "ATL", "LCS", "ARS", "PRS", "MNC", "NPL" };
    }

    /// <summary>
    /// A missing key defaults to 1, so sound is on until it is turned off.
    /// </summary>
    public static bool isSoundOn()
    {
        return (1 == PlayerPrefs.GetInt("soundEnabled", 1));
    }

    /// <summary>
    /// Stores the flag and starts or stops the menu music immediately through
    /// SoundEffectManager.instance.
    /// </summary>
    public static void toggleSoundOnOff(bool shouldSoundEnabled)
    {
        if (shouldSoundEnabled)
        {
            PlayerPrefs.SetInt("soundEnabled", 1);
            SoundEffectManager.instance.playMenuBackgroundSound();
        }
        else
        {
            PlayerPrefs.SetInt("soundEnabled", 0);
            SoundEffectManager.instance.stopMenuBackgroundSound();
        }
        PlayerPrefs.Save();

    }

    public static bool isSnowOn()
    {
        return (1 == PlayerPrefs.GetInt("snowEnabled",1));
    }

    public static void toggleSnowOnOff(bool shouldSnowEnabled)
    {
        if (shouldSnowEnabled)
        {
            PlayerPrefs.SetInt("snowEnabled",1);
        }
        else
        {
            PlayerPrefs.SetInt("snowEnabled", 0);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The default is 0, so this returns true only after playedFirstTime has stored 1.
    /// </summary>
    public static bool isPlayingFirstTime()
    {
        return (1 == PlayerPrefs.GetInt("FirstMatch", 0));
    }
    public static void playedFirstTime()
    {
        PlayerPrefs.SetInt("FirstMatch", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same pattern, using the "FirstClick" key and clickedFirstTime.
    /// </summary>
    public static bool isClickedFirstTime()
    {
        return (1 == PlayerPrefs.GetInt("FirstClick", 0));
    }
    public static void clickedFirstTime()
    {
        PlayerPrefs.SetInt("FirstClick", 1);
        PlayerPrefs.Save();
    }

    public static void userHasRatedApp()
    {
        PlayerPrefs.SetInt("isAppRate", 1);
        PlayerPrefs.Save();
    }

    public static bool hasUserRatedApp()
    {
        return (PlayerPrefs.GetInt("isAppRate", 0) == 1);
    }

    public static void submitScoreToLeaderBoard(int score,string leaderboard_key)
    {

    }

    public static void displayLeaderBoard(string leaderboard_key)
    {

    }

    public static int totalNumberOfMatchesPlayed()
    {
        return PlayerPrefs.GetInt("MatchedPlayed",0);
    }


    public static int totalNumberOfMatchesWon()
    {
        return PlayerPrefs.GetInt("MatchedWon",0);
    }


    /// <summary>
    /// Reads, increments and writes the count. A missing key starts at 0, so the first win stores
    /// 1.
    /// </summary>
    public static void recordAMatchWon()
    {
        int count= totalNumberOfMatchesWon();
        count++;
        PlayerPrefs.SetInt("MatchedWon",count);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Returns the name at TeamNumber in the list for GameConstants.selectedContinent. For numbers
    /// 0 to 12 it first writes the enemy defence, speed and attack values; 12 gives 74, 85 and 80,
    /// and other numbers leave them unchanged. A continent with no match returns the empty string.
    /// TeamNumber must be below the chosen array's length, for example under 5 for Oceania.
    /// Otherwise the indexing throws IndexOutOfRangeException after the stats have already been
    /// written.
    /// </summary>
    public static string getTeamNameInt(int TeamNumber){

        string result=string.Empty;

        switch (TeamNumber) {
		case 12:
			GameConstants.ENEMY_DEFENCE_VALUE = 74;
			GameConstants.ENEMY_SPEED_VALUE = 85;
			GameConstants.ENEMY_ATTACK_VALUE = 80;
			break;
		case 11:
			GameConstants.ENEMY_DEFENCE_VALUE = 72;
			GameConstants.ENEMY_SPEED_VALUE = 80;
			GameConstants.ENEMY_ATTACK_VALUE = 75;
			break;
		case 10:
			GameConstants.ENEMY_DEFENCE_VALUE = 70;
			GameConstants.ENEMY_SPEED_VALUE = 75;
			GameConstants.ENEMY_ATTACK_VALUE = 80;
			break;
		case 9:
			GameConstants.ENEMY_DEFENCE_VALUE = 68;
			GameConstants.ENEMY_SPEED_VALUE = 70;
			GameConstants.ENEMY_ATTACK_VALUE = 70;
			break;

		case 8:
			GameConstants.ENEMY_DEFENCE_VALUE = 65;
			GameConstants.ENEMY_SPEED_VALUE = 67;
			GameConstants.ENEMY_ATTACK_VALUE = 60;
			break;
		case 7:
			GameConstants.ENEMY_DEFENCE_VALUE = 64;
			GameConstants.ENEMY_SPEED_VALUE = 65;
			GameConstants.ENEMY_ATTACK_VALUE = 70;
			break;
		case 6:
			GameConstants.ENEMY_DEFENCE_VALUE = 65;
			GameConstants.ENEMY_SPEED_VALUE = 62;
			GameConstants.ENEMY_ATTACK_VALUE = 55;
			break;
		case 5:
			GameConstants.ENEMY_DEFENCE_VALUE = 63;
			GameConstants.ENEMY_SPEED_VALUE = 60;
			GameConstants.ENEMY_ATTACK_VALUE = 65;
			break;
		case 4:
			GameConstants.ENEMY_DEFENCE_VALUE = 60;
			GameConstants.ENEMY_SPEED_VALUE = 55;
			GameConstants.ENEMY_ATTACK_VALUE = 70;
			break;
		case 3:
			GameConstants.ENEMY_DEFENCE_VALUE = 58;
			GameConstants.ENEMY_SPEED_VALUE = 50;
			GameConstants.ENEMY_ATTACK_VALUE = 60;
			break;
		case 2:
			GameConstants.ENEMY_DEFENCE_VALUE = 55;
			GameConstants.ENEMY_SPEED_VALUE = 40;
			GameConstants.ENEMY_ATTACK_VALUE = 55;
			break;
		case 1:
			GameConstants.ENEMY_DEFENCE_VALUE = 62;
			GameConstants.ENEMY_SPEED_VALUE = 30;
			GameConstants.ENEMY_ATTACK_VALUE = 50;
			break;
		case 0:
			GameConstants.ENEMY_DEFENCE_VALUE = 60;
			GameConstants.ENEMY_SPEED_VALUE = 20;
			GameConstants.ENEMY_ATTACK_VALUE = 45;
			break;
		
		}

		// Continent strings are compared exactly with Equals, so spelling and case must match.
		if (GameConstants.selectedContinent.Equals ("America")) {
			result= AmericanTeams[TeamNumber];
		}
		else if (GameConstants.selectedContinent.Equals ("Africa")) {
			result=  AfricanTeams[TeamNumber];
		}
		else if(GameConstants.selectedContinent.Equals ("Asia")){
			result=  AsianTeams[TeamNumber];
		}
        else if (GameConstants.selectedContinent.Equals ("Oceania"))
        {
			result=  OceanicTeams[TeamNumber];
		}

	

		else if (GameConstants.selectedContinent.Equals ("Europe")){
			result=  EuropianTeams[TeamNumber];
		}else if(GameConstants.selectedContinent.Equals("League")){
			result=  LeagueTeams[TeamNumber];
		}

        return result;
    }


    public static void setGamePlayTimeFactor(int factor)
    {
        PlayerPrefs.SetInt("GamePlayTimeCounter",factor);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Defaults to 2 when the key has never been set.
    /// </summary>
    public static int getGamePlayTimeFactor()
    {
        return PlayerPrefs.GetInt("GamePlayTimeCounter",2);
    }

    public static bool isEveryPlayOn()
    {
        return(1 == PlayerPrefs.GetInt("isEveryPlayOn", 1));
    }

    /// <summary>
    /// Takes an int, and isEveryPlayOn treats only 1 as on.
    /// </summary>
    public static void toggleisEveryPlayOnOff(int flag )
    {
        PlayerPrefs.SetInt("isEveryPlayOn", flag);
        PlayerPrefs.Save();
    }

    public static void LoadTrainingScene()
    {
        Time.timeScale = 1;
        Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
        Application.LoadLevelAsync("Training_Match");
    }

    /// <summary>
    /// Always marks the team as tired, then sets GameConstants.managerAdvice from the last result
    /// and opens the line-up menu.
    /// </summary>
    public static void lineUpMenuCalled()
	{
		isTeamTired=true;
		if(GameConstants.winner ==GameConstants.WINNER.WINNER_PLAYER)
		{
			// A win resets the losing streak to 0.
			GameConstants.totalConsecutiveLoses=0;
			GameConstants.managerAdvice= "Your team players look tired, lets substitute them";
			// The header is created only if no object tagged "Header" exists, so repeated calls do
			// not stack headers.
			if( GameObject.FindGameObjectWithTag ("Header") == null	)
			{
				Instantiate(Resources.Load("SubMenus/Header"));
			}
			Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
		}
		else
		{
			// Each loss lengthens the streak, and the advice depends on its length. A streak of 1
			// gives the first-loss line, 2, 4 or 5 give the substitute line, and 3 or 6 build "Its
			// been 3 defeats in a row..." with the count inserted. A streak of 7 or more gives the
			// training line.
			GameConstants.totalConsecutiveLoses ++;
			if(GameConstants.totalConsecutiveLoses == 1)
			{
				GameConstants.managerAdvice= "Its a first loss, lets check out team line up";
			}else if(GameConstants.totalConsecutiveLoses == 2 || GameConstants.totalConsecutiveLoses == 4 ||GameConstants.totalConsecutiveLoses == 5 )
			{
				GameConstants.managerAdvice= "Its a worry time,Substitute Player by best skilled players";
			}
			else  if(GameConstants.totalConsecutiveLoses == 3 || GameConstants.totalConsecutiveLoses == 6 )
			{
				GameConstants.managerAdvice= "Its been " + GameConstants.totalConsecutiveLoses + " defeats in a row, We have to change our strategy now";
			}
			else{
				GameConstants.managerAdvice = "Train players to enhance their skills";
			}
			if( GameObject.FindGameObjectWithTag ("Header") == null	)
			{
				Instantiate(Resources.Load("SubMenus/Header"));
			}
			Instantiate(Resources.Load("Menus/PlayerLineUpMenu"));
		}
	}
}
