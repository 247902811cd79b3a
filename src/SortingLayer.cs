using UnityEngine;

public class SortingLayer : MonoBehaviour {
	public SortingLayer()
	{
		
		
	}
	// Use this for initialization
	void Awake () {
		// Set in Awake so the order applies before any Start runs.
		renderer.sortingOrder = 5;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
