using UnityEngine;

// explosion fixed function, auto die within "lifeTime" after play
public class Explosion : MonoBehaviour {
    public AudioClip sound;
    public float lifeTime = 1f;
	// Use this for initialization
	void OnEnable () {
        Invoke("Die", lifeTime);
        if (ParaGlobal.sound)
        {
            AudioSource.PlayClipAtPoint(sound, transform.position);
        }
	}

    /// <summary>
    /// Cancelling here stops a pending Die from pooling this object after it has been reused.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("Die");
    }
	
	void Die () {
        ObjectPool.current.PoolObject(gameObject);
	}
}
