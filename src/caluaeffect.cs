/*
 * Moves along x during play, rightward for style 1 and leftward otherwise, at the manager's
 * velocity with no extra factor. On a three-second cycle it switches the luaeffect object on, and
 * one second later it switches it off again.
 */
using UnityEngine;
using System.Collections;

public class caluaeffect : MonoBehaviour {

    public GameObject luaeffect;

    public int style = 1;

    // Use this for initialization
    void Start()
    {
        if (style == 1)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        // fire starts a fresh copy of itself after each three-second wait, so the pulse repeats
        // for as long as the object runs coroutines.
        StartCoroutine(fire());
    }


    IEnumerator fire()
    {
        StartEffect();
        yield return new WaitForSeconds(3f);
        StartCoroutine(fire());
    }
    public void StartEffect()
    {
        // Outside play no pulse starts, but the cycle keeps ticking.
        if (Manager.current.IsPlaying())
        {
            if (!(luaeffect.activeSelf))
            {
                luaeffect.SetActive(true);
            }
            

            StartCoroutine(StopEffect());
        }
    }

    IEnumerator StopEffect()
    {
        yield return new WaitForSeconds(1f);

        // If play has stopped when the second runs out, luaeffect is left active.
        if (Manager.current.IsPlaying() && luaeffect.activeSelf)
        {
            luaeffect.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Manager.current.IsPlaying())
        {
            if(style == 1)
            {
                transform.position += new Vector3(getVelocity(), 0, 0) * Time.deltaTime;
            }
            else{
                transform.position += new Vector3(-getVelocity(), 0, 0) * Time.deltaTime;
            }
            
        }
    }

    public float getVelocity()
    {
        return Manager.current.getVelocity();
    }
}
