/// <summary>
/// The menu that is open, shared by all menus.
/// </summary>
public class MenuManager
{
    public enum MenuState
    {
        MAIN_MENU,
        CAREER_MENU,
        WORLDCUP_MENU,
        SUDDEN_DEATH_MENU,
        FIGHT_MENU,
        MAP_MENU,
        ACHIEVEMENT_MENU,
        PLAYER_POSTCUSTOM_MENU,
        CUSTOMIZE_MENU
    }

    public enum SubMenuState
    {
        MAIN_MENU
    }

    public static MenuState state;
    public static SubMenuState subState;
}
