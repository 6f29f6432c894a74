// Stand-in of the iTween plug-in: the few moves src/ uses, run on the LeanTween stand-in's engine.
// Written from the calls in src/, not from the plug-in's sources.
using System.Collections;
using UnityEngine;

public static class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static LeanTweenType Ease(Hashtable h)
	{
		// Only an easetype of spring gives a spring ease; any other value, or none, runs linear,
		// unlike iTween, which has many ease types and defaults to easeOutExpo.
		return h.ContainsKey("easetype") && h["easetype"].ToString().ToLowerInvariant() == "spring" ? LeanTweenType.easeSpring : LeanTweenType.linear;
	}

	static float Get(Hashtable h, string key, float otherwise) { return h.ContainsKey(key) ? System.Convert.ToSingle(h[key]) : otherwise; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		LeanTween.Add(target, t.position, (Vector3)args["position"], Get(args, "time", 1), v => t.position = v).setEase(Ease(args));
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Transform t = target.transform;
		Vector3 end = t.position;
		t.position = position;
		LeanTween.Add(target, position, end, time, v => t.position = v);
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 start = t.localScale;
		LeanTween.Add(target, start, start + (Vector3)args["amount"], Get(args, "time", 1), v => t.localScale = v)
			.setEase(LeanTweenType.punch).setDelay(Get(args, "delay", 0));
	}

	public static void RotateFrom(GameObject target, Vector3 rotation, float time)
	{
		Transform t = target.transform;
		Vector3 end = t.eulerAngles;
		t.eulerAngles = rotation;
		LeanTween.Add(target, rotation, end, time, v => t.eulerAngles = v);
	}
}
