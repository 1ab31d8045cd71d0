/*
 * Runs as a persistent singleton that handles ads, analytics, rate prompts and a promo popup for
 * the other scripts. On mobile, Start sets up the AdMob, Chartboost and RateMe plugins and hooks
 * their events. It also seeds default prefs and begins downloading the popup image. Scenes call
 * runActions with a page name, which logs the page and passes that page's configured action list
 * to loadActions. loadActions dispatches each action to an interstitial, a rate dialog or a promo
 * prefab. Update hit-tests clicks on the popup and handles the Escape key; static click-once flags
 * limit repeated link opening.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using System;

public class gameConfigs : MonoBehaviour
{
	public static bool isLoggedinOnFacebook = false;
	public static bool haspublishpermissions = false;
	public static gameConfigs mee;
	/// <summary>
	/// The negative start lets the first time check pass early. If AdmobTimer were 100, the first
	/// ad could show once Time.time passed -20, that is, at once.
	/// </summary>
	public static float adshowenAt=-120;
	public static string APP_ID = "com.daldalor.asphaltneon";
	static AndroidJavaObject pushwoosh;
	public static bool rateClickedOnce=false;
	public static bool promoteClickOnce=false;
	static bool mgClickedOnce=false;
	static bool FbClickedOnce=false;
	static bool buyProClickedOnce=false;
	static bool gamePromoClickedOnce	=false;
	static bool gamePromoClickedOnce2=false;
	/// <summary>
	/// Counts interstitial attempts. Once it exceeds LoadXML.AdmobMaxReq, showAdMobAd switches to
	/// Chartboost.
	/// </summary>
	public static int adMobsCount;
	public static bool AdmobReady=false;

	public static bool rated;
	public static bool backClicked;

	private int k;
	private GameObject menuImg;
	private string actionn = "";

	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Keeps this object and mee alive across scene loads, since camdrag and collide call
		// mee.runActions from later scenes.
		DontDestroyOnLoad(gameObject);
		mee=this;
	}

	// Use this for initialization
	void Start ()
	{
		if(LoadXML.ForMobile)
		{
			AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
			AdMobAndroid.requestInterstital(LoadXML.ADMOB_ID);

			AdMobAndroidManager.failedToReceiveAdEvent +=failedToReceiveAdEvent;
			AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;

			ChartboostAndroid.init(LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2, true);
			ChartboostAndroid.cacheInterstitial("splash-screen");
			ChartboostAndroidManager.didCacheInterstitialEvent +=didCacheInterstitialEvent;
			ChartboostAndroidManager.didFinishInterstitialEvent +=didFinishInterstitialEvent;
			
			RateMeListener.OnRateClickedEvent += OnRateClicked;
			RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
			// The TimeSpan arguments are days, hours, minutes and seconds, so the remind-me delay
			// is one second.
			RateMe.setRemindMeDelay(new TimeSpan(0, 0, 0, 1));
		}
		if(!PlayerPrefs.HasKey("newgamename"))
		{
			PlayerPrefs.SetString("newgamename","somegame");
		}
		if(!PlayerPrefs.HasKey("oldgames"))
		{
			PlayerPrefs.SetString("oldgames","alloldgames");
		}
		
		if (!PlayerPrefs.HasKey(GameEnums.NoAdsDone))
		{
			// Stored as the string "false"; the ad checks suppress ads only when it reads exactly
			// "true".
			PlayerPrefs.SetString(GameEnums.NoAdsDone, "false");
		}

		StartCoroutine(LoadPopup());
	}

	private void runloc()
	{
		PushNotificationsAndroid.pushwoosh.Call ("scheduleLocalNotification", "testing code..", 10);
	}

	void ResetAllPLayerPrefs()
	{

	}

	void UnlockAllPlayerPrefs()
	{
		
	}

	void didCacheInterstitialEvent(string location)
	{
		Debug.Log("didCacheInterstitialEvent: " + location );
	}
	
	
	void didFinishInterstitialEvent(string param)
	{
		Debug.Log("didFinishInterstitialEvent: " + param);
	}
	
	/// <summary>
	/// Clears the click-once flags named here and is run from OnDisable.
	/// </summary>
	public static void resetAll()
	{
		rateClickedOnce=false;
		mgClickedOnce=false;
		FbClickedOnce=false;
		buyProClickedOnce=false;
		gamePromoClickedOnce=false;
		gamePromoClickedOnce2=false;
	}
	

	public static void postOnFacebook()
	{
		Facebook_Temp.fbTemp.CallFBLogin ();
	}
	
	public static void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Prime31.Utils.logObject( result );
		}
	}

	public static void moreGames()
	{
		if (!mgClickedOnce)
		{
			WebViewTest.mee.myStart ();
		}
	}

	public static void rateUs()
	{
		
		// Opens the store page only once until resetAll clears the flag.
		if (!rateClickedOnce)
		{
			Application.OpenURL("market://details?id=com.daldalor.asphaltneon");
			
			
			rateClickedOnce=true;
		}
	}

	public static void buyPro()
	{
		if (!buyProClickedOnce)
		{
			Application.OpenURL("market://details?id=com.daldalor.asphaltneon");
			buyProClickedOnce=true;
		}
	}

	public static void promoUs()
	{
		if(!promoteClickOnce)
		{
			Application.OpenURL(LoadXML.imgLinkTo);
			promoteClickOnce=true;
		}
	}
	
	void failedToReceiveAdEvent( string error )
	{
		AdmobReady=true;
		Debug.Log("failedToReceiveAdEvent: " + error);
	}
	
	
	// gets fired when the ad begins closing and returns control to our app
	void interstitialDismissingScreenEvent()
	{
		// Waits 40 seconds after an interstitial closes before requesting the next one.
		Invoke("loadnextad",40);
	} 
	
	// gets fired when an interstitial is recieved
	void interstitialReceivedAdEvent()
	{
		AdmobReady=true;
		Debug.Log ("interstitialReceivedAdEvent");
	}

	void loadnextad()
	{
		AdMobAndroid.requestInterstital (LoadXML.ADMOB_ID);
		print ("after 30sec. request for next add..");
	}

	private void showAdMobAd()
	{
		Debug.Log ("---------------- showAdmobAd ------------------");
		Debug.Log ("---time::::"+Time.time+"---- delay time----"+(adshowenAt + LoadXML.AdmobTimer));
		// Example: with adshowenAt = 100 and AdmobTimer = 60, nothing is shown until Time.time
		// exceeds 160.
		if ((Time.time > (adshowenAt + LoadXML.AdmobTimer)) && PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true")
		{
			// The Chartboost branch leaves adshowenAt unchanged, so the time gate stays open.
			// adMobsCount still rises on both branches.
			if (adMobsCount > LoadXML.AdmobMaxReq) {
				ChartboostAndroid.showInterstitial( "splash-screen" );
			} else {
				Debug.Log ("------------ show ad from game configs --------------");
				adshowenAt=Time.time;
				AdMobAndroid.displayInterstital ();
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("pages","Admobt displayedInterstital",null, -1);
			}
			adMobsCount++;
			print ("adMobsCount" + adMobsCount);
		} else {
			Debug.Log ("----------- ad display timeer is low so dont display");
		}
	}
	
	private void forRateCheck()
	{
		// Back/Escape hides the more-games web view if it is showing; otherwise it calls myStart2
		// on the web view.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Debug.Log ("unity Clicked...onEscp");
			backClicked = true;
			if (WebViewTest.ismoreGamesShowing)
            {
                Debug.Log("unity Hidinggg clicked hidWebView"); 
				WebViewTest.mee.hidWebView ();
			} 
			else 
			{
				Debug.Log ("unity EEEEEEEEEEEEEscape clicked");
				WebViewTest.mee.myStart2 ();
			}
		}
	}
	public void OnRateClicked()
	{
		backClicked = false;
		Debug.Log("RateMePluginExample - Rate button clicked");
	}
	
	public void OnRemindMeClicked()
	{
		Debug.Log ("Rate RemindMe button clicked backClicked"+backClicked.ToString());
		backClicked =false;
	}

	void OnDisable()
	{
		resetAll ();
	}

	// Update is called once per frame
	void Update ()
	{
		// A release, not a press, is passed on so that a tap on the popup is tested once.
		if(Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition);
		}
		forRateCheck ();
	}
	
	/// <summary>
	/// Does nothing beyond logging off mobile. levelNo appears only in the level-fail analytics
	/// event name. The level-complete and level-fail pages show the popup image, while the menu and
	/// in-game pages hide it.
	/// </summary>
	public void runActions(string actionn,int levelNo)
	{
		
		if (!LoadXML.ForMobile)
		{
			print ("runActions..You Don't Have Mobile..?"+actionn);
		}
		else 
		{
			print ("Unittyy Running ADActions"+actionn);
			if(actionn == LoadXML.MENU_page)
			{
				loadActions(LoadXML.MENUfs);
				FlurryAndroid.logEvent("Menu");
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("pages","Menu",null, -1);

				if(menuImg != null)
				{
					menuImg.SetActive(false);
				}
				AndroidJavaClass AnCls = new AndroidJavaClass("com.example.passmsg.MainActivity");
			}
			else if(actionn == LoadXML.INGAME_page)
			{
				print ("prirovex InGame request Add..");	
				FlurryAndroid.logEvent("InGame "+1);
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("pages","InGame "+1,null, -1);
				loadActions(LoadXML.INGAMEfs);
				AndroidJavaClass AnCls = new AndroidJavaClass("com.example.passmsg.MainActivity");
				AnCls.CallStatic("hideLayout");
				
				if(menuImg != null)
				{
					menuImg.SetActive(false);
				}
			}
			else if(actionn == LoadXML.LEVELCOMPLETE_page)
			{
				loadActions(LoadXML.LEVELCOMPLETEfs);
				FlurryAndroid.logEvent("LevelComplete "+1);
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("pages","LevelComplete "+1,null, -1);

				if (menuImg) 
				{
					menuImg.SetActive(true);
				}
				AndroidJavaClass AnCls = new AndroidJavaClass("com.example.passmsg.MainActivity");
				AnCls.CallStatic("hideLayout");
			}
			else if(actionn == LoadXML.LEVELFAIL_page)
			{
				loadActions(LoadXML.LEVELFAILfs);
				FlurryAndroid.logEvent("LevelFail "+levelNo);
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("pages","LevelFail "+1,null, -1);

				if (menuImg) 
				{
					menuImg.SetActive(true);
				}
				AndroidJavaClass AnCls = new AndroidJavaClass("com.example.passmsg.MainActivity");
				AnCls.CallStatic("hideLayout");
			}
			else
			{
				FlurryAndroid.logEvent("Action_"+actionn+"_"+1);
				if(Analytics.Instance)
					Analytics.gua.sendEventHit("Action ",actionn,null, -1);
			}
		}
	}
	
	private void loadActions(List<string> allActions)
	{
		// k and actionn are fields rather than locals. Actions run in list order, so the
		// configured order decides, for example, whether an interstitial comes before the rate
		// dialog.
		for (k = 0; k < allActions.Count; k++) 
		{
			actionn=allActions[k];
			Debug.Log("unity Run Action****************"+actionn);
			print ("chart boost should come 1.................."+MenuPage.showedtimes);
			
			if(actionn == LoadXML.ACTION_Admob)
			{
				showAdMobAd();
				
			}
			else if(actionn == LoadXML.ACTION_Chart)
			{
				// Chartboost is shown only after MenuPage.showedtimes passes 2 and when ads have
				// not been turned off.
				if(MenuPage.showedtimes > 2 && PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true" )
				{
					ChartboostAndroid.showInterstitial( "splash-screen" );
					print ("chart boost should come 2.................."+MenuPage.showedtimes);
				}
			}
			else if(actionn == LoadXML.ACTION_Rate)
			{
				RateMe.askToRate (APP_ID, "Congratulationsss..", "Please rate 3D BALL BALANCE and Play Next Level!", "Rate", null, "Cancle");
			}
			else if(actionn == LoadXML.ACTION_Promo)
			{
				print ("can load Promo Img");
				Instantiate(Resources.Load("PromoSet") );
			}
		}
	}

	IEnumerator LoadPopup()
	{
		Debug.Log ("----- IEnumerator LoadImage----:imgg");
		var www2 = new WWW ("https://cdn.example/htmlfiles/images/ads/popupad.jpg");
		
		yield return www2;
		
		// On success, a persistent GameObject holds the image. Zero scale makes the GUITexture
		// draw only through its pixelInset, a square 28% of the screen width wide. The position is
		// in viewport units, and z sets the drawing order.
		if (www2.error == null)
		{
			menuImg=new GameObject();
			DontDestroyOnLoad(menuImg);
			menuImg.AddComponent("GUITexture");
			menuImg.transform.localScale=Vector3.zero;
			menuImg.guiTexture.pixelInset= new Rect(0,0,(Screen.width)*0.28f,(Screen.width)*0.28f);
			menuImg.transform.position=new Vector3 ( (0.365f) , (0.05f),20 );
			menuImg.guiTexture.texture=www2.texture;
			// It stays hidden until runActions shows it for a level-complete or level-fail page;
			// OnLevelWasLoaded hides it again on the loading and menu scenes.
			menuImg.SetActive (false);
		}
		else
		{
			print("prirovex popup png NOT loaded=");
		}
		
	}

	void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevelName == "loadingScene" || Application.loadedLevelName == "menuStart") 
		{
			if (menuImg != null)
			{
				menuImg.SetActive(false);
			}
		}
	}

	private void MovementControl( Vector2 position )
	{
		if (menuImg) 
		{
			if (menuImg.guiTexture)
			{
				if (menuImg.activeInHierarchy)
				{
					// GetScreenRect is in pixel coordinates with a bottom-left origin, the same
					// space as Input.mousePosition, so the point can be tested directly.
					if (menuImg.guiTexture.GetScreenRect().Contains(position))
					{
						Analytics.gua.sendEventHit("pages","popupadclick",null,-1);
						Application.OpenURL(
							"https://cdn.example/htmlfiles/popupclick.html" );
					}
				}
			}
		}
	}

}
