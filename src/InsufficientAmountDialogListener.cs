/*
 * Start fills the labels from static values that the opener sets first. Confirming calls any
 * subscribed handlers, then destroys the dialog's root object.
 */
using UnityEngine;

/// <summary>
/// Tells the player how many coins are missing, GameConstants.neededCoins.
/// </summary>
public class InsufficientAmountDialogListener : MonoBehaviour
{
    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText;

    public UILabel descriptionLabel;
    public UILabel neededCoinsLabel;

    void Start()
    {
        descriptionLabel.text = descriptionText;
        neededCoinsLabel.text = "" + GameConstants.neededCoins;
    }

    public void confirmButtonClicked()
    {
        // Raising an event with no subscribers would throw, so this check guards the call.
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }
}
