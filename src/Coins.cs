/*
 * Adds 10 to the shared collide.Score and destroys this coin when fun is called.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    public float speed = 1;

    public void fun()
    {
        Debug.Log("done");
        Destroy(gameObject);
        collide.Score += 10;
    }

    void Start()
    {
        Debug.Log("score in coin start " + collide.Score);
    }
    void Update()
    {
    }
}
