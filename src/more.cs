/*
 * Opens a store developer page in the browser when clicked.
 */
using UnityEngine;

public class more : MonoBehaviour {
	void OnMouseDown(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=veltenor+Studio");
	}
}
