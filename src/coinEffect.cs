/*
 * On enable, plays the sound if enabled and attaches a pooled star; then flies toward target, adds
 * its points on arrival and returns itself to the pool.
 */
using UnityEngine;

public class coinEffect : MonoBehaviour {
	
	public Vector3 target;
	public AudioClip audio;
	public int point;
	public GameObject pre_star;
	GameObject star;
	public void setPoint(int p){
		point = p;
	}
	// Use this for initialization
	void OnEnable () {
		if (ParaGlobal.sound) {
			AudioSource.PlayClipAtPoint(audio, transform.position);
		}
		star = ObjectPool.current.GetObject(pre_star);
		star.transform.position = this.transform.position;
		star.transform.parent = transform;
		star.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 5);
		// Only x is compared; MoveTowards returns target exactly once within a step, so equality
		// is reached.
		if(transform.position.x == target.x){
			Manager.current.AddPoint(point);
			star.transform.parent = null;
			ObjectPool.current.PoolObject(gameObject);
		}
	}
}
