// Stand-in for the iTween tweening library: a small working replacement written from its callers
// in src/ and iTween's documented behaviour. As in Unity, each static call adds an iTween
// component to the target object, and the tween runs in that component's Update, frame by frame
// over "time" (1 s by default) after "delay"; "loop" restarts from the start and "pingPong" turns
// back. Keys are read case-blind and unknown keys ignored.
// Ease names are accepted (enum values or strings) but the motion is linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBack, easeOutExpo }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Fade, Value }

	// The key holding the whole target value, by kind.
	static readonly string[] wholeKey = { "position", "scale", "rotation", "a", "to" };

	// Every running tween, so Stop and a new tween of the same kind can find an object's tweens.
	static List<iTween> running = new List<iTween>();

	Kind kind;
	Hashtable args;
	bool local, by, started;
	float time, delay, elapsed;
	LoopType loop;
	Vector3 start, end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false);
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, true);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, false);
	public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, true);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false);
	// Adds the given amounts in turns (times 360 degrees) to the current angles, as iTween documents.
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate, false, true);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade, false);
	public static void FadeFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade, true);
	// Sends "onupdate" to "onupdatetarget" each frame with the value between "from" and "to".
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Value, false);

	// Ends the object's tweens where they are.
	public static void Stop(GameObject target)
	{
		foreach (iTween t in running.ToArray()) if (t.gameObject == target) t.End();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from, bool by = false)
	{
		// Tweens of objects destroyed without OnDestroy (a host reset) are dropped. As iTween does, a
		// new tween replaces a running one of the same kind (value tweens run side by side).
		running.RemoveAll(t => !t);
		foreach (iTween t in running.ToArray())
			if (t.gameObject == target && t.kind == kind && kind != Kind.Value) t.End();
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = args;
		tw.by = by;
		tw.local = args["islocal"] is bool b && b;
		tw.time = args.ContainsKey("time") ? F(args["time"]) : 1f;
		tw.delay = args.ContainsKey("delay") ? F(args["delay"]) : 0f;
		if (args["looptype"] != null) tw.loop = (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true);
		if (from)
		{
			// The given value is set at once and the tween runs back to where the object was.
			tw.end = tw.Get();
			tw.start = tw.Goal(tw.end);
			tw.Set(tw.start);
			tw.started = true;
		}
		running.Add(tw);
	}

	void Update()
	{
		if ((delay -= Time.deltaTime) > 0f) return;
		if (!started)
		{
			started = true;
			start = Get();
			end = Goal(start);
			// RotateTo turns the short way round: start becomes the angle nearest the target.
			if (kind == Kind.Rotate && !by) start = new Vector3(Near(start.x, end.x), Near(start.y, end.y), Near(start.z, end.z));
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Set(t < 1f ? Vector3.Lerp(start, end, t) : end);
		if (t < 1f) return;
		if (loop == LoopType.none) { End(); return; }
		elapsed = 0f;
		if (loop == LoopType.pingPong) { Vector3 s = start; start = end; end = s; }
	}

	void End()
	{
		running.Remove(this);
		enabled = false;
		Destroy(this);
	}

	void OnDestroy() => running.Remove(this);

	// The target value from the arguments: a whole vector and/or "x", "y", "z" over the current value.
	Vector3 Goal(Vector3 current)
	{
		string key = wholeKey[(int)kind];
		if (kind >= Kind.Fade) return new Vector3(F(args[key]), 0f, 0f);
		Vector3 v = args[key] is Vector3 w ? w : by ? Vector3.zero : current;
		if (args.ContainsKey("x")) v.x = F(args["x"]);
		if (args.ContainsKey("y")) v.y = F(args["y"]);
		if (args.ContainsKey("z")) v.z = F(args["z"]);
		return by ? current + v * 360f : v;
	}

	// Scalar tweens (alpha, value) travel in x.
	Vector3 Get()
	{
		switch (kind)
		{
			case Kind.Move: return local ? transform.localPosition : transform.position;
			case Kind.Scale: return transform.localScale;
			case Kind.Rotate: return local ? transform.localEulerAngles : transform.eulerAngles;
			case Kind.Fade: return new Vector3(Tint().a, 0f, 0f);
			default: return new Vector3(F(args["from"]), 0f, 0f);
		}
	}

	void Set(Vector3 v)
	{
		switch (kind)
		{
			case Kind.Move: if (local) transform.localPosition = v; else transform.position = v; break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Rotate: if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
			case Kind.Fade:
				Color c = Tint();
				c.a = v.x;
				Renderer r = GetComponent<Renderer>();
				Image i = GetComponent<Image>();
				if (r) r.material.color = c; else if (i) i.color = c;
				break;
			default:
				// An int when "from" and "to" are ints, as the receivers of the score counters take.
				object value = args["from"] is int && args["to"] is int ? (object)Mathf.RoundToInt(v.x) : v.x;
				((GameObject)(args["onupdatetarget"] ?? gameObject)).SendMessage((string)args["onupdate"], value);
				break;
		}
	}

	// The colour a fade works on: the renderer's material colour, else a UI image's.
	Color Tint()
	{
		Renderer r = GetComponent<Renderer>();
		Image i = GetComponent<Image>();
		return r ? r.material.color : i ? i.color : default(Color);
	}

	static float F(object o) => Convert.ToSingle(o);

	// The angle equal to "from" (mod 360) that lies within 180 degrees of "to".
	static float Near(float from, float to) => to - ((to - from) % 360f + 540f) % 360f + 180f;
}
