/*
 * Keeps ParaGlobal.sound, the saved Sound preference (0 on, 1 off) and the button texture in step
 * on each click.
 */
using UnityEngine;

public class soundoff : MonoBehaviour {
	public Texture son;
	public Texture soff;
	// Use this for initialization
	void Awake () {
		if (ParaGlobal.sound) {
			guiTexture.texture = son;
		} else {
			guiTexture.texture = soff;
		}
	}
	
	void OnMouseDown () {
		if (ParaGlobal.sound) {
			guiTexture.texture = soff;
			ParaGlobal.sound = false;
			PlayerPrefs.SetInt("Sound", 1);
		} else {
			guiTexture.texture = son;
			ParaGlobal.sound = true;
			PlayerPrefs.SetInt("Sound", 0);
		}
	}
}
