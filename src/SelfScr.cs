using UnityEngine;

/// <summary>
/// Per-obstacle data. ObsticlesController reads rotationSpeed as degrees of z spin per frame.
/// </summary>
public class SelfScr : MonoBehaviour {
	 public float rotationSpeed;
	public bool crossed;
	// Use this for initialization
	void Start () {
		crossed=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(crossed==false){

		}
	}
}
