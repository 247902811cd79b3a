using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public GameObject action;
	bool checkPlay;
	public float scalesize = 1.6666666f;
	// Use this for initialization
	void Start () {	
		Camera.main.aspect=scalesize;
	}
	// Update is called once per frame
	void Update () 
	{
		// Escape toggles the action object on and off; nothing happens while action is unassigned.
		if(Input.GetKeyDown(KeyCode.Escape) && action != null)
		{
			if(action.activeSelf == true)
			{
				action.SetActive(false);	
			}
			else
			{
				action.SetActive(true);
			}
		}
	}	
}
