/*
 * Drives a drifting clickable object whose pop starts the manager's calua effect. Start takes a
 * small bubble from ObjectPool and parents it to this object. During play, Update moves the object
 * along x at the manager's velocity: to the right for style 1 and to the left for style 2. A click
 * during play swaps the bubble for a pooled burst and instantiates bomef. It plays the clip only
 * when ParaGlobal.sound is on, calls Manager.current.startCaluaEffect and destroys the object.
 * OnDestroyFish removes the object without that effect.
 */
using UnityEngine;

public class caluaeff2 : MonoBehaviour {

    public GameObject pre_bubble_small;
    public GameObject pre_bubble_bom;
    public GameObject bomef;
    public AudioClip sound;
    public Vector3 adjust;

    private GameObject bubble_small;
    private GameObject bubble_bom;
    private int style = 1;
    private float veffect = 1f;

    // Use this for initialization
    void Start()
    {
        if (style == 1)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        bubble_small = ObjectPool.current.GetObject(pre_bubble_small);
        bubble_small.transform.position = transform.position;
        bubble_small.transform.parent = transform;
        bubble_small.SetActive(true);
    }

    public void setStyle(int sty)
    {
        // A request of 3 is stored as 2, and -1 as 1; style 2 keeps the current rotation.
        style = Mathf.Clamp(sty, 1, 2);

        if (style == 1)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
    }

    public void OnDestroyFish()
    {
        // The child bubble is returned to the pool only if it is still active.
        if (bubble_small != null && bubble_small.activeSelf)
        {
            ObjectPool.current.PoolObject(bubble_small);
        }
        Object.Destroy(gameObject);
    }

    public void setBubble(int bubble)
    {

    }
    void OnMouseDown()
    {
        // The click is ignored outside play or once the bubble is gone or inactive.
        if (Manager.current.IsPlaying() && bubble_small != null && bubble_small.activeSelf)
        {
            ObjectPool.current.PoolObject(bubble_small);

            GameObject effect = ObjectPool.current.GetObject(pre_bubble_bom);
            effect.transform.position = transform.position;
            effect.SetActive(true);

            Object.Instantiate(bomef, transform.position, Quaternion.identity);
            if (ParaGlobal.sound)
                AudioSource.PlayClipAtPoint(sound, transform.position);
            Manager.current.startCaluaEffect();
            Object.Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Manager.current.IsPlaying())
        {
            if (style == 1)
            {
                transform.position += new Vector3(getVelocity(), 0, 0) * Time.deltaTime;
            }
            else
            {
                // Style 2 reverses the same speed, so both styles move equally fast.
                transform.position += new Vector3(-getVelocity(), 0, 0) * Time.deltaTime;
            }
        }
    }

    public float getVelocity()
    {
        return Manager.current.getVelocity() * veffect;
    }
}
