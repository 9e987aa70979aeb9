// A small working replacement of iTween (outside code that can't be had here), written from the
// game's calls: MoveTo, ScaleTo and RotateTo tween over game time and send "oncomplete".
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens always move by linear interpolation, whereas iTween's default easing is easeOutExpo, so
/// motion paces differently from the library.
/// </summary>
public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	string kind;
	Vector3 from, to;
	float time, delay, t;
	bool running;
	LoopType loop;
	string oncomplete;
	GameObject target;

	public static Hashtable Hash(params object[] args) {
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "position", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotation", args); }

	static void Add(GameObject g, string kind, Hashtable args) {
		iTween tw = g.AddComponent<iTween>();
		tw.kind = kind;
		tw.to = (Vector3)args[kind];
		// A missing "time" gives a zero-length tween that jumps straight to the target in this
		// stub, whereas iTween falls back to a one-second default.
		tw.time = Number(args, "time");
		tw.delay = Number(args, "delay");
		tw.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tw.oncomplete = args["oncomplete"] as string;
		tw.target = args["oncompletetarget"] as GameObject ?? g;
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	Vector3 Value {
		get { return kind == "position" ? transform.position : kind == "scale" ? transform.localScale : transform.rotation.eulerAngles; }
		set {
			if (kind == "position") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else transform.rotation = Quaternion.Euler(value);
		}
	}

	void Update() {
		if (kind == null) { Destroy(this); return; }
		t += Time.deltaTime;
		if (!running) {
			if (t < delay) return;
			// A tween that starts replaces one of the same kind running on the object.
			foreach (iTween other in gameObject.GetComponents<iTween>())
				if (other != this && other.running && other.kind == kind) { other.kind = null; Destroy(other); }
			running = true;
			from = Value;
		}
		bool done = t >= delay + time;
		Value = done ? to : Vector3.Lerp(from, to, (t - delay) / time);
		if (!done) return;
		if (loop == LoopType.pingPong) {
			Vector3 f = from; from = to; to = f;
			t = delay;
		} else {
			kind = null;
			Destroy(this);
		}
		if (oncomplete != null) target.SendMessage(oncomplete);
	}
}
