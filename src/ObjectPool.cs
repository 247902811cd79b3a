using UnityEngine;
using System.Collections.Generic;

// object pool: hands out inactive copies of prefabs and keeps pooled objects for reuse
public class ObjectPool : MonoBehaviour {
	public static ObjectPool current = null;
	List<GameObject> pooled = new List<GameObject>();

	void Awake () {
		if (current == null) {
			current = this;
		}
	}

	// The caller places the copy and activates it. A pooled copy of the same prefab is reused first.
	public GameObject GetObject(GameObject prefab){
		string copyName = prefab.name + "(Clone)";
		for(int i = 0; i < pooled.Count; i++){
			if(pooled[i].name == copyName){
				GameObject obj = pooled[i];
				pooled.RemoveAt(i);
				return obj;
			}
		}
		// Copied while the prefab is inactive, so the copy gets no OnEnable before it is placed.
		bool active = prefab.activeSelf;
		prefab.SetActive(false);
		GameObject copy = Instantiate(prefab) as GameObject;
		prefab.SetActive(active);
		return copy;
	}

	// Also takes objects it did not hand out. Kept under the pool, they outlive their former parent.
	public void PoolObject(GameObject obj){
		obj.SetActive(false);
		obj.transform.parent = transform;
		pooled.Add(obj);
	}
}
