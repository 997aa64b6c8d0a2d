/*
 * Stores the clicked button's GameObject name, set by the country menu to a team name, as the
 * opponent and loads the match scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour
{

    void Start()
    {

    }

    void OnClick()
    {

        LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
       ControllerScript.LoadGamePlayScene();
    }
}
