// Stand-in for the iTween tweening library, which can't be had here; written from its calls in src/,
// not from iTween's code. A tween is an iTween component on its object, advanced each frame with
// linear easing; it ends on its target value and sends its oncomplete, unless it loops.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInOutSine, easeOutBounce, spring }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Vector3 from, to;
	float duration, elapsed;
	LoopType loop;
	bool backwards, finished;
	string onComplete, onUpdate;
	GameObject completeTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotateto", args); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, "rotatefrom", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	static void Launch(GameObject target, string kind, Hashtable hash)
	{
		Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in hash) args[(string)e.Key] = e.Value;
		string family = kind.StartsWith("rotate") ? "rotate" : kind;
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind.StartsWith(family)).ToList()) Engine.DestroyNow(old);

		Transform tr = target.transform;
		// This stub reads no delay, easetype or islocal argument, so each tween starts at once and
		// sets world values; iTween itself honours all three, and its RotateTo and RotateFrom turn
		// all three axes, where this stub turns only Z.
		Vector3 current = kind == "move" ? tr.position : kind == "scale" ? tr.localScale : new Vector3(0, 0, tr.rotationZ);
		Vector3 given = current;
		if (args.ContainsKey("position")) given = (Vector3)args["position"];
		if (args.ContainsKey("x")) given.x = Number(args["x"]);
		if (args.ContainsKey("y")) given.y = Number(args["y"]);
		if (args.ContainsKey("z")) given.z = Number(args["z"]);

		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.from = kind == "rotatefrom" ? given : kind == "value" ? new Vector3(Number(args["from"]), 0, 0) : current;
		t.to = kind == "rotatefrom" ? current : kind == "value" ? new Vector3(Number(args["to"]), 0, 0) : given;
		float distance = (t.to - t.from).magnitude;
		t.duration = args.ContainsKey("time") ? Number(args["time"]) : args.ContainsKey("speed") ? distance / Number(args["speed"]) : 1f;
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		t.onComplete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : null;
		t.onUpdate = args.ContainsKey("onupdate") ? (string)args["onupdate"] : null;
		t.completeTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
	}

	static float Number(object value)
	{
		return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime;
		float p = duration <= 0 ? 1 : Math.Min(1f, elapsed / duration);
		Apply(backwards ? 1 - p : p);
		if (p < 1) return;
		if (loop == LoopType.none)
		{
			Destroy(this);
			finished = true;
			if (onComplete != null && completeTarget) completeTarget.SendMessageIfAny(onComplete, null);
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong) backwards = !backwards;
	}

	void Apply(float p)
	{
		Vector3 v = p >= 1 ? to : p <= 0 ? from : from + (to - from) * p;
		if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else if (kind == "value") { if (onUpdate != null) gameObject.SendMessageIfAny(onUpdate, v.x); }
		else transform.rotationZ = v.z;
	}
}
