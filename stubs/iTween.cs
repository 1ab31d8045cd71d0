// A small working replacement for the iTween tweening plug-in (not iTween itself): ScaleTo, FadeTo
// and MoveTo move localScale, GUITexture alpha or position to the target after "delay" over "time"
// seconds (linear), then send "oncomplete" to the object if it has such a method. Other keys,
// easing among them, are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine }

	string kind;
	Hashtable args;
	float elapsed, delay, time;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		// A new tween of the same kind replaces the one still running on that object.
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind)
			{
				old.enabled = false;
				Destroy(old);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Current
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "move") return transform.position;
			return new Vector3(guiTexture ? guiTexture.color.a : 0, 0, 0);
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "move") transform.position = value;
			else if (guiTexture)
			{
				Color c = guiTexture.color;
				c.a = value.x;
				guiTexture.color = c;
			}
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = Current;
			to = kind == "fade" ? new Vector3(Number(args, "alpha", from.x), 0, 0)
				: new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		float done = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0, 1);
		Current = from + (to - from) * done;
		if (done < 1) return;
		enabled = false;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) Engine.SendAll(gameObject, (string)args["oncomplete"]);
	}
}
