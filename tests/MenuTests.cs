/*
 * Walks start-up and the menu pages through the player's typed commands. Boot runs start-up with a
 * chosen config URL, ToMenu and ToOptions tap through to the menu and options pages, and each test
 * then taps named buttons or screen points, waits, presses keys or sends links to the web view on
 * screen. Results are read from the loaded level name, PlayerPrefs, the game's static fields, the
 * web view's OnScreen view and printed lines counted with Count.
 */
using System.IO;
using System.Linq;
using Kogarasi.WebView;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 1 to 9: start-up, splash, menu, options, store, sign-in, more games, back key, loading.</summary>
	public class MenuTests : GameTest
	{
		[Fact]
		public void StartUpReadsTheConfigThenShowsTheSplash()
		{
			Boot("file://" + Path.Combine(System.AppContext.BaseDirectory, "adconfig.xml"));
			Assert.Equal("splash", Application.loadedLevelName);
			Assert.Equal(new[] { "https://cdn.example/test/exit", "https://cdn.example/test/more", "https://cdn.example/test/moreexit",
					"https://cdn.example/test/click", "testgame", "test-admob", "test-chartboost", "test-signature" },
				new[] { LoadXML.exitGame, LoadXML.moregameLinkNormal, LoadXML.moregamelinkExit, LoadXML.imgLinkTo, LoadXML.newgamename,
					LoadXML.ADMOB_ID, LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2 });
			Assert.Equal(12.5f, LoadXML.AdmobTimer);
			Assert.Equal(7, LoadXML.AdmobMaxReq);
			Assert.Equal(new[] { "rate", "admob,promo", "chartboost", "promo,rate" },
				new[] { LoadXML.MENUfs, LoadXML.INGAMEfs, LoadXML.LEVELCOMPLETEfs, LoadXML.LEVELFAILfs }.Select(l => string.Join(",", l)));
			Assert.NotNull(LoadXML.promoImage);
			Assert.True(LoadXML.ForMobile);
			NoScriptErrors();
		}

		[Fact]
		public void StartUpWithAnUnreachableConfigKeepsTheDefaultsAndGoesOn()
		{
			// This file URL makes the WWW read fail and set its error; start-up must print the
			// notice once, keep promoImage null and still reach the menu.
			Boot("file:///nowhere/adconfig.xml");
			Assert.Equal("menuStart", Application.loadedLevelName);
			Assert.Equal(1, Count("ad config not loaded"));
			Assert.Null(LoadXML.promoImage);
		}

		[Fact]
		public void SplashPromoOpensItsLinkAndItsCloseButtonGoesToTheMenu()
		{
			Boot();
			Do("tap 300 300");
			// Tap 300 300 hits the splash promo and 635 1245 its close button; the link count must
			// stay at 1, so closing opens nothing.
			Assert.Equal(1, Count("OpenURL: https://cdn.example/htmlfiles/promoclick.html"));
			Assert.Equal("splash", Application.loadedLevelName);
			Do("tap 635 1245");
			Assert.Equal("menuStart", Application.loadedLevelName);
			Assert.Equal(1, Count("OpenURL: https://cdn.example/htmlfiles/promoclick.html"));
		}

		[Fact]
		public void SplashShowsAPromoThatArrivesDuringTheWait()
		{
			// The splash is built by hand with its menu level name, and the promo image arrives
			// only after the first frame.
			Scene(() => new GameObject("splash").AddComponent<ImageLoaderDaldalor>().menuLevelName = "menuStart");
			Engine.Frame();
			LoadXML.promoImage = new Texture2D(1, 1);
			Do("wait 4.1");
			Assert.Contains(Engine.Objects, o => o.guiTexture && o.guiTexture.texture == LoadXML.promoImage);
			// After 4.1 seconds the late promo must be on a GUITexture and the level must still be
			// the test scene, so the splash stays while a promo shows.
			Assert.Equal("test", Application.loadedLevelName);
		}

		[Fact]
		public void SplashWithoutPromoGoesToTheMenuOnceTheAdIsReady()
		{
			string xml = Path.GetTempFileName();
			// A temporary config holding only an admob unit: with no promo image, the splash must
			// move on once the ad is ready.
			File.WriteAllText(xml, "<config><ADMOB_ID>unit</ADMOB_ID></config>");
			Boot("file://" + xml);
			Assert.Equal("menuStart", Application.loadedLevelName);
			Assert.Equal(1, Count("admob is ready now"));
		}

		[Fact]
		public void TapToContinueThenPlayGoesToTheLoadingScreen()
		{
			ToMenu();
			PlayerPrefs.SetInt("CrosObj", 9);
			// Before tap to continue, Play is ignored and the menu stays.
			Do("tap PlayMenu");
			Assert.Equal("menuStart", Application.loadedLevelName);
			Do("tap tap2cont", "wait 1.5", "tap PlayMenu");
			Assert.Equal("loadingScene", Application.loadedLevelName);
			Assert.Equal("TrapGame", loadingImage.levelName);
			// Play goes to the loading screen with TrapGame queued and resets the saved crossed
			// count of 9 to 0.
			Assert.Equal(0, PlayerPrefs.GetInt("CrosObj"));
		}

		[Fact]
		public void ComingBackFromPlayShowsTheMenuButtonsAtOnce()
		{
			ToGame();
			// Pause then home returns to the menu, where Play works without the tap-to-continue
			// step.
			Do("wait 0.1", "tap paus", "wait 0.1", "tap home", "wait 1.3", "tap PlayMenu");
			Assert.Equal("loadingScene", Application.loadedLevelName);
			Assert.Equal("Menu", PlayerPrefs.GetString("comeFrom"));
			Assert.Equal("false", PlayerPrefs.GetString("GamePause"));

			Load("recordPage");
			// The results page's home button must lead to the same ready menu.
			Do("wait 1.1", "tap HomeRecord", "wait 1.3", "tap PlayMenu");
			Assert.Equal("loadingScene", Application.loadedLevelName);
		}

		[Fact]
		public void SoundButtonTurnsTheSoundOffThenOnAndBackReturnsToTheMenu()
		{
			ToOptions();
			GUITexture sound = Find("soundOpt").guiTexture;
			Do("tap soundOpt");
			// Each tap flips the saved Sound value, the listener volume and the button's texture
			// together.
			Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("soundOff", sound.texture.name);
			Do("tap soundOpt");
			Assert.Equal("On", PlayerPrefs.GetString("Sound"));
			Assert.Equal(1f, AudioListener.volume);
			Assert.Equal("soundOn", sound.texture.name);
			Do("tap backOpt", "wait 1.5", "tap PlayMenu");
			Assert.Equal("loadingScene", Application.loadedLevelName);
		}

		[Fact]
		public void TheMenuStartsMutedWhenTheSoundIsOff()
		{
			ToMenu();
			PlayerPrefs.SetString("Sound", "Off");
			// Reloading the menu with Sound saved as Off must mute at once and show the off
			// texture.
			Load("menuStart");
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("soundOff", Find("soundOpt").guiTexture.texture.name);
		}

		[Fact]
		public void BuyAnswersUnpaidAndAsksTheInventoryAgain()
		{
			ToOptions();
			Do("tap storeOpt", "wait 1.5", "tap Btn_Buy", "wait 0.1");
			Assert.Equal(1, Count("billing: purchase com.daldalor.trapimpossiblegame.noads"));
			// Two inventory queries are expected, the second after the unpaid purchase answer;
			// NoAdsDone stays "false" and the back button returns to working options.
			Assert.Equal(2, Count("billing: query inventory"));
			Assert.Equal("false", PlayerPrefs.GetString(GameEnums.NoAdsDone));
			Do("tap backStore", "wait 1.5", "tap soundOpt");
			Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		}

		[Fact]
		public void ABoughtNoAdsFadesTheBuyButtonAndIsRestoredFromTheInventory()
		{
			ToOptions();
			GoogleIAB.testMarkPurchased("com.daldalor.trapimpossiblegame.noads");
			Do("tap storeOpt", "wait 1.5", "tap Btn_Buy", "wait 1.2");
			Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
			// After 1.2 seconds the buy button has faded fully out.
			Assert.Equal(0f, Find("Btn_Buy").guiTexture.color.a);

			PlayerPrefs.SetString(GameEnums.NoAdsDone, "false");
			Load("menuStart");
			Do("wait 0.1");
			// With the saved flag cleared, a fresh menu restores it from the inventory within 0.1
			// seconds.
			Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		}

		[Fact]
		public void LeaderboardAndAchievementsSignInFirstThenShow()
		{
			ToMenu();
			Do("tap tap2cont", "wait 1.5", "tap lbMenu");
			// The first tap signs in and shows nothing; only the second tap shows the leaderboard,
			// and achievements then show at once.
			Assert.Equal(1, Count("play games: sign in"));
			Assert.Equal(0, Count("play games: leaderboard"));
			Assert.True(GSConfig.isSignG);
			Do("tap lbMenu", "tap AchvMenu");
			Assert.Equal(1, Count("play games: leaderboard LEADERBOARD_ID_1"));
			Assert.Equal(1, Count("play games: achievements"));
		}

		[Fact]
		public void MoreGamesShowsItsViewAndTheMenuIgnoresTapsMeanwhile()
		{
			ToMenu();
			Do("tap tap2cont", "wait 1.5", "tap MoreSmlMenu");
			Assert.True(WebViewTest.ismoreGamesShowing);
			Assert.Equal(LoadXML.moregameLinkNormal, WebViewBehavior.OnScreen.url);
			// While the more-games view shows, the menu's Play tap must be ignored.
			Do("tap PlayMenu");
			Assert.Equal("menuStart", Application.loadedLevelName);

			// Hiding through the view script's own instance lets the options and pause pages open
			// it again.
			WebViewTest.mee.hidWebView();
			Do("tap SetSmlMenu", "wait 1.5", "tap moreOpt");
			Assert.True(WebViewTest.ismoreGamesShowing);
			WebViewTest.mee.hidWebView();
			Load("TrapGame");
			Do("wait 0.1", "tap paus", "wait 0.1", "tap mgames");
			Assert.True(WebViewTest.ismoreGamesShowing);
		}

		[Fact]
		public void BackKeyHidesMoreGamesElseShowsTheExitPageWhoseChoicesWork()
		{
			ToMenu();
			gameConfigs.moreGames();
			Do("key escape");
			// With more games showing, the back key only hides the view; a second press opens the
			// exit page.
			Assert.False(WebViewTest.ismoreGamesShowing);
			Assert.Null(WebViewBehavior.OnScreen);

			Do("key escape");
			Assert.Equal(LoadXML.moregamelinkExit, WebViewBehavior.OnScreen.url);
			// Link loads the URL into the view on screen, and the choice in the query decides: no
			// closes the view, and rateit opens the game's store page.
			Do("link https://cdn.example/exit.html?choice=no");
			Assert.Null(WebViewBehavior.OnScreen);

			Do("key escape", "link https://cdn.example/exit.html?choice=rateit");
			Assert.Null(WebViewBehavior.OnScreen);
			Assert.Equal(1, Count("OpenURL: market://details?id=" + gameConfigs.APP_ID));

			// Choosing another game opens its store page without quitting and leaves the exit view
			// on screen, so the next link still reaches it; yes then opens the exit link and
			// quits.
			Do("key escape", "link https://cdn.example/exit.html?choice=com.other.game");
			Assert.Equal(1, Count("OpenURL: market://details?id=com.other.game"));
			Assert.False(Engine.quit);

			Do("link https://cdn.example/exit.html?choice=yes");
			Assert.Equal(1, Count("OpenURL: " + LoadXML.exitGame));
			Assert.True(Engine.quit);
		}

		[Fact]
		public void MoreGamesPageOpensAGamesStorePageAndItsNoHidesIt()
		{
			ToMenu();
			gameConfigs.moreGames();
			// On the more-games page a game choice opens that game's store page, and no hides the
			// view.
			Do("link https://cdn.example/more.html?game=com.other.game");
			Assert.Equal(1, Count("OpenURL: market://details?id=com.other.game"));
			Do("link https://cdn.example/more.html?game=no");
			Assert.Null(WebViewBehavior.OnScreen);
			Assert.False(WebViewTest.ismoreGamesShowing);
		}

		[Fact]
		public void LoadingScreenFillsTheScreenAndLoadsTheLevelAfterASecond()
		{
			ToMenu();
			loadingImage.levelName = "TrapGame";
			Load("loadingScene");
			Do("wait 0.9");
			// At 0.9 seconds the loading image fills the screen and the level has not changed; by
			// 1.1 seconds TrapGame is loaded.
			Assert.Equal(new Rect(0, 0, 720, 1280), Find("LoadingImage").guiTexture.pixelInset);
			Assert.Equal("loadingScene", Application.loadedLevelName);
			Do("wait 0.2");
			Assert.Equal("TrapGame", Application.loadedLevelName);
		}
	}
}
