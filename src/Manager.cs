/*
 * Holds the single game state that all fish share through the static current instance: play state,
 * score, target, health, level and horizontal fish speed. Fish read IsPlaying and the speed
 * getters every frame, while taps and escapes report back through AddPoint, subHealth and the
 * effect starters. Reaching the target advances the level, which raises the speed and sets the
 * next target. An interstitial ad is shown on some level changes and on the first four scene
 * starts.
 */
using UnityEngine;
using System.Collections;

public class Manager : MonoBehaviour
{
    int score;
    int highScore;
    private int target = 100;
    private int health = 3;
    public int level = 1;
    string highScoreKey = "highScore";
    float vxFish = 0.8f; // base xvelocity
    float vxFishnormal = 0.8f;
    float vxFisheffect_cat = 0.5f;
    float vxFisheffect_calua = 2f;
    float vxFishFast = 2f;
    float wratio = 1f;
    float hratio = 1f;
    float timeCatEffet = 3f;
    enum STATE
    {
        pause,
        play,
        noplay,
        gameover,
        win
    }
    STATE state = STATE.play;
    public static Manager current = null;
    /// <summary>
    /// Static, so it counts ad displays across scene reloads; once it reaches 4, no more start-up
    /// or level-change interstitials run.
    /// </summary>
    static int solanhienthi = 0;
    public GameObject next;
    public GameObject guiGameOver;

    public GameObject mucef;
    public AudioClip[] audio;

    void Awake ()
    {

        Camera.main.aspect = 9f / 16f;

        wratio = Screen.width * 1f / ParaGlobal.w;
        hratio = Screen.height * 1f / ParaGlobal.h;
        
        // The first instance wins, and later ones destroy themselves, so current keeps pointing at
        // the original.
        if (current == null) {
            current = this;
        } else {
            Destroy (gameObject);
        }
    }

    void Start ()
    {
        if (ParaGlobal.sound == false) {
            AudioSource audios = GetComponent<AudioSource> ();
            audios.mute = true;
        }
        Initialize ();
		Admob.hideBanner();
		if(solanhienthi < 4) {
			StartCoroutine ("showIn"); // chỗ này hiển thi ads
		}else{
			Admob.showBanner();
			state = STATE.play;	
		}
	}

	IEnumerator showIn(){
		if (solanhienthi < 4) {
			solanhienthi++;
			// The noplay state makes IsPlaying false, which freezes fish and taps for the two
			// seconds the panel is shown.
			state = STATE.noplay;
			if (next.activeSelf == false)
				next.SetActive (true);
			yield return new WaitForSeconds (2f);
			Admob.showInterBanner ();
			yield return new WaitForSeconds (0.01f);
			Admob.showBanner ();
			state = STATE.play;
			if (next.activeSelf == true)
				next.SetActive (false);
		}
	}
    void Update ()
    {
        if (highScore < score)
            highScore = score;

        // The activeSelf check makes the panel open, and showGuiPoint fire, only once per game
        // over.
        if (state == STATE.gameover && guiGameOver.activeSelf == false) {
            guiGameOver.SetActive (true);
            guiGameOver.SendMessage ("showGuiPoint");
        }
    }

    void GameStart ()
    {
    }

    public float getVelocity ()
    {
        return vxFish;
    }


    public float getVelocityFast ()
    {
        return vxFishFast;
    }

    public void startCatEffect ()
    {
        StartCoroutine (callEffect ());
    }

    IEnumerator callEffect ()
    {
        // The effect multiplies the speed instead of setting it, so overlapping effects combine:
        // 0.8 becomes 0.4 for three seconds and is then divided back to 0.8.
        vxFish = vxFish * vxFisheffect_cat;
        yield return new WaitForSeconds (timeCatEffet);
        vxFish = vxFish / vxFisheffect_cat;
    }

    public void startCaluaEffect ()
    {
        StartCoroutine (caluaEffect ());
    }

    IEnumerator caluaEffect ()
    {
        vxFish = vxFish * vxFisheffect_calua;
        yield return new WaitForSeconds (timeCatEffet);
        vxFish = vxFish / vxFisheffect_calua;
    }

    public void bomEffect ()
    {
        StartCoroutine (gameover ());
    }

    IEnumerator gameover ()
    {
        yield return new WaitForSeconds (0f);
        state = STATE.gameover;
    }
    // end effect
    
    public float getWRatio ()
    {
        return wratio;
    }
    public float getHRatio ()
    {
        return hratio;
    }

    public int getPoint ()
    {
        return score;
    }

    public int getTarget ()
    {
        return target;
    }

    public int getHealth ()
    {
        return health;
    }

    public void subHealth ()
    {
        // Health never drops below zero; starting from 3, the third loss triggers game over.
        health = (health>1)? health-1:0;
        if (health <= 0) {
            StartCoroutine (gameover ());
        }
    }

    public void GameOver ()
    {
        Save ();
    }

    public bool IsPlaying ()
    {
        if (state == STATE.play) {
            return true;
        } else {
            return false;
        }
    }

    public void Pause ()
    {
        if (state == STATE.play) {
            state = STATE.pause;
        } else if (state == STATE.pause) {
            state = STATE.play;
        }
	}

	public bool IsPausing(){
		if (state == STATE.pause){
			return true;
		}else{
			return false;
		}
	}

    void Initialize ()
    {
        score = 0;
        highScore = PlayerPrefs.GetInt (highScoreKey, 0);
    }

    public void AddPoint (int point)
    {
        score += point;
        // Score is never reset between levels, so the targets are cumulative totals.
        if (score >= target) {
            StartCoroutine(showNext());
        }
        Debug.Log ("Point: " + score);
	}

	IEnumerator showNext(){
		if(state == STATE.play){
			if(ParaGlobal.sound){
				AudioSource.PlayClipAtPoint(audio[0],transform.position);
			}
			// Only odd levels above 1 show the ad, and the win state blocks further showNext calls
			// while waiting, because this coroutine acts only in the play state.
			if(level%2 == 1 && level>1 && solanhienthi < 4){
				if(next.activeSelf == false)
					next.SetActive (true);
				state = STATE.win;

				yield return new WaitForSeconds(2.0f);
				solanhienthi ++;
				Admob.showInterBanner ();
				yield return new WaitForSeconds(0.01f);
				state = STATE.play;

				nextLevel ();
			}else{
				nextLevel ();
			}
		}

	}

	public void nextLevel(){
		level++;
		if(next.activeSelf == true)
			next.SetActive(false);

		if(level < ParaGlobal.target.Length){
			// Example: when the level rises to 2, the target becomes target[1] = 250; from level
			// 11 on, each level adds 400 to the previous target.
			target = ParaGlobal.target [level-1]; // next target
		}else{
			target = target +400;
		}
		// update the level
		// Effects still running keep their share of the speed, so their end restores the new level's.
		float effect = vxFish / vxFishnormal;
		vxFishnormal = 0.9f+0.1f*(level-1);
		// Example: during a cat slow-down at level 1, vxFish is 0.4 (effect 0.5); level 2 sets the
		// normal speed to 1.0 and vxFish to 0.5, which returns to 1.0 when the effect ends.
		vxFish = vxFishnormal * effect;
	}

    public void Save ()
    {
        PlayerPrefs.SetInt (highScoreKey, highScore);
        PlayerPrefs.Save ();
        Initialize ();
    }
}
