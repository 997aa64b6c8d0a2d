using UnityEngine;

/// <summary>
/// The header tagged "Header": shows the coins and holds the home button.
/// </summary>
public class HeaderMenuListener : MonoBehaviour
{
    public UILabel coinsLabel;
    public GameObject homeButton;

    void Start()
    {
        updateCoins();
    }

    /// <summary>
    /// Reads the saved coins again, so it is called after every change to them.
    /// </summary>
    public void updateCoins()
    {
        coinsLabel.text = "" + GameConstants.getCoins();
    }

    public void disableHomeButton()
    {
        homeButton.SetActive(false);
    }

    public void enableHomeButton()
    {
        homeButton.SetActive(true);
    }
}
