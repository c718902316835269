// Stand-in for the iTween tween library: a small working replacement written from the calls in
// src/. Each tween is a component on its object, advanced each frame from game time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInBounce, easeInOutBounce, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	bool local;
	Vector3 from, to;
	float time, elapsed;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) h [args [i]] = args [i + 1];
		return h;
	}

	/// <summary>Keys x and y, or position; islocal for local coordinates.</summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		bool local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		Vector3 from = local ? target.transform.localPosition : target.transform.position;
		Vector3 to = args.ContainsKey ("position") ? (Vector3)args ["position"] : new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), from.z);
		Launch (target, "move", args, from, to, local);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, "scale", args, target.transform.localScale, (Vector3)args ["scale"], false);
	}

	/// <summary>To an absolute z angle in degrees.</summary>
	public static void RotateTo (GameObject target, Hashtable args) {
		float a = target.transform.angle;
		Launch (target, "rotate", args, new Vector3 (0f, 0f, a), new Vector3 (0f, 0f, Number (args, "z", a)), false);
	}

	/// <summary>By z degrees from the current angle.</summary>
	public static void RotateBy (GameObject target, Hashtable args) {
		float a = target.transform.angle;
		Launch (target, "rotate", args, new Vector3 (0f, 0f, a), new Vector3 (0f, 0f, a + Number (args, "z", 0f)), false);
	}

	/// <summary>Ends every tween of the object.</summary>
	public static void Stop (GameObject target) {
		foreach (iTween t in target.components.OfType<iTween> ()) Destroy (t);
	}

	/// <summary>A new tween replaces a running one of the same kind; speed gives time = distance / speed.</summary>
	static void Launch (GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, bool local) {
		foreach (iTween old in target.components.OfType<iTween> ()) {
			if (old.kind == kind) Destroy (old);
		}
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.from = from;
		t.to = to;
		t.local = local;
		t.time = args.ContainsKey ("speed") ? (to - from).magnitude / Number (args, "speed", 1f) : Number (args, "time", 1f);
		t.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		t.loop = args.ContainsKey ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
	}

	/// <summary>Numbers may come as float, double or int.</summary>
	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update () {
		elapsed += Engine.step;
		float p = time > 0f ? Math.Min (elapsed / time, 1f) : 1f;
		Vector3 v = p >= 1f ? to : from + (to - from) * Ease (p);
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") transform.angle = v.z;
		else if (local) transform.localPosition = v;
		else transform.position = v;
		if (p < 1f) return;
		if (loop == LoopType.none) {
			Destroy (this);
			return;
		}
		elapsed = 0f;
		if (loop == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
		}
	}

	float Ease (float t) {
		switch (ease) {
		case EaseType.easeInBounce:
			return 1f - BounceOut (1f - t);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1f - BounceOut (1f - 2f * t)) / 2f : BounceOut (2f * t - 1f) / 2f + 0.5f;
		case EaseType.easeInOutBack:
			// Overshoots a little at both ends.
			const float s = 1.70158f * 1.525f;
			t *= 2f;
			if (t < 1f) return t * t * ((s + 1f) * t - s) / 2f;
			t -= 2f;
			return (t * t * ((s + 1f) * t + s) + 2f) / 2f;
		default:
			return t;
		}
	}

	/// <summary>Falls to 1 with three shrinking bounces.</summary>
	static float BounceOut (float t) {
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
