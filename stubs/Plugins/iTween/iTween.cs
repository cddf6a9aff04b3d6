// Stand-in for iTween (iTween asset): a tween component that moves, turns, scales, fades or counts a value over time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these eleven ease types exist here, fewer than iTween offers.
	/// </summary>
	public enum EaseType
	{
		linear, easeInOutSine, easeInOutCubic, easeOutQuint, easeInExpo, easeInOutExpo,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInOutElastic, easeOutExpo
	}

	/// <summary>
	/// iTween's plain loop type is absent here; only none and pingPong exist.
	/// </summary>
	public enum LoopType { none, pingPong }

	enum Kind { Move, Rotate, Scale, Fade, Value }

	Kind kind;
	Hashtable args;
	string tweenName;
	float time = 1f, delay;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;
	bool isLocal, ignoreTimeScale, started, reverse, stopped;
	float elapsed, lastRealTime;
	Vector3 from, to, transformed;
	Vector3[] path;
	float[] pathLengths;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An odd count silently drops the last key here, while iTween logs an error and returns
		// null.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Hash("position", position, "time", time), Kind.Move);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Move);
		tween.Begin();
		Vector3 start = tween.to;
		tween.to = tween.from;
		tween.from = start;
		tween.Apply(0f);
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
	{
		Transform t = target.transform;
		if (looktarget == t.position)
			return;
		Quaternion want = Quaternion.LookRotation(looktarget - t.position);
		t.rotation = Quaternion.Slerp(t.rotation, want, time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f);
	}

	public static void StopByName(string name)
	{
		foreach (iTween tween in (iTween[])FindObjectsOfType(typeof(iTween)))
		{
			if (tween.tweenName == name)
				tween.Stop();
		}
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (kind != Kind.Value)
		{
			foreach (iTween other in target.GetComponents<iTween>())
			{
				if (other.kind == kind && !other.stopped)
					other.Stop();
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.tweenName = args["name"] as string;
		if (args.Contains("time")) tween.time = Number(args["time"]);
		if (args.Contains("delay")) tween.delay = Number(args["delay"]);
		if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
		if (args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
		tween.isLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		tween.ignoreTimeScale = args.Contains("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		tween.lastRealTime = Time.realtimeSinceStartup;
		return tween;
	}

	static float Number(object o)
	{
		return Convert.ToSingle(o);
	}

	void Stop()
	{
		if (stopped)
			return;
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped)
			return;
		float now = Time.realtimeSinceStartup;
		float dt = ignoreTimeScale ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		if (!started)
		{
			delay -= dt;
			if (delay > 0f)
				return;
			dt = -delay;
			Begin();
		}
		elapsed += dt;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Ease(easeType, reverse ? 1f - p : p));
		if (args.Contains("onupdate"))
			SendMessage((string)args["onupdate"], transformed.x, SendMessageOptions.DontRequireReceiver);
		if (p < 1f)
			return;
		if (loopType == LoopType.pingPong)
		{
			elapsed = 0f;
			reverse = !reverse;
			return;
		}
		Stop();
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			// The message goes without an argument; iTween's oncompleteparams key is not read
			// here.
			receiver.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	void Begin()
	{
		started = true;
		Transform t = transform;
		switch (kind)
		{
		case Kind.Move:
			from = isLocal ? t.localPosition : t.position;
			to = Target("position", from);
			if (args.Contains("path"))
				BuildPath();
			break;
		case Kind.Rotate:
			from = isLocal ? t.localEulerAngles : t.eulerAngles;
			to = Target("rotation", from);
			to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
			break;
		case Kind.Scale:
			from = t.localScale;
			to = Target("scale", from);
			break;
		case Kind.Fade:
			Renderer r = GetComponentInChildren<Renderer>();
			from = new Vector3(r != null ? r.material.color.a : 1f, 0f, 0f);
			to = new Vector3(Number(args["alpha"]), 0f, 0f);
			break;
		case Kind.Value:
			from = new Vector3(Number(args["from"]), 0f, 0f);
			to = new Vector3(Number(args["to"]), 0f, 0f);
			break;
		}
	}

	// A Transform given is a position to go to.
	Vector3 Target(string key, Vector3 current)
	{
		Vector3 v = current;
		object o = args[key];
		if (o is Vector3)
			v = (Vector3)o;
		else if (o is Transform)
			v = isLocal ? ((Transform)o).localPosition : ((Transform)o).position;
		if (args.Contains("x")) v.x = Number(args["x"]);
		if (args.Contains("y")) v.y = Number(args["y"]);
		if (args.Contains("z")) v.z = Number(args["z"]);
		return v;
	}

	void BuildPath()
	{
		Vector3[] points = (Vector3[])args["path"];
		if (points == null || points.Length == 0)
			return;
		path = new Vector3[points.Length + 1];
		path[0] = from;
		Array.Copy(points, 0, path, 1, points.Length);
		pathLengths = new float[path.Length];
		for (int i = 1; i < path.Length; i++)
			pathLengths[i] = pathLengths[i - 1] + Vector3.Distance(path[i - 1], path[i]);
		to = path[path.Length - 1];
	}

	void Apply(float e)
	{
		transformed = from + (to - from) * e;
		Transform t = transform;
		switch (kind)
		{
		case Kind.Move:
			if (path != null)
				transformed = PointOnPath(Mathf.Clamp01(e));
			if (isLocal)
				t.localPosition = transformed;
			else
				t.position = transformed;
			if (args.Contains("looktarget"))
			{
				object look = args["looktarget"];
				if (look is Transform)
					t.LookAt((Transform)look);
				else if (look is Vector3)
					t.LookAt((Vector3)look);
			}
			break;
		case Kind.Rotate:
			if (isLocal)
				t.localEulerAngles = transformed;
			else
				t.eulerAngles = transformed;
			break;
		case Kind.Scale:
			t.localScale = transformed;
			break;
		case Kind.Fade:
			foreach (Renderer r in GetComponentsInChildren<Renderer>())
			{
				Color c = r.material.color;
				c.a = transformed.x;
				r.material.color = c;
			}
			break;
		}
	}

	/// <summary>
	/// The path here is straight segments between the nodes, with progress spread evenly over their
	/// total length, where iTween moves along a curve through them.
	/// </summary>
	Vector3 PointOnPath(float e)
	{
		float d = e * pathLengths[pathLengths.Length - 1];
		int i = 1;
		while (i < path.Length - 1 && d > pathLengths[i])
			i++;
		float seg = pathLengths[i] - pathLengths[i - 1];
		return seg > 0f ? Vector3.Lerp(path[i - 1], path[i], (d - pathLengths[i - 1]) / seg) : path[i];
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
		case EaseType.easeInOutSine:
			return 0.5f - 0.5f * Mathf.Cos(Mathf.PI * t);
		case EaseType.easeInOutCubic:
			return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(2f - 2f * t, 3f) / 2f;
		case EaseType.easeOutQuint:
			return 1f - Mathf.Pow(1f - t, 5f);
		case EaseType.easeInExpo:
			return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeInOutExpo:
			if (t <= 0f || t >= 1f)
				return t;
			return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : 1f - Mathf.Pow(2f, 10f - 20f * t) / 2f;
		case EaseType.easeOutBounce:
			return Bounce(t);
		case EaseType.easeInBounce:
			return 1f - Bounce(1f - t);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
		case EaseType.easeInOutElastic:
			if (t <= 0f || t >= 1f)
				return t;
			float s = Mathf.Sin((20f * t - 11.125f) * (2f * Mathf.PI / 4.5f));
			return t < 0.5f ? -Mathf.Pow(2f, 20f * t - 10f) * s / 2f : Mathf.Pow(2f, 10f - 20f * t) * s / 2f + 1f;
		}
		return t;
	}

	static float Bounce(float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
