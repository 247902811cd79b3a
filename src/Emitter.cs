using UnityEngine;
using System.Collections;

// fish emitter
public class Emitter : MonoBehaviour
{
    public GameObject[] fishs;
    float emitTime = 1.5f;

    void Start()
    {
        StartCoroutine(emit());
    }

    IEnumerator emit()
    {
        if (Manager.current.IsPlaying()){
            // the first level has 2 fishs
            // each level has 1 new fish
            int nfish = Mathf.Clamp( Manager.current.level + 1 ,2, fishs.Length);
            
			// Example: with 3 fish the test is 1.5-0.6=0.9 > 0.7, so emitTime is 2-0.6=1.4 s. From
			// 4 fish on it is 0.7 s.
			emitTime = 1.5f - 1f * nfish / 5f > 0.7f ? 2f-1f * nfish / 5f : 0.7f;
			Debug.Log(nfish);

            // random emit
            for (int i = 0; i < nfish; i++)
            {
                // A slot spawns only when trigger is 0: odds are 1/10 for slots 2 and 3, 1/6 for
                // slot 6, and 1/nfish otherwise.
                int trigger =  0;     
				if(i==2 || i==3){ // cá ngủ, cá sao
					trigger = Random.Range (0, 10);
				}else if(i==6){ // cá voi
					trigger = Random.Range (0, 6);
				}else{ // normal
					trigger = Random.Range (0, nfish);
				}


                if (trigger == 0)
                {
					// phân chia trường phía bên trái hoặc phải
                    int side = Random.Range( 0 , 2 );

                    // style: 1 from left, 2 from right
                    float y = Random.Range(-2f, 2f);
					int bubbles = Random.Range(1,4);

                    if( side == 0 ){
						GameObject fish = Instantiate(fishs[i],new Vector3(-3f , y, 0f),Quaternion.identity) as GameObject;
						fish.SendMessage("setStyle",1);
						fish.SendMessage("setBubble",bubbles);
						
					}else{
						GameObject fish = Instantiate(fishs[i],new Vector3(3f , y, 0f),Quaternion.identity) as GameObject;
						fish.SendMessage("setStyle",2);
						fish.SendMessage("setBubble",bubbles);
					}
                    
                }
            }
        }
        // Restarts itself after each wait, so the loop keeps running even while the game is not
        // playing.
        yield return new WaitForSeconds(emitTime);
        StartCoroutine(emit());
    }
    
}
