/*
 * Spawns a new ball on every physics step at the scene object named creatingpoint, then pushes it
 * along the line from this object toward that point. The prefab comes from Resources/Prefab by the
 * current index, and the static field keeps the latest ball.
 */
using UnityEngine;
using System.Collections.Generic;

public class shooting : MonoBehaviour {
    
	public GameObject creatingpoint;
	public GameObject aim;
    private List<string> balls = new List<string>() {"BALL1", "BALL2", "BALL3", "BALL4"};
    private int index;
	public static GameObject ball = null;

	void Start () {
        
		aim = GameObject.Find("creatingpoint").gameObject;
	}
	
    private GameObject generateColorBall()
    {
        GameObject _ball = Instantiate(Resources.Load("Prefab/"+ balls[this.index])) as GameObject;
        
        if(this.index == 0)
        {
            _ball.name = "BALL1";
        }

        if (this.index == 1)
        {
            _ball.name = "BALL2";
        }

        if (this.index == 2)
        {
            _ball.name = "BALL3";
        }
        return _ball;
    }

	void FixedUpdate () {
        
        ball = generateColorBall();

        // The index is drawn after spawning, so it picks the next step's prefab; the int range
        // excludes 3, giving 0 to 2.
        this.index = Random.Range(0, 3);
        
        ball.transform.position = aim.transform.position;
        
		ball.AddComponent<Rigidbody> ();
		ball.GetComponent<Rigidbody> ().useGravity = false;
		ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
		ball.GetComponent<Rigidbody> ().mass = 0.5f;

        Vector3 direct =  aim.transform.position - this.gameObject.transform.position;
		// The direction is normalized, so the push is 50 whatever the distance.
		ball.rigidbody.AddForce(direct.normalized*50); 

        print("spawning..");
	}
}
