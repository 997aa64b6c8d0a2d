/// <summary>
/// The kind of match the player has chosen, shared by the menus and the match scene.
/// </summary>
public class GameModeManager
{
    public enum GameMode
    {
        NONE,
        QUICK_MATCH,
        DAILY_CHALLENGE,
        SUDDEN_DEATH,
        WORLDCUP,
        LEAGUE,
        TOURNAMENT,
        WORLDMAP,
        MAP,
        TRAINING,
        TUTORIAL
    }

    public static GameMode mode;
}
