/*
 * Plays an AudioSource once after a delay of time seconds counted in Update while isNowPlay is
 * set, or at once through Play and Stop; each call is skipped unless the saved Sound preference is
 * 0.
 */
using UnityEngine;

public class PlaySoundController : MonoBehaviour {
	public AudioSource source;
	public bool isNowPlay;
	public float time;
	float sec;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(isNowPlay == true )
		{
			sec += Time.deltaTime;
			if(sec >= time)
			{
				if(PlayerPrefs.GetInt("Sound",0) == 0)
				{
					source.Play();	
				}
				isNowPlay = false;
			}
		}
	}
	public void Play()
	{
		if(PlayerPrefs.GetInt("Sound",0) == 0)
		{
			source.Play();	
		}		
	}
	public void Stop()
	{
		if(PlayerPrefs.GetInt("Sound",0) == 0)
		{
			source.Stop();	
		}		
	}
}
