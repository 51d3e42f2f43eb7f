using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The alert dialog (SubMenus/AlertDialog). Callers set the static fields and subscribe to
/// AlertDialogConfirmButtonClicked before they instantiate it. Confirm runs the subscribers once;
/// both buttons drop them and close the dialog.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
    public static string descriptionText;
    public static bool enableCloseButton;
    public static bool shouldShowCoinWidget;
    public static event System.Action AlertDialogConfirmButtonClicked;

    public Text description;
    public GameObject closeButton;
    public GameObject coinWidget;

    void Start()
    {
        description.text = descriptionText;
        closeButton.SetActive(enableCloseButton);
        coinWidget.SetActive(shouldShowCoinWidget);
    }

    public void confirmButtonClicked()
    {
        System.Action confirmed = AlertDialogConfirmButtonClicked;
        AlertDialogConfirmButtonClicked = null;
        if (confirmed != null)
        {
            confirmed();
        }
        Destroy(transform.root.gameObject);
    }

    public void closeButtonClicked()
    {
        AlertDialogConfirmButtonClicked = null;
        Destroy(transform.root.gameObject);
    }
}
