/*
 * Fills the country buttons with the teams for the selected map. Each child, in order, gets one
 * team's name for its sprites and its GameObject name, and children beyond the team count are
 * destroyed. The name matters because CountrySelectionButtonListener reads it as the opponent.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour
{

    public GameObject countryButtonsParent;
    void Start()
    {
        string[] teams = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);
        for (int i = 0; i < countryButtonsParent.transform.childCount; i++)
        {
            if (i < teams.Length)
            {
				Debug.Log(teams[i]);
                countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = teams[i];
                countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = teams[i];
                countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().hoverSprite = teams[i];
                countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = teams[i];

                countryButtonsParent.transform.GetChild(i).gameObject.name = teams[i];
            }
            else
            {
                // Destroy takes effect at the end of the frame, so childCount and GetChild indices
                // stay stable in this loop. With 12 buttons and 5 teams, children 5 to 11 are
                // removed.
                Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
            }
        }
    }

    public void backButtonClicked()
    {
        Instantiate (Resources.Load ("Menus/MapSelectionMenu"));
        Destroy (transform.root.gameObject);
    }

    public void countryFlagButtonClicked(GameObject countryFlag)
    {
    }
}
