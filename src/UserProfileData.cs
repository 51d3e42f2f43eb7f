/*
 * Runs a character-select screen with two model slots. Buttons are named by number: numbers below
 * 8 fill the first slot and larger numbers fill the second. Each choice shows that model with the
 * shared animator controller. It also switches between a buy and an OK button, depending on
 * whether item "Player" plus number plus 16 is unlocked. Locks can be removed by spending coins
 * from GameConstants.itemPrice or through a rewarded ad via UnlockUpdateThrougAdd. OK saves the
 * name and the chosen unlocked players, then returns to the main menu after one second.
 */
using UnityEngine;
using UnityEngine.UI;
public class UserProfileData : MonoBehaviour
{
public Text nameLabel;
public Text ageLabel;
public Text status;
public Text itemCost;
public Text itemCost2;
public GameObject okButton;
public GameObject buyButton;
public GameObject PlayerPostion;
public GameObject Player;
public GameObject Player2;
public GameObject Player2Postion;
public GameObject buyButton2;
public GameObject StatuBg;
string itemName;
/// <summary>
/// buttonNumber holds the first-slot choice and buttonNumber2 the last choice of 8 or above.
/// TempButton remembers the first-slot number, so a second-slot click can put it back into
/// buttonNumber.
/// </summary>
int buttonNumber;
int buttonNumber2 ;
int TempButton ;
public Material bg;
public Material ground;
public static UserProfileData Share;  // Static reference to this script for other scripts to use
/// <summary>
/// locks[i] belongs to item "Player" + (i+17), which is button number i+1; an entry is destroyed
/// once its item is unlocked.
/// </summary>
public GameObject[] locks; 
string playerName ;
int age ;
private int indexOfTeam1 = 1;
/// <summary>
/// The button number the ad-unlock dialog applies to; UnlockUpdateThrougAdd chooses its slot from
/// this.
/// </summary>
public int currentPlayer ;
private string[] arrayOfTeamLogo;
public static customPlayerMenuState customMenuState; 
private Transform mainCamera;
private Vector3 camInit;
private Vector3 camFace;
private Vector3 camShirt;
private Vector3 camLegs;
public GameObject closeBtn;
public enum customPlayerMenuState
    {
        NONE,
        SKIN_MENU,
        SHIRT_MENU,
        BAND_MENU,
        TROUSER_MENU,
        BELT_MENU,
        HAIR_MENU
        
    }
 
 
	/// <summary>
	/// Every new instance overwrites Share, so it always refers to the most recently woken screen.
	/// </summary>
	void Awake (){
        //make this script static so other scripts can acsess it 
            Share = this ; 
	
	}
// Use this for initialization
void Start () {
		// Needs an object tagged MainCamera, or the transform lookup fails here.
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;      //find the main camera of the standard player
		camInit = mainCamera.transform.position;
		camFace = new Vector3(-1.5f, 8f, -15f);                                      //vector 3 for use with face part
		camShirt = new Vector3(-1.5f, 7f, -15f);										//vector 3 for use with shirt menu part
		camLegs = new Vector3(-1.5f, 4f, -15f);											//vector 3 for use with legs menus
        nameLabel.text = GameConstants.getPlayerName();
        status.text = string.Empty;
        StatuBg.SetActive(false) ;
        buyButton.SetActive(false);
        buyButton2.SetActive(false);
        okButton.SetActive(true);
        
        // Called before the lock loop, so any item unlocked by this call already loses its lock
        // below.
        GameConstants.unlockLimitedItems();
        //remove locks of unlocked players
        for (int i = 0; i < locks.Length; i++)
        {
            // Example: locks[0] is removed when "Player17" is unlocked.
            if (GameConstants.isItemUnlocked("Player" + (i + 17)))
            {
                                
                Destroy(locks[i].gameObject);
            }
        }
        // Stored player ids are offset by 16, so a saved id of 17 loads prefab "Players/1".
        // TempButton starts at that model so the first-slot choice survives second-slot clicks.
        int player1Model = GameConstants.getCurrentPlayer()-16;
        Player = Instantiate(Resources.Load("Players/" + (player1Model))) as GameObject; //PlayerPostion
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0, 0, 0);
        Player.transform.localScale = new Vector3(1000, 1000, 1000);
       Animator   animator = Player.GetComponent<Animator>();
        // Both models use the "Players/Karatte" controller, start in its "Start" state, and are
        // turned 180 degrees about y.
        animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        animator.Play("Start");
        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        TempButton = player1Model;
        int player2Model = GameConstants.getCurrentPlayer2()-16;
        Player2 = Instantiate(Resources.Load("Players/" + (player2Model))) as GameObject; //PlayerPostion
        Player2.transform.parent = Player2Postion.transform;
        // The second model sits 40 units lower inside its parent position.
        Player2.transform.localPosition = new Vector3(0, -40, 0);
        Player2.transform.localScale = new Vector3(1000, 1000, 1000);
        Animator animator2 = Player2.GetComponent<Animator>();
        animator2.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        animator2.Play("Start");
        Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
        
	}
	
	// Update is called once per frame
	void Update () {

	}




	/// <summary>
	/// Spawns a fresh main menu before destroying this screen's root. okBtnClicked also calls it by
	/// name through Invoke.
	/// </summary>
	public void backButtonClicked (){
        Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}


    public void  okBtnClicked ()
    {
        playerName = nameLabel.text;

      
		// The name is stored only when the label is non-empty; tempPlayerName is written either
		// way.
		if(nameLabel.text != string.Empty ){ 
          
        PlayerPrefs.SetString("playerName", playerName);
        }
        PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
        PlayerPrefs.Save (); 
        //Update the Bottom bar
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // Both branches schedule the same return after one second, but only a nonzero buttonNumber
        // tries to save selections. Example: button 3 with Player19 unlocked saves 19, and
        // buttonNumber2 9 with Player25 unlocked saves 25; locked choices are not saved.
        if(buttonNumber!=0){
            Debug.Log("///////////////////// " + buttonNumber);
            if ((buttonNumber < 8) && GameConstants.isItemUnlocked("Player" + (buttonNumber + 16)))
            {
                GameConstants.saveCurrentPlayer(buttonNumber + 16);
            }
            if (buttonNumber2 > 7)
            {
                if (GameConstants.isItemUnlocked("Player" + (buttonNumber2 + 16)))
                {
                    GameConstants.saveCurrentPlayer2(buttonNumber2 + 16);
                }
            }
            
            Invoke("backButtonClicked", 1.0f);
        }
        else if (buttonNumber == 0)
        {
            Invoke("backButtonClicked", 1.0f);
        }
        // This runs at once, a full second before the delayed return to the main menu.
        HeaderMenuListener.Share.ChangeAvatar();
    }
    public void ItemButtonClicked(GameObject buttonClicked)
    {
        // Button object names must be integer text, since int.Parse throws on anything else.
        buttonNumber = int.Parse(buttonClicked.name);
        StatuBg.SetActive(true);
        status.text = "Every Palyer Have Different Career";

        Invoke("hideCoinStatusLabel", 2.0f);
        // First-slot branch; the price index is one less than the number, so button 3 shows
        // itemPrice[2].
        if (buttonNumber < 8)
        {
            TempButton = buttonNumber;
            if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 16)))
            {
                buyButton.SetActive(false);
                okButton.SetActive(true);
            }
            else
            {
                okButton.SetActive(false);
                buyButton.SetActive(true);
                itemCost.text = "" + GameConstants.itemPrice[buttonNumber - 1];
            }
            // The shown model is destroyed and replaced by prefab "Players/<number>", which is
            // placed 60 units down in this branch.
            Destroy(Player.gameObject);
            Player = Instantiate(Resources.Load("Players/" + (buttonNumber))) as GameObject; //PlayerPostion
            Player.transform.parent = PlayerPostion.transform;
            Player.transform.localPosition = new Vector3(0, -60, 0);
            Player.transform.localScale = new Vector3(1000, 1000, 1000);
            Animator animator = Player.GetComponent<Animator>();
            animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
            animator.Play("Start");
            Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            // The picked number moves to buttonNumber2, and buttonNumber is restored from
            // TempButton so it still names the first-slot model.
            buttonNumber2 = buttonNumber;
            buttonNumber = TempButton;
            if (GameConstants.isItemUnlocked("Player" + (buttonNumber2 + 16)))
            {
                buyButton2.SetActive(false);
                okButton.SetActive(true);
            }
            else
            {
                okButton.SetActive(false);
                buyButton2.SetActive(true);
                // Example: button 9 shows itemPrice[8].
                itemCost2.text = "" + GameConstants.itemPrice[buttonNumber2 - 1];
            }
            Destroy(Player2.gameObject);
            Player2 = Instantiate(Resources.Load("Players/" + (buttonNumber2))) as GameObject; //PlayerPostion
            Player2.transform.parent = Player2Postion.transform;
            Player2.transform.localPosition = new Vector3(0, -40, 0);
            Player2.transform.localScale = new Vector3(1000, 1000, 1000);
            Animator animator = Player2.GetComponent<Animator>();
            animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
            animator.Play("Start");
            Player2.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
       
    }

    private void InstantiatePlayer()
    {
       // Spawns the PlayerMenu prefab under this screen's root at a fixed world position and scale
       // 300.
       GameObject characterPanel = Instantiate ( Resources.Load ("Menus/PlayerMenu")) as GameObject;
       characterPanel.transform.parent = transform.root.gameObject.transform ;
       characterPanel.transform.position  = new Vector3 (-268.6f , -161.28f , -65.28f);
       characterPanel.transform.localScale = new Vector3 (300 , 300 , 300);
   	}

    public void unlockItem(){
        // Coins are charged only when the balance covers itemPrice[buttonNumber-1]. For example,
        // 100 coins and a price of 70 leave 30, then Player(buttonNumber+16) is unlocked and
        // locks[buttonNumber-1] is removed.
        if (GameConstants.getCoins()>= GameConstants.itemPrice[buttonNumber-1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber - 1]);
            // Needs an object tagged Header holding a HeaderMenuListener.
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player"+(buttonNumber+16));
            Debug.Log ("..... Unlock " + buttonNumber);
            Destroy(locks[buttonNumber-1].gameObject);
            buyButton.SetActive(false);
            okButton.SetActive(true);
            status.text = "bought successfully";
        }
        else
        {
            status.text = "not enough Coins";
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // The status text clears after 0.5 s whether or not the purchase went through.
        Invoke("hideCoinStatusLabel", 0.5f);

    }

    public void unlockItem2()
    {
        // Same purchase flow for the second slot, keyed on buttonNumber2, and it also shows the
        // status background.
        if (GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber2 - 1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber2 - 1]);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            Debug.Log("..... Unlock " + buttonNumber2);
            GameConstants.unlockItem("Player" + (buttonNumber2 + 16));
            Destroy(locks[buttonNumber2 - 1].gameObject);
            buyButton2.SetActive(false);
            okButton.SetActive(true);
            status.text = "bought successfully";
            StatuBg.SetActive(true);
        }
        else
        {
            status.text = "not enough Coins";
            StatuBg.SetActive(true);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        Invoke("hideCoinStatusLabel", 0.5f);

    }

    public void WatchAddAlertDialog()
    {
        // Records which number the CharacterUnlock dialog is for, so the later ad unlock can pick
        // the right slot.
        currentPlayer = buttonNumber;
        Instantiate(Resources.Load("SubMenus/CharacterUnlock"));
    }

    public void WatchAddAlertDialog2()
    {
        currentPlayer = buttonNumber2;
        Instantiate(Resources.Load("SubMenus/CharacterUnlock"));
    }

    /// <summary>
    /// Unlocks after an ad without deducting coins; the header still refreshes and the message
    /// stays for 5 s.
    /// </summary>
    public void unlockItemThroughAdd()
    {
        GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        GameConstants.unlockItem("Player" + (buttonNumber + 16));
        Debug.Log("..... Unlock " + buttonNumber);
        Destroy(locks[buttonNumber - 1].gameObject);
        buyButton.SetActive(false);
        okButton.SetActive(true);
        status.text = "Bought successfully";
        Invoke("hideCoinStatusLabel", 5.0f);

    }
    public void unlockItem2ThroughAdd()
    {
        // Second-slot ad unlock, keyed on buttonNumber2. The price and coin values are only
        // logged, not charged.
        GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		Debug.Log("..... Unlock " + buttonNumber2);
		Debug.Log("..... itemPrice " + GameConstants.itemPrice[buttonNumber2 - 1]);
		Debug.Log("..... (GameConstants.getCoins () " + 	GameConstants.getCoins ());
        GameConstants.unlockItem("Player" + (buttonNumber2 + 16));
        Destroy(locks[buttonNumber2 - 1].gameObject);
        buyButton2.SetActive(false);
        okButton.SetActive(true);
        status.text = "Bought successfully";
        Invoke("hideCoinStatusLabel", 5.0f);
    }
	public void UnlockUpdateThrougAdd()
    {
        // Below 8 unlocks through buttonNumber, otherwise through buttonNumber2, so the item
        // unlocked follows those fields rather than currentPlayer itself.
        if (currentPlayer < 8)
        {
            Debug.Log("..................1");
            unlockItemThroughAdd();
        }
        else
        {
            Debug.Log("..................2");
            unlockItem2ThroughAdd();
        }
		//remove locks of unlocked players
		for (int i = 0; i < locks.Length; i++)
		{
			if (GameConstants.isItemUnlocked("Player" + (i + 17)))
			{
				
				Destroy(locks [i].gameObject);
			}
		}
        // Both buy buttons are hidden afterwards, whichever slot was unlocked.
        buyButton.SetActive(false);
		buyButton2.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke with delays of 0.5, 2 or 5 s; it clears the status text and
    /// hides its background.
    /// </summary>
    private void hideCoinStatusLabel()
    {
        status.text = string.Empty;
        StatuBg.SetActive(false);
    }

    public void selectPlayer(){
    }



}
