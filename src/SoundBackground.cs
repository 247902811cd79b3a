/*
 * Keeps a music object alive across scene loads and plays or pauses it as the saved Sound
 * preference changes between 0 (on) and 1 (off).
 */
using UnityEngine;
public class SoundBackground : MonoBehaviour {

	public AudioSource source;
	bool checkPlay;

	void Awake () 
	{
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound",0) == 0)
		{
			source.Play();
		}


	}
	// Update is called once per frame
	void Update () {

		// checkPlay records the last action, so each switch acts only once.
		if(PlayerPrefs.GetInt("Sound",0) == 0&& checkPlay == false)
		{
			if(audio != null)
			{
				audio.Play();
			}
			checkPlay = true;		
		}
		if(PlayerPrefs.GetInt("Sound",0) == 1&& checkPlay == true)
		{
			if(audio != null)
			{
				audio.Pause();
			}
			checkPlay = false;		
		}
	}
}
