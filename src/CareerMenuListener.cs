/*
 * Runs the career menu. On start it loads saved progress for the knockout, world cup and league
 * modes. It shows that progress as slider fractions and "played/total" labels, and shows or hides
 * each mode's widget by its unlock flag. Each mode button opens that mode's menu if it is
 * unlocked. Otherwise it subscribes a private handler to the static confirm event of an entry-fee
 * dialog and opens the dialog. The handler either pays the fee and opens the mode or reports the
 * shortfall, and it unsubscribes itself in both cases. Screens are swapped by instantiating the
 * next menu prefab and destroying this menu's root object.
 */
using UnityEngine;

public class CareerMenuListener : MonoBehaviour {

	/// <summary>
	/// Slider values run from 0 to 1. Start fills them with matches played divided by each mode's
	/// fixed total.
	/// </summary>
	public UISlider KOMatchProgress;
	public UISlider wcMatchprogress;
	public UISlider wcLeaguaeProgress;
	public UILabel totalKOteamsLabel;
	public UILabel totalLeaguaeteamsLabel;
	public UILabel wcTotalMatchesPlayedLabel;
	/// <summary>
	/// Each widget is shown only when its mode's unlock flag equals 1.
	/// </summary>
	public GameObject KoProgressWidget;
	public GameObject WcProgressWidget;
	public GameObject LeaguaeProgressWidget;

	void Start () {
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		// Values are read only after this mode's load call. The match number counts from 1, so one
		// is subtracted to get matches played: number 3 gives 2 played, a slider value of 2/8 =
		// 0.25 and the label "2/8".
		GameConstants.LoadSuddenDeathTournament ();
		KOMatchProgress.value = (GameConstants.suddenDeathMatchNumber - 1)/8f;
		print ("KOMatchProgress.value: "+ KOMatchProgress.value);
		totalKOteamsLabel.text = string.Empty + (GameConstants.suddenDeathMatchNumber- 1)+"/8";
		
		GameConstants.wcLoadtournamentStaticVariablesValue();
		// World cup progress adds group and knockout matches over a total of 5. For 3 and 1 the
		// slider is 0.8, and "f0" formats the float as "4" with no decimals, giving "4/5".
		float wcMatchesPlayed = GameConstants.wcMatchNumber + GameConstants.wcknockoutMatch;
		wcMatchprogress.value = wcMatchesPlayed/5f;
		wcTotalMatchesPlayedLabel.text = wcMatchesPlayed.ToString("f0")+"/5";


		GameConstants.LoadleaguaeStaticVariablesValue ();
		// League uses the same minus-one rule over 9 matches: number 5 gives 4/9, about 0.44, and
		// "4/9".
		wcLeaguaeProgress.value = (GameConstants.leaguaeMatchNumber - 1)/9f;
		totalLeaguaeteamsLabel.text = string.Empty + (GameConstants.leaguaeMatchNumber- 1)+"/9";

		// Unlock flags are ints, and only the value 1 counts as unlocked; any other value hides
		// the widget.
		if (GameConstants.isKO_Unlocked () == 1) {
			KoProgressWidget.SetActive (true);
		} else {
			KoProgressWidget.SetActive (false);
		}

		if (GameConstants.isWC_Unlocked () == 1) {
			WcProgressWidget.SetActive (true);
		} else {
			WcProgressWidget.SetActive (false);
		}

		if (GameConstants.isLeaguae_Unlocked () == 1) {
			LeaguaeProgressWidget.SetActive (true);
		} else {
			LeaguaeProgressWidget.SetActive (false);
		}
	}
	
	void Update () {
	
	}

	public void KnockOutButtonClicked(){
		if (GameConstants.isKO_Unlocked () == 1) {
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
			Destroy(transform.root.gameObject);
		} else {
			// The event is static, so this handler stays subscribed after the screen is gone until
			// it removes itself. The dialog's static text fields are filled before its prefab is
			// created.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = string.Empty + GameConstants.suddenDeathTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = string.Empty+ GameConstants.coinsToWinSuddenDeathTournament;
			MatchFeeDialogListener.rewardValue = "x    "+  GameConstants.totalCoinEarnKOMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
		}
	}

	/// <summary>
	/// Runs when the entry-fee dialog is confirmed. With enough coins it deducts the fee, refreshes
	/// the header object tagged "Header", stores the unlock and opens the knockout menu. Otherwise
	/// it stores the shortfall and opens the insufficient-coins dialog; for example, a fee of 500
	/// with 320 coins gives 180.
	/// </summary>
	private void KOUnlockMethodCalled(){
		if (GameConstants.getCoins () >= GameConstants.suddenDeathTournamentEntryFees) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.suddenDeathTournamentEntryFees);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			GameConstants.koUnlock (1);
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
			// Destroy takes effect at the end of the frame, so the unsubscribe below still runs.
			Destroy (transform.root.gameObject);
			// A new delegate for the same method and target matches the one that was added.
			// Without this removal, the next += would add a second copy and one confirm would pay
			// twice.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);
		} else {
			GameConstants.neededCoins = GameConstants.suddenDeathTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
			// The handler is removed on failure too, so a later click subscribes it once more
			// instead of stacking copies.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);
		}


	}

	/// <summary>
	/// Follows the same flow as the knockout button, and also sets the menu state to the world cup
	/// menu.
	/// </summary>
	public void ChampionShipButtonClicked(){
		if (GameConstants.isWC_Unlocked () == 1) {
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate (Resources.Load ("Menus/wcGroupStage"));
			Destroy(transform.root.gameObject);
		} else {
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = string.Empty + GameConstants.wcTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = string.Empty+ GameConstants.coinsToWinCup;
			MatchFeeDialogListener.rewardValue = "x    "+  GameConstants.totalCoinEarnWCMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
		}

	}

	/// <summary>
	/// Same steps as KOUnlockMethodCalled, using the world cup fee, unlock flag and group-stage
	/// menu.
	/// </summary>
	private void wcUnlockMethodCalled(){
		if (GameConstants.getCoins () >= GameConstants.wcTournamentEntryFees) {
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.wcTournamentEntryFees);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			GameConstants.wcUnlock (1);
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate (Resources.Load ("Menus/wcGroupStage"));
			Destroy(transform.root.gameObject);
			 
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
		} else {
			GameConstants.neededCoins = GameConstants.wcTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
		}


	}
	/// <summary>
	/// Same steps as KOUnlockMethodCalled, using the league fee, unlock flag and levels menu.
	/// </summary>
	private void LeaguaeUnlockMethodCalled(){
		if(GameConstants.getCoins() >= GameConstants.leaguaeEntryFees)
		{
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.leaguaeEntryFees);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.leaguaeUnlock(1);
			GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
			Instantiate(Resources.Load ("Menus/LeaguaeLevelsMenu"));
			Destroy (transform.root.gameObject);
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(LeaguaeUnlockMethodCalled);
		}
		else
		{
			GameConstants.neededCoins = GameConstants.leaguaeEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(LeaguaeUnlockMethodCalled);
		}
	}
	
	public void LeaguaeButtonClicked(){
		if (GameConstants.isLeaguae_Unlocked () == 1) {
			GameModeManager.mode = GameModeManager.GameMode.LEAGUE;
			Instantiate (Resources.Load ("Menus/LeaguaeLevelsMenu"));
			Destroy (transform.root.gameObject);
		} else {
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent(LeaguaeUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = string.Empty + GameConstants.leaguaeEntryFees;
			MatchFeeDialogListener.winningPrizeValue = string.Empty+ GameConstants.coinsToWinLeaguae;
			// Unlike the other two modes, the reward text here is a fixed string, not a
			// GameConstants value.
			MatchFeeDialogListener.rewardValue = "100";
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/EntryFeeDialog"));
		}

	}

	/// <summary>
	/// Returns to the main menu with the same create-then-destroy swap.
	/// </summary>
	public void BackButtonClicked(){
		Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (transform.root.gameObject);
	}
}
