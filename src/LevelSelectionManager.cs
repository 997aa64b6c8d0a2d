using UnityEngine;

/// <summary>
/// The map scene's choice of continent and opponent.
/// </summary>
public class LevelSelectionManager : MonoBehaviour
{
    public static LevelSelectionManager instance;

    /// <summary>
    /// Map n is continent n, by the names that CoreLevels and ControllerScript.getTeamNameInt test.
    /// </summary>
    static readonly string[] continents = { "America", "Africa", "Asia", "Oceania", "Europe", "League" };

    public int selectedMapNumber;
    public string selectedOponentCountry;

    void Awake()
    {
        instance = this;
    }

    public string[] teamsForContinent(int mapNumber)
    {
        GameConstants.selectedContinent = continents[mapNumber];
        switch (mapNumber)
        {
            case 0:
                return ControllerScript.getArrayOfAmericanTeams();
            case 1:
                return ControllerScript.getArrayOfAfricanTeams();
            case 2:
                return ControllerScript.getArrayOfAsianTeams();
            case 3:
                return ControllerScript.getArrayOfOceaniaTeams();
            case 4:
                return ControllerScript.getArrayOfEuropianTeams();
            default:
                return ControllerScript.getArrayOfLeagueTeams();
        }
    }
}
