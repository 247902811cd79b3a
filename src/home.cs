/*
 * Clicking ends the current game through Manager and loads the menu scene.
 */
using UnityEngine;

public class home : MonoBehaviour {
	void OnMouseDown(){
		Manager.current.GameOver();
		Application.LoadLevel("menu");
	}
}
