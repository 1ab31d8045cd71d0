// Stand-in for the Facebook sign-in and sharing service (not the real one): log-in with publish
// permission succeeds on a later frame; a post is printed and answered on a later frame, with an
// error when no one is logged in.
using System;
using UnityEngine;

public static class FacebookAndroid
{
	static bool loggedIn;
	public static event Action loginSucceededEvent;

	public static void loginWithPublishPermissions(string[] permissions)
	{
		Engine.Print("facebook: log in for " + string.Join(",", permissions));
		PluginManager.Later(() =>
		{
			loggedIn = true;
			if (loginSucceededEvent != null) loginSucceededEvent();
		});
	}

	public static void post(string message, Action<string, object> completionHandler)
	{
		Engine.Print("facebook: post \"" + message + "\"");
		bool ok = loggedIn;
		PluginManager.Later(() => completionHandler(ok ? null : "facebook: not logged in", ok ? "posted: " + message : null));
	}

	internal static void Reset()
	{
		loggedIn = false;
		loginSucceededEvent = null;
	}
}
