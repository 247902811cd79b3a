using UnityEngine;

public class home : MonoBehaviour {
	void OnMouseDown(){
		Application.LoadLevel("menu");
	}
}
