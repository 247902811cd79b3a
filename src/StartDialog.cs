/*
 * Freezes the game while shown: the first Update after check is cleared stops time and audio and
 * hides the banner, and OnDisable restores both and shows the banner again unless checkShow is
 * active.
 */
using UnityEngine;

public class StartDialog : MonoBehaviour {
	public GameObject sub;
	/// <summary>
	/// Static, so the flag is shared by every instance.
	/// </summary>
	static bool check;
	public GameObject yes;
	public GameObject no;
	public bool checkbanner;
	public GameObject checkShow;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!check)
		{
			check = true;
			Move();
		}
	}
	void OnDisable()
	{
		check = false;		
		Time.timeScale = 1f;
		AudioListener.pause = false;
		if(checkbanner == true)
		{
			if(checkShow == null||checkShow.activeSelf == false)
			{
				Admob.showBanner();
			}
		}
	}
	void Move()
	{
		if(checkbanner == true)
		{
			Admob.hideBanner();
		}
		Time.timeScale = 0f;
		AudioListener.pause = true;
	}
	void EnableBox()
	{
	}
}
