/*
 * Draws the HUD on each OnGUI call: a box, one icon per health point, and the score and target as
 * digit textures. While behind Manager's point, the shown score rises one step every eleventh call
 * in larger digits; otherwise it snaps to the point.
 */
using UnityEngine;
using System.Collections.Generic;

public class pointShow : MonoBehaviour {
	public Texture[] number;
	public Texture health;
	public Texture box;
	private int targetPoint;
	private int currentPoint;
	private int currentHealth;
	private int count = 0;
	private bool addpoint;
	private float wRatio = 1;
	private float hRatio = 1;
	// Use this for initialization
	void Start () {
		wRatio = Manager.current.getWRatio ();
		hRatio = Manager.current.getHRatio ();
	}
	void OnGUI(){
		if (currentPoint < Manager.current.getPoint ()) {
			this.addpoint = true;
			count++;
			// count reaches 11 before resetting, so a lead of 3 points takes 33 calls to close.
			if(count > 10)
			{
				count = 0;
				currentPoint++;
			} 
		}else{
			this.addpoint = false;
			currentPoint = Manager.current.getPoint ();
		}

		targetPoint = Manager.current.getTarget ();
		currentHealth = Manager.current.getHealth ();
		Matrix4x4 matrix = GUI.matrix;
		// Layout is in reference coordinates scaled by the ratios from Start; the saved matrix is
		// restored after drawing.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (wRatio, hRatio, 1));
		GUI.DrawTexture(new Rect(5,80,142,34),box);
		if (number.Length > 0) {
			int[] p = IntToIntArray (currentPoint);
			int[] gP = IntToIntArray (targetPoint);
			for (int i=0; i < currentHealth; i++) {
				GUI.DrawTexture (new Rect (34 + 30 * i, 85, 26, 27), health);
			}
			for (int i = 0; i < p.Length; i++) {
				if(!this.addpoint){
					GUI.DrawTexture (new Rect (130 + 25 * i, 700, 25, 38), number [p [i]]);
				}else{
					GUI.DrawTexture (new Rect (130 + 30 * i, 700, 30, 48), number [p [i]]);
				}
			}
			for (int i = 0; i < gP.Length; i++) {
				GUI.DrawTexture (new Rect (130 + 25 * i, 750, 25, 38), number [gP [i]]);
			}
		}
		GUI.matrix = matrix;
	}
	/// <summary>
	/// Splits a non-negative number into digits, most significant first, with 0 as one digit.
	/// </summary>
	public int[] IntToIntArray(int num){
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
