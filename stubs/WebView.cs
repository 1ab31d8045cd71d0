// Stand-in for the web view plug-in (not the real one): a view keeps its URL and visibility; a
// loaded URL is told to the callback (onLoadStart, onLoadFinish) on a later frame. Link is the
// player's "link URL" command: the view on screen loads URL, as a tap on a link in its page.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Kogarasi.WebView
{
	public interface IWebViewCallback
	{
		void onLoadStart(string url);
		void onLoadFinish(string url);
		void onLoadFail(string url);
	}

	public class WebViewBehavior : MonoBehaviour
	{
		static readonly List<WebViewBehavior> views = new List<WebViewBehavior>();
		IWebViewCallback callback;
		public string url;
		public bool visible;

		public static WebViewBehavior OnScreen { get { return views.FirstOrDefault(v => v && v.visible); } }

		void Awake() { views.Add(this); }

		public void LoadURL(string url)
		{
			this.url = url;
			Engine.Print("web view: load " + url);
			PluginManager.Later(() =>
			{
				if (callback == null) return;
				callback.onLoadStart(url);
				callback.onLoadFinish(url);
			});
		}

		public void SetVisibility(bool visibility) { visible = visibility; }

		public void setCallback(IWebViewCallback callback) { this.callback = callback; }

		public static void Link(string url)
		{
			WebViewBehavior view = OnScreen;
			if (view) view.LoadURL(url);
			else Engine.Print("web view: none on screen");
		}

		internal static void Reset() { views.Clear(); }
	}
}
