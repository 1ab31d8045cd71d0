using UnityEngine;

public class PassSound : MonoBehaviour {
	public GameObject a1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only colliders tagged "destroy" play the sound; setting volume after Play still affects the
	/// clip now playing.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="destroy"){
			//HERE WE WILL GIVE SOUND FEEDBACK TO USER WHEN USER PASSES THROUGH A GATE
			a1.GetComponent<AudioSource>().Play();
			a1.GetComponent<AudioSource>().volume=0.4f;
		}
	}
}
