using UnityEngine;

/// <summary>
/// What the menus tell the ad controller, and the game's own store package.
/// </summary>
public class AdConstants
{
    public enum States
    {
        OnBecomeActive,
        OnMainMenu,
        OnMoreGames
    }

    public static States currentState;

    /// <summary>
    /// True until the first main menu of the launch has been shown.
    /// </summary>
    public static bool isfirstTime = true;

    public static string packageName = "com.example.soccer.manager";

    /// <summary>
    /// Ads show until a remove-ads purchase is saved; the store that would save it is a billing
    /// service that is not part of this project.
    /// </summary>
    public static bool shoudDisplayAds()
    {
        return PlayerPrefs.GetInt("RemoveAds", 0) != 1;
    }
}
