// Stand-ins for the AdMob and Chartboost ad plug-ins (not the real services): a request is received
// on a later frame (it fails without an ad unit id); a display prints and is dismissed on a later
// frame.
using System;
using UnityEngine;

public static class AdMobAndroidManager
{
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action interstitialDismissingScreenEvent;
	public static event Action interstitialReceivedAdEvent;

	internal static void Failed(string error) { if (failedToReceiveAdEvent != null) failedToReceiveAdEvent(error); }
	internal static void Dismissing() { if (interstitialDismissingScreenEvent != null) interstitialDismissingScreenEvent(); }
	internal static void Received() { if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent(); }

	internal static void Reset()
	{
		failedToReceiveAdEvent = null;
		interstitialDismissingScreenEvent = null;
		interstitialReceivedAdEvent = null;
	}
}

public static class AdMobAndroid
{
	static bool received;

	public static void init(string publisherId) { Engine.Print("admob: init"); }

	public static void requestInterstital(string adUnitId)
	{
		Engine.Print("admob: request interstitial " + adUnitId);
		PluginManager.Later(() =>
		{
			if (string.IsNullOrEmpty(adUnitId))
			{
				AdMobAndroidManager.Failed("no ad unit id");
				return;
			}
			received = true;
			AdMobAndroidManager.Received();
		});
	}

	public static void displayInterstital()
	{
		if (!received)
		{
			Engine.Print("admob: no interstitial ready");
			return;
		}
		received = false;
		Engine.Print("admob: interstitial shown");
		PluginManager.Later(AdMobAndroidManager.Dismissing);
	}

	internal static void Reset()
	{
		received = false;
		AdMobAndroidManager.Reset();
		ChartboostAndroidManager.Reset();
	}
}

public static class ChartboostAndroidManager
{
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;

	internal static void Cached(string location) { if (didCacheInterstitialEvent != null) didCacheInterstitialEvent(location); }
	internal static void Finished(string location) { if (didFinishInterstitialEvent != null) didFinishInterstitialEvent(location); }

	internal static void Reset()
	{
		didCacheInterstitialEvent = null;
		didFinishInterstitialEvent = null;
	}
}

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Engine.Print("chartboost: init");
	}

	public static void cacheInterstitial(string location)
	{
		Engine.Print("chartboost: cache " + location);
		PluginManager.Later(() => ChartboostAndroidManager.Cached(location));
	}

	public static void showInterstitial(string location)
	{
		Engine.Print("chartboost: interstitial shown " + location);
		PluginManager.Later(() => ChartboostAndroidManager.Finished(location));
	}
}
