// The scenes and assets of the game, built in code as the Unity player would load them from the
// built scenes: each scene holds the objects its scripts find by name or tag or take in public fields.
// Art and sound are blank placeholders.
using System.Collections.Generic;
using Kogarasi.WebView;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		public const string First = "start";

		public static void Register(string configUrl)
		{
			foreach (string clip in new[] { "Buttons", "Fail", "FAIL_CRASH" }) Resources.Register(clip, new AudioClip());
			Resources.Register("pinkBlast", Asset("pinkBlast"));
			Resources.Register("PromoSet", Asset("PromoSet"));
			for (int i = 1; i <= 4; i++)
			{
				GameObject ball = Asset("BALL" + i);
				ball.AddComponent<Renderer>();
				Resources.Register("Prefab/BALL" + i, ball);
			}
			// Fifteen textures, obj1 to obj5 in each of three colours, under the paths
			// ObsticlesController.assignTextureColor builds.
			for (int i = 1; i <= 5; i++)
				foreach (string colour in new[] { "green", "blue", "orange" })
					Resources.Register("Prefab/ObjTextures/obj" + i + "_" + colour, Tex("obj" + i + "_" + colour));
			List<GameObject> obstacles = new List<GameObject>();
			// Nineteen prefabs, indexes 0 to 18, the full range ObsticlesController draws with
			// Random.Range(0, 19).
			for (int i = 0; i < 19; i++) obstacles.Add(Obstacle(i));

			// url is set right after AddComponent, before LoadXML's Start reads it, so the
			// configured URL replaces the default.
			Engine.RegisterScene(First, () => new GameObject("LoadXML").AddComponent<LoadXML>().url = configUrl);
			Engine.RegisterScene("splash", Splash);
			Engine.RegisterScene("menuStart", Menu);
			Engine.RegisterScene("loadingScene", () =>
			{
				Cam(Vector3.zero);
				new GameObject("Loading").AddComponent<loadingImage>().Loading = Gui("LoadingImage", 0, 0, 0, 0);
			});
			// The list is built once in Register, so every load of TrapGame instantiates copies of
			// the same prefabs.
			Engine.RegisterScene("TrapGame", () => Play(obstacles));
			Engine.RegisterScene("recordPage", Record);
		}

		static void Splash()
		{
			// One persistent object carries the services every later scene reaches through statics.
			GameObject keep = new GameObject("GameConfigs");
			keep.AddComponent<gameConfigs>();
			// Must be added before WebViewBehavior2. That class is also a WebViewBehavior, and
			// this order lets GetComponent<WebViewBehavior> in WebViewTest find this one.
			keep.AddComponent<WebViewBehavior>();
			keep.AddComponent<WebViewBehavior2>();
			// WebViewTest fetches both web views with GetComponent, so it has to sit on this same
			// object.
			keep.AddComponent<WebViewTest>();
			keep.AddComponent<GSConfig>();
			keep.AddComponent<Facebook_Temp>();
			keep.AddComponent<Analytics>();
			ImageLoaderDaldalor splash = new GameObject("Splash").AddComponent<ImageLoaderDaldalor>();
			splash.menuLevelName = "menuStart";
			splash.closeBtn = new GUIStyle();
		}

		static void Menu()
		{
			Cam(Vector3.zero);
			MenuPage m = new GameObject("MenuPage").AddComponent<MenuPage>();
			m.Title = Gui("Title", 0.5f, 0.6f, 0, 0);
			m.tap2cont = Gui("tap2cont", 0.5f, 0.2f, 0, 0);
			// The rest wait hidden (clear and spread) until the pages' tweens bring them in.
			m.PlateMenu = Hidden("PlateMenu", 0.5f, 0.5f);
			m.PlayMenu = Hidden("PlayMenu", 0.5f, 0.45f);
			m.SetSmlMenu = Hidden("SetSmlMenu", 0.3f, 0.3f);
			m.MoreSmlMenu = Hidden("MoreSmlMenu", 0.7f, 0.3f);
			m.AchvMenu = Hidden("AchvMenu", 0.3f, 0.15f);
			m.lbMenu = Hidden("lbMenu", 0.7f, 0.15f);
			m.OptTitle = Hidden("OptTitle", 0.5f, 0.5f);
			m.backOpt = Hidden("backOpt", 0.2f, 0.8f);
			m.soundOpt = Hidden("soundOpt", 0.4f, 0.5f);
			m.moreOpt = Hidden("moreOpt", 0.6f, 0.5f);
			m.storeOpt = Hidden("storeOpt", 0.5f, 0.3f);
			m.StorePlate = Hidden("StorePlate", 0.5f, 0.5f);
			m.StoreTitle = Hidden("StoreTitle", 0.5f, 0.7f);
			m.BuyStore = Hidden("Btn_Buy", 0.5f, 0.4f);
			m.backStore = Hidden("backStore", 0.2f, 0.8f);
			m.onGUi = Gui("soundOn", 0, 0, 0, 0);
			m.soundOffGui = Gui("soundOff", 0, 0, 0, 0);
			m.onGUi.gameObject.SetActive(false);
			m.soundOffGui.gameObject.SetActive(false);
		}

		static void Play(List<GameObject> obstacles)
		{
			// The camera flies through the tunnel; its small trigger box meets the obstacles' walls.
			GameObject cam = Cam(new Vector3(0.12f, 0.91f, 15f));
			cam.AddComponent<camdrag>();
			BoxCollider box = cam.AddComponent<BoxCollider>();
			box.isTrigger = true;
			// At z 15 the box spans z 14.75 to 15.25, ahead of ObsticlesController's endpoint at z
			// 14, so obstacles reach the camera before they are destroyed and scored. At 0.04
			// wide, the box fits inside the 0.1 gap between the walls.
			box.size = new Vector3(0.04f, 0.04f, 0.5f);
			GameObject passSound = new GameObject("PassSound");
			passSound.AddComponent<AudioSource>().clip = new AudioClip { name = "Pass" };
			cam.AddComponent<PassSound>().a1 = passSound;
			// Its 720 by 1280 inset matches only the default screen size. --screen does not change
			// it.
			GameObject overScreen = Gui("GameOverScreen", 0, 0, 720, 1280).gameObject;
			cam.AddComponent<collide>().screen_crack = Gui("screen_crack", 0, 0, 0, 0, overScreen.transform);
			Gui("GameOver", 0.5f, 0.6f, 300, 100);
			new GameObject("button1").AddComponent<button1>();

			GameObject tunnel = new GameObject("tunnel");
			tunnel.AddComponent<Renderer>();
			tunnel.AddComponent<RotatePipe>();
			tunnel.AddComponent<scroll>();
			texturechange change = tunnel.AddComponent<texturechange>();
			ObsticlesController oc = new GameObject("ObsticlesController").AddComponent<ObsticlesController>();
			oc.t1 = change.t1 = Tex("tunnel_green");
			oc.t2 = change.t2 = Tex("tunnel_blue");
			oc.t3 = change.t3 = Tex("tunnel_orange");
			oc.tunnel1 = tunnel;
			oc.obsticles = obstacles;
			oc.CrosObj = Text("CrosObj", 0.1f, 0.95f);
			oc.BCrosObj = Text("BCrosObj", 0.1f, 0.9f);
			Gui("Instruction", 0.5f, 0.5f, 400, 200);
			Gui("dragPopUp", 0.5f, 0.1f, 300, 100);

			Gui("paus", 0.85f, 0.9f, 80, 80);
			new GameObject("ScorPau").AddComponent<ScorPau>();
			GameObject page = new GameObject("pausepage");
			page.AddComponent<pausePage>();
			// Parented to pausepage, so deactivating that object also hides its buttons.
			Gui("pausePlate", 0.2f, 0.3f, 600, 600, page.transform);
			Gui("home", 0.3f, 0.5f, 150, 150, page.transform);
			Gui("replay", 0.5f, 0.5f, 150, 150, page.transform);
			Gui("mgames", 0.7f, 0.5f, 150, 150, page.transform).gameObject.AddComponent<moregamesBtn>();
			Gui("close", 0.8f, 0.7f, 150, 150, page.transform);
		}

		static void Record()
		{
			Cam(Vector3.zero);
			RecordPagScene r = new GameObject("RecordPagScene").AddComponent<RecordPagScene>();
			// They slide up from below the screen to where the page's tweens place them.
			r.RecordPlate = Gui("RecordPlate", 0.057f, -0.5f, 0, 0);
			r.AchvRecord = Gui("AchvRecord", 0.27f, -0.5f, 0, 0);
			r.lbRecord = Gui("lbRecord", 0.64f, -0.5f, 0, 0);
			r.FbRecord = Gui("FbRecord", 0.56f, -0.5f, 0, 0);
			r.MoreRecord = Gui("MoreRecord", 0.34f, -0.5f, 0, 0);
			r.MoreRecord.gameObject.AddComponent<moregamesBtn>();
			r.HomeRecord = Gui("HomeRecord", 0.45f, -0.5f, 0, 0);
			r.ReplayRecord = Gui("ReplayRecord", 0.36f, -0.5f, 0, 0);
			r.coinsText = Text("coinsText", 0, 0);
			r.CrosObjText = Text("CrosObjText", 0, 0);
			r.BCrosObjText = Text("BCrosObjText", 0, 0);
			r.guiSkin = new GUISkin();
		}

		static GameObject Obstacle(int index)
		{
			// A ring with a gap in its middle: two walls tagged "destroy" on either side of the path.
			GameObject o = Asset("obstacle" + (index + 1));
			o.tag = "destroy";
			// The same point as ObsticlesController's startpoint.
			o.transform.position = new Vector3(0.12f, 0.91f, 38.846f);
			// Spin by index: 0 for indexes 0, 3, 6 and so on, 0.5 for 1, 4, 7, and 1 for 2, 5, 8.
			o.AddComponent<SelfScr>().rotationSpeed = 0.5f * (index % 3);
			o.AddComponent<Renderer>();
			foreach (float side in new[] { -1f, 1f })
			{
				BoxCollider wall = o.AddComponent<BoxCollider>();
				// Each wall is 1 wide and centred 0.55 from the middle. It covers 0.05 to 1.05 on
				// its side, leaving a gap 0.1 wide around the path.
				wall.center = new Vector3(side * 0.55f, 0, 0);
				wall.size = new Vector3(1f, 3f, 0.5f);
			}
			return o;
		}

		static GameObject Asset(string name) { return Engine.Prefab(new GameObject(name)); }

		static Texture2D Tex(string name) { return new Texture2D(8, 8) { name = name }; }

		static GameObject Cam(Vector3 position)
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = position;
			cam.AddComponent<Camera>();
			return cam;
		}

		static GUITexture Gui(string name, float x, float y, float width, float height, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.position = new Vector3(x, y, 0);
			// Zero scale makes the screen size come from pixelInset alone. At 720x1280, position
			// 0.5, 0.6 with a 300x100 inset covers x 360 to 660 and y 768 to 868.
			go.transform.localScale = Vector3.zero;
			GUITexture t = go.AddComponent<GUITexture>();
			t.texture = Tex(name);
			t.pixelInset = new Rect(0, 0, width, height);
			return t;
		}

		static GUITexture Hidden(string name, float x, float y)
		{
			GUITexture t = Gui(name, x, y, 0, 0);
			// This scale adds half the screen width and 0.35 of its height, 360 by 448 pixels at
			// 720x1280.
			t.transform.localScale = new Vector3(0.5f, 0.35f, 0);
			// 0.5 grey is the untinted GUITexture colour. Alpha 0 keeps the item invisible and out
			// of Show's list.
			t.color = new Color(0.5f, 0.5f, 0.5f, 0);
			return t;
		}

		static GUIText Text(string name, float x, float y)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, y, 0);
			return go.AddComponent<GUIText>();
		}
	}
}
