/*
 * Moves the object sideways at Manager's velocity, turned by style, with a pooled small bubble
 * attached in Start. Clicking it while that bubble is active pools the bubble, spawns a pooled
 * burst bubble, plays the sound if enabled and shows Manager's mucef. OnDestroyFish pools the
 * bubble and destroys the object.
 */
using UnityEngine;

public class mucEffect : MonoBehaviour {
	public GameObject pre_bubble_small;
	public GameObject pre_bubble_bom;
	GameObject mucef;
	public AudioClip sound;
	GameObject bubble_small;
	GameObject bubble_bom;
	int style = 1;//1: left -> right;2: right -> left
	float veffect = 1.0f;
	void Start () {
		mucef = Manager.current.mucef;
		if (style == 1) {
			transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}
		bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
		bubble_small.transform.position = transform.position;
		bubble_small.transform.parent = transform;
		bubble_small.SetActive(true);
	}
	public void OnDestroyFish(){
		if(bubble_small != null && bubble_small.activeSelf){
			ObjectPool.current.PoolObject(bubble_small);
		}
		Destroy(gameObject);
	}
	void OnMouseDown () {
		if(bubble_small != null && bubble_small.activeSelf){
			ObjectPool.current.PoolObject(bubble_small);
			GameObject go_bub_bom = ObjectPool.current.GetObject(pre_bubble_bom);
			go_bub_bom.transform.position = transform.position;
			go_bub_bom.SetActive(true);
			if(!mucef.activeSelf){
				mucef.SetActive(true);
			}else{
				// Turning mucef off then on makes its OnEnable handlers run again.
				mucef.SetActive(false);
				mucef.SetActive(true);
			}
			if (ParaGlobal.sound) {
				AudioSource.PlayClipAtPoint(sound, transform.position);
			}
		}
	}
	public void setBubble(int bubble){
	}
	public void setStyle(int sty){
		// Clamping maps any other value onto 1 or 2: 0 becomes 1 and 5 becomes 2.
		style = Mathf.Clamp(sty,1,2);
		if (style == 1) {
			transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}
	}
	// Update is called once per frame
	void Update () {
		if(style == 1){
			transform.position += new Vector3(getVelocity(),0,0) * Time.deltaTime;
		}else{
			transform.position += new Vector3(-getVelocity(),0,0) * Time.deltaTime;
		}
	}
	public float getVelocity(){
		return Manager.current.getVelocity () * veffect;
	}
}
