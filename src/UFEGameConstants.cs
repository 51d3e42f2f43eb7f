/*
 * Saves and loads the knockout match number through PlayerPrefs under a single key, returning 0
 * when none has been saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class UFEGameConstants : MonoBehaviour
{	
	void Start () 
	{
	}
		

	// Update is called once per frame
	void Update () {
	
	}

    public static void setKnockoutMatchNumber(int matchNo)
    {
        PlayerPrefs.SetInt("Knockout#", matchNo);
    }

    public static int getKnockoutMatchNumber()
    {
        return PlayerPrefs.GetInt("Knockout#", 0);
    }
}
