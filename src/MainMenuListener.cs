/*
 * Runs the main menu. Start applies the saved uniform texture to the player material and resets
 * the static menu and mode state. It also loads the selected team, tells the AdController whether
 * this is the first menu shown or a return to it, and hides a few container children. Every frame,
 * LateUpdate compares the current time with the last saved daily-challenge time. It then either
 * unlocks the daily challenge button or greys it out and shows a countdown. Most button handlers
 * set static fields such as GameModeManager.mode first, then instantiate the next menu prefab from
 * Resources, then destroy this menu's root object. The entry-fee handlers subscribe to a static
 * dialog event and unsubscribe once the player confirms.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class MainMenuListener : MonoBehaviour
{
	public UILabel coinsLabel;
	public UILabel playerName;
	public UILabel remainingTime;
	public UISprite flag;
	public GameObject dailyChallengeButton;

	public GameObject removeAdsButton;


	public Material playerMat;
	public Material opponentMat;

	private bool challengeAccepted;
	
	private string stringDate;
	private string stringNextDate;

	/// <summary>
	/// nextDate is the countdown target. oldDate is the time the daily challenge was last accepted.
	/// newDate is refreshed every LateUpdate and is the value dailyChallenge saves.
	/// </summary>
	private DateTime nextDate;
	private DateTime oldDate;
	private DateTime newDate;
	
	/// <summary>
	/// Uniform index that forms the resource path "Uniforms/Uniform_" + colorType. Start reads it
	/// from GameConstants.
	/// </summary>
	int colorType;

	public MainMenuListener ()
	{
	}

	void changePlayerTexture ()
	{
		// For colorType 3 this loads "Uniforms/Uniform_3", instantiates a copy and assigns it to
		// the shared player material. The 'as' cast yields null if the loaded asset is not a
		// Texture2D. The number is then written back through setUniformNumber.
		playerMat.mainTexture= Instantiate(Resources.Load("Uniforms/Uniform_"+colorType))as Texture2D;
		GameConstants.setUniformNumber(colorType);
	}
	
	void Start ()
	{
		// Must come before changePlayerTexture, which builds its resource path from colorType.
		colorType=GameConstants.getUniformNumber();
		
		changePlayerTexture();
		
		if (AdConstants.shoudDisplayAds ()) {
		}
		
		// The button starts disabled; the first LateUpdate then enables it or keeps it locked.
		dailyChallengeButton.GetComponent<BoxCollider> ().enabled = false;
		
		// Loads the saved dates here because Start runs before the first LateUpdate, which reads
		// oldDate and nextDate.
		dayCheck ();

		
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameModeManager.mode = GameModeManager.GameMode.NONE;

		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		GameConstants.loadMySelectedTeam();
		GameObject uiController = GameObject.FindGameObjectWithTag ("UI");
		if (uiController != null) {
			// Only the first main-menu visit reports OnBecomeActive. The flag is cleared first, so
			// every later visit reports OnMainMenu instead.
			if (AdConstants.isfirstTime) {
				AdConstants.isfirstTime = false;
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				uiController.GetComponent<AdController> ().ChangeState ();

			} else {

				AdConstants.currentState = AdConstants.States.OnMainMenu;
				uiController.GetComponent<AdController> ().ChangeState ();
			}

		}
		SoundEffectManager.instance.playMenuBackgroundSound ();

		// Guarded because the CoreLevels singleton may not exist when the menu opens.
		if (CoreLevels.instance != null) {
			CoreLevels.instance.resetValues ();
		}
		SetMyButtonss ();

	
	}


	/// <summary>
	/// Reads PlayDate, falling back to a fixed default string. Reads NextDate, falling back to
	/// PlayDate plus one day formatted with ToString. Both strings are parsed with the current
	/// culture, the same culture Convert.ToString uses when dailyChallenge saves PlayDate.
	/// </summary>
	public void dayCheck ()
	{
		stringDate = PlayerPrefs.GetString ("PlayDate", "07/02/2017 15:42:32");
		
		stringNextDate = PlayerPrefs.GetString ("NextDate", DateTime.Parse (stringDate).AddDays (1).ToString ());
		
		nextDate = DateTime.Parse (stringNextDate);
		oldDate = DateTime.Parse (stringDate);
	}

	public void LateUpdate ()
	{
		newDate = System.DateTime.Now;
		
		// TimeSpan.Days counts whole days and truncates. After 23h59m it is 0, so the challenge
		// stays locked; after 24h it is 1 and the challenge unlocks.
		if (newDate.Subtract(oldDate).Days >= 1)
		{
			dailyChallengeButton.GetComponent<BoxCollider> ().enabled = true;
			dailyChallengeButton.GetComponent<UIButton> ().defaultColor = Color.white;
			remainingTime.text="new challenge available";
			
		} 
		else
		{
			// The countdown runs to nextDate, not to oldDate plus one day. Hours is only the 0–23
			// hour part of the span.
			TimeSpan difference = nextDate.Subtract(System.DateTime.Now);
			
			dailyChallengeButton.GetComponent<BoxCollider> ().enabled = false;
			dailyChallengeButton.GetComponent<UIButton> ().defaultColor = Color.grey;
			// "f0" on an int adds no zero padding, so 3 hours, 5 minutes and 9 seconds shows as
			// "Time Left: 3:5:9".
			remainingTime.text = "Time Left: " + difference.Hours.ToString ("f0") + ":" + difference.Minutes.ToString ("f0") + ":" + difference.Seconds.ToString ("f0");
		}
	}
	
	public void youtubeChannelButtonClicked ()
	{
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
	
	/// <summary>
	/// isKO_Unlocked returning 1 means the knockout mode was already paid for, so the tournament
	/// opens directly. Otherwise the player is shown the entry-fee dialog.
	/// </summary>
	public void KnockOutButtonClicked ()
	{
		if (GameConstants.isKO_Unlocked () == 1) {
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
			Destroy (transform.root.gameObject);
		} else {
			// The static dialog fields and the confirm handler are set before the EntryFeeDialog
			// prefab is instantiated.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent (KOUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = "" + GameConstants.suddenDeathTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = "" + GameConstants.coinsToWinSuddenDeathTournament;
			MatchFeeDialogListener.rewardValue = "x    " + GameConstants.totalCoinEarnKOMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
		}
	}


	public void LeagueButtonClicked ()
	{
		// Each click marks the league unlocked before the league menu loads; no coins are checked.
		GameConstants.leaguaeUnlock (1);
		GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
		Instantiate (Resources.Load ("Menus/LeaguaeLevelsMenu"));
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Runs when the entry-fee dialog is confirmed. With enough coins it deducts the fee, refreshes
	/// the header coin display, unlocks knockout and opens the tournament. Otherwise it records the
	/// shortfall: a fee of 500 with 320 coins gives neededCoins 180, and the insufficient-coins
	/// dialog is shown. Either branch unsubscribes.
	/// </summary>
	private void KOUnlockMethodCalled ()
	{
		if (GameConstants.getCoins () >= GameConstants.suddenDeathTournamentEntryFees) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.suddenDeathTournamentEntryFees);
			// FindGameObjectWithTag returns null when no object is tagged Header, so this line
			// throws unless a header exists.
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins (); 
			GameConstants.koUnlock (1);
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
			Destroy (transform.root.gameObject);
			// Destroy is deferred to the end of the frame, so this unsubscribe still runs.
			// Removing with a new delegate instance works because delegates compare equal by
			// target and method.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent (KOUnlockMethodCalled);
		} else {
			GameConstants.neededCoins = GameConstants.suddenDeathTournamentEntryFees - GameConstants.getCoins ();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent (KOUnlockMethodCalled);
		}
	}
	
	
	public void exitButton ()
	{
		Application.Quit ();
	}
	
	/// <summary>
	/// Erases every saved PlayerPrefs key, including PlayDate and coins, without reloading
	/// anything.
	/// </summary>
	public void ClearAllPlayerPreference ()
	{
		PlayerPrefs.DeleteAll();
    }
	
	public void AdsCoins ()
	{
		// Adds a flat 500 coins to the stored balance.
		GameConstants.updateCoins (GameConstants.getCoins () + 500);
	}

	public void storeButtonClicked ()
	{
		
		// The store is only created when no object tagged StoreMenu exists, so repeated clicks do
		// not stack copies.
		if (GameObject.FindGameObjectWithTag ("StoreMenu") == null) {
			StoreMenuListener.state = StoreMenuListener.StoreMenuState.SELF_BUY;
			Instantiate (Resources.Load ("Menus/StoreMenu"));
		}
		
		
	}
	
	public void careerButtonClicked ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		Instantiate (Resources.Load ("Menus/CareerMenu"));
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Opens the line-up menu on top of this menu without destroying it.
	/// </summary>
	public void EditPlayerButtonClicked ()
	{
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		GameConstants.managerAdvice = "you can substitute your players to make stronger line up";
		Instantiate (Resources.Load ("Menus/PlayerLineUpMenu"));
	}
	
	/// <summary>
	/// Unlike quickButtonClicked, this also clears the tournament flag and sets the menu state to
	/// FIGHT_MENU.
	/// </summary>
	public void quickStartButtonClicked ()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		ControllerScript.isTorunament = false;
		MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
		Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		Destroy (transform.root.gameObject);
	}


	
	
	
	/// <summary>
	/// Saves newDate (the time from the last LateUpdate) as PlayDate. The next dayCheck parses it,
	/// so the button relocks until a whole day has passed. The player only reaches this when
	/// LateUpdate has enabled the button's collider.
	/// </summary>
	public void dailyChallenge ()
	{
		challengeAccepted = true;
		
		if (challengeAccepted) {
			PlayerPrefs.SetString ("PlayDate", Convert.ToString (newDate));
			remainingTime.text = "Challenge Accepted...";
		}
		
		ControllerScript.isTorunament = false;
		MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
		
		GameModeManager.mode = GameModeManager.GameMode.DAILY_CHALLENGE;
		Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		Destroy (transform.root.gameObject);
	}
	
	public void quickButtonClicked ()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		Destroy (transform.root.gameObject);
	}
	
	public void mapButtonClicked ()
	{
		GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
		Instantiate (Resources.Load ("Menus/WorldMapMenu"));
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Sets the map statics before asking ControllerScript to load the level-menu scene.
	/// </summary>
	private void loadMapScene ()
	{
		ControllerScript.isTorunament = false;
		MenuManager.state = MenuManager.MenuState.MAP_MENU;
		GameModeManager.mode = GameModeManager.GameMode.MAP;
		
		ControllerScript.LoadLevelMenuScene ();
		Destroy (transform.root.gameObject);
	}

	public void tutorialButtonClicked ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		
		// With no team name saved, the player is sent to customization first. Otherwise the
		// training scene loads directly.
		if (ControllerScript.team1Name == string.Empty) {
			Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
			Destroy (transform.root.gameObject);
		} else {
			ControllerScript.LoadTrainingScene ();
		}
	}
	
	

	public void settingsButtonClicked ()
	{
        Debug.Log("Setting==Enene");
        Debug.Log(this.gameObject.name);
		Instantiate (Resources.Load ("SubMenus/SettingsMenu"));
	}
	
	public void PlayerGymButtonClicked ()
	{
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		Instantiate (Resources.Load ("Menus/PlayerGymMenu"));
		Destroy (transform.root.gameObject);
	}

	public void moreGamesButtonClicked()
	{
        Debug.Log("moreGamesButtonClicked");
		GameObject ui = GameObject.FindGameObjectWithTag ("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdController> ().ChangeState ();
		}
	}
	
	/// <summary>
	/// Wipes all PlayerPrefs, then reloads the main menu scene so it starts from default values.
	/// </summary>
	public void ResetEverything ()
	{
		PlayerPrefs.DeleteAll ();
		ControllerScript.LoadMainMenuScene ();
	}
	
	public void RateUsButtonClicked ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}

	public void MoreGamesButtonClicked ()
	{
        Debug.Log("MOReGame==Enene");
		GameObject ui = GameObject.FindGameObjectWithTag ("UI");
		if (ui != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdController> ().ChangeState ();
		}
	}
	
	public void FacebookButtonClicked ()
	{
		OpenFacebookPage ();
	}
	
	public void LeaderboardButtonClicked ()
	{
	}

	public void playerProgressButtonClicked ()
	{
		Instantiate (Resources.Load ("Menus/PlayerAchievementsMenu"));
		Destroy (transform.root.gameObject);
	}


	/// <summary>
	/// Uses JNI through the current Unity activity to get its PackageManager. It lists installed
	/// packages with flags 0 and scans them in order for an exact package-name match. It returns
	/// false if none match.
	/// </summary>
	private static bool checkPackageAppIsPresent (string package)
	{
		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject pm = curActivity.Call<AndroidJavaObject> ("getPackageManager");
		AndroidJavaObject appList = pm.Call<AndroidJavaObject> ("getInstalledPackages", 0);
		int num = appList.Call<int> ("size");
		for (int i = 0; i < num; i++) {
			AndroidJavaObject app = appList.Call<AndroidJavaObject> ("get", i);
			string label = app.Get<string> ("packageName");
			if (label.CompareTo (package) == 0) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Opens the Facebook app profile link when the Facebook package is installed, and the web page
	/// otherwise.
	/// </summary>
	public static void OpenFacebookPage ()
	{
		if (checkPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL ("fb://profile/000000000000000");
		} else {
			Application.OpenURL ("http://facebook.com/examplestudio");
		}
	}
	

	

	

	public void languageButtonClicked ()
	{
		Instantiate (Resources.Load ("Menus/LanguageSettings"));
		Destroy (transform.root.gameObject);
	}
	
	public void OpenPlayerAchievementMenu ()
	{
		Instantiate (Resources.Load ("Menus/PlayerAchievementsMenu"));
		MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Same flow as KnockOutButtonClicked, but for the world cup: unlocked goes straight to the
	/// group stage, and locked shows the entry-fee dialog with the world cup values.
	/// </summary>
	public void ChampionShipButtonClicked ()
	{
		if (GameConstants.isWC_Unlocked () == 1) {
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate (Resources.Load ("Menus/wcGroupStage"));
			Destroy (transform.root.gameObject);
		} else {
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent (wcUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = "" + GameConstants.wcTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = "" + GameConstants.coinsToWinCup;
			MatchFeeDialogListener.rewardValue = "x    " + GameConstants.totalCoinEarnWCMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
		}
				


	}
	
	/// <summary>
	/// World cup counterpart of KOUnlockMethodCalled. It charges wcTournamentEntryFees or records
	/// the shortfall in neededCoins, then unsubscribes in both branches.
	/// </summary>
	private void wcUnlockMethodCalled ()
	{
		if (GameConstants.getCoins () >= GameConstants.wcTournamentEntryFees) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.wcTournamentEntryFees);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins (); 
			GameConstants.wcUnlock (1);
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate (Resources.Load ("Menus/wcGroupStage"));
			Destroy (transform.root.gameObject);
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent (wcUnlockMethodCalled);
		} else {
			GameConstants.neededCoins = GameConstants.wcTournamentEntryFees - GameConstants.getCoins ();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent (wcUnlockMethodCalled);
		}
	}

	public void disableAdsButton ()
	{
    }

    public void openThisGame ()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }

    /// <summary>
    /// Find paths are relative to this object's parent. Find returns null for a missing path, so
    /// any renamed child makes this throw during Start.
    /// </summary>
    public void SetMyButtonss ()
    {
        transform.parent.Find("Camera/Container/Rate Us").gameObject.SetActive(false);
        transform.parent.Find("Camera/Container/Achievements").gameObject.SetActive(false);
        transform.parent.Find("Camera/Container/Texture").gameObject.SetActive(false);
        transform.parent.Find("Camera/Container/Texture (1)").gameObject.SetActive(false);
      
    }
}
