/*
 * Once showGuiPoint is called, draws the score and the target as rows of digit textures, counting
 * the shown score up by one per OnGUI call until it matches Manager's point. Drawing is scaled
 * from the reference layout by Manager's width and height ratios read in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class guiScore : MonoBehaviour {
	public Texture[] number;
	public int x;
	public int y;
	private float wRatio = 1;
	private float hRatio = 1;
	private bool pointShow;
	private int targetPoint;
	private int currentPoint;
	private int currentHealth;
	// Use this for initialization
	void Start () {
		wRatio = Manager.current.getWRatio ();
		hRatio = Manager.current.getHRatio ();
	}
	public void showGuiPoint(){
		pointShow = true;
	}
	void OnGUI(){
		if (pointShow) {
			if (currentPoint < Manager.current.getPoint ()) {
				currentPoint++;
			} else {
				currentPoint = Manager.current.getPoint ();
			}
			targetPoint = Manager.current.getTarget ();
			currentHealth = Manager.current.getHealth ();
			Matrix4x4 matrix = GUI.matrix;
			// Rects below are in reference units; the matrix scales them to the screen, and the
			// saved matrix is restored after drawing.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (wRatio, hRatio, 1));
			GUI.depth = 1;
			if (number.Length > 0) {
				
				int[] p = IntToIntArray (currentPoint);
				int[] gP = IntToIntArray (targetPoint);
				for (int i = 0; i < p.Length; i++) {
					GUI.DrawTexture (new Rect (130 + 25 * i + x, 700 + y, 25, 38), number [p [i]], ScaleMode.StretchToFill, true);
				}
				for (int j = 0; j < gP.Length; j++) {
					GUI.DrawTexture (new Rect (130 + 25 * j + x, 750 + y, 25, 38), number [gP [j]]);
				} 
			}
			GUI.depth = 0;
			GUI.matrix = matrix;
		}
	}
	
	/// <summary>
	/// Splits a non-negative number into decimal digits, most significant first: 407 collects 7, 0,
	/// 4, then the reverse gives 4, 0, 7.
	/// </summary>
	public int[] IntToIntArray(int num){
		// Zero needs its own case because the loop would collect no digits.
		if(num == 0){
			return new int[1]{0};
		}
		List<int> digits = new List<int> ();
		while (num != 0) {
			digits.Add(num % 10);
			num = num / 10;
		}
		int[] arr = digits.ToArray ();
		System.Array.Reverse (arr);
		return arr;
	}
}
