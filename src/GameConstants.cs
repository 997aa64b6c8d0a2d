using UnityEngine;

/// <summary>
/// Static game values shared by all menus: coins, entry fees and prizes, unlocks, competition
/// progress, the opponent's strength, the last result and the player's look. Saved values go
/// through PlayerPrefs and are saved at once.
/// </summary>
public class GameConstants
{
    public enum WINNER
    {
        WINNER_NONE,
        WINNER_PLAYER
    }

    public static WINNER winner;
    public static int totalConsecutiveLoses;
    public static string managerAdvice = string.Empty;

    /// <summary>
    /// The shortfall that the insufficient coins dialog shows.
    /// </summary>
    public static int neededCoins;

    public static int suddenDeathTournamentEntryFees = 500;
    public static int coinsToWinSuddenDeathTournament = 2500;
    public static int totalCoinEarnKOMatchWin = 100;
    public static int wcTournamentEntryFees = 1000;
    public static int coinsToWinCup = 5000;
    public static int totalCoinEarnWCMatchWin = 200;
    public static int leaguaeEntryFees = 1500;
    public static int coinsToWinLeaguae = 7500;

    public static int ENEMY_DEFENCE_VALUE;
    public static int ENEMY_SPEED_VALUE;
    public static int ENEMY_ATTACK_VALUE;

    /// <summary>
    /// Empty until a continent is chosen on the map.
    /// </summary>
    public static string selectedContinent = string.Empty;

    public static int suddenDeathMatchNumber;
    public static int wcMatchNumber;
    public static int wcknockoutMatch;
    public static int leaguaeMatchNumber;

    static void saveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    static void saveString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A new player starts with 300 coins.
    /// </summary>
    public static int getCoins()
    {
        return PlayerPrefs.GetInt("Coins", 300);
    }

    public static void updateCoins(int coins)
    {
        saveInt("Coins", coins);
    }

    public static int isKO_Unlocked()
    {
        return PlayerPrefs.GetInt("KO_Unlocked", 0);
    }

    public static void koUnlock(int flag)
    {
        saveInt("KO_Unlocked", flag);
    }

    public static int isWC_Unlocked()
    {
        return PlayerPrefs.GetInt("WC_Unlocked", 0);
    }

    public static void wcUnlock(int flag)
    {
        saveInt("WC_Unlocked", flag);
    }

    public static int isLeaguae_Unlocked()
    {
        return PlayerPrefs.GetInt("Leaguae_Unlocked", 0);
    }

    public static void leaguaeUnlock(int flag)
    {
        saveInt("Leaguae_Unlocked", flag);
    }

    /// <summary>
    /// The saved number is the next knockout match to play, 1 before the first.
    /// </summary>
    public static void LoadSuddenDeathTournament()
    {
        suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber", 1);
    }

    public static void SuddenDeathQuitAndResetStaticVariables()
    {
        suddenDeathMatchNumber = 1;
        saveInt("SuddenDeathMatchNumber", suddenDeathMatchNumber);
    }

    public static void wcLoadtournamentStaticVariablesValue()
    {
        wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
        wcknockoutMatch = PlayerPrefs.GetInt("wcknockoutMatch", 0);
    }

    public static void LoadleaguaeStaticVariablesValue()
    {
        leaguaeMatchNumber = PlayerPrefs.GetInt("leaguaeMatchNumber", 1);
    }

    public static int totalNumberOfGoals()
    {
        return PlayerPrefs.GetInt("TotalGoals", 0);
    }

    public static int totalNumberOfPasses()
    {
        return PlayerPrefs.GetInt("TotalPasses", 0);
    }

    public static int getTotalWinsChallenges()
    {
        return PlayerPrefs.GetInt("TotalWinsChallenges", 0);
    }

    public static int getTotalPlayedChallenges()
    {
        return PlayerPrefs.GetInt("TotalPlayedChallenges", 0);
    }

    /// <summary>
    /// Beard, moustache, hair and tattoo are empty when none is chosen; gloves, shorts and skin
    /// start at item 1.
    /// </summary>
    public static string getBeard()
    {
        return PlayerPrefs.GetString("Beard", "");
    }

    public static void setBeard(string beard)
    {
        saveString("Beard", beard);
    }

    public static string getMoustache()
    {
        return PlayerPrefs.GetString("Moustache", "");
    }

    public static void setMoustache(string moustache)
    {
        saveString("Moustache", moustache);
    }

    public static string getHair()
    {
        return PlayerPrefs.GetString("Hair", "");
    }

    public static void setHair(string hair)
    {
        saveString("Hair", hair);
    }

    public static string getGloves()
    {
        return PlayerPrefs.GetString("Gloves", "1");
    }

    public static void setGloves(string gloves)
    {
        saveString("Gloves", gloves);
    }

    public static string getShorts()
    {
        return PlayerPrefs.GetString("Shorts", "1");
    }

    public static void setShorts(string shorts)
    {
        saveString("Shorts", shorts);
    }

    public static string getSkin()
    {
        return PlayerPrefs.GetString("Skin", "1");
    }

    public static void setSkin(string skin)
    {
        saveString("Skin", skin);
    }

    public static string getTattoo()
    {
        return PlayerPrefs.GetString("Tattoo", "");
    }

    public static void setTattoo(string tattoo)
    {
        saveString("Tattoo", tattoo);
    }

    public static bool isItemUnlocked(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void unlockItem(string key)
    {
        saveInt(key, 1);
    }

    public static int getUniformNumber()
    {
        return PlayerPrefs.GetInt("UniformNumber", 1);
    }

    public static void setUniformNumber(int uniformNumber)
    {
        saveInt("UniformNumber", uniformNumber);
    }

    /// <summary>
    /// The team name is string.Empty while no team has been chosen.
    /// </summary>
    public static void loadMySelectedTeam()
    {
        ControllerScript.team1 = PlayerPrefs.GetInt("MySelectedTeam", 0);
        ControllerScript.team1Name = PlayerPrefs.GetString("MySelectedTeamName", string.Empty);
    }
}
