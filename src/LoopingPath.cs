/*
 * Moves this object and path2 toward negative z by speed every frame. Each one jumps back to z =
 * -12 once it passes -20, so the two path pieces repeat endlessly.
 */
using UnityEngine;

public class LoopingPath : MonoBehaviour
{
    private Vector3 offset;
    public GameObject path2;
    public float speed = 0.001f;

    private void Start()
    {
        // The step is a fixed amount per frame, so the scroll rate follows the frame rate.
        offset = new Vector3(0f, 0f, speed);
    }

    private void Update()
    {
        transform.position -= offset;
        path2.transform.position -= offset;
        if (transform.position.z < -20)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -12);
        }
        if (path2.transform.position.z < -20)
        {
            path2.transform.position = new Vector3(path2.transform.position.x, path2.transform.position.y, -12);
        }
    }
}
