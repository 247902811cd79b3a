/*
 * Trigger zone that removes objects crossing it: fish by their travel direction, some layers
 * through OnDestroyFish, and everything else back to the pool.
 */
using UnityEngine;

public class DestroyArea : MonoBehaviour {
	public string type = "left"; // left, right, all

	void OnTriggerEnter2D(Collider2D c) {
		string layername = LayerMask.LayerToName(c.gameObject.layer);

		if(layername == "Fish"){
			// nếu là fish thì kiểm tra trường style
			InputFish fish = c.gameObject.GetComponent<InputFish>();
			// Style 2 fish swim leftward, so only they leave through a left area, and only style 1
			// fish leave through a right one.
			if(fish.style == 2 && type == "left" || fish.style == 1 && type == "right"){
				c.gameObject.SendMessage("OnDestroyFish");
			}
		}else{
			if(type == "all") {
				if(layername == "FishMeo" || layername == "FishMuc" || layername == "Bom"){
					c.gameObject.SendMessage("OnDestroyFish");
				}else{
					ObjectPool.current.PoolObject(c.gameObject);
				}
			}else{
				ObjectPool.current.PoolObject(c.gameObject);
			}


		}


	}
}
