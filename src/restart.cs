/*
 * Clicking ends the game through Manager and reloads the play scene.
 */
using UnityEngine;

public class restart : MonoBehaviour {
	
	void OnMouseDown () {
		Manager.current.GameOver();
		Application.LoadLevel("play");
	}
	
	
}
