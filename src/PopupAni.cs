/*
 * Tweens a popup into view just above the camera centre whenever it is enabled, and out to the top
 * when AnimationOut is called, showing a backdrop object while it is open. When the out tween
 * completes, it deactivates itself and the backdrop. OnDisable then restores the transform
 * captured in Start, so the next appearance starts from the same place.
 */
using UnityEngine;
using Holoville.HOTween;

public class PopupAni : MonoBehaviour {
	
	private Vector3 origin_pos;
	private Quaternion origin_rot;
	private Vector3 origin_sca;

	public GameObject midbg;
	private Vector3 camera_pos;


	// Use this for initialization
	void Start () {
		origin_pos = transform.position;
		origin_rot = transform.rotation;
		origin_sca = transform.localScale;
	}
	
	void OnEnable () {
		if (midbg.activeSelf == false) {
			midbg.SetActive(true);
		}
		camera_pos = Camera.main.transform.position;
		AnimationIn ();
	}

	void OnDisable(){
		this.transform.position = origin_pos;
		this.transform.rotation = origin_rot;
		this.transform.localScale = origin_sca;

	}
	
	public void AnimationIn() {
		TweenParms parms = new TweenParms();
		// The target is 0.5 units above the camera position captured in OnEnable, keeping the
		// popup's own z.
		parms.Prop("position", new Vector3(camera_pos.x, camera_pos.y+0.5f, transform.position.z)); 
		parms.Prop("rotation", new Vector3(0,0,0));
		parms.Prop("localScale", new Vector3(1,1,1)); 
		parms.Ease(EaseType.EaseInOutBack);
		HOTween.To(transform, 1f, parms);
	}
	
	public void AnimationOut() {
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(0, 10, transform.position.z)); 
		parms.Prop("rotation", new Vector3(0,0,0));
		parms.Prop("localScale", new Vector3(1,1,1)); 
		parms.Ease(EaseType.EaseOutBounce);
		parms.OnComplete(disable);
		HOTween.To(transform, 1f, parms);
	}

	public void disable(){
		this.gameObject.SetActive (false);
		if (midbg.activeSelf == true) {
			midbg.SetActive(false);
		}
	}
}
