/*
 * Moves one fish sideways while the game is playing and gives it up to three stacked pooled
 * bubbles, which taps pop from the outside in. Popping the last bubble starts the Manager's global
 * slow-down and switches this fish to the Manager's fast speed. A tap on a fish with no bubbles
 * makes the same switch without the slow-down. When OnDestroyFish is sent, any bubbles still
 * active go back to the pool before the fish is destroyed. The spawner sends setStyle and
 * setBubble right after instantiating the fish.
 */
using UnityEngine;

public class Fish_8_effect : MonoBehaviour {
	/// <summary>
	/// Trường hợp đặc biệt có nhiều bubble cần phải config một trong 3 loại
	/// </summary>
	public GameObject pre_bubble_small;
	public GameObject pre_bubble_medium;
	public GameObject pre_bubble_big;
	public GameObject pre_bubble_bom;
	GameObject bubble_small;
	GameObject bubble_medium;
	GameObject bubble_big;
	GameObject bubble_bom;
	bool rescue = false;
	/// <summary>
	/// Clamped to 1..3 in setBubble; a value of 3 means small, medium and big bubbles are all
	/// parented to the fish.
	/// </summary>
	int nBubble = 1;
	int point = 1;
	int style = 1; // 1 from left, 2 from right
	/// <summary>
	/// Multiplies the level speed until the fish is rescued; it becomes 4 after touching a trigger
	/// tagged "lua".
	/// </summary>
	float veffect = 1f;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		// Assigns an absolute rotation, so repeating the flip already done by setStyle leaves the
		// facing unchanged.
		if(style==2){
			transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));
		}
	}

	public void setBubble(int bubble){
		nBubble = Mathf.Clamp(bubble, 1, 3);
		
		if(nBubble == 1){
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position;
			// Parenting makes the bubble follow the fish as Update moves it.
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);

		}else if(nBubble == 2){
			// small
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position;
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);

			// medium
			bubble_medium = ObjectPool.current.GetObject(pre_bubble_medium);
			bubble_medium.transform.position = transform.position;
			bubble_medium.transform.parent = transform;
			bubble_medium.SetActive(true);
		}else{
			// small
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position;
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);
			
			// medium
			bubble_medium = ObjectPool.current.GetObject(pre_bubble_medium);
			bubble_medium.transform.position = transform.position;
			bubble_medium.transform.parent = transform;
			bubble_medium.SetActive(true);
			
			// big
			bubble_big = ObjectPool.current.GetObject(pre_bubble_big);
			bubble_big.transform.position = transform.position;
			bubble_big.transform.parent = transform;
			bubble_big.SetActive(true);
		}
	}

	public void setStyle(int sty){
		style = Mathf.Clamp(sty, 1, 2);
		
		if (style == 2) {
			transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));
		}
	}

	void OnTriggerEnter2D(Collider2D colliwith){
		if(colliwith.gameObject.tag == "lua"){
			veffect = 4f;
		}
	}
	
	/// <summary>
	/// Raises the destroy fish event.
	/// </summary>
	public void OnDestroyFish(){
		// destroy bubbles
		if(bubble_big != null && bubble_big.activeSelf){
			ObjectPool.current.PoolObject(bubble_big);
		}
		
		if(bubble_medium != null && bubble_medium.activeSelf){
			ObjectPool.current.PoolObject(bubble_medium);
		}
		
		if(bubble_small != null && bubble_small.activeSelf){
			ObjectPool.current.PoolObject(bubble_small);
		}
		
		// Bubbles are returned first because they are children and would otherwise be destroyed
		// with the fish instead of going back to the pool.
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown(){
		if (Manager.current.IsPlaying ()) {
			// kiểm tra và hủy bubbles
			if(bubble_big != null && bubble_big.activeSelf){
				ObjectPool.current.PoolObject(bubble_big);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position;
				effect.SetActive(true);
			}else if(bubble_medium != null && bubble_medium.activeSelf){
				ObjectPool.current.PoolObject(bubble_medium);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position;
				effect.SetActive(true);
			}else if(bubble_small != null && bubble_small.activeSelf){
				ObjectPool.current.PoolObject(bubble_small);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position;
				effect.SetActive(true);

				// sound
				if(ParaGlobal.sound){
					AudioSource.PlayClipAtPoint(sound, transform.position);
				}
				// effect
				Manager.current.startCatEffect();

				// Has no effect on speed while rescue is true, because getVelocity then ignores
				// veffect.
				veffect = 2f;
				rescue = true;
			}else{ // không có bubbles
				// we need play sound here
				if(ParaGlobal.sound){
					AudioSource.PlayClipAtPoint(sound, transform.position);
				}

				rescue = true;
				
			}
		}
	}
	void Update(){
		if(Manager.current.IsPlaying()){
			if(style == 1){
				transform.position += new Vector3(getVelocity(),0f, 0f)*Time.deltaTime;
			}else{
				transform.position += new Vector3(-getVelocity(),0f, 0f)*Time.deltaTime;
			}
		}
	}

	public float getVelocity(){
		// Example: a level speed of 0.8 with veffect 4 gives 3.2 units per second; once the fish
		// is rescued, the Manager's fast speed is used instead.
		if(rescue){
			return Manager.current.getVelocityFast();
		}else{
			return Manager.current.getVelocity()*veffect;
		}

	}
}
