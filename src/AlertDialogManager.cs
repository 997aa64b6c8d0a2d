using UnityEngine;

/// <summary>
/// A message dialog; its close button and coin widget are shown by the flags its opener set.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText;
    public static bool enableCloseButton;
    public static bool shouldShowCoinWidget;

    public UILabel descriptionLabel;
    public GameObject closeButton;
    public GameObject coinWidget;

    void Start()
    {
        descriptionLabel.text = descriptionText;
        closeButton.SetActive(enableCloseButton);
        coinWidget.SetActive(shouldShowCoinWidget);
    }

    public void confirmButtonClicked()
    {
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    public void closeButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }
}
