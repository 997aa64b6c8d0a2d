using UnityEngine;

/// <summary>
/// Entry fee dialog: shows the fee, the prize and the reward that the opening menu set, and tells
/// that menu when the player confirms.
/// </summary>
public class MatchFeeDialogListener : MonoBehaviour
{
    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText;
    public static string winningPrizeValue;
    public static string rewardValue;
    public static bool enableCloseButton;

    public UILabel descriptionLabel;
    public UILabel winningPrizeLabel;
    public UILabel rewardLabel;
    public GameObject closeButton;

    void Start()
    {
        descriptionLabel.text = descriptionText;
        winningPrizeLabel.text = winningPrizeValue;
        rewardLabel.text = rewardValue;
        closeButton.SetActive(enableCloseButton);
    }

    public void confirmButtonClicked()
    {
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// The menus subscribe each time they open this dialog and unsubscribe only on confirm, so
    /// closing drops the handlers; otherwise a later confirm would charge the fee twice.
    /// </summary>
    public void closeButtonClicked()
    {
        AlertDialogConfirmButtonClicked = null;
        Destroy(transform.root.gameObject);
    }
}
