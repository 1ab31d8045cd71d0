// Stand-in for the Play Games services plug-in (not the real service): sign-in succeeds on a later
// frame; submitted scores and unlocked achievements are kept and printed by the show calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPGLeaderboardTimeScope { AllTime = 3, GPGLeaderboardTimeScopeAllTime = 3 }

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	internal static void SignedIn(string player) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(player); }
	internal static void Reset() { authenticationSucceededEvent = null; }
}

public static class PlayGameServices
{
	static bool signedIn;
	public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
	public static readonly List<string> achievements = new List<string>();

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Engine.Print("play games: init");
	}

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		Engine.Print("play games: sign in");
		PluginManager.Later(() =>
		{
			signedIn = true;
			GPGManager.SignedIn("player");
		});
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Engine.Print("play games: score " + score + " to " + leaderboardId);
		if (!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
		scores[leaderboardId].Add(score);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Engine.Print("play games: unlock " + achievementId);
		if (!achievements.Contains(achievementId)) achievements.Add(achievementId);
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope scope)
	{
		List<long> list;
		long best = scores.TryGetValue(leaderboardId, out list) ? list.Max() : 0;
		Engine.Print("play games: leaderboard " + leaderboardId + " best " + best);
	}

	public static void showAchievements()
	{
		Engine.Print("play games: achievements [" + string.Join(", ", achievements) + "]");
	}

	internal static void Reset()
	{
		signedIn = false;
		scores.Clear();
		achievements.Clear();
		GPGManager.Reset();
	}
}
