using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The stand-in engine is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts each test from a fresh engine and game, and drives it as player/ does.</summary>
	public abstract class GameTest
	{
		protected GameTest()
		{
			Engine.Reset();
			Engine.echo = false;
			UnityEngine.Random.seed = 7;
			// LoadXML's statics back to their defaults, as at a fresh start.
			typeof(LoadXML).TypeInitializer.Invoke(null, null);
			gameConfigs.adshowenAt = -120;
			gameConfigs.adMobsCount = 0;
			gameConfigs.AdmobReady = false;
			gameConfigs.promoteClickOnce = false;
			gameConfigs.isLoggedinOnFacebook = false;
			gameConfigs.resetAll();
			MenuPage.showedtimes = 0;
			GameEnums.playerFall = 0;
			WebViewTest.ismoreGamesShowing = false;
		}

		/// <summary>Start-up as the player does it: the first scene, then half a second of frames.</summary>
		protected static void Boot(string configUrl = "https://cdn.example/htmlfiles/adconfig.xml")
		{
			Program.Start(configUrl);
		}

		/// <summary>Start-up, then the splash's close button: the menu's tap-to-continue page.</summary>
		protected static void ToMenu()
		{
			Boot();
			Do("tap 635 1245", "wait 0.2");
			Assert.Equal("menuStart", Application.loadedLevelName);
		}

		/// <summary>Tap to continue, then the options page.</summary>
		protected static void ToOptions()
		{
			ToMenu();
			Do("tap tap2cont", "wait 1.5", "tap SetSmlMenu", "wait 1.5");
		}

		protected static void ToGame()
		{
			ToMenu();
			Load("TrapGame");
		}

		protected static void Load(string scene)
		{
			Application.LoadLevel(scene);
			Engine.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
		}

		protected static void Do(params string[] commands)
		{
			foreach (string command in commands) Program.Run(command);
		}

		protected static int Count(string text) { return Engine.printed.Count(l => l.Contains(text)); }

		protected static GameObject Find(string name) { return GameObject.Find(name); }

		/// <summary>A one-off scene holding what the build step makes, loaded at once.</summary>
		protected static void Scene(Action build)
		{
			Engine.RegisterScene("test", build);
			Engine.LoadNow("test");
		}

		protected static void NoScriptErrors()
		{
			Assert.DoesNotContain(Engine.printed, l => l.StartsWith("Error:"));
		}
	}
}
