/*
 * Turns this object's Animator on half a second after Start.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {
	void Start () {
		Invoke ("Updater", .5f);
	}

	private void Updater(){
		GetComponent<Animator> ().enabled = true;
	}
}
