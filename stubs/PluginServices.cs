// Stand-ins for the analytics, rating, push and logging plug-ins (not the real services): each
// prints what it was asked. An open rate dialog is answered by RateMe.answer (player/'s "rate" and
// "remind" commands).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public static class FlurryAndroid
{
	public static void logEvent(string eventName) { Engine.Print("flurry: " + eventName); }
}

public static class RateMeListener
{
	public static event Action OnRateClickedEvent;
	public static event Action OnRemindMeClickedEvent;

	internal static void Answered(bool rate)
	{
		Action handler = rate ? OnRateClickedEvent : OnRemindMeClickedEvent;
		if (handler != null) handler();
	}

	internal static void Reset()
	{
		OnRateClickedEvent = null;
		OnRemindMeClickedEvent = null;
	}
}

public static class RateMe
{
	static string openFor;

	public static void setRemindMeDelay(TimeSpan delay) { Engine.Print("rate me: remind after " + delay); }

	public static void askToRate(string appId, string title, string message, string rateButton, string remindButton, string cancelButton)
	{
		Engine.Print("rate me: dialog \"" + title + "\" " + message);
		openFor = appId;
	}

	/// <summary>The player's answer to the open dialog: rate opens the store page, else remind me later.</summary>
	public static void answer(bool rate)
	{
		if (openFor == null)
		{
			Engine.Print("rate me: no dialog open");
			return;
		}
		if (rate) Application.OpenURL("market://details?id=" + openFor);
		openFor = null;
		PluginManager.Later(() => RateMeListener.Answered(rate));
	}

	internal static void Reset()
	{
		openFor = null;
		RateMeListener.Reset();
	}
}

public static class PushNotificationsAndroid
{
	public static AndroidJavaObject pushwoosh = new AndroidJavaObject("PushNotifications");
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			Engine.Print("log: " + (list != null && !(obj is string) ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj));
		}
	}
}

public class AnalyticsTracker
{
	public void sendEventHit(string eventCategory, string eventAction, string eventLabel = null, int eventValue = -1)
	{
		Engine.Print("analytics: " + eventCategory + " / " + eventAction);
	}
}

/// <summary>Stand-in for the analytics component: Instance is set when it wakes.</summary>
public class Analytics : MonoBehaviour
{
	public static Analytics Instance;
	public static readonly AnalyticsTracker gua = new AnalyticsTracker();

	void Awake() { Instance = this; }
}
