/*
 * Sets the orthographic size to 3.5 scaled by the reference aspect ParaGlobal.w:h over the screen
 * aspect.
 */
using UnityEngine;
using Holoville.HOTween;

public class cameraResize : MonoBehaviour {
	// Use this for initialization
	void Start () {
		float scalesize = Screen.height * ParaGlobal.w * 3.5f / (Screen.width * ParaGlobal.h);
		camera.orthographicSize = scalesize;
		Debug.Log (scalesize);
	}
}
