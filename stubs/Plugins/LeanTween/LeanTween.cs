// Stand-in of the LeanTween plug-in: a small tween engine driven by the engine's frame loop; it
// survives level loads. Written from the calls in src/, not from the plug-in's sources.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInBack, easeOutBack, easeSpring, easeOutElastic, punch, easeShake }

public class LTDescr
{
	public int id;
	internal GameObject target;
	internal Vector3 from, to;
	internal float time, delay, passed;
	internal bool pingPong, backward;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action<Vector3> apply;
	internal Action onComplete;

	public LTDescr setOnUpdate(Action<float> onUpdate) { apply += v => onUpdate(v.x); return this; }
	public LTDescr setOnUpdate(Action<Vector2> onUpdate) { apply += v => onUpdate(v); return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	/// <summary>Back and forth for ever; the tween never completes.</summary>
	public LTDescr setLoopPingPong(int loops = -1) { pingPong = true; return this; }

	// Returns true when the tween has ended.
	internal bool Update(float dt)
	{
		if (delay > 0) { delay -= dt; return false; }
		passed += dt;
		float t = time <= 0 ? 1 : Math.Min(1, passed / time);
		bool end = t >= 1;
		if (end && pingPong) { passed = 0; backward = !backward; end = false; }
		float k = Curve(backward ? 1 - t : t);
		if (apply != null) apply(from + (to - from) * k);
		return end;
	}

	float Curve(float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case LeanTweenType.easeInBack: return t * t * ((s + 1) * t - s);
			case LeanTweenType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case LeanTweenType.easeSpring: return (float)((Math.Sin(t * Math.PI * (0.2 + 2.5 * t * t * t)) * Math.Pow(1 - t, 2.2) + t) * (1 + 1.2 * (1 - t)));
			case LeanTweenType.easeOutElastic: return t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
			case LeanTweenType.punch: return (float)(Math.Sin(t * Math.PI * 3) * (1 - t));
			case LeanTweenType.easeShake: return (float)(Math.Sin(t * Math.PI * 4) * (1 - t));
			default: return t;
		}
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;

	static LeanTween()
	{
		Host.Tick += Update;
		Host.Resetting += () => tweens.Clear();
	}

	static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!tweens.Contains(d)) continue;
			if (!d.target) { tweens.Remove(d); continue; }
			if (d.Update(Time.deltaTime))
			{
				tweens.Remove(d);
				if (d.onComplete != null) d.onComplete();
			}
		}
	}

	internal static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		var d = new LTDescr { id = ++lastId, target = target, from = from, to = to, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	/// <summary>
	/// No apply action is given, so this tween changes nothing unless setOnUpdate is added.
	/// </summary>
	public static LTDescr value(GameObject gameObject, float from, float to, float time) { return Add(gameObject, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time, null); }
	public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time) { return Add(gameObject, from, to, time, null); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, gameObject.transform.localScale, to, time, v => gameObject.transform.localScale = v); }

	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, new Vector3(t.eulerAngles.z, 0, 0), new Vector3(to, 0, 0), time, v => t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, v.x));
	}

	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform t = gameObject.transform;
		Quaternion start = t.localRotation;
		return Add(gameObject, Vector3.zero, new Vector3(add, 0, 0), time, v => t.localRotation = start * Quaternion.Euler(axis * v.x));
	}

	public static void cancel(int uniqueId) { tweens.RemoveAll(d => d.id == uniqueId); }
	public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.target == gameObject); }
	public static void cancelAll() { tweens.Clear(); }
}
