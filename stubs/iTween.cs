// Stand-in for the iTween plug-in: MoveTo, MoveBy and RotateBy move or turn the object linearly
// over the given time (default 1 s), after the given delay, once or with loopType "pingPong" or
// "loop". Like iTween itself, each tween is a component on the moving object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate, relative, islocal, begun;
	float duration = 1f, delay, elapsed;
	string loopType = "none";
	Vector3 amount, from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false, true); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true, true); }

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>
	/// A new tween of the same kind replaces the one running on that object.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, bool rotate, bool relative)
	{
		foreach (Component c in target.GetComponents(typeof(iTween)))
		{
			iTween old = c as iTween;
			if (old != null && old.rotate == rotate) Destroy(old);
		}
		iTween t = target.AddComponent<iTween>();
		t.rotate = rotate;
		t.relative = relative;
		t.islocal = args.Contains("islocal") && (bool)args["islocal"];
		t.duration = Number(args, "time", 1f);
		t.delay = Number(args, "delay", 0f);
		if (args.Contains("loopType")) t.loopType = (string)args["loopType"];
		if (relative) t.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		else t.to = (Vector3)args["position"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = rotate ? Vector3.zero : (islocal || relative ? transform.localPosition : transform.position);
			if (relative) to = from + (rotate ? amount * 360f : amount);
		}
		float f = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
		Apply(Vector3.Lerp(from, to, f));
		if (f < 1) return;
		if (loopType == "pingPong") { Vector3 v = from; from = to; to = v; elapsed = delay; }
		else if (loopType == "loop") { Apply(from); elapsed = delay; }
		else Destroy(this);
	}

	Vector3 turned;

	void Apply(Vector3 v)
	{
		if (rotate)
		{
			transform.Rotate(v.x - turned.x, v.y - turned.y, v.z - turned.z);
			turned = v;
		}
		else if (islocal || relative) transform.localPosition = v;
		else transform.position = v;
	}
}
