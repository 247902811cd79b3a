/*
 * Quits the application through GM_menu.xQuit when this collider is clicked.
 */
using UnityEngine;

public class btn_yes: MonoBehaviour
{
	void OnMouseDown(){
		Debug.Log("Yes");
        GM_menu.xQuit ();
	}
}
