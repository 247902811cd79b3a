/*
 * Destroys its own GameObject timeAlive seconds after Start, using a coroutine wait.
 */
using UnityEngine;
using System.Collections;

public class destroy : MonoBehaviour {
	public float timeAlive;
	// Use this for initialization
	void Start () {
		StartCoroutine(destroyGameobject());
	}
	IEnumerator destroyGameobject(){
		yield return new WaitForSeconds(timeAlive);
		Destroy(gameObject);
	}
}
