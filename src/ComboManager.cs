/*
 * Manages the human side's tag partner and a combo button that depends on the gauge. Start spawns
 * the benched partner model at x = -22, and PLayer1Back chooses which of the two player characters
 * sits out. INIT disables touch zones 4–9 and 12, runs the avatar cover countdown, restores or
 * seeds health, and after 10 s may re-enable switch zone 12. Update turns on one random zone from
 * 5 to 9 when the gauge fills and turns it off when the gauge drops. A player swap, started by the
 * SwitchPlayer button or by switchPlayer, saves health into GameConstants, swaps player1Character
 * and tears down the fighters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ComboManager : MonoBehaviour
{
		public GameObject CFinputButtons;
		public Slider ComboSlider;
		public Slider WaitingPlayerPower;
		public Slider CoverAvatar;
		public bool SliderCheck;
		public bool ButtonCheck;
		public int randomenumber;
		/// <summary>
		/// Set in Awake so other scripts can reach FireButtonEnable or switchPlayer.
		/// </summary>
		public static ComboManager Share;
		/// <summary>
		/// Ratio of the gauge to its maximum. Only an exact 1 counts as full.
		/// </summary>
		private float CurrentGauge;
		/// <summary>
		/// Benched partner model tagged WaitingPlayer1, not the fighter named Player2.
		/// </summary>
		public GameObject Player2;
		public Image PlayerAvatar;
		public Image SwitchPlayerAvatarGlow;
		public Image WaitingPlayerHide;
		public GameObject ply1;
		public GameObject ply2;

		void Awake ()
		{
				// Starts on a valid combo zone, so DisableCombo targets zone 5 if it runs before
				// any Combo.
				randomenumber = 5;
				Share = this;
		
	   }

		void Start ()
		{
				ply1 = GameObject.Find ("Player1");
				ply2 = GameObject.Find ("Player2");
				CoverAvatar.value = 1f;
				GameConstants.isTutorial = false;


				// Removes any partner model assigned earlier before a new one is spawned.
				Destroy (Player2);

				// PLayer1Back is set by the last player swap. When it is true, player 1 is active
				// and the player-2 character is benched.
				if (GameConstants.PLayer1Back) {
						
						// getCurrentPlayer2 indexes UFE.config.characters, while the prefab and
						// avatar resources are named by that index minus 16.
						int currentCharacter = GameConstants.getCurrentPlayer2 () - 16;
						
						Player2 = Instantiate (Resources.Load ("Players/" + currentCharacter)) as GameObject;

						PlayerAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/" + currentCharacter);
						
						Player2.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
						Player2.transform.localScale = new Vector3 (5f, 5f, 5f);
		
						Animator ply2anim = Player2.GetComponent<Animator> ();

						ply2anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
						
						Player2.transform.localRotation = Quaternion.Euler (0f, 90f, 0f);
						
						if (GameConstants.PlayerLife != 2) {
								ply2anim.Play ("Wait");
								
						} else {
								ply2anim.Play ("WaitingDeath");
						}
						
						// Tag by which AiSwitch.EnemySwitchDelay finds and destroys this model.
						Player2.tag = "WaitingPlayer1";
						
						Player2.transform.localPosition = new Vector3 (-22f, 0f, 0f);
						
				} else {
						int currentCharacter = GameConstants.getCurrentPlayer () - 16;

						Player2 = Instantiate (Resources.Load ("Players/" + currentCharacter)) as GameObject;

						PlayerAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/" + currentCharacter);
						
						Player2.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
						Player2.transform.localScale = new Vector3 (5f, 5f, 5f);
						
						Animator ply2anim = Player2.GetComponent<Animator> ();

						ply2anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;

						Player2.transform.localRotation = Quaternion.Euler (0f, 90f, 0f);
						
						if (GameConstants.PlayerLife != 2) {
								ply2anim.Play ("Wait");

						} else {
								ply2anim.Play ("WaitingDeath");
						}
						
						Player2.tag = "WaitingPlayer1";
						
						Player2.transform.localPosition = new Vector3 (-22f, 0f, 0f);

				}

				StartCoroutine ("INIT");
		}

		public IEnumerator INIT ()
		{
				yield return new WaitForSeconds (0f);
				
				ComboSlider.value = 0f;
				// Touch zones are indexed on the TouchController of the object tagged
				// GameController. This is the only assignment, so the methods below need INIT to
				// have run.
				CFinputButtons = GameObject.FindGameObjectWithTag ("GameController");
				SliderCheck = true;
				ButtonCheck = false;
		
		// Hides zones 4 to 9 so no combo button shows until the gauge fills.
		for (int i = 4; i < 10; i++) {
						CFinputButtons.GetComponent<TouchController> ().touchZones [i].Disable ();
						CFinputButtons.GetComponent<TouchController> ().touchZones [i].DisableGUI ();
		}
		
				// Lowers the cover by 0.01 every 0.1 s after 1 s, so going from 1 to 0 takes 100
				// ticks, about 10 s, which matches the 10 s wait further down.
				InvokeRepeating ("RadialAvatarImage", 1f, .1f);
				SwitchPlayerAvatarGlow.gameObject.SetActive (true);
				// Zone 12 is the switch button and stays off until the 10 s wait ends.
				CFinputButtons.GetComponent<TouchController> ().touchZones [12].Disable ();
				CFinputButtons.GetComponent<TouchController> ().touchZones [12].DisableGUI ();
				if (GameConstants.PlayerLife != 2) {
					
						DefaultBattleGUI.Share.cross.SetActive (false);
				} else {

						CoverAvatar.gameObject.SetActive (false);
						WaitingPlayerHide.gameObject.SetActive (true);
						SwitchPlayerAvatarGlow.gameObject.SetActive (true);
						DefaultBattleGUI.Share.cross.SetActive (true);
				}

				yield return new WaitForSeconds (.1f);


				// A true ExceptPlayerSwitch means this match comes from an enemy swap, so player
				// health is left alone. A player swap restores health through Health(). Otherwise
				// it is a fresh match, and both characters' health is seeded from lifePoints.
				if (GameConstants.ExceptPlayerSwitch == false) {

						if (GameConstants.PlayerSwitch == true) {
								Debug.Log ("player switch");
								
								WaitingPlayerHide.gameObject.SetActive (true);
								DefaultBattleGUI.Share.SwitchPlayerArrow.gameObject.SetActive (false);
								
								Health ();
						} else {
								DefaultBattleGUI.Share.cross.SetActive (false);
								WaitingPlayerPower.value = 1f;
								GameConstants.Player1Health = UFE.config.characters [GameConstants.getCurrentPlayer ()].lifePoints;
								GameConstants.Player2Health = UFE.config.characters [GameConstants.getCurrentPlayer2 ()].lifePoints;
						}
				}
			
				// PLayer1True picks whose stored health the bench slider shows. When Health() runs
				// above it has already flipped the flag, so this is the benched character.
				if (GameConstants.PLayer1True == true) {
						WaitingPlayerPower.value = GameConstants.Player1Health / UFE.config.characters [GameConstants.getCurrentPlayer ()].lifePoints;
				} else {
						WaitingPlayerPower.value = GameConstants.Player2Health / UFE.config.characters [GameConstants.getCurrentPlayer2 ()].lifePoints;
				}
				
				// After 10 s, zone 12 is re-enabled unless PlayerLife is 2. The tutorial flag
				// holds it back only below map level 2.
				yield return new WaitForSeconds (10f);
				if (GameConstants.PlayerLife != 2) {
						DefaultBattleGUI.Share.cross.SetActive (false);
						if (!GameConstants.CheckTheSwitchButtonForTutorial || GameConstants.MapLevelNo >= 2) {
								Debug.Log ("............rangreza");
				
								SwitchPlayerAvatarGlow.gameObject.SetActive (false);
				
								CFinputButtons.GetComponent<TouchController> ().touchZones [12].Enable (true);
						
								CFinputButtons.GetComponent<TouchController> ().touchZones [12].EnableGUI ();
						}
			

				}
		}

		/// <summary>
		/// Applies the incoming player character's stored health to player1, flips PLayer1True, and
		/// restores the enemy from EnemyHealthCurrent, which was saved at swap time.
		/// </summary>
		public void Health ()
		{

				if (GameConstants.PLayer1True ==true) {

						DefaultBattleGUI.Share.player1.targetLife = GameConstants.Player1Health;
						UFE.config.player1Character.currentLifePoints = GameConstants.Player1Health;
						GameConstants.PLayer1True = false;
				} else {

						DefaultBattleGUI.Share.player1.targetLife = GameConstants.Player2Health;
						UFE.config.player1Character.currentLifePoints = GameConstants.Player2Health;

						GameConstants.PLayer1True = true;
				}

				DefaultBattleGUI.Share.player2.targetLife = GameConstants.EnemyHealthCurrent;
				UFE.config.player2Character.currentLifePoints = GameConstants.EnemyHealthCurrent;

				
		}

		void Update ()
		{


				CurrentGauge = UFE.config.player1Character.currentGaugePoints / UFE.config.player1Character.maxGaugePoints;

				// SliderCheck and ButtonCheck form a two-state latch. A full gauge calls Combo
				// once and arms ButtonCheck, and the first frame the gauge is not full starts
				// DisableCombo, which re-arms SliderCheck.
				if (CurrentGauge == 1) {
						

						if (SliderCheck == true) {
					
									Combo ();
									SliderCheck = false;
									ButtonCheck = true;
					
						}
				
				} else {
						if (ButtonCheck == true) {


								StartCoroutine ("DisableCombo");
								ButtonCheck = false;
						}
				}


				// Button-driven swap. It saves health and flags like SwitchDelay but plays no
				// tween, and it calls ControlsScript.share.ResetData instead of UFE.StartGame.
				if (CFInput.GetButtonDown ("SwitchPlayer") == true) {

						GameConstants.player1ResetPos = ply1.transform.position;
						GameConstants.player2ResetPos = ply2.transform.position;

						GameConstants.shouldResetValue = true;
						
						Destroy (Player2);

						GameConstants.EnemySwitch = false;
						
						GameConstants.TutorialSwitchCheck = true;

						WaitingPlayerHide.gameObject.SetActive (false);
						SwitchPlayerAvatarGlow.gameObject.SetActive (false);
						CFinputButtons.GetComponent<TouchController> ().touchZones [12].Disable ();
						
						CFinputButtons.GetComponent<TouchController> ().touchZones [12].DisableGUI ();
						Destroy (GameObject.FindGameObjectWithTag ("WaitingPlayer2"));


						Debug.Log ("....." + "Robin" + "  DoN......" + UFE.config.player1Character);
						Instantiate (Resources.Load ("SubMenus/SwitchDialog"));
						
						// The enemy's life is saved so that Health() can restore it in the next
						// match.
						GameConstants.EnemyHealthCurrent = DefaultBattleGUI.Share.player2.targetLife;

						GameConstants.PlayerSwitch = true;

						// With PLayer1True, character 1 comes in and the outgoing life is stored
						// as Player2Health. The else branch is the mirror case.
						if (GameConstants.PLayer1True == true) {
							
								UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer ()];
								GameConstants.Player2Health = DefaultBattleGUI.Share.player1.targetLife;
								ControlsScript.share.ResetData (GameConstants.PlayerSwitch);
								Destroy (GameObject.Find ("Player1"));
								Destroy (GameObject.Find ("Player2"));
								Destroy (GameObject.Find ("Game"));
                                Debug.Log("..............." + GameConstants.Player1Health);
								
								GameConstants.PLayer1Back = true;
								
						} else {
								GameConstants.Player1Health = DefaultBattleGUI.Share.player1.targetLife;
							
								UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer2 ()];
                                // Unity's Destroy is deferred to the end of the frame, so the Find
                                // calls that follow still find Player1.
                                Destroy(GameObject.Find("Player1").transform.parent.gameObject);
								Destroy (GameObject.Find ("Player1"));
								Destroy (GameObject.Find ("Player2"));
								Destroy (GameObject.Find ("Game"));
								ControlsScript.share.ResetData (true);
								GameConstants.PLayer1Back = false;
						}
			
						
				}



		}

		/// <summary>
		/// Public entry for starting a swap from outside. The work runs in the coroutine so it can
		/// wait for the tag tween.
		/// </summary>
		public void switchPlayer ()
		{
				StartCoroutine ("SwitchDelay");
		}

		public IEnumerator SwitchDelay ()
		{

				GameConstants.player1ResetPos = ply1.transform.position;
				GameConstants.player2ResetPos = ply2.transform.position;

				Animator TagAnimPlayer = Player2.GetComponent<Animator> ();
		
		// In both branches the active fighter steps back 20 on z over 0.4 s while the partner
		// tweens to its x. When ply1 is not left of ply2, the partner is first placed at x = 22.
		if (GameConstants.player1ResetPos.x < GameConstants.player2ResetPos.x) {
						iTween.MoveTo (ply1, iTween.Hash ("z", ply1.transform.position.z - 20f, "time", .4f));
						TagAnimPlayer.Play ("TagAnim");
				
						iTween.MoveTo (Player2, iTween.Hash ("x", ply1.transform.position.x, "time", .4f));
				} else {
						Player2.transform.localRotation = Quaternion.Euler (0f, -90f, 0f);
						Player2.transform.localPosition = new Vector3 (22f, 0f, 0f);
						
						iTween.MoveTo (ply1, iTween.Hash ("z", ply1.transform.position.z - 20f, "time", .4f));
						Debug.Log ("..............??????????>>>>>>>>>>>>>");
						Player2.transform.localRotation = Quaternion.Euler (0f, 270f, 0f);
						TagAnimPlayer.Play ("TagAnim");
						
						iTween.MoveTo (Player2, iTween.Hash ("x", ply1.transform.position.x, "time", .4f));
			}

				// The reset flags are the reverse of AiSwitch.EnemySwitch: the player side is
				// marked as swapped.
				GameConstants.NewTagSwitch = true;

				GameConstants.shouldResetValue = true;
				GameConstants.shouldResetValueEnemy = false;
				Debug.Log ("switch player combo manager........... cross button check");
				WaitingPlayerHide.gameObject.SetActive (false);

				GameConstants.EnemySwitch = false;
				GameConstants.TutorialSwitchCheck = true;
				SwitchPlayerAvatarGlow.gameObject.SetActive (false);
				CFinputButtons.GetComponent<TouchController> ().touchZones [12].Disable ();
				CFinputButtons.GetComponent<TouchController> ().touchZones [12].DisableGUI ();
				Destroy (GameObject.FindGameObjectWithTag ("WaitingPlayer2"));

				
				Debug.Log ("....." + "Robin" + "  DoN......" + UFE.config.player1Character);
				Instantiate (Resources.Load ("SubMenus/SwitchDialog"));
				
				
				
				GameConstants.EnemyHealthCurrent = DefaultBattleGUI.Share.player2.targetLife;

				// The 0.5 s wait outlasts the 0.4 s tweens before the partner model and fighters
				// are destroyed and the match restarts.
				yield return new WaitForSeconds (.5f);
				Destroy (Player2);
				GameConstants.PlayerSwitch = true;

				if (GameConstants.PLayer1True == true) {
						
						UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer ()];
						GameConstants.Player2Health = DefaultBattleGUI.Share.player1.targetLife;
						
						Destroy (GameObject.Find ("Player1"));
						Destroy (GameObject.Find ("Player2"));
						Destroy (GameObject.Find ("Game"));
						Debug.Log ("..............." + GameConstants.Player1Health);
						UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);

						GameConstants.PLayer1Back = true;
				} else {
						GameConstants.Player1Health = DefaultBattleGUI.Share.player1.targetLife;
						UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer2 ()];
						Destroy (GameObject.Find ("Player1"));
						Destroy (GameObject.Find ("Player2"));
						Destroy (GameObject.Find ("Game"));
						UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
						
						GameConstants.PLayer1Back = false;
				}
		}
	
		/// <summary>
		/// Invoked every 0.1 s by INIT. The slider clamps at its minimum, so once the value reaches
		/// 0 the cover is hidden and CancelInvoke stops all repeating calls on this component.
		/// </summary>
		public void RadialAvatarImage ()
		{
				CoverAvatar.value = CoverAvatar.value - 0.01f;
				
				if (CoverAvatar.value == 0) {
						Debug.Log (".......................................cancel invoke radial avatar image");
						CoverAvatar.gameObject.SetActive (false);
						CancelInvoke ();
				}
				
		}

		public void Combo ()
		{
				
				// Unity's integer Random.Range excludes the upper bound, so the zone is 5 to 9.
				// DisableCombo turns off the same zone later, and Combo does not run again in
				// between.
				randomenumber = Random.Range (5, 10);
		
		
				CFinputButtons.GetComponent<TouchController> ().touchZones [randomenumber].Enable (true);
				CFinputButtons.GetComponent<TouchController> ().touchZones [randomenumber].EnableGUI ();
		
		}

		public void FireButtonEnable ()
		{
				// CFinputButtons stays null until INIT runs, so calls made before then do nothing.
				if (CFinputButtons != null) {
					
				
						CFinputButtons.GetComponent<TouchController> ().touchZones [11].Enable (true);
						CFinputButtons.GetComponent<TouchController> ().touchZones [11].EnableGUI ();
				}
		}

		public void FireButtonDisable ()
		{
				if (CFinputButtons != null) {
					
					
						CFinputButtons.GetComponent<TouchController> ().touchZones [11].Disable ();
						CFinputButtons.GetComponent<TouchController> ().touchZones [11].DisableGUI ();
				}
		}

		public IEnumerator DisableCombo ()
		{
				// The zero-second yield delays the reset by one frame.
				yield return new WaitForSeconds (0);
				ComboSlider.value = 0f;
				CFinputButtons.GetComponent<TouchController> ().touchZones [randomenumber].Disable ();
				CFinputButtons.GetComponent<TouchController> ().touchZones [randomenumber].DisableGUI ();
				SliderCheck = true;
		}

		
		void LateUpdate(){
				// Pressing Space restores normal time scale.
				if(Input.GetKeyDown(KeyCode.Space))
				{
						Time.timeScale=1;
				}
		}
}
