// Stand-in for the iTween plug-in: a working replacement written from its callers in iTweenAnimation. A tween is a
// component on its object that the engine runs frame by frame: RotateBy, ScaleTo and MoveTo with easeType (linear),
// loopType (loop, pingPong), delay and time. A new tween of the same kind replaces the object's running one; Stop
// ends them all.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float delay, time = 1, progress;
	LoopType loop;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

	public static void Stop(GameObject target)
	{
		foreach (var t in target.components.OfType<iTween>().ToArray()) Engine.DestroyNow(t);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var t in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray()) Engine.DestroyNow(t);
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", 0);
		tween.time = Number("time", 1);
		tween.loop = args["loopType"] is string s ? (LoopType)Enum.Parse(typeof(LoopType), s) : args["loopType"] is LoopType l ? l : LoopType.none;

		float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get => kind == "rotate" ? transform.localEulerAngles : kind == "scale" ? transform.localScale : transform.position;
		set { if (kind == "rotate") transform.localEulerAngles = value; else if (kind == "scale") transform.localScale = value; else transform.position = value; }
	}

	float Goal(string axis, float start)
	{
		if (!args.ContainsKey(axis)) return start;
		float v = Convert.ToSingle(args[axis]);
		return kind == "rotate" ? start + v * 360 : v;
	}

	void Update()
	{
		if ((delay -= Time.deltaTime) > 0) return;
		if (!begun)
		{
			begun = true;
			from = Value;
			to = new Vector3(Goal("x", from.x), Goal("y", from.y), Goal("z", from.z));
		}
		progress += Time.deltaTime / time;
		if (progress >= 1)
		{
			if (loop == LoopType.none) { Value = to; Engine.DestroyNow(this); return; }
			progress -= 1;
			if (loop == LoopType.pingPong) (from, to) = (to, from);
		}
		Value = Vector3.Lerp(from, to, progress);
	}
}
