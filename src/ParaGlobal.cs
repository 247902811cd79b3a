/*
 * Static settings shared across scenes: the sound flag, the 480x800 reference size, coin points
 * per bubble and score targets per level.
 */
using UnityEngine;

public class ParaGlobal : MonoBehaviour {
	public static bool sound = true;
	
	public static int w = 480;
	public static int h = 800;

	public static int[] earnPoint = new int[]{2,3,5};

	public static int[] target = new int[] {100,250,400,600,800,1050,1300,1600,1900,2250,2600};
}
