using UnityEngine;


public class VersusMenuListener : MonoBehaviour {
	
	public UnityEngine.UI.Text player1Name;										//name of the player
	public UnityEngine.UI.Text player2Name;										//name of the enemy
	public GameObject instruction;												//instruction gameobject
	public UnityEngine.UI.Text  instructionText;									//instruction text

	public CharacterInfoEditor.CharacterInfo myInfo;							//player info
	public UnityEngine.UI.Slider ownhealth;										//Self health
	public UnityEngine.UI.Slider enemyHealth;									//enemy health
	public UnityEngine.UI.Slider ownGauge;										//Self Gauge
	public UnityEngine.UI.Slider enemyGauge;									//enemy Gauge


	void Awake()
	{
		player1Name.text = GameConstants.getTempPlayerName ();					//display player name
		UFEBridgeScript.instance.setCameraToInitialPosition ();					//move camera to initial position

		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;			//This is required cause , game uses different layers in different state

		if(UFE.gameMode == GameMode.KnockoutMode)								//if game mode is knockout mode
		{
			int knockoutIndex = UFEBridgeScript.instance.enemyIndex;
			UFEBridgeScript.instance.enemyIndex = GameConstants.KnouckoutPairs[knockoutIndex-1,0];
			UFEBridgeScript.instance.enemy2Index = GameConstants.KnouckoutPairs[knockoutIndex-1,1];
		}else if(UFE.gameMode == GameMode.MapMode)								//incase game mode is map mode
		{
			if(Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 2)
			{
				GameConstants.Player1index = GameConstants.MapLevelNo+11;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs[GameConstants.Player1index-1,0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs[GameConstants.Player1index-1,1];
			}else if(Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 3){
				GameConstants.Player1index = GameConstants.MapLevelNo+22;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs[GameConstants.Player1index-1,0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs[GameConstants.Player1index-1,1];
			}else if(Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode == 4){
				GameConstants.Player1index = GameConstants.MapLevelNo+33;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs[GameConstants.Player1index-1,0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs[GameConstants.Player1index-1,1];
			}else{
				GameConstants.Player1index = GameConstants.MapLevelNo;
				UFEBridgeScript.instance.enemyIndex = GameConstants.OpponentsPairs[GameConstants.Player1index-1,0];
				UFEBridgeScript.instance.enemy2Index = GameConstants.OpponentsPairs[GameConstants.Player1index-1,1];
			}
		}
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;
		
		UFEBridgeScript.instance.selectMyPlayer();									//select own player
		UFEBridgeScript.instance.InstantiateEnemy();									//pick a enemy according to game mode

		player2Name.text = UFEBridgeScript.instance.enemyName;						//display enemy name

		int player2Model = GameConstants.getCurrentPlayer2()-16;

		GameObject g1 = Instantiate(Resources.Load("Players/"+player2Model))as GameObject;	//team member1
		g1.transform.localRotation =  Quaternion.Euler(0,140,0);
		g1.transform.localScale = new Vector3(3.8f,3.8f,3.8f);
		g1.tag = "Player3";	

		Animator anim = g1.GetComponent<Animator>();
		anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
		g1.transform.localRotation =  Quaternion.Euler(0,162.35f,0);
		g1.transform.localPosition = new Vector3(-5.58f, 1.94f, 2.24f);

		iTween.MoveTo(g1 , iTween.Hash("x" ,-3.07f ,"time" , 1f));	

		anim.Play("Idle");															//play idle animation

		Debug.Log ("bbbbbbbbbbbbbb  "+UFEBridgeScript.instance.enemy2Index);		//instantiate 2nd player

		GameObject g = Instantiate(Resources.Load("Players/"+UFEBridgeScript.instance.enemy2Index))as GameObject;
		g.transform.localRotation =  Quaternion.Euler(0,-140,0);
		g.transform.localScale = new Vector3(3.8f,3.8f,3.8f);
		g.tag = "Player4";

		Animator anim1 = g.GetComponent<Animator>();
		anim1.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
		g.transform.localRotation =  Quaternion.Euler(0,-140.9f,0);
		g.transform.localPosition = new Vector3(6.09f, 1.94f, 1.61f);

		iTween.MoveTo(g , iTween.Hash("x" ,4.5f ,"time" , 1f));	

		anim1.Play("Idle");


		UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());				//set health of player
		UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());		//set Gauge of player

		if(UFE.gameMode == GameMode.KnockoutMode)
		{

				
		}else
			if(UFE.gameMode == GameMode.MapMode)
				{

				}else{
					instructionText.text = "VERSUS MENU";
				}

		myInfo = UFE.config.player1Character;

		UFE.config.player1Character = myInfo;
		ownhealth.value = myInfo.lifePoints/5000f;			//fill health bar
		ownGauge.value = myInfo.maxGaugePoints/2000f;		//fill Gauge bar
		if(UFE.gameMode == GameMode.MapMode)												//if game mode is map mode
		{
			if(GameConstants.EpisodeNumber == 1 && GameConstants.MapLevelNo==1)
			{
				UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1200;
			}else{
				//number between 500-2400 for each level
				UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 500+(100*GameConstants.MapLevelNo)+(Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode*200);
			}

			UFE.config.characters[UFEBridgeScript.instance.enemy2Index].lifePoints = 500+(100*GameConstants.MapLevelNo)+(Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.Episode*200);
		}else if(UFE.gameMode == GameMode.KnockoutMode)
		{
			//number between 1000-4000 for each match related to knockout mode
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000+(300*(UFEGameConstants.getKnockoutMatchNumber()+1));
		}

		enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints/5000f;
		enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints/2000f;

		if(GameObject.FindGameObjectWithTag ("DhoolWala") != null)		//destroy dhool wala all time
		{
			Destroy (DefaultBattleGUI.Share.BilluSaen);
			Destroy (DefaultBattleGUI.Share.ChelaSaen);
			Destroy (DefaultBattleGUI.Share.ChelaSaen2);
		}

	}

	/// <summary>
	/// Button click event to go back.
	/// </summary>
	public void backButtonClicked()
	{
		Debug.Log ("/////////////////////backButtonClicked");
		if(UFE.gameMode == GameMode.VersusMode)
		{
			UFEBridgeScript.instance.mainMenuCalled();
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
			Destroy (GameObject.FindGameObjectWithTag ("Player3"));
			Destroy (GameObject.FindGameObjectWithTag ("Player4"));
		}else if(UFE.gameMode == GameMode.KnockoutMode)
		{
			
			UFEBridgeScript.instance.GoToKnockoutModeScreen();
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
			Destroy (GameObject.FindGameObjectWithTag ("Player3"));
			Destroy (GameObject.FindGameObjectWithTag ("Player4"));

		}else if(UFE.gameMode == GameMode.MapMode)
		{
			UFEBridgeScript.instance.GoToMapModeScreen();
			Destroy (GameObject.FindGameObjectWithTag ("Player1"));
			Destroy (GameObject.FindGameObjectWithTag ("Player2"));
			Destroy (GameObject.FindGameObjectWithTag ("Player3"));
			Destroy (GameObject.FindGameObjectWithTag ("Player4"));
		}
		Destroy(this.transform.root.gameObject);
	}

	/// <summary>
	/// Button click event for next match.
	/// </summary>
	public void nextMatchButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));		//Load warmup players menu
		Destroy(this.transform.root.gameObject);
	}

	/// <summary>
	/// Button click event for changing  enemy index up.
	/// </summary>
	public void changeEnemyIndexUp()
	{

		UFEBridgeScript.instance.enemyChangeIndexUp();			//change enemy index up
		player2Name.text = UFEBridgeScript.instance.enemyName;

	}

	/// <summary>
	/// Button click event for changing  enemy index down.
	/// </summary>
	public void changeEnemyIndexDown()
	{

		UFEBridgeScript.instance.enemyChangeIndexDown();			//change enemy index down
		player2Name.text = UFEBridgeScript.instance.enemyName;

	}

	/// <summary>
	/// Randoms the enemy index
	/// </summary>
	void randomEnemyCountry()
	{
		int x = Random.Range (1,ControllerScript.getArrayOfTeams().Length);
	}

	/// <summary>
	/// Button click event for adding  health
	/// </summary>
	public void addHealth()
	{
		if(!(ownhealth.value>=1.0f))
		{
			if(GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000)			//if the coin are greater than 50 and max limit of health is not exceeded
			{
				UFE.config.player1Character.lifePoints+=100;
				GameConstants.setHealth(GameConstants.getCurrentPlayer(),UFE.config.player1Character.lifePoints);
				GameConstants.updateCoins(GameConstants.getCoins()-50);		//update coins
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();		//update coin field on top
				ownhealth.value = myInfo.lifePoints/5000f;	//fill health bar
			}else{
				Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));	//show dialog box information
				CoinsAlertDialog.requiredCoins = 50-GameConstants.getCoins();		//requied coin field
			}
		}
	}

	public void addPower()
	{
		if(!(ownGauge.value>=1.0f))
		{
				if(GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)		//if the coin are greater than 100 and max limit of gauge is not exceeded
				{
					UFE.config.player1Character.maxGaugePoints+=20;
					GameConstants.setStamina(GameConstants.getCurrentPlayer(),UFE.config.player1Character.maxGaugePoints);
					GameConstants.updateCoins(GameConstants.getCoins()-100);	//update coin
					GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();//update coin field on top
					ownGauge.value = myInfo.maxGaugePoints/2000f;	//fill gauge bar
				}else{
					Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));	//show dialog box information
					CoinsAlertDialog.requiredCoins = 100-GameConstants.getCoins();	//requied coin field
				}
			
			
		}
	}
}
