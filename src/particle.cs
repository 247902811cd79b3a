/*
 * Sets the particle renderer's sorting layer and order from inspector fields in Start.
 */
using UnityEngine;

public class particle : MonoBehaviour {
	public int order = 0;
	public string layer = string.Empty;
	// Use this for initialization
	void Start () {
		particleSystem.renderer.sortingLayerName = layer;
		particleSystem.renderer.sortingOrder = order;
	}
}
