// The start: plays the Unity player's part. It registers the scenes, loads the first one, runs frames
// and reads typed commands from standard input, one a line (see Run). Settings, from an argument or
// the environment: --screen=WxH (SCREEN_SIZE, default 720x1280), --prefs=FILE (PLAYER_PREFS, default
// player.prefs) and --config=URL (CONFIG_URL, default the game's server, served from stubs/www).
using System;
using System.Globalization;
using System.Linq;
using Kogarasi.WebView;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string[] size = Setting(args, "screen", "SCREEN_SIZE", "720x1280").Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
			PlayerPrefs.Load(Setting(args, "prefs", "PLAYER_PREFS", "player.prefs"));
			Start(Setting(args, "config", "CONFIG_URL", new LoadXML().url));
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
			PlayerPrefs.Save();
			return 0;
		}

		static string Setting(string[] args, string name, string variable, string otherwise)
		{
			string arg = args.FirstOrDefault(a => a.StartsWith("--" + name + "="));
			return arg != null ? arg.Substring(name.Length + 3) : Environment.GetEnvironmentVariable(variable) ?? otherwise;
		}

		/// <summary>Registers the scenes and loads the first, then runs half a second of frames.</summary>
		public static void Start(string configUrl)
		{
			Scenes.Register(configUrl);
			Engine.LoadNow(Scenes.First);
			Wait(0.5f);
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Engine.frameStep)) && !Engine.quit; i++) Engine.Frame();
		}

		/// <summary>
		/// tap X Y | tap NAME | press X Y | move X Y | release | key escape | wait SECONDS | link URL |
		/// rate | remind | show | quit. Screen coordinates start at the bottom left.
		/// </summary>
		public static void Run(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = w.Length > 1 ? w[1].Trim() : "";
			switch (w.Length > 0 ? w[0] : "")
			{
				case "": return;
				case "tap":
					Vector2 at = rest.Any(char.IsLetter) ? Centre(rest) : Point(rest);
					Input.Press(at.x, at.y);
					Engine.Frame();
					Input.Release();
					Engine.Frame();
					break;
				case "press": Vector2 p = Point(rest); Input.Press(p.x, p.y); Engine.Frame(); break;
				case "move": Vector2 m = Point(rest); Input.Move(m.x, m.y); Engine.Frame(); break;
				case "release": Input.Release(); Engine.Frame(); break;
				case "key": Input.Key(KeyCode.Escape); Engine.Frame(); break;
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "link": WebViewBehavior.Link(rest); Engine.Frame(); Engine.Frame(); break;
				case "rate": RateMe.answer(true); Engine.Frame(); break;
				case "remind": RateMe.answer(false); Engine.Frame(); break;
				case "show": Show(); break;
				case "quit": Engine.quit = true; break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}

		static Vector2 Point(string text)
		{
			float[] v = text.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector2(v[0], v[1]);
		}

		static Vector2 Centre(string name)
		{
			GameObject go = GameObject.Find(name);
			if (!go || !go.guiTexture)
			{
				Console.WriteLine("no GUITexture named " + name + " on screen");
				return new Vector2(-1, -1);
			}
			Rect r = go.guiTexture.GetScreenRect();
			return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}

		/// <summary>The screen as text: what a player would see.</summary>
		public static void Show()
		{
			Console.WriteLine("scene: " + Application.loadedLevelName + (Time.timeScale == 0 ? " (paused)" : ""));
			foreach (GameObject go in Engine.Objects)
			{
				GUITexture t = go.guiTexture;
				if (t && t.enabled && t.color.a > 0)
					Console.WriteLine(string.Format("  image {0} {1} alpha {2:0.##}", go.name, t.GetScreenRect(), t.color.a));
				GUIText text = go.GetComponent<GUIText>();
				if (text && text.text.Length > 0) Console.WriteLine("  text " + go.name + ": " + text.text);
			}
			foreach (string label in Engine.labels) Console.WriteLine("  gui " + label);
			if (WebViewBehavior.OnScreen) Console.WriteLine("  web view: " + WebViewBehavior.OnScreen.url);
		}
	}
}
