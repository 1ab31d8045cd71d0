/*
 * Handles the player's trigger hits. It also keeps the camera's x/y displacement since Start in
 * the static distance each frame. The first "destroy" hit plays a crash sound, shows the game-over
 * screen and submits the "CrosObj" pref to a leaderboard. After 1 second it loads recordPage, and
 * after 1.2 seconds it runs the level-complete actions. A "coin" hit adds 10 to button1.Score,
 * saves it, spawns a short blast effect and removes the coin.
 */
using UnityEngine;
using Prime31;

public class collide : MonoBehaviour {
	
	public static int Score;
	private Vector3 pos1,pos2;
	public static Vector2 distance;
	public GUIText myTimeText;
	GameObject other;

	public GUITexture screen_crack;
	
	private float GUIPageWidth = 800f;
	private float GUIPageHeight = 1280f;
	
	public GameObject GameOverScreen;
	public static bool callRecordPageScene;
	
	// Use this for initialization
	void Start () 
	{
		callRecordPageScene = false;
		PlayerPrefs.SetInt ("CrosObj",0);
		GameOverScreen=GameObject.Find("GameOverScreen");
		distance=Vector2.zero;
		pos1 = GameObject.FindWithTag ("MainCamera").transform.position;
		GameOverScreen=GameObject.Find("GameOverScreen").gameObject;
		GameOverScreen.gameObject.SetActive(false);
		GuiTextureSizer(screen_crack, GUIPageWidth, GUIPageHeight);
	}
	
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		// Scales the inset against an 800x1280 reference. Passing the reference size, as Start
		// does, gives 800/800 and 1280/1280, so the texture covers the whole screen at any
		// resolution.
		GUITextureName.pixelInset = new Rect(0, 0,Screen.width * (GUITextureWidth / GUIPageWidth),Screen.height * (GUITextureHeight / GUIPageHeight));
		
	}
	// Update is called once per frame
	void Update () {
		pos2 = GameObject.FindWithTag ("MainCamera").transform.position;
		distance = new Vector2( pos2.x - pos1.x , pos2.y - pos1.y );
	}

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.collider.tag == "destroy") 
		{

			// The static flag is set after the first crash, so later hits before the scene loads
			// do nothing; Start clears it for each new run.
			if(!callRecordPageScene)
			{
						
				AudioSource.PlayClipAtPoint(Resources.Load("FAIL_CRASH") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				
				GameOverScreen.gameObject.SetActive(true);
				Debug.Log("score:::"+PlayerPrefs.GetInt("CrosObj"));
				PlayGameServices.submitScore (GSConfig.LB_1, PlayerPrefs.GetInt("CrosObj"));
				
				Invoke("recordPageScene",1);
				print("Game Over");
				callRecordPageScene=true;
				
				Invoke("foradd",1.2f);
			}
		}
		
		if( col.gameObject.collider.tag == "coin" )
		{
			button1.Score += 10;
			PlayerPrefs.SetInt("Score",button1.Score);
			GameObject blast;
			blast=Instantiate(Resources.Load("pinkBlast")) as GameObject;
			// The blast is scheduled for removal after 0.4 seconds and is then moved onto the
			// coin's position.
			Destroy(blast,0.4f);
			blast.transform.position=col.transform.position;

			Debug.Log(button1.Score);
			Destroy(col.gameObject);


		}
		
	} 

	void foradd()
	{
		Debug.Log ("------------- Ad display -------------");
		gameConfigs.mee.runActions (LoadXML.LEVELCOMPLETE_page, 1);
	}

	void recordPageScene()
	{
		Application.LoadLevel ("recordPage");
	}
}
