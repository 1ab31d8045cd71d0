using UnityEngine;

public class startDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider gt)
	{
		// Only a collider tagged "e" counts, and this object needs a trigger collider.
		if(gt.collider.tag == "e")
        {
            Destroy(gt.gameObject);
        }
	}
}
