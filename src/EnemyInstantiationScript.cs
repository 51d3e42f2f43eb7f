/*
 * On wake, loads the opponent prefab whose name ends in ControllerScript.team2 and parents it here
 * with a fixed scale, offset and rotation. It then messages this object to play its idle
 * animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {
	void Awake () {
		GameObject character = Instantiate(Resources.Load("Prefabs/Opponents/Opponent_"+ControllerScript.team2)) as GameObject;
		character.name="mixamorig:Hips";
		character.transform.parent=gameObject.transform;
		character.transform.localScale=new Vector3(0.8372937f,0.8372937f,0.8372937f);
		character.transform.localPosition=new Vector3(0,1.142179f,0);
		character.transform.eulerAngles = new Vector3(0,0.0001f,0);
		gameObject.SendMessage("playIdleAnimation");
	}
}
