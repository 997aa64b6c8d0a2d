/*
 * Shows the player's stats. Start fills the labels from ControllerScript and GameConstants and
 * computes the win percentage. Update then grows the slider from 0 by 0.005 per frame until it
 * reaches winPercentage / 100, playing a sound on each step if sound is on. After that it removes
 * the AudioSource.
 */
using UnityEngine;

public class PlayerAchievementsMenu : MonoBehaviour
{
    
    public UILabel totalMatchesWonLabel;
    public UILabel totalMatchesPlayedLabel;
    public UILabel winRateLabel;
    public UILabel challengesLabel;
    public UILabel totalGoalsLabel;
    public UILabel totalPassLabel;
    public UILabel percentageSliderLabel;
    
    public UISlider progressSlider;
    public AudioClip progressIncreaseSound;
    private float winPercentage;
    private bool isSoundEnabled;
    
    // Use this for initialization
    void Start()
    {

        isSoundEnabled = ControllerScript.isSoundOn();
        
        progressSlider.value = 0;
        winRateLabel.text = percentageSliderLabel.text = "0%";
        
        float totalMatchesWon = ControllerScript.totalNumberOfMatchesWon();
        
        float totalMatchesPlayed = ControllerScript.totalNumberOfMatchesPlayed();
        
        // Avoids dividing by zero; with no matches played, both counts and the rate show 0.
        if (totalMatchesPlayed <= 0)
        {
            winPercentage = 0;
            totalMatchesWonLabel.text = "" + 0;
            totalMatchesPlayedLabel.text = "" + 0;
            winRateLabel.text = winPercentage + "%";
        }
        else
        {
            // Float division keeps the fraction: 7 wins out of 20 matches gives 35.
            winPercentage = totalMatchesWon / totalMatchesPlayed * 100;
            totalMatchesWonLabel.text = "" + totalMatchesWon;
            totalMatchesPlayedLabel.text = "" + totalMatchesPlayed;
        }
        
        
        
        challengesLabel.text = GameConstants.getTotalWinsChallenges() + "/" + GameConstants.getTotalPlayedChallenges();
        
        totalGoalsLabel.text = "" + GameConstants.totalNumberOfGoals();
        
        totalPassLabel.text = "" + GameConstants.totalNumberOfPasses();
        
    }

    // Update is called once per frame
    void Update()
    {
        // A 35% rate becomes a target of 0.35, reached after 70 frames. Both labels show the
        // truncated whole percent.
        if (progressSlider.value < (winPercentage / 100))
        {
            
            if (isSoundEnabled)
            {
                GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
            }
            progressSlider.value = progressSlider.value + 0.005f;
            percentageSliderLabel.text = "" + ((int)(progressSlider.value * 100)) + "%";
            winRateLabel.text = "" + ((int)(progressSlider.value * 100)) + "%";
        }
        else
        {
            if (GetComponent<AudioSource>() != null)
            {
                // Once the target is reached the AudioSource is destroyed. GetComponent then
                // returns null, so later frames skip this branch.
                Destroy(gameObject.GetComponent<AudioSource>());
            }
          

        }
        
        
        
    }
    
    
    /// <summary>
    /// Sets the state back to MAIN_MENU before rebuilding the main menu and destroying this one.
    /// </summary>
    public void backButtonClicked()
    {
        
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }
    
    public void progressBarHelpButton()
    {
        // Sets the static dialog text and close button before the AlertDialog prefab is
        // instantiated.
        AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
        AlertDialogManager.enableCloseButton = true;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
        
    }
}
