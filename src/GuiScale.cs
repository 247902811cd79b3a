/*
 * Scales this GUI texture's pixel inset by the ratio of the current screen width to the 480-pixel
 * reference width in ParaGlobal.
 */
using UnityEngine;

public class GuiScale : MonoBehaviour {
	// Use this for initialization
  
	void Start () {
	
		float ratiow = Screen.width*1f/ParaGlobal.w;
		float ratioh = Screen.height*1f/ParaGlobal.h;
		Rect inset = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(inset.x*ratiow , inset.y*ratiow , inset.width*ratiow , inset.height*ratiow);
	}
}
