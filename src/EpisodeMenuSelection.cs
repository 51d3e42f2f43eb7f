/*
 * Runs the belt (episode) selection menu. Awake copies both current player numbers into the static
 * fields of PlayerPrefsMapProgressManager and publishes the instance in share. Start always
 * unlocks episode 1 for this player pair, removes the lock overlay of each unlocked episode and
 * shows the belt sprite of the highest unlocked one. Each belt button rebuilds the same unlock key
 * from both player numbers and its episode index. If that key is unlocked, it sets the AI
 * difficulty and episode number, opens the map menu and destroys this menu. Otherwise it shows an
 * alert dialog. The keys depend on the player numbers set in Awake, so Awake must run before Start
 * or any button.
 */
using UnityEngine;

public class EpisodeMenuSelection : MonoBehaviour
{
    /// <summary>
    /// Lock overlays indexed by episode minus one: locks[i] pairs with key suffix i + 1 and with
    /// belts[i]. Start reads belts[i] for every unlocked i below locks.Length, so belts needs at
    /// least as many entries as locks.
    /// </summary>
    public GameObject[] locks;
    public UnityEngine.UI.Image[] belts;
    public UnityEngine.UI.Image BeltHolding;
    /// <summary>
    /// Holds the instance whose Awake ran last, so other code can reach this menu without a
    /// reference.
    /// </summary>
    public static EpisodeMenuSelection share;
    void Awake()
    {
        share = this;
        // These two numbers become part of every unlock key built in Start and in the belt
        // buttons.
        Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.getCurrentPlayer();
        Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 = GameConstants.getCurrentPlayer2();
    }
    void Start()
    {

        Debug.Log("Pair " + GameConstants.OpponentsPairs[16, 0] + "Pair2  " + GameConstants.OpponentsPairs[16, 1]);
        // The key is the text concatenation "Episode" + PlayerNumber + PlayerNumber2 + episode
        // index. For players 17 and 18 that is "Episode17181". Unlocking episode 1 here means the
        // first belt is always open.
        GameConstants.unlockItem("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "1");

        // The loop runs upward and overwrites BeltHolding on each unlocked entry, so the last hit
        // wins. For example, with episodes 1 to 3 unlocked, locks 0 to 2 are destroyed and
        // BeltHolding ends with belts[2].sprite.
        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + (i + 1)))
            {
                Destroy(locks[i].gameObject);
                BeltHolding.sprite = belts[i].sprite;
            }
        }
    }
    /// <summary>
    /// One shared manager, created when the class is initialised and used by every call to
    /// IsLevelLocked.
    /// </summary>
    static Assets.Plugins.SmartLevelsMap.Scripts.IMapProgressManager _mapProgressManager = new Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager();


    /// <summary>
    /// Level 1 is never locked. Any later level is locked while the level before it has zero stored
    /// stars. For example, number 5 is locked when LoadLevelStarsCount(4) returns 0.
    /// </summary>
    public static bool IsLevelLocked(int number)
    {
        return number > 1 && (_mapProgressManager.LoadLevelStarsCount(number - 1) == 0);
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    /// <summary>
    /// Episode 1 needs no unlock check because Start always unlocks it. Across the buttons the
    /// difficulty runs: 1 VeryEasy, 2 Easy, 3 and 4 Normal, 5 and 6 Hard, 7 to 9 VeryHard. The map
    /// menu prefab held by BackgroundMusicController is preferred, and "Menus/MapMenu" is loaded
    /// from Resources only when that reference is null.
    /// </summary>
    public void WhiteBeltButton()
    {
        UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryEasy;
        GameConstants.EpisodeNumber = 1;
        Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 1;
        if (BackgroundMusicController.instance.MapMenus != null)
        {
            Instantiate(BackgroundMusicController.instance.MapMenus);
        }
        else
        {
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
        // The root is destroyed only after the next menu is instantiated, so the whole episode
        // menu hierarchy is replaced in one step.
        Destroy(transform.root.gameObject);
    }
    /// <summary>
    /// Opens episode 2 only if its key for the current player pair is unlocked. Otherwise it shows
    /// the alert instead of changing screens.
    /// </summary>
    public void YellowBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "2"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Easy;
            GameConstants.EpisodeNumber = 2;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 2;

            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            // The alert's static fields are set before the dialog prefab is instantiated.
            // CurrentBelt gets the requested episode minus one, and MainMenuListener later loads
            // "Belts/" + CurrentBelt as its belt sprite.
            AlertDialogManager.descriptionText = "Complete the Easy Level first";
            GameConstants.CurrentBelt = 1;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
          
        }
    }

    /// <summary>
    /// Episode 3, which uses Normal difficulty. When locked, it sets CurrentBelt to 2 and shows its
    /// own message.
    /// </summary>
    public void OrangeBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "3"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Normal;
            GameConstants.EpisodeNumber = 3;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 3;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Medium Level first";
            GameConstants.CurrentBelt = 2;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    /// <summary>
    /// Episode 4 uses the same Normal difficulty as episode 3. Only the episode number and the key
    /// suffix differ.
    /// </summary>
    public void GreenBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "4"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Normal;
            GameConstants.EpisodeNumber = 4;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 4;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Hard Level first";
            GameConstants.CurrentBelt = 3;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Episode 5, at Hard difficulty. The locked branch sets CurrentBelt to 4 and shows its own
    /// message text.
    /// </summary>
    public void BlueBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "5"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard;
            GameConstants.EpisodeNumber = 5;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 5;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Congratulations! You Have Completed All Modes ";
            GameConstants.CurrentBelt = 4;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Episode 6 shares Hard difficulty with episode 5. When locked, it sets CurrentBelt to 5.
    /// </summary>
    public void PurpleBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "6"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard;
            GameConstants.EpisodeNumber = 6;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 6;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Blue Belt first";
            GameConstants.CurrentBelt = 5;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Episode 7 is the first VeryHard episode. When locked, it sets CurrentBelt to 6.
    /// </summary>
    public void BrownBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "7"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard;
            GameConstants.EpisodeNumber = 7;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 7;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Purple Belt first";
            GameConstants.CurrentBelt = 6;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Episode 8, at VeryHard difficulty. When locked, it sets CurrentBelt to 7.
    /// </summary>
    public void RedBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "8"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard;
            GameConstants.EpisodeNumber = 8;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 8;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Brown Belt first";
            GameConstants.CurrentBelt = 7;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Episode 9, the last key suffix handled here, at VeryHard difficulty. When locked, it sets
    /// CurrentBelt to 8.
    /// </summary>
    public void BlackBeltButton()
    {
        if (GameConstants.isItemUnlocked("Episode" + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber2 + "9"))
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard;
            GameConstants.EpisodeNumber = 9;
            Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode = 9;
            if (BackgroundMusicController.instance.MapMenus != null)
            {
                Instantiate(BackgroundMusicController.instance.MapMenus);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MapMenu"));
            }
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete the Red Belt first";
            GameConstants.CurrentBelt = 8;
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    /// <summary>
    /// Opens the store's developer page in the external browser or store app. The menu stays open.
    /// </summary>
    public void MoreGamesLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    /// <summary>
    /// Sets the menu state to main menu before creating the main menu prefab, then destroys this
    /// menu's root.
    /// </summary>
    public void Back()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);

    }
}
