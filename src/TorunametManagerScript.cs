using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
	private static TorunametManagerScript mInstance;
	public static int depthOfTournament = 3;

	private ArrayList arrayOfTeams;
	public int tournamentProgressStatus = 1;

	public static TorunametManagerScript instance
	{
		get	{
			if (mInstance == null) {
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}

	/// <summary>
	/// To ensure that the script instance is the only instance in the scene.
	/// </summary>
	public void Awake()
	{
		if(ControllerScript.isTorunament == false)
		{
			//If game is not in Tournamnet mode , then destroy this script
			Destroy(this.gameObject);
			return;
		}

		if(mInstance == null)
		{
			mInstance = this;
			arrayOfTeams = new ArrayList();
			Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(this.gameObject);
			selectRandomTeamsForTournament();
		}else{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {

	}	
	
	// Update is called once per frame
	void Update () {

	}	

	/// <summary>
	/// Selects the random teams for tournament.
	/// </summary>
	public void selectRandomTeamsForTournament()
	{
		string[] arrayOftheTeams=ControllerScript.getArrayOfTeams();	//Get all teams

		int index = Random.Range(0,9);									//Select a team index randomly

		string teamSelected = arrayOftheTeams[index];					//Select team at that index

		if(!arrayOfTeams.Contains(teamSelected) && !teamSelected.Equals(ControllerScript.team1))
		{
			arrayOfTeams.Add(teamSelected);									//If selected team is not in arraylist , then add it
			ControllerScript.team2 = index;
			Debug.Log(ControllerScript.team1+" VS "+ControllerScript.team2);
		}else{
			selectRandomTeamsForTournament();								//If team is already there then again try to get new team randoming
		}


	}
}
