/*
 * Plays a timed warm-up cutscene before a fight, then hands control to the match. Start resets
 * shared GameConstants flags, swaps the music, replaces the arena and looks up the tagged players,
 * spawn points and camera. From there a fixed chain runs: Delay after 0.4 s spawns the drummer and
 * two companions, Delay2 15 s later shows players 1 and 3, WarmupPlayer2 15 s after that shows
 * players 2 and 4, and StartGame 15 s later starts the fight and destroys the cutscene objects.
 * Update moves the procession and the players each frame while the matching flags are set.
 * SearchHierarchyForBone finds the head bone that the CutSceneCamera follows at each stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//------------------------------------------------------------------------------------------------------------------
//THIS CLASS WAS USED FOR WARMUP ANIMATION AT THE START OF GAME AND HAS ALL THE PROGRAMMING OF WARMUP ANIMATION
//------------------------------------------------------------------------------------------------------------------
public class WarmUpPlayersMenuListener : MonoBehaviour
{
	/// <summary>
	/// Overwritten in Start by tag lookups, so objects tagged Player1 to Player4, Position1,
	/// Position2 and MainCamera must exist in the scene before Start runs.
	/// </summary>
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;
	public GameObject Position1;
	public GameObject Position2;
	/// <summary>
	/// Holds the arena instantiated in Start; any Inspector value is replaced.
	/// </summary>
	public GameObject Areana;
	public GameObject DhoolWala;
	public GameObject Chela;
	public GameObject Chela2;
	/// <summary>
	/// While true, Update moves the drummer and both companions forward every frame; Delay sets it
	/// and Delay2 clears it.
	/// </summary>
	public bool DhoolWalking;
	public Text player1Name;
	public Text player2Name;
	public AudioClip DhollMusic;
	private Camera mainCamera;
	public GameObject StartButton;
	
	/// <summary>
	/// Static handle to the most recent instance, set in Awake so other scripts can reach it before
	/// any Start runs.
	/// </summary>
	public static WarmUpPlayersMenuListener Share;
	
	private void Awake ()
	{
		Share = this;
	}
	
	private void Start ()
	{
		//Initializing variables and also stopping the other scripts from running...
		GameConstants.PLayer1True = false;
		GameConstants.PlayerSwitch = false;
		GameConstants.PLayer1Back = true;
		GameConstants.Enemy1True = false;
		GameConstants.EnemySwitch = false;
		GameConstants.SwitchCheck = true;
		GameConstants.ExceptPlayerSwitch = false;
		GameConstants.TutorialSwitchCheck = false;
		GameConstants.Player1run = false;
		GameConstants.Player2run = false;
		GameConstants.firstTimeCheckEnemy = true;

		//State the buttons...
		StartButton.SetActive(false);
		
		// Swaps the clip on the shared background AudioSource before play(), so the drum track
		// plays in place of whatever clip was loaded before.
		BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = DhollMusic;
		BackgroundMusicController.instance.play();
		
		
		//Removing the arena that was used previously...
		if(GameObject.FindGameObjectWithTag("Areana") != null )
		{
			// Destroy is deferred to the end of the frame, so the old arena still exists until the
			// new one below has been created.
			Destroy (GameObject.FindGameObjectWithTag("Areana"));
		}

		//Instantiate the fight sand pit...
		Areana = Instantiate (Resources.Load ("EnvironmentPositions/" + Random.Range(4,7) )) as GameObject;
		
		//Here, we do searching among camera, players by Tag names.

		player1 		   = GameObject.FindGameObjectWithTag ("Player1");
		player2 		   = GameObject.FindGameObjectWithTag ("Player2");
		player3			   = GameObject.FindGameObjectWithTag ("Player3");
		player4			   = GameObject.FindGameObjectWithTag ("Player4");

		Position1		   = GameObject.FindGameObjectWithTag("Position1");
		Position2		   = GameObject.FindGameObjectWithTag("Position2");
		// Only the Camera component is kept; later stages change its field of view, near clip
		// plane and CutSceneCamera target.
		mainCamera		   = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();


		// The header menu and both name panels stay hidden until the warm-up stage that needs
		// them.
		UFEBridgeScript.instance.HeaderMenu.SetActive(false);
		//Canvas GUI refered in this script is the parent canvas...
		player1Name.gameObject.transform.parent.gameObject.SetActive(false);
		player2Name.gameObject.transform.parent.gameObject.SetActive(false);

		//Start the coroutine named Delay, which waits 0.4f before the procession begins.
		StartCoroutine ("Delay");
	}

	//------------------------------------------------------
	//Turn Around the in-game camera when warmup begins ...
	//------------------------------------------------------
	public IEnumerator Delay()
	{
		// After the 0.4 s wait, the procession is built and the camera switches to the cutscene
		// view.
		yield return new WaitForSeconds (0.4f);
		mainCamera.fieldOfView = 60f;	
		// Set before the prefabs below are instantiated, but Update cannot run again until this
		// coroutine yields, so the drummer and companions exist before they are first moved.
		DhoolWalking = true;
		
		//Assigns Prefabs...
		DhoolWala = Instantiate(Resources.Load("EnvironmentPositions/" + 9)) as GameObject;
		Chela = Instantiate(Resources.Load("EnvironmentPositions/" + 8)) as GameObject;
		Chela2 = Instantiate(Resources.Load("EnvironmentPositions/" + 10)) as GameObject;
	
		DhoolWala.transform.localScale = Vector3.one * 1.6f;
		// These objects are instantiated with no parent, so localPosition here equals their world
		// position; z 45.2 is the depth used for every placement on the walk-in line.
		DhoolWala.transform.localPosition = new Vector3(Position1.transform.position.x, Position1.transform.position.y, 45.2f);
		// A 180° yaw turns local forward toward world −Z. Update's Translate works in local space,
		// so at 4 units/s the group covers about 60 units toward the camera during the 15 s walk.
		DhoolWala.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		Chela.transform.localScale = Vector3.one * 1.9f;
		Chela.transform.localPosition = new Vector3(Position1.transform.position.x, Position1.transform.position.y, 45.2f);
		Chela.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		Chela2.transform.localScale = Vector3.one * 1.6f;
		Chela2.transform.localPosition = new Vector3(Position1.transform.position.x + 3f, Position1.transform.position.y, 45.2f);
		Chela2.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		

		// All four fighters are hidden while the procession walks in; Delay2 and WarmupPlayer2
		// then show them in pairs.
		player1.SetActive(false);
		player3.SetActive(false);
		player2.SetActive(false);
		player4.SetActive(false);
		
		//Search the head_bone and allot camera zoom on it...
		Transform head 	 = SearchHierarchyForBone(DhoolWala.transform, "mixamorig:Head");
		if (head != null)
		{
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
			// Renaming the bone means a later search for the same name in this hierarchy will not
			// match it again.
			head.name = "used";
		}
		else
		{
			Debug.Log("bone not found.  ");
		}
		
		// The CutSceneCamera is switched on after its target is set; if the bone is missing, it is
		// still switched on with whatever target it already had.
		mainCamera.GetComponent<CutSceneCamera>().enabled = true;
		mainCamera.fieldOfView = 60f;
		mainCamera.nearClipPlane = 0.01f;
		//Animator...
		Animator DhollAnimator = DhoolWala.GetComponent<Animator>();
		if(DhollAnimator == null) {
			// An Animator is added only when the prefab has none, so the controller assignment
			// below always has a component to use.
			DhollAnimator = DhoolWala.AddComponent<Animator>();
		}
		
		DhollAnimator.runtimeAnimatorController = Resources.Load("Papu_Saeen_Complete") as RuntimeAnimatorController;
		DhollAnimator.Play("Dhool");

		Animator ChelaAnimator = Chela.GetComponent<Animator>();
		if(ChelaAnimator == null) {
			ChelaAnimator = Chela.AddComponent<Animator>();
		}

		ChelaAnimator.runtimeAnimatorController = Resources.Load("Papu_Saeen_CHela") as RuntimeAnimatorController;
		Chela.transform.localScale = Vector3.one * 1.6f;
		// Chela was placed at Position1 above and is moved here to Position2 at scale 1.6, so the
		// earlier placement is overwritten in the same frame.
		Chela.transform.localPosition = new Vector3(Position2.transform.position.x, Position2.transform.position.y, 45.2f);
		Chela.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		ChelaAnimator.Play("Chela");

		Animator Chela2Animator = Chela2.GetComponent<Animator>();
		if(Chela2Animator == null) {
			Chela2Animator = Chela2.AddComponent<Animator>();
		}
		
		Chela2Animator.runtimeAnimatorController = Resources.Load("Papu_Saeen_CHela") as RuntimeAnimatorController;
		Chela2.transform.localScale = Vector3.one * 1.6f;
		// Chela2 starts at x 0 rather than at a spawn point; its x moves with its walk and is
		// reset in Delay2.
		Chela2.transform.localPosition = new Vector3(0f, Position2.transform.position.y, 45.2f);
		Chela2.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		Chela2Animator.Play("Chela");

		
		// Started by name, so the next stage begins only after this coroutine has finished
		// building the procession.
		StartCoroutine("Delay2");
	}
	
	//------------------------------------------------------------------------
	//Programming of Warmup animation is started after 15 sec...
	//------------------------------------------------------------------------
	public IEnumerator Delay2()
	{
		yield return new WaitForSeconds (15f);
		mainCamera.fieldOfView = 60f;	
		StartButton.SetActive(true);
		// Stops the procession walk in Update before the drummer and Chela2 are moved to fixed
		// standing positions.
		DhoolWalking = false;
		player1.transform.localScale = Vector3.one * 4.8f;
		player1.transform.localPosition = new Vector3(Position1.transform.position.x, Position1.transform.position.y, 45.2f);
		player1.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		player2.transform.localScale = Vector3.one * 4.8f;
		player2.transform.localPosition = new Vector3(Position1.transform.position.x, Position1.transform.position.y, 45.2f);
		player2.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		// Moves the drummer to z 20.2, turned to 270° so he faces sideways, and switches him to
		// the Standing state.
		DhoolWala.transform.localPosition = new Vector3(1f, Position1.transform.position.y, 20.2f);
		DhoolWala.transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
		Animator DhollAnimator = DhoolWala.GetComponent<Animator>();
		DhollAnimator.runtimeAnimatorController = Resources.Load("Papu_Saeen_Complete") as RuntimeAnimatorController;
		DhollAnimator.Play("Standing");
		
		Chela2.transform.localPosition = new Vector3(-20f, Position2.transform.position.y, 23f);
		Chela2.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		Animator Chela2Animator = Chela2.GetComponent<Animator>();
		Chela2Animator.runtimeAnimatorController = Resources.Load("Papu_Saeen_CHela") as RuntimeAnimatorController;
		Chela2Animator.Play("Chela");

		// Only players 1 and 3 are shown; Chela is hidden, and StartGame shows it again.
		player1.SetActive(true);
		player3.SetActive(true);
		
		Chela.SetActive(false);
		player2.SetActive(false);
		player4.SetActive(false);
		
		// The first name panel shows the stored player name; the second stays hidden until
		// WarmupPlayer2.
		player1Name.text = GameConstants.getTempPlayerName();

		player1Name.gameObject.transform.parent.gameObject.SetActive(true);
		player2Name.gameObject.transform.parent.gameObject.SetActive(false);
		
		// Targets the HeadTop_End bone, unlike the Head bone used for the drummer.
		Transform head 	 = SearchHierarchyForBone(player1.transform, "mixamorig:HeadTop_End");
		if (head != null)
		{
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
			head.name = "used";
		}
		else
		{
			Debug.Log("bone not found.  ");
		}
		
		mainCamera.GetComponent<CutSceneCamera>().enabled = true;
		mainCamera.fieldOfView = 60f;
		mainCamera.nearClipPlane = 0.01f;
		Animator animator1 = player1.GetComponent<Animator>();
		if(animator1 == null) {
			animator1 = player1.AddComponent<Animator>();
		}
		// Integer Random.Range(11, 12) can only return 11, so Blend is always 11 here; likewise
		// Random.Range(10, 11) below always returns 10.
		animator1.SetFloat("Blend", Random.Range(11, 12));
		animator1.Play("WarmupAnimation");
		Animator animator3 = player3.GetComponent<Animator>();
		if(animator3 == null) {
			animator3 = player3.AddComponent<Animator>();
		}
		// Player 3 gets the MC_Controller; player 1 keeps whatever controller its Animator already
		// has.
		animator3.runtimeAnimatorController = Resources.Load("MC_Controller") as RuntimeAnimatorController;

		player3.transform.localScale = Vector3.one * 4.8f;
		player3.transform.localPosition = new Vector3(Position2.transform.position.x, Position2.transform.position.y, 45.2f);
		player3.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		animator3.SetFloat("Blend", Random.Range(10, 11));
		animator3.Play("WarmupAnimation");

		// spawn enemy warmup animation in 15 seconds
		Invoke("WarmupPlayer2", 15f);
	}
	
	/// <summary>
	/// Second warm-up stage: shows players 2 and 4, hides players 1 and 3, and switches the name
	/// panels to the enemy name.
	/// </summary>
	private void WarmupPlayer2()
	{
		player2.SetActive(true);
		player4.SetActive(true);
		player1.SetActive(false);
		player3.SetActive(false);
		
		player1Name.gameObject.transform.parent.gameObject.SetActive(false);
		player2Name.gameObject.transform.parent.gameObject.SetActive(true);
		player2Name.text = UFEBridgeScript.instance.enemyName;
		
		// Searched before the drummer is moved; unlike in the earlier stages, the found bone is
		// not renamed.
		Transform head = SearchHierarchyForBone(player2.transform, "mixamorig:HeadTop_End");

		// Repeats the drummer placement and Standing state from Delay2, so this stage shows the
		// same scene layout even if the drummer moved in between.
		DhoolWala.transform.localPosition = new Vector3(1f, Position1.transform.position.y, 20.2f);
		DhoolWala.transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
		Animator DhollAnimator = DhoolWala.GetComponent<Animator>();
		DhollAnimator.runtimeAnimatorController = Resources.Load("Papu_Saeen_Complete") as RuntimeAnimatorController;
		DhollAnimator.Play("Standing");

		if (head != null)
		{
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
		}
		else
		{
			Debug.Log(" bones not found. ");
		}

		Animator animator2 = player2.GetComponent<Animator>();
		if(animator2 == null) {
			animator2 = player2.AddComponent<Animator>();
		}

		animator2.SetFloat("Blend", Random.Range(11, 12));
		animator2.Play("WarmupAnimation");

		Animator animator4 = player4.GetComponent<Animator>();
		if(animator4 == null) {
			animator4 = player4.AddComponent<Animator>();
		}
		animator4.runtimeAnimatorController = Resources.Load("MC_Controller") as RuntimeAnimatorController;
		player4.transform.localScale = Vector3.one * 4.8f;
		player4.transform.localPosition = new Vector3(Position2.transform.position.x, Position2.transform.position.y, 45.2f);
		player4.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		
		// Blend is always 10 for the second fighter of each pair and 11 for the first, matching
		// the pair shown in Delay2.
		animator4.SetFloat("Blend", Random.Range(10, 11));

		animator4.Play("WarmupAnimation");
		
		//Now, Wait for next 15 seconds 
		Invoke("StartGame", 15f);

	}
	
	/// <summary>
	/// Each moving object advances 4 units per second along its own forward axis, so the speed does
	/// not depend on frame rate.
	/// </summary>
	void Update()
	{
		if(DhoolWalking == true)
		{
			DhoolWala.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
			Chela.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
			Chela2.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
		}

		// Player1run and Player2run are shared flags that Start resets to false; they move players
		// 1 and 3 or players 2 and 4 as a pair.
		if(GameConstants.Player1run == true)
		{
			player1.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
			player3.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
		}
		if (GameConstants.Player2run == true)
		{
			player2.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
			player4.transform.Translate (Vector3.forward * Time.deltaTime * 4f);
		}
	}
	/// <summary>
	/// Final stage, reached through the Invoke from WarmupPlayer2 or by a direct call such as from
	/// the start button.
	/// </summary>
	public void StartGame()
	{
		// Both lives are set to 1 before the fight menu or story opening is started.
		GameConstants.PlayerLife = 1;
		GameConstants.EnemyLife = 1;
		Chela.SetActive(true);
		// The banner is hidden only when the ad setting is 1 and an object tagged UI exists; the
		// ad state changes whenever a UI object is present.
		if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		}
		
		if (GameObject.FindGameObjectWithTag("UI") != null)
		{
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		// In any mode except story mode the enemy is chosen and the fight menu opens; story mode
		// goes to its opening screen instead.
		if (UFE.gameMode != GameMode.StoryMode)
		{
			UFEBridgeScript.instance.selectEnemy();


			UFEBridgeScript.instance.fightMenuCalled();
		}
		else
		{
			UFE.StartStoryModeOpeningScreen();
		}

		mainCamera.GetComponent<CutSceneCamera>().enabled = false;
		// Puts back the camera settings for the fight: narrow 20° view and near clip 10, in place
		// of the cutscene's 60° and 0.01.
		mainCamera.fieldOfView = 20f;	
		mainCamera.nearClipPlane = 10f;
		// Destroy takes effect at the end of the frame, so the lines below still run after the
		// root of this object is marked for destruction.
		Destroy(this.transform.root.gameObject);

		Destroy (player1);
		Destroy (player2);
		Destroy (player3);
		Destroy (player4);
	}
	
	//------------------------
	//Searching Functionality
	//------------------------
	
	Transform SearchHierarchyForBone(Transform current, string name)
	{
		// Compares the node's name with the search name using string Equals, so the match is exact
		// and case-sensitive.
		if (current.name.Equals(name))
		{
			return current;
		}		

		
		
		// Children are searched depth-first in index order, and the first match returns at once; a
		// bone in an earlier child's subtree wins over a later sibling with the same name.
		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			
			if (found != null)
			{
				return found;
			}
		}
		
		// Reached only when neither this node nor any node below it matches; callers check for
		// null and log a message.
		return null;
	}
}
