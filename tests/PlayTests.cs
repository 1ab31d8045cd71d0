/*
 * Plays runs of the TrapGame scene, reached through ToGame, and checks obstacles, camera drags,
 * collisions, scoring and the pause page. Obstacles finds spawned obstacles by name and orders
 * them by z, so the last is the farthest, which Step treats as the newest. Step runs one frame
 * after forcing that obstacle's spin to 1 degree, checks the rotation and returns how far the
 * obstacle came. Drag presses at the screen's centre, moves and releases. Results are read from
 * PlayerPrefs, GUI texts and textures, printed lines and the game's static fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 10 to 14: the run, the drag, the crash, coins and gates, and the pause page.</summary>
	public class PlayTests : GameTest
	{
		static GameObject Camera() { return GameObject.FindWithTag("MainCamera"); }

		static GameObject[] Obstacles()
		{
			return Engine.Objects.Where(o => o.name.StartsWith("obstacle")).OrderBy(o => o.transform.position.z).ToArray();
		}

		/// <summary>One frame: how far the newest obstacle came; its spin goes forward by its own rotationSpeed.</summary>
		static float Step()
		{
			Transform newest = Obstacles().Last().transform;
			newest.GetComponent<SelfScr>().rotationSpeed = 1;
			float z = newest.position.z, angle = newest.eulerAngles.z;
			Engine.Frame();
			// The spin must advance exactly one degree, wrapped at 360, in the single frame.
			Assert.Equal((angle + 1) % 360, newest.eulerAngles.z, 3);
			return z - newest.position.z;
		}

		static void Drag(float toX)
		{
			Do("press 360 640", "move " + toX + " 640", "release");
		}

		[Fact]
		public void ObstaclesFlyToTheCameraAndEachCrossedOneCounts()
		{
			PlayerPrefs.SetInt("BCrosObj", 3);
			ToGame();
			Do("wait 0.1");
			// The best saved before the run shows with two spaces after the colon, and the
			// instruction must be gone by 2.1 seconds.
			Assert.Equal("BEST :  3", Find("BCrosObj").GetComponent<GUIText>().text);
			Assert.NotNull(Find("Instruction"));
			Do("wait 2");
			Assert.Null(Find("Instruction"));
			Vector3 first = Obstacles()[0].transform.position;
			// The first obstacle is expected at x 0.12 and y 0.91, with z between 34 and 38.
			Assert.Equal(new Vector2(0.12f, 0.91f), new Vector2(first.x, first.y));
			Assert.InRange(first.z, 34f, 38f);
			Do("wait 6");
			Assert.Equal(0.1f, Step(), 3);
			int crossed = PlayerPrefs.GetInt("CrosObj");
			Assert.True(crossed >= 2);
			// At least two obstacles must be crossed by 8.1 seconds, and the score text shows the
			// saved count.
			Assert.Equal("SCORE : " + crossed, Find("CrosObj").GetComponent<GUIText>().text);
			NoScriptErrors();
		}

		static int PrefabIndex(GameObject obstacle)
		{
			// Turns a clone's name into a prefab index: "obstacle3(Clone)" gives the text between
			// the 8 letters of "obstacle" and the bracket, "3", and so index 2.
			return int.Parse(obstacle.name.Substring(8, obstacle.name.IndexOf('(') - 8)) - 1;
		}

		[Fact]
		public void SpawnBandsSwitchPrefabsColoursAndTheTunnelTexture()
		{
			ToGame();
			Do("wait 15");
			GameObject tenth = Obstacles().Last();
			Assert.Equal("tunnel_green", Find("tunnel").renderer.material.mainTexture.name);
			Assert.InRange(PrefabIndex(tenth), 0, 4);
			// The texture name takes its number from the index divided by 4, rounded down: index 4
			// gives obj2_green and index 3 gives obj1_green.
			Assert.Equal("obj" + (PrefabIndex(tenth) / 4 + 1) + "_green", tenth.renderer.material.mainTexture.name);

			// The 11th still takes a prefab of the first band, in the second band's colour.
			Do("wait 1.6");
			GameObject eleventh = Obstacles().Last();
			Assert.Equal("tunnel_blue", Find("tunnel").renderer.material.mainTexture.name);
			Assert.InRange(PrefabIndex(eleventh), 0, 4);
			Assert.Equal("obj" + (PrefabIndex(eleventh) / 4 + 1) + "_blue", eleventh.renderer.material.mainTexture.name);

			Do("wait 1.5");
			GameObject twelfth = Obstacles().Last();
			// The 12th spawn draws from indexes 5 to 9, the second band's prefabs.
			Assert.InRange(PrefabIndex(twelfth), 5, 9);
			Assert.Equal("obj" + (PrefabIndex(twelfth) / 4 + 1) + "_blue", twelfth.renderer.material.mainTexture.name);

			// From the 17th spawn the speed rises by a hundredth each time.
			Do("wait 6");
			// The speed per frame is 0.1 at about 25.1 seconds and 0.11 one spawn later.
			Assert.Equal(0.1f, Step(), 3);
			Do("wait 1.5");
			Assert.Equal(0.11f, Step(), 3);
		}

		[Fact]
		public void SpawnGapShrinksWithTheScoreAndNothingMovesWhilePaused()
		{
			ToGame();
			Do("wait 1.55");
			Assert.Single(Obstacles());
			// Raising the crossed count to 21 shortens the gap: the 2nd obstacle appears within
			// 1.5 seconds and the 3rd a second later.
			ObsticlesController.total_obs_crossed = 21;
			Do("wait 1.5");
			Assert.Equal(2, Obstacles().Length);
			Do("wait 1");
			Assert.Equal(3, Obstacles().Length);

			// Pausing only through the saved GamePause flag must freeze both movement and spawning
			// for 2 seconds.
			PlayerPrefs.SetString("GamePause", "true");
			float z = Obstacles()[0].transform.position.z;
			Do("wait 2");
			Assert.Equal(z, Obstacles()[0].transform.position.z);
			Assert.Equal(3, Obstacles().Length);
		}

		[Fact]
		public void DragMovesTheCameraWithinATenthOfItsStartUnlessPaused()
		{
			ToGame();
			Do("wait 0.1");
			Assert.Equal(1, Count("flurry: InGame 1"));
			Drag(700);
			// 0.22 and 0.02 lie a tenth either side of 0.12, and 1.01 and 0.81 a tenth either side
			// of 0.91, the x and y of the first obstacle; a drag far past either edge stops there.
			Assert.Equal(0.22f, Camera().transform.position.x, 4);
			Drag(0);
			Assert.Equal(0.02f, Camera().transform.position.x, 4);
			Do("press 360 640", "move 360 1280", "release");
			Assert.Equal(1.01f, Camera().transform.position.y, 4);
			Do("press 360 640", "move 360 0", "release");
			Assert.Equal(0.81f, Camera().transform.position.y, 4);

			PlayerPrefs.SetString("GamePause", "true");
			// While paused, the drag must leave x where the last drag put it.
			Drag(700);
			Assert.Equal(0.02f, Camera().transform.position.x, 4);
		}

		[Fact]
		public void HittingAWallEndsTheRunOnceAndShowsTheResults()
		{
			ToGame();
			Do("wait 0.1");
			Drag(700);
			PlayerPrefs.SetInt("CrosObj", 6);
			// After the rightward drag, 5.5 seconds of play must bring one crash sound, the
			// game-over screen and one leaderboard post of the saved 6.
			Do("wait 5.5");
			Assert.Equal(1, Count("sound: FAIL_CRASH"));
			Assert.NotNull(Find("GameOverScreen"));
			Assert.Equal(1, Count("play games: score 6 to LEADERBOARD_ID_1"));
			Assert.True(collide.callRecordPageScene);
			float z = Obstacles()[0].transform.position.z;

			// A second trigger sent by hand must not end the run again: Game Over stays printed
			// once and the obstacles stay still.
			Engine.SendAll(Camera(), "OnTriggerEnter", Obstacles()[0].collider);
			Do("wait 0.5");
			Assert.Equal(1, Count("Game Over"));
			Assert.Equal(z, Obstacles()[0].transform.position.z);
			Do("wait 0.5");
			Assert.Equal("recordPage", Application.loadedLevelName);
		}

		[Fact]
		public void CoinsAndGatesAddTenToTheirScores()
		{
			ToGame();
			Do("wait 0.1");
			Assert.Null(Find("GameOver"));
			// Engine.labels holds each GUI label drawn, as its text and rectangle.
			Assert.Contains("score:0 at (x:10, y:20, width:60, height:30)", Engine.labels);
			GameObject coin = new GameObject("coin");
			coin.tag = "coin";
			// A coin with a collider at the camera's spot must count 10 on the next step, be
			// destroyed and leave a pink blast.
			coin.transform.position = Camera().transform.position;
			coin.AddComponent<BoxCollider>();
			Do("wait 0.1");
			Assert.Equal(10, button1.Score);
			Assert.Equal(10, PlayerPrefs.GetInt("Score"));
			Assert.NotNull(Find("pinkBlast(Clone)"));
			Assert.Null(Find("coin"));
			Assert.Contains(Engine.labels, l => l.StartsWith("score:10 "));

			collide.Score = 0;
			coin = new GameObject("coin");
			coin.AddComponent<Coins>().fun();
			Do("wait 0.1");
			Assert.Null(Find("coin"));
			GameObject gate = new GameObject("gate");
			gate.AddComponent<objCollider>();
			gate.AddComponent<BoxCollider>().isTrigger = true;
			GameObject player = new GameObject("player");
			player.tag = "Player";
			player.AddComponent<BoxCollider>();
			Do("wait 0.1");
			// From the 0 set above, the score must reach 20 after the coin's fun call and the
			// gate's trigger with the player's box.
			Assert.Equal(20, collide.Score);
		}

		[Fact]
		public void PausePageStopsTheGameAndItsButtonsResumeAndReplay()
		{
			ToGame();
			Do("wait 0.1", "tap paus", "wait 0.1");
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("true", PlayerPrefs.GetString("GamePause"));
			// The home button's width is 150 scaled by the screen width over 1280: 150 times 720
			// over 1280 gives 84.375.
			Assert.Equal(150 * 720 / 1280f, Find("home").guiTexture.pixelInset.width, 3);
			Do("tap close");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, AudioListener.volume);
			Assert.Equal("false", PlayerPrefs.GetString("GamePause"));
			Assert.Null(Find("pausepage"));

			PlayerPrefs.SetInt("CrosObj", 4);
			// Replay reloads TrapGame, restores the time scale and clears the saved crossed count.
			Do("tap paus", "wait 0.1", "tap replay");
			Assert.Equal("TrapGame", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0, PlayerPrefs.GetInt("CrosObj"));
		}
	}
}
