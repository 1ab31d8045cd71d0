/*
 * Runs the end-of-run results screen. On Start it plays a fail sound, sizes the buttons and tweens
 * them in, and shows the last score, coins and best score from PlayerPrefs. It raises the stored
 * best if this run beat it and submits the best to the leaderboard. Two delayed calls then run the
 * level-complete actions and the achievement check. Each frame, a left click made while the
 * more-games view is not showing is hit-tested against the buttons by MovementControl, which loads
 * a scene, opens Play Games views or posts to Facebook.
 */
using UnityEngine;

//*************RECORD PAGE SCENE CLASS***********************


public class RecordPagScene : MonoBehaviour {

	public GUITexture AchvRecord;
	public GUITexture FbRecord;
	public GUITexture HomeRecord;
	public GUITexture lbRecord;
	public GUITexture MoreRecord;
	public GUITexture RecordPlate;
	public GUITexture ReplayRecord;
	public GUIText coinsText;
	public GUIText CrosObjText;
	public GUIText BCrosObjText;

	/// <summary>
	/// Local copies of PlayerPrefs "Score", "CrosObj" and "BCrosObj", written into the GUIText
	/// fields and also drawn by OnGUI.
	/// </summary>
	private int score;
	private int CrosObj;
	private int BCrosObj;
	
	public GUISkin guiSkin;
	/// <summary>
	/// Reference layout size in pixels, against which GuiTextureSizer scales button sizes.
	/// </summary>
	private float GUIPageWidth = 745;
	private float GUIPageHeight = 1250;
	// Use this for initialization
	void Start () {
		
		AudioSource.PlayClipAtPoint(Resources.Load("Fail") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
		Debug.Log("------- record page start --------");

		ControlFontSize(guiSkin);
		coinsText.fontSize=(Screen.height/30);
		CrosObjText.fontSize=(Screen.height/30);
		BCrosObjText.fontSize=(Screen.height/30);
		
		CrosObjText.transform.position=new Vector3(Screen.width*0.00135f,Screen.height*0.00102f,20);
		coinsText.transform.position=new Vector3(Screen.width*0.00135f,Screen.height*0.00094f,20);
		BCrosObjText.transform.position=new Vector3(Screen.width*0.00135f,Screen.height*0.00087f,20);
		
		score= PlayerPrefs.GetInt("Score");
		CrosObj=PlayerPrefs.GetInt("CrosObj");
		// The best score is updated before it is read back, so BCrosObj already includes this run.
		if(PlayerPrefs.GetInt("CrosObj")>PlayerPrefs.GetInt("BCrosObj")){
			PlayerPrefs.SetInt("BCrosObj",PlayerPrefs.GetInt("CrosObj"));
		}
		
		BCrosObj=PlayerPrefs.GetInt("BCrosObj");
		CrosObjText.text=CrosObj.ToString();
		coinsText.text=score.ToString();
		BCrosObjText.text=BCrosObj.ToString();
		
		score= PlayerPrefs.GetInt("Score");
		GuiTextureSizer(RecordPlate, 651.2f, 651.2f);
		GuiTextureSizer(ReplayRecord, 197, 54);
		GuiTextureSizer(AchvRecord, 55, 59);
		GuiTextureSizer(FbRecord, 68, 72);
		GuiTextureSizer(HomeRecord, 68, 72);
		GuiTextureSizer(lbRecord, 55, 59);
		GuiTextureSizer(MoreRecord, 70, 72);
		// Tweens use easeOutQuint: the plate arrives in 0.1 s, then the buttons arrive in 0.5 s
		// after delays of 0.3–0.4 s.
		iTween.MoveTo(RecordPlate.gameObject,iTween.Hash("x",0.057f,"y",0.24f,"z",9.0f,"time",0.1,"delay",0,"easetype", "easeOutQuint"));
		iTween.MoveTo(AchvRecord.gameObject,iTween.Hash("x",0.27f,"y",0.41,"z",9.0f,"time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(lbRecord.gameObject,iTween.Hash("x",0.64f,"y",0.41,"z",9.0f,"time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(FbRecord.gameObject,iTween.Hash("x",0.56,"y",0.335,"z",9.0f,"time",0.5,"delay",0.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(MoreRecord.gameObject,iTween.Hash("x",0.34,"y",0.335f,"z",9.417,"time",0.5,"delay",0.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(HomeRecord.gameObject,iTween.Hash("x",0.45,"y",0.335,"z",9.417,"time",0.5,"delay",0.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(ReplayRecord.gameObject,iTween.Hash("x",0.36,"y",0.413,"z",9.417,"time",0.5,"delay",0.4,"easetype", "easeOutQuint"));


		// Submits the best score, which may have just been raised, not this run's score.
		PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt("BCrosObj"));
		// foradd at 0.38 s and acchivement at 1 s both call GSConfig.checkAchievments.
		Invoke("foradd",0.38f);
		
		Invoke("acchivement",1);
		
		// GameEnums.playerFall counts the results screens shown; here only reaching 4 has an
		// effect, a log line.
		GameEnums.playerFall++;
		Debug.Log("--------------- playerFall count---------------"+GameEnums.playerFall);
		if(GameEnums.playerFall==4){
			Debug.Log("-------------- Display rate me ----------------");
		}
		if(GameEnums.playerFall==7){

		}
		if(GameEnums.playerFall==10){

		}
	}
	
	void acchivement(){
		GSConfig.checkAchievments();
	}
	
	void foradd(){
		Debug.Log("------------- Ad display -------------");
		
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page,1);
		GSConfig.checkAchievments();
	}


	// To rearrange the sizes of the gui elements according to the reference variable
	void GuiTextureSizer(GUITexture GUITextureName,float GUITextureWidth,float GUITextureHeight){
		// Scales the design size to the screen. For example, the 197×54 replay button on a
		// 1080×1920 screen becomes 1080×197/745 ≈ 285.6 by 1920×54/1250 ≈ 82.9 pixels.
		GUITextureName.pixelInset = new Rect(0, 0,Screen.width*(GUITextureWidth/GUIPageWidth), Screen.height*(GUITextureHeight/GUIPageHeight));
	}
	void OnGUI()
	{
	

		GUI.skin=guiSkin;
		// Labels are drawn on every GUI event, on top of the GUIText values, at 41%, 45% and 49.2%
		// of screen height measured from the top.
		GUI.Label(new Rect((Screen.width*0.5f),(Screen.height*0.41f),Screen.width*0.45f,Screen.height*0.1f),""+CrosObj);
		GUI.Label(new Rect((Screen.width*0.5f),(Screen.height*0.45f),Screen.width*0.45f,Screen.height*0.1f),""+score);
		GUI.Label(new Rect((Screen.width*0.5f),(Screen.height*0.492f),Screen.width*0.45f,Screen.height*0.1f),""+BCrosObj);
	}
	
	

	void MovementControl(Vector2 position) {
		
		// Each button is hit-tested with its own if against its on-screen rect.
		if (ReplayRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			Application.LoadLevel("TrapGame");
			// Every button clears the saved last-run score and crossed count; this class reads
			// "CrosObj" only in Start.
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
		}
		if (HomeRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			PlayerPrefs.SetString("comeFrom","PlayArea");
			Application.LoadLevel("menuStart");
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
		}
		if (AchvRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
			// When not signed in, the tap only starts sign-in, and opening the achievements view
			// takes a second tap.
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}else{
				PlayGameServices.showAchievements();
			}
		}
		if (lbRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
			
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}else{
				PlayGameServices.showLeaderboard(GSConfig.LB_1, GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
			}
			
		}
		// This button only plays the click sound and clears the scores.
		if (MoreRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
			
		}
		if (FbRecord.GetScreenRect().Contains(position)) {
			AudioSource.PlayClipAtPoint(Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position, 1.0F);
			
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
			
			gameConfigs.postOnFacebook();
		}
	}

	
	
	
	
	
	void ControlFontSize(GUISkin guiskin){
		// Label font size is a 25th of screen width, for example 43 px on a 1080-px-wide screen.
		guiskin.label.fontSize=(Screen.width /25);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// Taps are ignored while WebViewTest.ismoreGamesShowing is set, so touches on that
			// view do not reach the buttons below it.
			if(!WebViewTest.ismoreGamesShowing){
				MovementControl(Input.mousePosition);
			}
		}
	}
}
