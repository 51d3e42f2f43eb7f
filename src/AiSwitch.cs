/*
 * Runs tag-team swapping between two AI opponents, keeping the state that must outlive a match
 * restart in static GameConstants fields. Start finds the fighters named Player1 and Player2.
 * After 0.3 s, INIT spawns the benched opponent model beside the arena with its avatar and health
 * ratio, and after a swap it restores the saved health through GetHealth. Update starts
 * EnemySwitch on the SwitchEnemy button or when the active enemy falls below a quarter of its
 * life. EnemySwitch plays the tag animation and sets the flags, then EnemySwitchDelay swaps the
 * configured player2 character and restarts the game through UFE.StartGame.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class AiSwitch : MonoBehaviour
{
		/// <summary>
		/// Benched opponent model tagged WaitingPlayer2. It is a separate instance from the fighter
		/// that enmy2 points to, and EnemySwitch slides it into that fighter's place.
		/// </summary>
		public GameObject Player2;
		public Image EnemyAvatar;
		public Slider WaitingEnemyPower;
		/// <summary>
		/// Assigned in Awake, so it is set before any Start reads it.
		/// </summary>
		public static AiSwitch Share;
		public  GameObject enmy1;
		public  GameObject enmy2;

		void Awake ()
		{
				Share = this;
		}

		void Start ()
		{
			
				// Looked up by object name. EnemySwitch reads both positions, so these must be
				// found before a switch can run.
				enmy1 = GameObject.Find ("Player1");
				enmy2 = GameObject.Find ("Player2");

				StartCoroutine ("INIT");
		}

		public IEnumerator INIT ()
		{
				yield return new WaitForSeconds (.3f);
				

			// An EnemyLife of exactly 2 shows crossEnemy and, further down, the WaitingDeath pose.
			// Any other value hides crossEnemy and uses Wait.
			if (GameConstants.EnemyLife != 2) {
					
				DefaultBattleGUI.Share.crossEnemy.SetActive (false);
			} else {
				
				DefaultBattleGUI.Share.crossEnemy.SetActive (true);
			}

			// EnemySwitch is true only when this match was started by EnemySwitch.
			// shouldResetValueEnemy true with shouldResetValue false marks the enemy side as the
			// one swapped, the reverse of ComboManager.SwitchDelay.
			if (GameConstants.EnemySwitch) {

								GameConstants.enemy1ResetPos = enmy1.transform.position;
								GameConstants.enemy2ResetPos = enmy2.transform.position;

								GameConstants.shouldResetValue = false;
								GameConstants.shouldResetValueEnemy = true;
								// GetHealth has to run before the Enemy1True test below because it
								// flips that flag. After the flip, the bench shows the enemy that
								// did not just come in.
								GetHealth ();

			} else {

								// On the first match only, both enemies' stored health is seeded
								// from their configured lifePoints.
								if (GameConstants.firstTimeCheckEnemy == true) {
										DefaultBattleGUI.Share.crossEnemy.SetActive (false);
										GameConstants.Enemy1Health = UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints;
										GameConstants.Enemy2Health = UFE.config.characters [UFEBridgeScript.instance.enemy2Index].lifePoints;
										GameConstants.firstTimeCheckEnemy = false;
								}
						}

						// Enemy1True marks enemy 1 (enemyIndex) as the benched one that the next
						// swap brings in. The else branch benches enemy 2 (enemy2Index).
						if (GameConstants.Enemy1True == true) {

							int currentCharacter = UFEBridgeScript.instance.enemyIndex;

							
								Player2 = Instantiate (Resources.Load ("Players/" + currentCharacter)) as GameObject;

								
								EnemyAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/" + currentCharacter);

								Player2.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
								Player2.transform.localScale = new Vector3 (5f, 5f, 5f);

								Animator ply2anim = Player2.GetComponent<Animator> ();
        
								// The spawned model gets the shared Players/Karatte controller.
								// Its final facing (270°) and its place at x = 22 are set after
								// that.
								ply2anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
								Player2.transform.localRotation = Quaternion.Euler (0f, 270f, 0f);
								if (GameConstants.EnemyLife != 2) {
										ply2anim.Play ("Wait");
										
								} else {
										ply2anim.Play ("WaitingDeath");
								}

								// EnemySwitchDelay and ComboManager find and destroy the benched
								// model by this tag.
								Player2.tag = "WaitingPlayer2";
								Player2.transform.localPosition = new Vector3 (22f, 0f, 0f);
								if (GameConstants.EnemySwitch) {

										// The bench slider shows stored health over the
										// character's configured lifePoints.
										WaitingEnemyPower.value = GameConstants.Enemy1Health / UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints;
								} else {

										WaitingEnemyPower.value = GameConstants.Enemy1Health / UFE.config.characters [UFEBridgeScript.instance.enemyIndex].lifePoints;
										
								}
						} else {

								int currentCharacter2 = UFEBridgeScript.instance.enemy2Index;

								Player2 = Instantiate (Resources.Load ("Players/" + currentCharacter2)) as GameObject;

								EnemyAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/" + currentCharacter2);

								if (GameConstants.EnemySwitch) {

										WaitingEnemyPower.value = GameConstants.Enemy2Health / UFE.config.characters [UFEBridgeScript.instance.enemy2Index].lifePoints;

								} else {
										WaitingEnemyPower.value = GameConstants.Enemy2Health / UFE.config.characters [UFEBridgeScript.instance.enemy2Index].lifePoints;
								}
								
								Player2.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
								Player2.transform.localScale = new Vector3 (5f, 5f, 5f);

								Animator ply2anim = Player2.GetComponent<Animator> ();
								
								ply2anim.runtimeAnimatorController = Resources.Load ("Players/Karatte") as RuntimeAnimatorController;
								Player2.transform.localRotation = Quaternion.Euler (0f, 270f, 0f);
								if (GameConstants.EnemyLife != 2) {
										ply2anim.Play ("Wait");

								} else {
										ply2anim.Play ("WaitingDeath");
								}
								Player2.tag = "WaitingPlayer2";
								Player2.transform.localPosition = new Vector3 (22f, 0f, 0f);
								
						}

						// ExceptPlayerSwitch, set by EnemySwitch, stays true for about 0.8 s of
						// the restarted match. ComboManager.INIT checks it after about 0.1 s and
						// so skips its own health setup after an enemy swap.
						yield return new WaitForSeconds (.5f);
						GameConstants.ExceptPlayerSwitch = false;
			
		}

		/// <summary>
		/// Applies the incoming enemy's stored health to player2's GUI bar and character, then
		/// flips Enemy1True so the other enemy is benched next. It also restores the human side
		/// from PlayerHealthCurrent.
		/// </summary>
		public void GetHealth ()
		{
				if (GameConstants.Enemy1True == true) {

						
						DefaultBattleGUI.Share.player2.targetLife = GameConstants.Enemy1Health;
						UFE.config.player2Character.currentLifePoints = GameConstants.Enemy1Health;
						GameConstants.Enemy1True = false;
				} else {

						
						Debug.Log ("///////////////G2  enemy 1 true   " + GameConstants.Enemy2Health);
						DefaultBattleGUI.Share.player2.targetLife = GameConstants.Enemy2Health;
						UFE.config.player2Character.currentLifePoints = GameConstants.Enemy2Health;
						GameConstants.Enemy1True = true;
				}
				
		    // PlayerHealthCurrent is saved by EnemySwitch just before the restart, so the human
		    // keeps their life across an enemy swap.
		    DefaultBattleGUI.Share.player1.targetLife = GameConstants.PlayerHealthCurrent;
		    UFE.config.player1Character.currentLifePoints = GameConstants.PlayerHealthCurrent;
		}



		void Update ()
		{
				if (CFInput.GetButtonDown ("SwitchEnemy") == true) {
			
						EnemySwitch ();

				
				}

				// Automatic swap: with totalLife 1000, it fires once targetLife drops below 250.
				// Clearing SwitchCheck first stops it repeating every frame.
				if (DefaultBattleGUI.Share.player2.targetLife < DefaultBattleGUI.Share.player2.totalLife / 4f && GameConstants.SwitchCheck == true) {
						GameConstants.SwitchCheck = false;
						EnemySwitch ();
				}
		}

		public void EnemySwitch ()
		{
				// Starts an enemy swap. Positions are captured first because the branch below
				// compares them, and the restart happens later in EnemySwitchDelay.
				GameConstants.NewTagSwitch = true;
				DefaultBattleGUI.Share.crossEnemy.SetActive (true);
				
				GameConstants.enemy1ResetPos = enmy1.transform.position;
				GameConstants.enemy2ResetPos = enmy2.transform.position;

				Animator TagAnimPlayer = Player2.GetComponent<Animator> ();
				
				// In both branches the active enemy steps back 20 on z over 0.4 s while the
				// benched model tweens to its x. When enmy1 is not left of enmy2, the model is
				// first moved to x = -22 and turned to 90°.
				if (GameConstants.enemy1ResetPos.x < GameConstants.enemy2ResetPos.x) {
						iTween.MoveTo (enmy2, iTween.Hash ("z", enmy2.transform.position.z - 20f, "time", .4f));
						TagAnimPlayer.Play ("TagAnim");
						Debug.Log ("......................................left");
						iTween.MoveTo (Player2, iTween.Hash ("x", enmy2.transform.position.x, "time", .4f));
				} else {
						Player2.transform.localRotation = Quaternion.Euler (0f, 270f, 0f);
						Player2.transform.localPosition = new Vector3 (-22f, 0f, 0f);
						
						iTween.MoveTo (enmy2, iTween.Hash ("z", enmy2.transform.position.z - 20f, "time", .4f));
						Debug.Log ("......................................right");
						TagAnimPlayer.Play ("TagAnim");
						
						Player2.transform.localRotation = Quaternion.Euler (0f, 90f, 0f);
						iTween.MoveTo (Player2, iTween.Hash ("x", enmy2.transform.position.x, "time", .4f));
				}
				GameConstants.shouldResetValue = false;
				GameConstants.shouldResetValueEnemy = true;
				GameConstants.TutorialSwitchCheck = true;
				// The human's current life is saved here for GetHealth to restore after the
				// restart.
				GameConstants.PlayerHealthCurrent = DefaultBattleGUI.Share.player1.targetLife;
				GameConstants.ExceptPlayerSwitch = true;
				GameConstants.PlayerSwitch = false;
						
				Debug.Log ("....." + "Robin" + "  DoN......" + UFE.config.player1Character);
				Instantiate (Resources.Load ("SubMenus/SwitchDialog"));
				// This flag makes the next INIT take the switch path and call GetHealth.
				GameConstants.EnemySwitch = true;

				StartCoroutine ("EnemySwitchDelay");
		}

		/// <summary>
		/// Waits 0.5 s, which is longer than the 0.4 s tweens, then sets the incoming enemy as
		/// player2Character. It saves the outgoing enemy's life, destroys the fighters and the Game
		/// object, and restarts the match.
		/// </summary>
		public IEnumerator EnemySwitchDelay ()
		{
				
			yield return new WaitForSeconds (.5f);


			// With Enemy1True, enemy 1 comes in and enemy 2 leaves, so the outgoing life goes to
			// Enemy2Health. The else branch is the mirror case.
			if (GameConstants.Enemy1True == true) {
						UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemyIndex];
						GameConstants.Enemy2Health = DefaultBattleGUI.Share.player2.targetLife;

						Destroy (GameObject.Find ("Player1"));
						Destroy (GameObject.Find ("Player2"));
						Destroy (GameObject.Find ("Game"));
						UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);


		    } else {

						GameConstants.Enemy1Health = DefaultBattleGUI.Share.player2.targetLife;

						Debug.Log ("............Enemy 1 health " + GameConstants.Enemy1Health);
						UFE.config.player2Character = UFE.config.characters [UFEBridgeScript.instance.enemy2Index];


						Destroy (GameObject.Find ("Player1"));
						Destroy (GameObject.Find ("Player2"));
						Destroy (GameObject.Find ("Game"));
						UFE.StartGame (UFE.config.gameGUI.screenFadeDuration);
						
				}
				
				// Both benched models are removed by tag, including the one ComboManager spawned.
				Destroy (GameObject.FindGameObjectWithTag ("WaitingPlayer1"));
				Destroy (GameObject.FindGameObjectWithTag ("WaitingPlayer2"));
				
		}

}
