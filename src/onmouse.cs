/*
 * Logs a fixed message when OnTouch is invoked on this object.
 */
using UnityEngine;

public class onmouse : MonoBehaviour {
	void OnTouch(){
		Debug.Log("none");
	}
}
