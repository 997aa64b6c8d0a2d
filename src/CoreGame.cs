using UnityEngine;

/// <summary>
/// The match in the match scene.
/// </summary>
public class CoreGame : MonoBehaviour
{
    public static CoreGame inGame;

    public bool gameOver;
    public bool scoredbylocal;

    void Awake()
    {
        inGame = this;
    }

    /// <summary>
    /// Ends the match: records the result and the match played, then loads the victory scene.
    /// </summary>
    public void gamefinished()
    {
        gameOver = true;
        if (GameStatsScript.ownTeamGoals > GameStatsScript.otherTeamGoals)
        {
            GameConstants.winner = GameConstants.WINNER.WINNER_PLAYER;
        }
        else
        {
            GameConstants.winner = GameConstants.WINNER.WINNER_NONE;
        }
        PlayerPrefs.SetInt("MatchedPlayed", ControllerScript.totalNumberOfMatchesPlayed() + 1);
        PlayerPrefs.Save();
        if (GameConstants.winner == GameConstants.WINNER.WINNER_PLAYER)
        {
            ControllerScript.recordAMatchWon();
        }
        ControllerScript.LoadVictoryMenuScene();
    }
}
