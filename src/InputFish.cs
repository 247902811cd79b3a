/*
 * Drives one fish across the screen while the game is playing, carrying up to three pooled bubbles
 * placed at an offset, which taps pop from the outside in. Popping the last bubble plays a sound,
 * spawns one coin per original bubble and switches the fish to the Manager's fast speed. If the
 * fish is removed through OnDestroyFish while its small bubble is still active, the player loses
 * one health; any active bubbles go back to the pool first. The spawner sends setStyle before
 * setBubble, so the offset is already mirrored when the bubbles are placed.
 */
using UnityEngine;

public class InputFish : MonoBehaviour
{
	/// <summary>
	/// Trường hợp đặc biệt có nhiều bubble cần phải config một trong 3 loại
	/// </summary>
	public GameObject pre_bubble_small;
	public GameObject pre_bubble_medium;
	public GameObject pre_bubble_big;
	public GameObject pre_bubble_bom;
	public GameObject pre_coin;
	GameObject bubble_small;
	GameObject bubble_medium;
	GameObject bubble_big;
	GameObject bubble_bom;
	bool rescue = false;
	int nBubble = 1;
	/// <summary>
	/// Direction the sprite faces as authored (1 or 2); it is compared with style to decide whether
	/// to flip.
	/// </summary>
	public int basestyle = 1;
	public int style = 1; // 1 from left, 2 from right
	float veffect = 1f;
	/// <summary>
	/// Offset of the bubbles and burst effects from the fish's position; its x is mirrored when the
	/// fish is flipped.
	/// </summary>
	public Vector3 adjust;
	public AudioClip sound;
	// Use this for initialization
	void Start ()
	{
		// Assigns an absolute rotation, so when setStyle has already flipped the fish for this
		// case, the facing stays the same.
		if (style == 1 && basestyle == 2) {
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
			// Health loss depends only on the small bubble, which is always popped last, so a fish
			// escaping with any bubble left costs one health.
			Manager.current.subHealth();
		}
		
		Destroy(this.gameObject);
	}

	//	system of super bubble: 1 bubble = 2; 2 bubbles = 3; 3 bubbles = 5(specially)
	public void setBubble(int bubble){
		nBubble = Mathf.Clamp(bubble, 1, 3);
		
		if(nBubble == 1){
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position+adjust;
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);
			
		}else if(nBubble == 2){
			// small
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position+adjust;
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);
			
			// medium
			bubble_medium = ObjectPool.current.GetObject(pre_bubble_medium);
			bubble_medium.transform.position = transform.position+adjust;
			bubble_medium.transform.parent = transform;
			bubble_medium.SetActive(true);
		}else{
			// small
			bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
			bubble_small.transform.position = transform.position+adjust;
			bubble_small.transform.parent = transform;
			bubble_small.SetActive(true);
			
			// medium
			bubble_medium = ObjectPool.current.GetObject(pre_bubble_medium);
			bubble_medium.transform.position = transform.position+adjust;
			bubble_medium.transform.parent = transform;
			bubble_medium.SetActive(true);
			
			// big
			bubble_big = ObjectPool.current.GetObject(pre_bubble_big);
			bubble_big.transform.position = transform.position+adjust;
			bubble_big.transform.parent = transform;
			bubble_big.SetActive(true);
		}
    }

	public void setStyle(int sty){
		style = Mathf.Clamp(sty, 1, 2);
		
		// Flip only when the travel direction and the authored facing differ; for example, a
		// basestyle 1 fish entering from the right with style 2 turns 180 degrees.
		if ((style == 1 && basestyle == 2) || (style == 2 && basestyle == 1)) {
			transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));

			// Each call that flips negates x again, so two such calls would return the offset to
			// its authored side.
			adjust = new Vector3(-adjust.x,adjust.y, adjust.z);
		}
	}

	void OnMouseDown(){
		if (Manager.current.IsPlaying ()) {
			// kiểm tra và hủy bubbles
			if(bubble_big != null && bubble_big.activeSelf){
				ObjectPool.current.PoolObject(bubble_big);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position+adjust;
				effect.SetActive(true);
			}else if(bubble_medium != null && bubble_medium.activeSelf){
				ObjectPool.current.PoolObject(bubble_medium);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position+adjust;
				effect.SetActive(true);
			}else if(bubble_small != null && bubble_small.activeSelf){
				ObjectPool.current.PoolObject(bubble_small);

				GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
				effect.transform.position = transform.position+adjust;
				effect.SetActive(true);

				// sound
				if(ParaGlobal.sound){
					AudioSource.PlayClipAtPoint(sound, transform.position);
				}

				veffect = 2f;
				rescue = true;

				// show coin
				for(int i = 0; i < nBubble; i++){
					GameObject coin = ObjectPool.current.GetObject(pre_coin);
					coin.transform.position = transform.position + new Vector3(i*0.1f,i*0.1f,0f);
					coin.SetActive(true);
					coin.SendMessage("setPoint",ParaGlobal.earnPoint[i]);
				}
			}else{ // không có bubbles
				// sound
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
		if(rescue){
			return Manager.current.getVelocityFast();
		}else{
			return Manager.current.getVelocity()*veffect;
		}

	}
}
