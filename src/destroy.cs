using UnityEngine;

public class destroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collision removes this object one second later.
	/// </summary>
	void OnCollisionEnter () {
		Destroy (gameObject,1.0f);
	}
}
