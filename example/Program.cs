// The start: does the engine's part for the main menu scene. It builds the objects that the main
// menu looks up, sends the engine's messages, then presses each button named on the command line,
// while the main menu stands, and prints what the scene holds afterwards.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Builds the main menu scene over what the scene already holds, sets the main menu's public
    /// fields, sends Awake and Start to everything in the scene and one LateUpdate to the main
    /// menu, whose object it returns.
    /// </summary>
    public static GameObject StartMainMenu()
    {
        Resources.assets["Uniforms/Uniform_1"] = new Texture2D(1, 1);
        ((GameObject)Resources.Load("Menus/StoreMenu")).tag = "StoreMenu";

        GameObject ui = new GameObject("UI");
        ui.tag = "UI";
        ui.AddComponent<AdController>();

        GameObject header = new GameObject("Header");
        header.tag = "Header";
        HeaderMenuListener headerListener = header.AddComponent<HeaderMenuListener>();
        headerListener.coinsLabel = Child(header, "Coins").AddComponent<UILabel>();
        headerListener.homeButton = Child(header, "Home");

        GameObject sound = new GameObject("SoundEffectManager");
        sound.AddComponent<SoundEffectManager>().menuBackgroundSound = sound.AddComponent<AudioSource>();

        GameObject menu = new GameObject("MainMenu");
        GameObject container = Child(Child(menu, "Camera"), "Container");
        foreach (string name in new[] { "Rate Us", "Achievements", "Texture", "Texture (1)" })
        {
            Child(container, name);
        }
        GameObject panel = Child(menu, "Panel");
        MainMenuListener mainMenu = panel.AddComponent<MainMenuListener>();
        mainMenu.coinsLabel = Child(panel, "Coins").AddComponent<UILabel>();
        mainMenu.playerName = Child(panel, "Player Name").AddComponent<UILabel>();
        mainMenu.remainingTime = Child(panel, "Remaining Time").AddComponent<UILabel>();
        mainMenu.flag = Child(panel, "Flag").AddComponent<UISprite>();
        mainMenu.dailyChallengeButton = Child(panel, "Daily Challenge");
        mainMenu.dailyChallengeButton.AddComponent<BoxCollider>();
        mainMenu.dailyChallengeButton.AddComponent<UIButton>();
        mainMenu.removeAdsButton = Child(panel, "Remove Ads");
        mainMenu.playerMat = new Material();
        mainMenu.opponentMat = new Material();

        GameObject[] scene = UnityEngine.Object.FindObjectsOfType<GameObject>();
        foreach (string message in new[] { "Awake", "Start" })
        {
            foreach (GameObject g in scene)
            {
                g.SendMessage(message);
            }
        }
        panel.SendMessage("LateUpdate");
        return panel;
    }

    static void Main(string[] args)
    {
        Application.LoadLevelAsync("MainMenuScene");
        GameObject panel = StartMainMenu();
        Console.WriteLine("Coins: " + GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
        Console.WriteLine("Daily challenge: " + panel.GetComponent<MainMenuListener>().remainingTime.text);
        Console.WriteLine("Scene: " + Application.loadedLevelName);

        foreach (string button in args)
        {
            if (GameObject.Find("MainMenu") == null)
            {
                Console.WriteLine("The main menu is gone: no more buttons are pressed.");
                break;
            }
            Console.WriteLine("> " + button);
            panel.SendMessage(button);
            string[] roots = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null).Select(g => g.name).ToArray();
            Console.WriteLine("Objects: " + string.Join(", ", roots));
            Console.WriteLine("Scene: " + Application.loadedLevelName);
            Console.WriteLine("Coins: " + GameConstants.getCoins());
            Console.WriteLine("Menu: " + MenuManager.state + ", mode: " + GameModeManager.mode);
        }
    }
}
