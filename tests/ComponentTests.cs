/*
 * Checks the scenery and helper components one at a time. Each test builds a one-off scene through
 * GameTest.Scene, steps the engine with Engine.Frame or typed "wait" and "move" commands, and
 * reads back positions, textures, printed lines and which objects remain. GameTest's constructor
 * resets the engine, seeds Random with 7 and restores the game's statics before each test, and the
 * tests run one after another because the engine is one static world. Add and Box are the shared
 * builders: each makes a named object at a position with one component, and Box also gives its
 * collider a tag.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 19 and 20: the scenery and the other components a scene may carry, each in a scene of its own.</summary>
	public class ComponentTests : GameTest
	{
		static T Add<T>(string name, Vector3 position) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			return go.AddComponent<T>();
		}

		static BoxCollider Box(string name, string tag, Vector3 position)
		{
			BoxCollider box = Add<BoxCollider>(name, position);
			box.tag = tag;
			return box;
		}

		[Fact]
		public void TunnelSpinsScrollsAndChangesTexture()
		{
			Texture t1 = new Texture2D(1, 1), t2 = new Texture2D(1, 1), t3 = new Texture2D(1, 1);
			Scene(() =>
			{
				// One object carries all three tunnel components, so the spin, the texture scroll
				// and the texture change act on the same transform and material.
				Add<Renderer>("tunnel", Vector3.zero).gameObject.AddComponent<RotatePipe>().gameObject.AddComponent<scroll>();
				texturechange change = Find("tunnel").AddComponent<texturechange>();
				change.t1 = t1; change.t2 = t2; change.t3 = t3;
			});
			GameObject tunnel = Find("tunnel");
			Do("wait 1");
			// Assert.Equal with a precision rounds both sides to that many decimal places, so
			// after one second the spin must round to 50 degrees and the scroll offset to 1.0.
			Assert.Equal(50f, tunnel.transform.eulerAngles.z, 0);
			Assert.Equal(1f, tunnel.renderer.material.mainTextureOffset.x, 1);
			Assert.Same(t1, tunnel.renderer.material.mainTexture);
			// Waited time reaches 25.1 seconds here and 50.1 after the next wait, so the texture
			// must change once between 1 and 25.1 seconds and again before 50.1.
			Do("wait 24.1");
			Assert.Same(t2, tunnel.renderer.material.mainTexture);
			Do("wait 25");
			Assert.Same(t3, tunnel.renderer.material.mainTexture);
			// With the time scale at zero the angle must hold through a further second, which
			// passes only if the spin moves with scaled game time.
			Time.timeScale = 0;
			float z = tunnel.transform.eulerAngles.z;
			Do("wait 1");
			Assert.Equal(z, tunnel.transform.eulerAngles.z);
		}

		[Fact]
		public void ArrowsScrollLeftAndBackwardWithoutFlicker()
		{
			Scene(() =>
			{
				Add<Renderer>("left", Vector3.zero).gameObject.AddComponent<ArrowPanelAnimation>().ToLeft = true;
				ArrowPanelAnimation back = Add<Renderer>("back", Vector3.zero).gameObject.AddComponent<ArrowPanelAnimation>();
				back.front = back.backward = true;
			});
			Material left = Find("left").renderer.material, back = Find("back").renderer.material;
			// Both offsets start from 0 and must fall strictly on each of five 0.1-second steps,
			// so any step that jumps back fails the test.
			float x = 0, y = 0;
			for (int i = 0; i < 5; i++)
			{
				Do("wait 0.1");
				Assert.True(left.mainTextureOffset.x < x);
				Assert.True(back.mainTextureOffset.y < y);
				x = left.mainTextureOffset.x;
				y = back.mainTextureOffset.y;
			}
		}

		[Fact]
		public void PathsLoopObjectsComeAndEffectsApply()
		{
			Texture ramp = new Texture2D(1, 1);
			Scene(() =>
			{
				LoopingPath path = Add<LoopingPath>("path", new Vector3(0, 0, -19.99f));
				path.path2 = new GameObject("path2");
				path.speed = 0.02f;
				Add<comingobjects>("coming", Vector3.zero);
				Add<FullScreen>("full", Vector3.zero).Image = Add<GUITexture>("image", Vector3.zero);
				Add<Camera>("camera", Vector3.zero).gameObject.AddComponent<ColorCorrectionEffect>().textureRamp = ramp;
			});
			Engine.Frame();
			// Moving 0.02 from -19.99 would pass -20, and the expected -12 means the path wrapped;
			// path2 and the incoming object start at the origin and simply move 0.02 and 0.01
			// toward negative z.
			Assert.Equal(-12f, Find("path").transform.position.z, 4);
			Assert.Equal(-0.02f, Find("path2").transform.position.z, 4);
			Assert.Equal(-0.01f, Find("coming").transform.position.z, 4);
			// The image inset must cover the whole 720 by 1280 screen, and the camera effect must
			// blit the engine's screen source through a material holding the ramp.
			Assert.Equal(new Rect(0, 0, 720, 1280), Find("image").guiTexture.pixelInset);
			Assert.Same(ramp, Engine.screenTarget.blitMaterial.GetTexture("_RampTex"));
			Assert.Same(Engine.screenSource, Engine.screenTarget.blitSource);
		}

		[Fact]
		public void GatesPlayTheirSoundAndStartDestroyRemovesOnlyE()
		{
			Scene(() =>
			{
				GameObject source = new GameObject("a1");
				source.AddComponent<AudioSource>().clip = new AudioClip { name = "gate" };
				Box("camera", "MainCamera", Vector3.zero).gameObject.AddComponent<PassSound>().a1 = source;
				Find("camera").AddComponent<startDestroy>();
				Find("camera").collider.isTrigger = true;
				Box("gate", "destroy", Vector3.zero);
				Box("e", "e", Vector3.zero);
				Box("other", "Untagged", Vector3.zero);
			});
			// Two frames let the trigger contacts between the camera's box and the three boxes at
			// the origin run: the gate's sound must play once at volume 0.4, the box tagged e must
			// go and the untagged one stay.
			Engine.Frame();
			Engine.Frame();
			Assert.Equal(1, Count("sound: gate"));
			Assert.Equal(0.4f, Find("a1").GetComponent<AudioSource>().volume);
			Assert.Null(Find("e"));
			Assert.NotNull(Find("other"));
		}

		[Fact]
		public void ForobstcSpawnsEveryFiveSecondsThenEverySecond()
		{
			GameObject[] prefabs = Enumerable.Range(0, 24).Select(i => Engine.Prefab(new GameObject("ob" + i))).ToArray();
			foreach (GameObject p in prefabs) p.transform.position = new Vector3(0, 0, 40);
			Scene(() => Add<forobstc>("spawner", Vector3.zero).obstcs1 = prefabs);
			Do("wait 2.1");
			// Instantiate names copies with a "(Clone)" suffix, so Single fails unless exactly one
			// obstacle has spawned by 2.1 seconds.
			GameObject first = Engine.Objects.Single(o => o.name.EndsWith("(Clone)"));
			Assert.True(first.transform.position.z < 40);
			Do("wait 10.1");
			// After 12.2 seconds in all, the first copy must have stopped at z 10, having started
			// at the prefab's 40.
			Assert.Equal(10f, first.transform.position.z);
			Do("wait 18.3");
			// 30.5 seconds in all, and nine copies must exist by then.
			Assert.Equal(9, Engine.Objects.Count(o => o.name.EndsWith("(Clone)")));
		}

		[Fact]
		public void ShootingFiresABallEachPhysicsStepTowardTheAim()
		{
			Scenes.Register("");
			Scene(() =>
			{
				new GameObject("creatingpoint").transform.position = new Vector3(3, 4, 0);
				Add<shooting>("gun", Vector3.zero);
			});
			Engine.Frame();
			Engine.Frame();
			Rigidbody ball = Engine.Objects.First(o => o.name.StartsWith("BALL")).rigidbody;
			Assert.Equal("BALL1", ball.name);
			// The aim runs from the gun at the origin to creatingpoint at (3, 4, 0), a unit
			// direction of (0.6, 0.8, 0); the expected velocity is twice that, compared as text.
			Assert.Equal(new Vector3(1.2f, 1.6f, 0).ToString(), ball.velocity.ToString());
			Assert.False(ball.useGravity);
			Assert.Equal(0.5f, ball.mass);
			Do("wait 0.5");
			// Half a second holds 25 fixed steps of 0.02 seconds, so about one ball per step; the
			// range allows a step more or less at the edges plus the balls from the first two
			// frames.
			Assert.InRange(Engine.Objects.Count(o => o.name.StartsWith("BALL")), 24, 27);
		}

		[Fact]
		public void MotorCameraStaysBehindThePlayerAndPullsInBeforeABlocker()
		{
			Scene(() =>
			{
				new GameObject("player").tag = "Player";
				// A mask of 1 is the bit of layer 0.
				Add<MotorCamera>("camera", Vector3.zero).lineOfSightMask = 1;
			});
			Transform camera = Find("camera").transform;
			Do("wait 3");
			// The expected offset from the player at the origin is (0, 6.71, -4.698) with a 20
			// degree pitch; after the player turns 90 degrees about y, the same offset turned
			// gives (-4.698, 6.71, 0).
			Assert.InRange((camera.position - new Vector3(0, 6.71f, -4.698f)).magnitude, 0, 0.01f);
			Assert.Equal(20f, camera.eulerAngles.x, 1);
			Find("player").transform.eulerAngles = new Vector3(0, 90, 0);
			Do("wait 3");
			Assert.InRange((camera.position - new Vector3(-4.698f, 6.71f, 0)).magnitude, 0, 0.01f);
			Assert.Equal(90f, camera.eulerAngles.y, 1);
			Box("blocker", "Untagged", new Vector3(-3, 6, 0));
			Engine.Frame();
			// One frame after a box appears at (-3, 6, 0), the camera must already sit within 0.01
			// of (-2.5, 5.91, 0), nearer the player.
			Assert.InRange((camera.position - new Vector3(-2.5f, 5.91f, 0)).magnitude, 0, 0.01f);
		}

		[Fact]
		public void MouseLookTurnsFreelyButClampsPitch()
		{
			Scene(() => Add<MouseLook>("look", Vector3.zero));
			Do("move 100 100", "move 200 200");
			Vector3 angles = Find("look").transform.localEulerAngles;
			// GetAxis gives a tenth of the pointer's move in a frame, so a 100-pixel move read in
			// one frame gives 10 on each axis; the expected yaw is 2, and the pitch 359.99 is
			// -0.01 degrees wrapped into 0 to 360.
			Assert.Equal(2f, angles.y, 3);
			Assert.Equal(359.99f, angles.x, 3);
		}

		[Fact]
		public void DestroyRemovesItsObjectASecondAfterACollision()
		{
			Scene(() => Box("crate", "Untagged", Vector3.zero).gameObject.AddComponent<destroy>());
			Box("rock", "Untagged", Vector3.zero);
			// The rock is added after the scene loads, at the crate's spot; the crate must outlast
			// 0.9 seconds and be gone by 1.1.
			Do("wait 0.9");
			Assert.NotNull(Find("crate"));
			Do("wait 0.2");
			Assert.Null(Find("crate"));
		}
	}
}
