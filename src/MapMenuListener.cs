using UnityEngine;

/// <summary>
/// Map of levels (Menus/MapMenu). A level button, named by its level number, opens the versus menu
/// for that level, or the alert dialog while the level is locked.
/// </summary>
public class MapMenuListener : MonoBehaviour
{
    public void levelButtonClicked(GameObject button)
    {
        int level = int.Parse(button.name);
        if (EpisodeMenuSelection.IsLevelLocked(level))
        {
            AlertDialogManager.descriptionText = "Complete the previous level first";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
        else
        {
            GameConstants.MapLevelNo = level;
            Instantiate(Resources.Load("SubMenus/VersusMenu"));
            Destroy(transform.root.gameObject);
        }
    }

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/EpisodeMenu"));
        Destroy(transform.root.gameObject);
    }
}
