/*
 * Instantiates one final-dialog prefab on start, picked by MenuManager's static state, with the
 * league dialog used for any state other than sudden death or world cup; back loads the main menu
 * scene through ControllerScript.
 */
using UnityEngine;

public class PlayerCelebrationMenuListener : MonoBehaviour {

    // Use this for initialization
    void Start () 
	{
		if (MenuManager.state == MenuManager.MenuState.SUDDEN_DEATH_MENU)
		{
			Instantiate (Resources.Load ("SubMenus/koFinalDialog"));
		}
		else if(MenuManager.state == MenuManager.MenuState.WORLDCUP_MENU)
		{
			Instantiate (Resources.Load ("SubMenus/wcFinalDialog"));
		}
		else
		{
			Instantiate (Resources.Load ("SubMenus/leaguaeFinalDialog"));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    public void backButtonClicked()
    {
        ControllerScript.LoadMainMenuScene();

    }

}
