using UnityEngine;

public class restart : MonoBehaviour {
	
	void OnMouseDown () {
		Application.LoadLevel("play");
	}
	
	
}
