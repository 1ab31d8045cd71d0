/*
 * Spawns a random obstacle prefab and moves it to z = 10 over 10 seconds with iTween. Start
 * schedules the first spawn after 2 seconds, and each spawn schedules the next one after timespeed
 * seconds, so the chain keeps itself going. At 24 seconds, gamedifcult1 cuts the gap from 5
 * seconds to 1.
 */
using UnityEngine;

public class forobstc : MonoBehaviour
{
    private int randomobject;

    private bool objectcreate;

    public GameObject[] obstcs1 = new GameObject[24];

    private int maxrandom = 24;

    private int minrandom = 0;

    private int timespeed = 5;

    // Use this for initialization
    private void Start()
    {
        Invoke("obstc12", 2.0f);
        Invoke("gamedifcult1", 24.0f);

        randomobject = Random.Range(minrandom, maxrandom);
        objectcreate = true;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void gamedifcult1()
    {
        minrandom = 0;
        maxrandom = 24;
        timespeed = 1;
    }

    private void obstc12()
    {
        var move =
            Instantiate(obstcs1[randomobject], obstcs1[randomobject].transform.position, transform.rotation) as GameObject;
        iTween.MoveTo(move.gameObject, iTween.Hash("z", 10, "time", 10, "delay", 0.01f, "easetype", "linear"));

        objectcreate = false;
        forrandom();
    }

    private void forrandom()
    {
        // The integer Random.Range excludes its upper bound, so indices run from 0 to 23, matching
        // the 24 array slots.
        randomobject = Random.Range(minrandom, maxrandom);
        objectcreate = true;
        Invoke("obstc12", timespeed);
    }
}
