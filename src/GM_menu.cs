/*
 * Menu controller that hides the banner ad on start, keeps its AudioSource muted in step with the
 * global sound flag every frame, and opens the quit popup on Escape without closing it.
 */
using UnityEngine;

public class GM_menu : MonoBehaviour {

    public GameObject popup;
	AudioSource audios;
	// Use this for initialization
	void Start () {
		Admob.hideBanner ();
		audios = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(ParaGlobal.sound == false){
			if(audios != null){
				audios.mute = true;
			}
		}else{
			if(audios != null){
				audios.mute = false;
			}
		}




		if(Input.GetKeyDown(KeyCode.Escape)){
			if(popup.activeSelf == false)
				popup.SetActive(true);
		}
	}
	public static void xQuit(){
		Application.Quit ();
	}
}
