/*
 * Builds the knockout ladder from the stored knockout match number and sets the bridge's enemy
 * index to one past it. Each row gets a name and a rank. Rows before the match number are marked
 * knocked out, that row is the current fight, and later rows are locked. A message is then chosen
 * from the enemy index. Next either opens the versus menu or, once all matches are played, shows
 * an alert; confirming it resets the counter to zero and goes back to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuddenDeathTournamentScript : MonoBehaviour
{
    public GameObject[] locked;
    public Text[] playerNames;
    public Text[] playerRank;
    public Text[] playerstatus;
    public Text message;
    public Text totalKOTeamsLabel;

    public Font bloodyFonts;

    public GameObject [] Players;
    public GameObject nextBtn;

    // Use this for initialization
    void Start()
    {
        // Example: a stored match number of 2 gives enemyIndex 3.
        UFEBridgeScript.instance.enemyIndex= UFEGameConstants.getKnockoutMatchNumber()+1;
        Debug.Log("asd:"+UFEBridgeScript.instance.enemyIndex);
        totalKOTeamsLabel.text = "" + UFEGameConstants.getKnockoutMatchNumber();
        
        // The banner is shown only when the flag equals 1 and a UI-tagged object exists.
        if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();


        }

        // The ladder is filled only when the match number does not exceed Players.Length.
        // playerNames, playerRank and playerstatus must each hold at least that many entries.
        if (UFEGameConstants.getKnockoutMatchNumber() <= Players.Length)
        {
			Debug.Log(Players.Length);
            for (int i = 0; i <=Players.Length-1 ; i++)
            {
				// Config characters are read from index 1, so row i shows character i+1. Ranks
				// count down: with 5 players, row 0 shows 5 and row 4 shows 1.
				playerNames[i].text = UFE.config.characters[i+1].characterName;
                playerRank[i].text = ""+(Players.Length - i);
            }

            for (int i = 0; i <= Players.Length-1; i++)
            {
                if (UFEGameConstants.getKnockoutMatchNumber() >= 0)
                {
                    // With match number 2, rows 0 and 1 show a red K.O in the bloody font, row 2
                    // shows a green Fight, and rows 3 onward show a grey Locked.
                    if (i < UFEGameConstants.getKnockoutMatchNumber())
                    {
                        playerstatus[i].text = "K.O";
                        playerstatus[i].fontSize = 25;
                        playerstatus[i].color = Color.red;
                        playerstatus[i].font = bloodyFonts;
                    }
                    else if (i == UFEGameConstants.getKnockoutMatchNumber())
                    {
                        playerstatus[i].fontSize = 20;
                        playerstatus[i].color = Color.green;
                        playerstatus[i].text = "Fight";
                    }
                    else
                    {
                        playerstatus[i].fontSize = 18;
                        playerstatus[i].color = Color.gray; 
                        playerstatus[i].text = "Locked";
                    }
                }
            }
        }

		// enemyIndex 6 means a stored match number of 5. Lower values show the keep-going message
		// and 7 or more show the knocked-out message.
		if (UFEBridgeScript.instance.enemyIndex==6)
		{
			message.text = "Congratulations!!!\n"+" You knocked out all rivals.";
		}
      else if (UFEBridgeScript.instance.enemyIndex < 7)
        {
			message.text = "Knockout all enemies.";
        }
        else
        {
			message.text = "You are knocked out !!!";
        }

        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void backButtonClicked()
    {
        
        // The bridge's menu state is set before the main menu prefab is spawned, then this whole
        // screen is removed.
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    public void nextButtonClicked()
    {
        Debug.Log("////nextButtonClicked");
        // While the match number is below GameConstants.suddenDeathTotalMatches, the versus menu
        // opens for the next opponent.
        if (UFEGameConstants.getKnockoutMatchNumber() < GameConstants.suddenDeathTotalMatches)
        {
            Debug.Log("////nextButtonClicked1");
            Instantiate(Resources.Load("SubMenus/VersusMenu"));
			Destroy(transform.root.gameObject);
        }
        else
        {
            Debug.Log("////nextButtonClicked2");
            // The handler is added to a static event each time this branch runs. The static alert
            // settings are assigned before the AlertDialog prefab is instantiated.
            AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
            AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }


    void AlertDialogConfirmButtonClicked()
    {
        // Resetting to 0 first means the next ladder starts fresh, with enemyIndex 1 and every row
        // after the first locked.
        UFEGameConstants.setKnockoutMatchNumber(0);
        restartSuddenDeathTournament();
    }

    void restartSuddenDeathTournament()
    {
        // Hands over to the bridge's main-menu routine, then destroys this screen's root object.
        UFEBridgeScript.instance.mainMenuCalled();
        Destroy(transform.root.gameObject);
    }
}
