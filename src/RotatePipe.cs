using UnityEngine;

public class RotatePipe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 50 degrees per second around z whatever the frame rate; it stops while Time.timeScale is
		// 0.
		transform.Rotate(new Vector3(0,0,50) * Time.deltaTime);
	}
}
