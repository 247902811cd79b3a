/*
 * Loads the play scene when the object is clicked.
 */
using UnityEngine;

public class menuPlay : MonoBehaviour {
	
	
	void OnMouseDown () {
		Application.LoadLevel("play");
	}
	
}
