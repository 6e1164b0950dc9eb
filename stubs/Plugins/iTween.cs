// Stand-in for iTween (pixelplacement), the tweening plug-in: each tween is an iTween component on its target
// GameObject, stepped in its Update by Time.deltaTime (a paused or inactive object's tweens wait). Every ease curve
// is linear here: only timing, end values and callbacks matter.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInExpo, easeOutSine, easeInOutSine, easeInOutExpo }

	// One Hashtable per live tween: its arguments (keys in lower case), "target" (its GameObject) and "tween" (its component).
	public static List<Hashtable> tweens = new List<Hashtable>();

	const double Epsilon = 1e-6;

	// The tween's state, public as in iTween, so that an Instantiate'd clone carries the tween on.
	public Hashtable args;
	public string type;
	public float time, delay;
	public double clock;
	public bool running, isPaused, finished;
	public Vector3 from, to, last;
	public float fromValue, toValue;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), "moveby"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "moveby"); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, Hash("position", position, "time", time), "moveto"); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "moveto"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, Hash("scale", scale, "time", time), "scaleto"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scaleto"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotateby"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "valueto"); }

	// Stops and removes the object's tweens.
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in TweensOf(target))
		{
			tween.Dispose();
		}
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in TweensOf(target))
		{
			tween.isPaused = true;
		}
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in TweensOf(target))
		{
			tween.isPaused = false;
		}
	}

	static List<iTween> TweensOf(GameObject target)
	{
		List<iTween> list = new List<iTween>();
		foreach (Hashtable h in tweens)
		{
			if (target != null && ReferenceEquals(h["target"], target))
			{
				list.Add((iTween)h["tween"]);
			}
		}
		return list;
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		if (target == null)
		{
			throw new NullReferenceException("iTween: the target GameObject is null or destroyed");
		}
		tweens.RemoveAll(h => (h["target"] as GameObject) == null);
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args)
		{
			a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.args = a;
		tween.type = type;
		tween.time = a.Contains("time") ? Convert.ToSingle(a["time"]) : 1f;
		tween.delay = a.Contains("delay") ? Convert.ToSingle(a["delay"]) : 0f;
		tween.Register();
	}

	void Register()
	{
		args["target"] = gameObject;
		args["tween"] = this;
		tweens.Add(args);
	}

	void Awake()
	{
		// A clone made by Instantiate carries the original's tween on, as a tween of its own object.
		if (args != null && !finished && !ReferenceEquals(args["target"], gameObject))
		{
			args = (Hashtable)args.Clone();
			Register();
		}
	}

	void Update()
	{
		if (finished || isPaused)
		{
			return;
		}
		clock += Time.deltaTime;
		if (clock < delay - Epsilon)
		{
			return;
		}
		if (!running)
		{
			running = true;
			Begin();
		}
		if (clock - delay >= time - Epsilon)
		{
			Apply(1f);
			Send("oncomplete", null, false);
			Dispose();
		}
		else
		{
			Apply((float)Math.Max(0, (clock - delay) / time));
		}
	}

	// Reads the start values, when the tween starts (after its delay).
	void Begin()
	{
		switch (type)
		{
		case "moveby":
			from = last = transform.position;
			to = from + Axes(Vec(args["amount"], Vector3.zero));
			break;
		case "moveto":
			from = transform.position;
			to = Axes(Vec(args["position"], from));
			break;
		case "scaleto":
			from = transform.localScale;
			to = Axes(Vec(args["scale"], from));
			break;
		case "rotateby":
			from = transform.eulerAngles;
			to = from + Axes(Vec(args["amount"], Vector3.zero)) * 360f;
			break;
		case "valueto":
			fromValue = args.Contains("from") ? Convert.ToSingle(args["from"]) : 0f;
			toValue = args.Contains("to") ? Convert.ToSingle(args["to"]) : 0f;
			break;
		}
	}

	void Apply(float t)
	{
		Vector3 v = t >= 1f ? to : from + (to - from) * t;
		switch (type)
		{
		case "moveby":
			// Moves by the step since the last frame, so that MoveBy tweens add up; where nothing else moved the
			// object, the position is set outright, so that it ends exactly at start + amount.
			Vector3 p = transform.position;
			Vector3 q = new Vector3(Step(p.x, last.x, v.x), Step(p.y, last.y, v.y), Step(p.z, last.z, v.z));
			last = v;
			if (q.x != p.x || q.y != p.y || q.z != p.z)
			{
				transform.position = q;
			}
			break;
		case "moveto":
			transform.position = v;
			break;
		case "scaleto":
			transform.localScale = v;
			break;
		case "rotateby":
			transform.eulerAngles = v;
			break;
		case "valueto":
			Send("onupdate", t >= 1f ? toValue : fromValue + (toValue - fromValue) * t, true);
			break;
		}
	}

	static float Step(float current, float last, float next)
	{
		return Mathf.Abs(current - last) <= 1e-4f * Mathf.Max(1f, Mathf.Abs(last)) ? next : current + (next - last);
	}

	// "x", "y", "z" set those axes of the tween's vector.
	Vector3 Axes(Vector3 v)
	{
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static Vector3 Vec(object value, Vector3 otherwise)
	{
		if (value is Vector3) return (Vector3)value;
		if (value is Vector2) return (Vector2)value;
		return otherwise;
	}

	// Sends the callback named by args[key] to args[key + "target"], by default the tween's own object.
	void Send(string key, object value, bool withValue)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject target = args.Contains(key + "target") ? args[key + "target"] as GameObject : gameObject;
		if (target == null)
		{
			return;
		}
		if (withValue)
		{
			target.SendMessage(method, value);
		}
		else
		{
			target.SendMessage(method);
		}
	}

	void Dispose()
	{
		finished = true;
		tweens.Remove(args);
		Destroy(this);
	}

	void OnDestroy()
	{
		tweens.Remove(args);
	}
}
