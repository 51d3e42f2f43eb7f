/*
 * Runs the main menu screen. Start sets the game mode and menu states, shows the current belt,
 * restarts the background music, moves the ad state on, refreshes the header coins and spawns both
 * current player models idling at their anchors. Each button either replaces this menu with
 * another screen by instantiating it and destroying this root, changes sound, opens an external
 * page or requests a rewarded ad. Escape quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {

	public GameObject Player;
	public GameObject PlayerPostion;
	public GameObject Player2;
	public GameObject Player2Postion;

    public GameObject MusicText;

	 public Toggle musicToggle;
	public Material bg;
	public Material ground;
	public Image belt;

	void Start()
	{
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		UFE.gameMode = GameMode.VersusMode;
		// Character slot 0 takes the temporary player name before any match starts from this menu.
		UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();
		UFE.EnableCanvasScaler();
     
        MusicText.SetActive(false);

		// CurrentBelt is written by the locked branches of the episode menu, and this line loads
		// the sprite named after that number.
		belt.sprite = Resources.Load<Sprite>("Belts/"+GameConstants.CurrentBelt);
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;

        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
        BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip=BackgroundMusicController.instance.BackgroundClip;
        BackgroundMusicController.instance.play();

        if (musicToggle != null)
        {
            // The toggle shows the inverse of the music setting: isOn means music is off.
            // SoundOnOff inverts it back.
            musicToggle.isOn = !UFE.config.music;
        }


        GameObject UI = GameObject.FindGameObjectWithTag("UI");

        if (UI != null)
        {
           
            // The first visit reports OnBecomeActive to the AdManager and clears the flag. Every
            // later visit reports OnMainMenu.
            if (GameConstants.isfirstTime)
            {
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                UI.GetComponent<AdManager>().ChangeState();
                GameConstants.isfirstTime = false;
            }
            else
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                UI.GetComponent<AdManager>().ChangeState();
            }
        }

       

        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }



        // The model index is the player number minus 16, so player 17 loads "Players/1". Each
        // model is parented to its anchor, scaled by 500, turned 180 degrees about Y and given the
        // "Players/Karatte" controller before Idle is played.
        int player1Model=GameConstants.getCurrentPlayer() - 16;
        Player = Instantiate(Resources.Load("Players/"+player1Model)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0, 0, 0);
        Player.transform.localScale = new Vector3(500, 500, 500);
        Animator p1_Animator = Player.GetComponent<Animator>();
        p1_Animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        
        p1_Animator.Play("Idle");

        int player2Model = GameConstants.getCurrentPlayer2() - 16;
        Player2 = Instantiate(Resources.Load("Players/"+player2Model)) as GameObject;
        Player2.transform.parent = Player2Postion.transform;
        Player2.transform.localPosition = new Vector3(0, 0, 0);
        Player2.transform.localScale = new Vector3(500, 500, 500);
        Animator p2_Animator = Player2.GetComponent<Animator>();
        p2_Animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
        p2_Animator.Play("Idle");


        // A banner is shown only when shouldBannerShowInMatch equals 1 and the UI object was
        // found.
        if (AdConstants.shouldBannerShowInMatch == 1 && UI != null)
        {
            UI.GetComponent<AdController>().ShowBannerAd();
        }
       

    }
   

    /// <summary>
    /// Resets the camera each time this menu is enabled, not only on first start.
    /// </summary>
    void OnEnable()
    {
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }

	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// The incoming toggle value is inverted to match the display in Start. For example, toggle on
	/// gives enable false, which turns off sound effects, music and the controller sound.
	/// </summary>
	public void SoundOnOff(bool enable)
	{
		enable = !enable;
		UFE.SetSoundFX(enable);
		UFE.SetMusic(enable);
        ControllerScript.toggleSoundOnOff(enable);

    }

	public void exitButton()
	{
		Application.Quit();
	}

	/// <summary>
	/// Map mode, with player 1 human and player 2 under CPU control, then switches to the episode
	/// menu.
	/// </summary>
	public void quickStartButtonClicked()
	{
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;
        UFE.gameMode = GameMode.MapMode;
        UFE.SetCPU(1, false);
        UFE.SetCPU(2,true);
		Instantiate(Resources.Load("Menus/EpisodeMenu"));
		Destroy(transform.root.gameObject);
	}

    /// <summary>
    /// Knockout mode with the same human-versus-CPU setup, opening the tournament screen.
    /// </summary>
    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }

	/// <summary>
	/// Prefers the PlayerProfileMenu prefab held by BackgroundMusicController and falls back to
	/// loading it from Resources.
	/// </summary>
	public void editPlayerButtonClicked()
	{
        if (BackgroundMusicController.instance.PlayerProfileMenu != null)
        {
            Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
        }
        else
        {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        }
		Destroy(transform.root.gameObject);
	}

	public void settingButtonClicked()
	{
		UFE.StartOptionsScreen();
		Destroy(transform.root.gameObject);
	}

    public void clearAllClicked()
    {
        // Removes every PlayerPrefs key, not only this menu's settings.
        PlayerPrefs.DeleteAll();
    }

	public void RateUsButtonClicked(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}

	public void moreGames()
	{
		Application.OpenURL(AdConstants.developerAccountLink);
	}

	public void YoutubeLink()
	{
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}

	public void MoreGamesLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

    public void MusicCreditClicked()
    {
        MusicText.SetActive(true);
        // The credit text stays visible for three seconds, after which MusicCreditClicked2 hides
        // it. Invoke finds that method by its name.
        Invoke("MusicCreditClicked2",3);
    }
    public void MusicCreditClicked2()
    {
        MusicText.SetActive(false);
    }

    public void WatchVideoAdsClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");

        if (UI != null)
        {
            // Asks the AdManager for its rewarded state. Nothing happens if no object is tagged
            // "UI".
            AdConstants.currentState = AdConstants.States.OnRewarded;
            UI.GetComponent<AdManager>().ChangeState();
        }
    }

   

}
