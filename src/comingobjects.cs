using UnityEngine;

public class comingobjects : MonoBehaviour {
	
	public GameObject enemy1;
	public Transform start,end;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Moves 0.01 units along local -z every frame, so speed depends on frame rate.
		transform.Translate(0, 0, -0.01f);
	}
}
