using UnityEngine;

/// <summary>
/// The running match's score and the opponents put out of play.
/// </summary>
public class GameStatsScript : MonoBehaviour
{
    public static int ownTeamGoals;
    public static int otherTeamGoals;
    public static int totalOpponentDeaths;
}
