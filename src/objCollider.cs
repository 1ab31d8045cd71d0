using UnityEngine;

public class objCollider : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Adds 10 to the score when the object tagged Player passes through this trigger.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("colliding");
            collide.Score += 10;
        }
    }
}
