using UnityEngine;

public class button1 : MonoBehaviour {
	
	private GameObject GameOver;
	public static bool ShootCondition = true;
	private GUITexture gun, replay;
	public GameObject bullet;
	public float bulletspeed;
	int index;
	/// <summary>
	/// Static and shared with collide, which adds 10 per coin. Start sets it back to 0 on every
	/// scene load.
	/// </summary>
	public static int Score;
	/**
	 * Function invoked when the script is created.  Performs the
	 * initialization logic routines for the script.
	 * 
	 */
	void Start()
	{
		// GameObject.Find only sees active objects, so "GameOver" must be active when the scene
		// starts. It is hidden right after.
		GameOver = GameObject.Find ("GameOver").gameObject;
		GameOver.transform.gameObject.SetActive (false);
		Score = 0;
	}
	
	/**
	 * Function invoked once every frame update cycle.
	 */
	
	void Update ()
	{
		
		if( Input.GetMouseButton(0))
		{
			MovementControl( Input.mousePosition );
		}
		
		
	}

	void MovementControl( Vector2 position )
	{

			
	}
	void OnGUI()
	{
		GUI.Label (new Rect (10, 20, 60, 30), "score:" + Score);
	}
	
}
