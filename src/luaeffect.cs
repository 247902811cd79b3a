/*
 * Hides its own GameObject one second after Awake, through a coroutine started there.
 */
using UnityEngine;
using System.Collections;

public class luaeffect : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		StartCoroutine(stop());
	}
	
	void Start () {
	
	}
	IEnumerator stop(){
		yield return new WaitForSeconds(1f);
		gameObject.SetActive(false);
	}
}
