// Part of the plug-in stand-ins (not any real plug-in): the manager object that the stand-ins keep,
// from which their events arrive on a later frame, as the real plug-ins' managers send them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginManager : MonoBehaviour
{
	static PluginManager instance;
	readonly List<Action> queued = new List<Action>();

	/// <summary>Runs the action in the manager's Update of a later frame.</summary>
	internal static void Later(Action action)
	{
		if (!instance)
		{
			GameObject go = new GameObject("PluginManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<PluginManager>();
		}
		instance.queued.Add(action);
	}

	void Update()
	{
		List<Action> due = new List<Action>(queued);
		queued.Clear();
		foreach (Action action in due) action();
	}

	internal static void Reset()
	{
		instance = null;
		GoogleIAB.Reset();
		PlayGameServices.Reset();
		AdMobAndroid.Reset();
		RateMe.Reset();
		FacebookAndroid.Reset();
		Kogarasi.WebView.WebViewBehavior.Reset();
		Analytics.Instance = null;
	}
}
