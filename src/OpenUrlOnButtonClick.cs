/*
 * Opens a Play Store app page, taking the app id from androidURL.
 */
using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {

	public string appleId;
	public string androidURL;

	private void OnClick () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+androidURL);
	}
}
