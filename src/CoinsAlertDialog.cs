/*
 * Shows the coin count stored in the static requiredCoins, which must be set before this dialog is
 * spawned. It closes its whole root object, either directly or after handing off to the ad
 * manager.
 */
using UnityEngine;

    using UnityEngine.UI;
public class CoinsAlertDialog : MonoBehaviour {
    public static int requiredCoins;
    public Text requiredCoinsLabel;
	void Start () {
        requiredCoinsLabel.text = ""+requiredCoins;
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void WatchVideoAdsClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            // The rewarded state is set before ChangeState runs; with no UI-tagged object the
            // dialog still closes.
            AdConstants.currentState = AdConstants.States.OnRewarded;
            UI.GetComponent<AdManager>().ChangeState();
        }
        Destroy(transform.root.gameObject);
    }
	public void exitButton()
	{
		Destroy(transform.root.gameObject);
	}
}
