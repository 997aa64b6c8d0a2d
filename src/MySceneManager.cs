/*
 * In TeamSelectionScene, Awake creates the TournamentMenu prefab when the static isTorunament flag
 * is set, and TeamSelectMenu otherwise; no other scene gets a menu from it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MySceneManager : MonoBehaviour
{
    void Awake()
    {
        if (Application.loadedLevelName == "TeamSelectionScene")
        {
            if (ControllerScript.isTorunament)
            {
                Instantiate(Resources.Load("Menus/TournamentMenu"));

            }
            else
            {
                Instantiate(Resources.Load("Menus/TeamSelectMenu"));
            }
        }

    }

    // Use this for initialization
    void Start()
    {
        if (ControllerScript.isTorunament)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
