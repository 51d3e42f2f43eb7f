/*
 * At Start, runs one iTween rotation toward the inspector-set x, y and z angles. Ease type, loop
 * type, delay and duration are passed through as given.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {
	public float x;
	public float y;
	public float z;
	public float Delay;
	public float TimeCompletion;
	public string EaseType;
	public string loopType;
	// Use this for initialization
	void Start () {
		iTween.RotateTo (gameObject,iTween.Hash("x",x,"y",y,"z",z,"easeType",EaseType,"loopType",loopType,"delay",Delay,"time",TimeCompletion));
	}

}
