// Stand-in for the Unity 4 engine (not Unity): time, input, screen, application, preferences,
// resources, sound, logging, the web fetch and the Android bridge. Sound, the phone's browser and
// Java calls are the host's: here they are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1;
		internal static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields preset to a 720 by 1280 portrait screen that any code can assign, unlike
		/// Unity's Screen.width and height, which are read-only and report the device.
		/// </summary>
		public static int width = 720, height = 1280;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static bool held, down, up;
		static Vector3 mouse, lastMouse;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool multiTouchEnabled = true;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		/// <summary>
		/// Only button 0 is ever pressed here, so buttons 1 and 2 always answer false, unlike
		/// Unity, where they are the right and middle mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>"Mouse X" and "Mouse Y": the pointer's move in this frame, a tenth per pixel.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return (mouse.x - lastMouse.x) * 0.1f;
			if (axisName == "Mouse Y") return (mouse.y - lastMouse.y) * 0.1f;
			return 0;
		}

		// Set by the player from typed commands; Down, Up and keys hold for one frame.
		public static void Press(float x, float y) { Move(x, y); held = down = true; }
		public static void Move(float x, float y) { mouse = new Vector3(x, y, 0); }
		public static void Release() { held = false; up = true; }
		public static void Key(KeyCode key) { keysDown.Add(key); }

		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
			lastMouse = mouse;
		}

		internal static void Clear()
		{
			EndFrame();
			held = false;
			mouse = lastMouse = Vector3.zero;
		}
	}

	public enum RuntimePlatform { Android = 11 }

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static int loadedLevel = -1;
		// The stand-in is the Android player.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static float GetStreamProgressForLevel(string levelName) { return Engine.HasScene(levelName) ? 1 : 0; }
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }

		public static void Quit()
		{
			Engine.Print("Application.Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in memory; the player loads them from and saves them to a file.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v; int i; return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static string GetString(string key) { return GetString(key, ""); }
		internal static string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		internal static void DeleteAll() { values.Clear(); }

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('\t')))
				values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }

		// The player registers its blank assets by path.
		public static void Register(string path, Object asset)
		{
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			assets[path] = asset;
		}
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		/// <summary>
		/// With no clip the source's own object name is printed, where Unity plays nothing.
		/// </summary>
		public void Play() { Heard(clip ? clip.name : name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Heard(clip ? clip.name : "(no clip)");
		}

		static void Heard(string sound) { Engine.Print("sound: " + sound + (AudioListener.volume == 0 ? " (muted)" : "")); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	/// <summary>
	/// Fetches file:// and http(s) URLs at once. URLs on the game's server (https://cdn.example/) are
	/// read from the folder that holds its files: stubs/www/cdn.example, or WWW_SERVER_FOLDER.
	/// </summary>
	public class WWW
	{
		public const string server = "https://cdn.example/";
		internal static string serverFolder = Environment.GetEnvironmentVariable("WWW_SERVER_FOLDER") ?? FindServerFolder();
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string url;
		public readonly string error;
		internal readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith(server)) bytes = File.ReadAllBytes(Path.Combine(serverFolder, url.Substring(server.Length)));
				else if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
				else bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal bool isDone { get { return true; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get { return new Texture2D(8, 8) { name = url.Substring(url.LastIndexOf('/') + 1) }; }
		}

		static string FindServerFolder()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "stubs", "www"))) return Path.Combine(d.FullName, "stubs", "www", "cdn.example");
			return Path.Combine("stubs", "www", "cdn.example");
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { Print(methodName, args); }
		protected void Print(string methodName, object[] args)
		{
			Engine.Print("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }
	}
}
