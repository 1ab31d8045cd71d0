/*
 * Runs the title, main menu, options and store screens of a Unity scene built from GUITexture
 * buttons, and handles the single in-app purchase. Start sizes every texture against a 1280x800
 * layout, subscribes to the billing callbacks, queries the inventory, and picks the first screen
 * from the comeFrom preference. Each mouse-down in Update goes to MovementControl, which tests
 * every button but acts only on those whose page flag is set. Button actions run iTween scale and
 * fade tweens and schedule a *BtnCtrl method, which sets exactly one of the four page flags.
 * Purchase and inventory callbacks write the NoAdsDone preference, and checkLocks fades out the
 * buy button once that preference reads true.
 */
using UnityEngine;
using System.Collections.Generic;


public class MenuPage : MonoBehaviour {
	
	/// <summary>
	/// Title art and the tap-to-continue prompt. These are the only buttons the first screen reacts
	/// to, and PlayeTween moves them off screen when the scene is entered from the play area.
	/// </summary>
	public GUITexture Title;
	public GUITexture tap2cont;
	
	/// <summary>
	/// Main menu plate and buttons. They react to taps only while Is_Menupage is true.
	/// </summary>
	public GUITexture AchvMenu, lbMenu, MoreSmlMenu, PlateMenu,SetSmlMenu, PlayMenu;
	/// <summary>
	/// Options page items. They react only while Is_Optpage is true.
	/// </summary>
	public GUITexture backOpt, moreOpt, OptTitle, soundOpt, storeOpt;
	/// <summary>
	/// Store page items, including the buy button. They react only while Is_StorePage is true.
	/// </summary>
	public GUITexture BuyStore;
	public GUITexture StoreTitle;
	public GUITexture backStore;
	public GUITexture StorePlate;
	
	/// <summary>
	/// Reference layout size that every GuiTextureSizer width and height is measured against.
	/// </summary>
	float GUIPageWidth = 1280;
	float GUIPageHeight = 800;
	
	
	/// <summary>
	/// Page flags that gate which buttons MovementControl obeys. Outside Start, they change only
	/// through MenuBtnCtrl, OptBtnCtrl and StoreBtnCtrl, each of which leaves exactly one flag
	/// true.
	/// </summary>
	private bool Is_TapToCntpage = false;
	private bool Is_Menupage = false;
	private bool Is_Optpage = false;
    private bool Is_StorePage = false;
	/// <summary>
	/// Static, so it keeps counting across scene reloads. It goes up by one on each Start.
	/// </summary>
	public static int showedtimes = 0;
	/// <summary>
	/// Source textures for the sound button. CheckSound and SwitchSound copy the texture of one of
	/// them onto soundOpt.
	/// </summary>
	public GUITexture onGUi;
	public GUITexture soundOffGui;
	bool switchClick=false;





	/// <summary>
	/// Product ids sent to the inventory query. purchaseFailedEvent reuses this array to query
	/// again.
	/// </summary>
	private static string[] skus = new string[] { "com.daldalor.trapimpossiblegame.noads"};

	/// <summary>
	/// Sound state is applied in Awake so that the volume and the soundOpt texture are already
	/// right before Start and before the first tap.
	/// </summary>
	void Awake()
	{
		CheckSound ();
	}
	
	
	void Start () 
	{
		// The Unity object bool test skips this call when the shared instance is missing or
		// destroyed.
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);	
		}
		
		Debug.Log("menuStart");

		string key="YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( key );
		
		

		// The handlers are attached before queryInventory so that the reply to that query reaches
		// queryInventorySucceededEvent rather than being missed.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			
		GoogleIAB.queryInventory( skus );

		// This runs once here on the stored preference, so a purchase saved in an earlier session
		// hides the buy button before any billing reply arrives.
		checkLocks ();

		// Returning from the play area skips the title screen. The flag is reset to Menu so that a
		// later load of this scene shows the title again unless the play area sets it once more.
		if(PlayerPrefs.GetString("comeFrom")=="PlayArea"){
 				
			PlayerPrefs.SetString("comeFrom","Menu");
				// This runs the same menu-in tweens as tapping continue. The page flags are set
				// directly in the next lines instead of through MenuBtnCtrl.
				PlayAreaHomeClick();
				Is_TapToCntpage = false;
				Is_Menupage= true;
			}
			else
			{
				Is_TapToCntpage = true;
				Is_Menupage= false;
				Is_Optpage= false;
			}            
			
		 
			showedtimes++;
			
			// Each call scales a design size in reference pixels to the current screen. For
			// example, tap2cont at 240x64 on a 1920x1200 screen becomes 1920*240/1280 = 360 by
			// 1200*64/800 = 96 pixels.
			GuiTextureSizer(Title, 592, 593);
			GuiTextureSizer(tap2cont, 240, 64);    
			
			GuiTextureSizer(AchvMenu, 55, 59); 
			GuiTextureSizer(lbMenu, 55, 59); 
			GuiTextureSizer(PlateMenu, 592, 593); 
			GuiTextureSizer(MoreSmlMenu, 56, 59); 
			GuiTextureSizer(SetSmlMenu, 57, 59); 
			GuiTextureSizer(PlayMenu, 85, 86);
			
			GuiTextureSizer(backOpt, 69, 72); 
			GuiTextureSizer(moreOpt, 70, 72); 
			GuiTextureSizer(OptTitle, 592, 593);
			GuiTextureSizer(soundOpt, 68, 72); 
			GuiTextureSizer(storeOpt, 234, 272); 
			
			GuiTextureSizer(BuyStore, 256, 64);
			GuiTextureSizer(StoreTitle, 234, 272);
			GuiTextureSizer(backStore, 68, 72);
			
			GuiTextureSizer(StorePlate, 592, 593); 
	}
	
	void foradd(){
		Debug.Log("------------- Ad display -------------");
	}
	
	/// <summary>
	/// Width and height are scaled independently. On a screen whose aspect ratio differs from
	/// 1280:800, the textures stretch rather than keep their proportions. The inset origin is fixed
	/// at 0,0.
	/// </summary>
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight ){
		GUITextureName.pixelInset = new Rect(0,0,Screen.width * ( GUITextureWidth / GUIPageWidth) ,Screen.height *( GUITextureHeight / GUIPageHeight)); 
	}
	
	void Update () 
	{
		
		// Button 0 also reports the first touch on mobile, so this one check serves both mouse and
		// touch.
		if(Input.GetMouseButtonDown(0))
		{ 
			// While the more-games web view is open, taps are dropped so they don't press menu
			// buttons hidden behind it.
			if (!WebViewTest.ismoreGamesShowing)
			{			
				MovementControl(Input.mousePosition);
			}	    		 }
	}

	void PlayAreaHomeClick()
	{		
		PlayeTween();
	}

	/// <summary>
	/// Every test below is its own if with no else. A single tap can fire more than one action if
	/// rectangles overlap on the active page. The page flag in each test keeps buttons on hidden
	/// pages from reacting.
	/// </summary>
	void MovementControl(Vector2 position)	       
	{
		
		if(tap2cont.GetScreenRect().Contains(position)  && Is_TapToCntpage==true)
		{
			// The click sound is loaded from Resources on every press and played at the main
			// camera's position. Each branch below repeats this step.
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			// Logs a line half a second after the tap. Nothing else in the shown code depends on
			// it.
			Invoke("foradd" ,0.5f);
			// The page switch is scheduled with Invoke rather than called directly, so Is_Menupage
			// is still false for the menu tests later in this same pass. The tap therefore can't
			// also press a menu button.
			BtnTap2CntAct();
			print("Tap 2 Continue Pressed");		
		}
		
		if(PlayMenu.GetScreenRect().Contains(position) && Is_Menupage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			// The loading scene reads the target level name from this static field, so it must be
			// set before the load.
			loadingImage.levelName = "TrapGame";
			Application.LoadLevel ("loadingScene");
			// The two counters are reset even though they come after LoadLevel, because LoadLevel
			// doesn't end this method early.
			PlayerPrefs.SetInt("CrosObj",0);
			PlayerPrefs.SetInt("total_obs_crossed",0);
			print("PlayMenu Pressed");	
		}		
		
		if(SetSmlMenu.GetScreenRect().Contains(position) && Is_Menupage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			OptionBtnAct();
			print("SetSmlMenu Pressed");		
		}		
		
		if(MoreSmlMenu.GetScreenRect().Contains(position) && Is_Menupage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			gameConfigs.moreGames();
		}		
		
		if(lbMenu.GetScreenRect().Contains(position) && Is_Menupage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			
			// When the player isn't signed in, this tap only starts sign-in. The leaderboard opens
			// on a later tap once isSignedIn returns true. The achievements button below works the
			// same way.
			if(!PlayGameServices.isSignedIn()){
				PlayGameServices.authenticate();
			}
			else{
				PlayGameServices.showLeaderboard(GSConfig.LB_1, GPGLeaderboardTimeScope.AllTime);
			}
		}		
		
		if(AchvMenu.GetScreenRect().Contains(position) && Is_Menupage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			if(!PlayGameServices.isSignedIn()){
				PlayGameServices.authenticate();
			}
			else{
				PlayGameServices.showAchievements();
			}
		}		
		
		
		
		
		
		if(backOpt.GetScreenRect().Contains(position) && Is_Optpage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			BackBtnAct();
			print("backOpt Pressed");		
		}	
		

		
		if(soundOpt.GetScreenRect().Contains(position) && Is_Optpage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			// switchClick is only set here. SwitchSound itself decides the new state from the
			// stored preference.
			switchClick = true;
			SwitchSound();
		}		
		
		if(moreOpt.GetScreenRect().Contains(position) && Is_Optpage==true){
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			gameConfigs.moreGames();
		}		
		
		if(storeOpt.GetScreenRect().Contains(position) && Is_Optpage==true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			print("Store Clicked");
			// Opens the store page. The purchase itself starts only from BuyStore while
			// Is_StorePage is true.
			StoreBtnAct();
		}
		
		if(backStore.GetScreenRect().Contains(position) && Is_StorePage == true)
		{ 
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);  
			backStoreBtnAct();
		}
		
		if(BuyStore.GetScreenRect().Contains(position) && Is_StorePage == true)
		{
			AudioSource.PlayClipAtPoint (Resources.Load("Buttons") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);  
			print("Buy Button Pressed...!!! ");
			// The result comes back through purchaseSucceededEvent or purchaseFailedEvent, not
			// from this call.
			GoogleIAB.purchaseProduct("com.daldalor.trapimpossiblegame.noads", "payload that gets stored and returned");
		}
	}

	/// <summary>
	/// A missing Sound key, or any value other than Off, counts as on. Only an exact Off mutes the
	/// listener.
	/// </summary>
	void CheckSound(){
		if (PlayerPrefs.GetString ("Sound") != "Off") {
			soundOpt.guiTexture.texture = onGUi.GetComponent<GUITexture> ().texture;
			Debug.Log ("On");
			AudioListener.volume = 1;

		}
		else{
			AudioListener.volume = 0;
			soundOpt.guiTexture.texture = soundOffGui.GetComponent<GUITexture> ().texture;
			
			Debug.Log ("Off");
		}
		
	}
	/// <summary>
	/// The test is the reverse of CheckSound. Off switches to on, and anything else, including a
	/// missing key, switches to off. The choice is then saved, so CheckSound restores it on the
	/// next Awake.
	/// </summary>
	void SwitchSound(){
		if(PlayerPrefs.GetString("Sound") =="Off")
		{
			soundOpt.guiTexture.texture = onGUi.GetComponent<GUITexture> ().texture;
			Debug.Log ("On");
			PlayerPrefs.SetString("Sound","On");
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
			soundOpt.guiTexture.texture = soundOffGui.GetComponent<GUITexture> ().texture;
			PlayerPrefs.SetString("Sound","Off");
			Debug.Log ("Off");

		}
	}	
	/// <summary>
	/// GUITexture positions are in viewport units, so moving Title and tap2cont to (-50, 50) puts
	/// them far outside the visible 0 to 1 range. The menu tweens that follow match BtnTap2CntAct,
	/// with the small buttons starting 0.5 s after the plate.
	/// </summary>
	void PlayeTween() {
		
		Title.transform.position = new Vector3 (-50, 50, 0);
		tap2cont.transform.position = new Vector3 (-50, 50 ,0);
		
		iTween.ScaleTo(PlateMenu.gameObject, iTween.Hash("x", 0.45, "y", -0.2, "z",0,"islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlateMenu.gameObject, iTween.Hash("alpha" , 0.5, "includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(PlayMenu.gameObject, iTween.Hash("x", 0.06, "y", -0.035, "z",0 ,"islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlayMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(SetSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(SetSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(MoreSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(MoreSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(AchvMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(AchvMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(lbMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007 ,"z",0,"islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(lbMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
				
				
		
	}
	
	/// <summary>
	/// Title and prompt fade to zero while growing. The menu plate comes in at once, and its
	/// buttons come in after a 0.5 s delay, so they appear once the plate tween is underway.
	/// </summary>
	void BtnTap2CntAct() {
		
		
		Invoke("MenuBtnCtrl",0);
		
		iTween.ScaleTo(Title.gameObject, iTween.Hash("x", 2, "y", 1 ,"z",0,"islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(Title.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(tap2cont.gameObject, iTween.Hash("x", 1 , "y", 0.1 ,"z",0, "islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(tap2cont.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		
		iTween.ScaleTo(PlateMenu.gameObject, iTween.Hash("x", 0.45, "y", -0.2, "z",0,"islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlateMenu.gameObject, iTween.Hash("alpha" ,0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		
		iTween.ScaleTo(PlayMenu.gameObject, iTween.Hash("x", 0.06, "y", -0.035,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlayMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(SetSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007 ,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(SetSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(MoreSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007, "z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(MoreSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(AchvMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(AchvMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(lbMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0 ,"islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(lbMenu.gameObject, iTween.Hash("alpha" , 0.5,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		
		
		
		print("TapToButton Action Function Calling");
	}
	
	/// <summary>
	/// Clears the main menu by fading every menu item to zero. The fades last 0.5 s while the scale
	/// tweens run for 5 s, so the items are invisible long before their scaling ends.
	/// </summary>
	void BtnPlayAct() {
		
		
		
		
		
		iTween.ScaleTo(PlateMenu.gameObject, iTween.Hash("x", 2, "y", 1, "z",0,"islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlateMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		
		iTween.ScaleTo(PlayMenu.gameObject, iTween.Hash("x", 0.5, "y", 0.35, "z",0,"islocal", true, "time", 5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlayMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(SetSmlMenu.gameObject, iTween.Hash("x", 0.5, "y", 0.35,"z",0, "islocal", true, "time", 5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(SetSmlMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(MoreSmlMenu.gameObject, iTween.Hash("x", 0.5, "y", 0.35, "z",0, "islocal", true, "time", 5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(MoreSmlMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(AchvMenu.gameObject, iTween.Hash("x", 0.5, "y", 0.35,"z",0, "islocal", true, "time", 5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(AchvMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(lbMenu.gameObject, iTween.Hash("x", 0.5, "y", 0.35,"z",0, "islocal", true, "time", 5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(lbMenu.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		print("PlayButton Action Function Calling");
	}
	
	
	/// <summary>
	/// The main menu is faded out first. The options items then start with a 0.5 s delay, so they
	/// appear after the menu fade of the same length has finished.
	/// </summary>
	void OptionBtnAct()
	{
		BtnPlayAct();
		
		
		// Invoking with zero delay still defers the flag change, so the same tap pass in
		// MovementControl does not see the options page as active yet.
		Invoke("OptBtnCtrl",0f);
		iTween.ScaleTo(OptTitle.gameObject, iTween.Hash("x", 0.4, "y", -0.2 ,"z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(OptTitle.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(backOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02 , "z",0,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(backOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy"));
		
		iTween.ScaleTo(soundOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02,"z",0 ,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(soundOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(moreOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02 , "z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(moreOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(storeOpt.gameObject, iTween.Hash("x", -0.07 , "y", -0.27 ,"z",0,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(storeOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
	}
	
	/// <summary>
	/// This reverses OptionBtnAct. Menu items return at once, while the options items wait 0.5 s
	/// before fading to zero. storeOpt uses 0.75 s like the other store tweens.
	/// </summary>
	void BackBtnAct() {
		
		
		Invoke("MenuBtnCtrl",0);
		iTween.ScaleTo(PlateMenu.gameObject, iTween.Hash("x", 0.45, "y", -0.2, "z",0,"islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlateMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy"));
		
		
		iTween.ScaleTo(PlayMenu.gameObject, iTween.Hash("x", 0.06, "y", -0.035, "z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(PlayMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(SetSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(SetSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(MoreSmlMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(MoreSmlMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(AchvMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007,"z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(AchvMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(lbMenu.gameObject, iTween.Hash("x", 0.065, "y", -0.007 ,"z",0,"islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(lbMenu.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		// OptTitle is scaled to a new target here but stays at half alpha.
		iTween.ScaleTo(OptTitle.gameObject, iTween.Hash("x", 0.1, "y", -0.375 ,"z",0 ,"islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(OptTitle.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(backOpt.gameObject, iTween.Hash("x", 0, "y", -0.04 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(backOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy"));
		
		iTween.ScaleTo(soundOpt.gameObject, iTween.Hash("x", 0, "y", -0.04 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(soundOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(moreOpt.gameObject, iTween.Hash("x", 0, "y", -0.04 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(moreOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(storeOpt.gameObject, iTween.Hash("x", -0.12 , "y", -0.3,"z",0, "islocal", true, "time", 0.75, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(storeOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0.5, "oncomplete","destroy")); 
		
		
	}
	
	
	/// <summary>
	/// Fades the options items out and the store items in. The store plate and OptTitle tweens
	/// start at once, while the buy, title and back buttons start fading immediately but begin
	/// scaling only after 0.5 s.
	/// </summary>
	void StoreBtnAct() {
		
		Invoke("StoreBtnCtrl",0);
		
		
		iTween.ScaleTo(OptTitle.gameObject, iTween.Hash("x", 2, "y", 1 ,"z",0,"islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(OptTitle.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(StorePlate.gameObject, iTween.Hash("x", 0.4, "y", -0.2,"z",0, "islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(StorePlate.gameObject, iTween.Hash("alpha" ,0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0 ,"oncomplete","destroy")); 
		
		iTween.ScaleTo(backOpt.gameObject, iTween.Hash("x", 0.5, "y", 0.35, "z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(backOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(soundOpt.gameObject, iTween.Hash("x", 0.5, "y", 0.35, "z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(soundOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(moreOpt.gameObject, iTween.Hash("x", 0.5, "y", 0.35,"z",0, "islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(moreOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.ScaleTo(storeOpt.gameObject, iTween.Hash("x", 0.5, "y", 0.35, "z",0, "islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(storeOpt.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy")); 
		
		// Fade and scale here have different delays and lengths. Reordering these calls does not
		// change timing, because each tween uses its own delay.
		iTween.FadeTo(BuyStore.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(BuyStore.gameObject, iTween.Hash("x", 0, "y", -0.024 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		iTween.FadeTo(StoreTitle.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(StoreTitle.gameObject, iTween.Hash("x", 0.1, "y", -0.15 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		iTween.FadeTo(backStore.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(backStore.gameObject, iTween.Hash("x", 0.03, "y", -0.03 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		
		Debug.Log ("backstore button face to 0.5");
	
		
	}
	
	
	/// <summary>
	/// This reverses StoreBtnAct. Store items fade to zero, and the options title and buttons are
	/// brought back to the same targets OptionBtnAct uses, again after a 0.5 s delay.
	/// </summary>
	void backStoreBtnAct(){
		Invoke("OptBtnCtrl",0);
		iTween.ScaleTo(OptTitle.gameObject, iTween.Hash("x", 0.4, "y", -0.2, "z",0,"islocal", true, "time", 0.5, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(OptTitle.gameObject, iTween.Hash("alpha" ,0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy"));
		
		iTween.ScaleTo(StorePlate.gameObject, iTween.Hash("x", 0, "y", -0.4,"z",0, "islocal", true, "time", 0.75, "delay", 0 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(StorePlate.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.5,"delay",0, "oncomplete","destroy")); 
		
		iTween.FadeTo(BuyStore.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(BuyStore.gameObject, iTween.Hash("x", -0.1, "y", -0.05 ,"z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		iTween.FadeTo(StoreTitle.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(StoreTitle.gameObject, iTween.Hash("x", -0.1, "y", -0.25,"z", 0,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		iTween.FadeTo(backStore.gameObject, iTween.Hash("alpha" , 0 ,"includechildren" ,true ,"time" ,0.75,"delay",0, "oncomplete","destroy"));
		iTween.ScaleTo(backStore.gameObject, iTween.Hash("x", 0.03, "y", -0.03,"z",0 ,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		
		Debug.Log ("backstore button face to 0000");
		
		
		iTween.ScaleTo(backOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02 , "z",0,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(backOpt.gameObject, iTween.Hash("alpha" , 0.5, "includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy"));
		
		iTween.ScaleTo(soundOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02,"z",0 ,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(soundOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(moreOpt.gameObject, iTween.Hash("x", 0.05 , "y", -0.02 , "z",0, "islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(moreOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
		iTween.ScaleTo(storeOpt.gameObject, iTween.Hash("x", -0.07 , "y", -0.27 ,"z",0,"islocal", true, "time", 0.5, "delay", 0.5 ,"easetype", iTween.EaseType.easeOutSine));
		iTween.FadeTo(storeOpt.gameObject, iTween.Hash("alpha" , 0.5 ,"includechildren" ,true ,"time" ,0.5,"delay",0.5, "oncomplete","destroy")); 
		
	}
	/// <summary>
	/// Each of these three setters writes all four page flags, so exactly one page is active
	/// afterwards. They are reached through Invoke by name, so renaming them breaks those string
	/// calls.
	/// </summary>
	void MenuBtnCtrl()
	{
		
		
		
		Is_Menupage = true;
		Is_TapToCntpage = false;
		Is_Optpage = false;
        Is_StorePage = false;
	}
	
	void OptBtnCtrl()
	{
		
		
		
		Is_Menupage = false;
		Is_TapToCntpage = false;
		Is_Optpage = true;
        Is_StorePage = false;
	}

    void StoreBtnCtrl()
    {        
        Is_Menupage = false;
        Is_TapToCntpage = false;
        Is_Optpage = false;
        Is_StorePage = true;
		
    }

	/// <summary>
	/// Purchases with any other product id change nothing here, but checkLocks still runs.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if( purchase.productId == "com.daldalor.trapimpossiblegame.noads")
		{
			// This only ever sets the flag to true. None of the shown code clears it, so the
			// no-ads state persists in preferences.
			PlayerPrefs.SetString (GameEnums.NoAdsDone, "true");
		}			

		checkLocks ();
	}
	
	
	/// <summary>
	/// A failed purchase triggers a fresh inventory query. If the product is in fact already owned,
	/// queryInventorySucceededEvent still records it.
	/// </summary>
	void purchaseFailedEvent( string error )
	{
		GoogleIAB.queryInventory( skus );
	}
	
	
	/// <summary>
	/// A failed inventory query leaves the stored preference as it was.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	/// <summary>
	/// The skus parameter here hides the static skus field inside this method. The counts logged
	/// are those of the reply.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Any owned purchase with the no-ads id marks the preference. With no matching purchase,
		// an earlier true value is left in place.
		foreach( GooglePurchase p in purchases)
		{
			if( p.productId == "com.daldalor.trapimpossiblegame.noads")
			{
				PlayerPrefs.SetString (GameEnums.NoAdsDone, "true");
			}			
		}


		checkLocks ();

	}

	/// <summary>
	/// Reads only the stored preference, so it gives the same result whether it is called from
	/// Start, a purchase or an inventory reply. The object named Btn_Buy is looked up by name on
	/// each call.
	/// </summary>
	void checkLocks(){
		
		if (PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true") {
			
			// The fade takes one second with an exponential ease-out curve. It changes only alpha
			// and leaves the object's active state untouched.
			iTween.FadeTo(GameObject.Find ("Btn_Buy").gameObject, iTween.Hash("alpha" , 0f , "time" , 1f  ,"dealy" , 0.01f , "easetype" , "easeOutExpo" ));




		}
	}

}
