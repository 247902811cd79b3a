/*
 * Each enable puts the particles on layer fg, order 10, and pools the object three seconds later.
 */
using UnityEngine;

public class particleObover : MonoBehaviour {
	// Use this for initialization
	void OnEnable () {
		particleSystem.renderer.sortingLayerName = "fg";
		particleSystem.renderer.sortingOrder = 10;
		Invoke ("poolObject", 3);
	}
	public void poolObject(){
		ObjectPool.current.PoolObject (gameObject);
	}
}
