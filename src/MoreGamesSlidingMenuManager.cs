/*
 * Toggles a slide-out panel. Opening sets Time.timeScale to 0, shows a transparent backdrop,
 * rotates the knob arrow and slides the panel in. Its tweens ignore the timescale so they still
 * play while paused. When the slide finishes, the Facebook and rate buttons scale in. Closing
 * reverses all of this and restores timeScale to 1. In the Football_Match scene the mobile
 * joystick is hidden while the panel is open and shown again on close or destroy.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour
{
    public UISprite knobArrowSprite;
    public GameObject slidingBackground;
    public GameObject transparentBackgroudImage;
    public GameObject facebookButton;
    public GameObject rateUsButton;
    private bool isMenuOpen;
    private GameObject joystick;


    void Awake()
    {
        Debug.Log("--->>> " + Application.loadedLevelName);
        // The joystick is only looked up in Football_Match, and every joystick access checks the
        // same scene name.
        if (Application.loadedLevelName.Equals("Football_Match"))
        {
            joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
        }
        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        // Starts closed: the panel moves to its hidden position and timeScale is reset to 1.
        closeSlidingMenu(true);
    }

    // Use this for initialization
    void Start()
    {

    }

    public void knobArrowButtonClicked()
    {
        if (isMenuOpen)
        {
            closeSlidingMenu(true);
        }
        else
        {
            openSlidingMenu(true);
        }
    }

    public void facebookButtonClicked()
    {
    }

    public void rateusButtonClicked()
    {
        ControllerScript.userHasRatedApp();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.basketball.league");
    }

    private void openSlidingMenu(bool animated)
    {
        // The pause is why every tween here passes ignoretimescale; without it they would freeze
        // at timeScale 0.
        Time.timeScale = 0;
        isMenuOpen = true;
        transparentBackgroudImage.SetActive(true);

        float time = 0.7f;
        if (!animated)
        {
            time = 0;
        }

        iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 180, "Time", 1, "isLocal", true, "ignoretimescale", true));
        // Local x 28.18 is the open position and -334.9 the closed one. oncomplete calls
        // displayOtherButtons on this object once the slide ends.
        iTween.MoveTo(slidingBackground, iTween.Hash("x", 28.18f, "y", 0, "z", 0, "Time", time, "isLocal", true, "EaseType", "easeOutBounce", "oncomplete", "displayOtherButtons", "oncompletetarget", this.gameObject, "ignoretimescale", true));
        if (Application.loadedLevelName.Equals("Football_Match"))
        {
            joystick.SetActive(false);
        }
    }

    private void closeSlidingMenu(bool animated)
    {

        Time.timeScale = 1;
        isMenuOpen = false;
        transparentBackgroudImage.SetActive(false);
     
        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        float time = 0.7f;
        if (!animated)
        {
            time = 0;
        }

        iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "isLocal", true, "ignoretimescale", true));
        iTween.MoveTo(slidingBackground, iTween.Hash("x", -334.9f, "y", 0, "z", 0, "Time", time, "isLocal", true, "EaseType", "easeOutBounce", "ignoretimescale", true));
        if (Application.loadedLevelName.Equals("Football_Match"))
        {
            joystick.SetActive(true);
        }
    }

    /// <summary>
    /// ScaleFrom with zero makes each button grow from nothing to its current scale.
    /// </summary>
    private void displayOtherButtons()
    {

        facebookButton.SetActive(true);

        rateUsButton.SetActive(true);

        iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));

        iTween.ScaleFrom(rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
    }

    /// <summary>
    /// Shows the joystick again so it is not left hidden if the panel is destroyed while open.
    /// </summary>
    void OnDestroy()
    {
        if (Application.loadedLevelName.Equals("Football_Match"))
        {
            joystick.SetActive(true);
        }

    }

}
