// A small working replacement for the iTween tween library: MoveTo, ScaleTo, FadeTo, ShakePosition and
// ShakeRotation over frames, with delay, time (1 s when not given), the eases the game names, loops and
// oncomplete. Each tween is a component on the object it moves, as the library's are.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeInOutBack }
	public enum LoopType { none, loop }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;
	Quaternion fromRotation;
	System.Random shake = new System.Random();

	// Keys are read in any case.
	public static Hashtable Hash(params object[] pairs) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shakeRotation", args); }

	// A tween identical to one already running on the object is not started again.
	static void Launch(GameObject target, string kind, Hashtable args) {
		foreach (Component c in target.components)
			if (c is iTween && ((iTween)c).kind == kind && Same(((iTween)c).args, args)) return;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	static bool Same(Hashtable a, Hashtable b) {
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	string Word(string key) { return args.ContainsKey(key) ? args[key].ToString() : ""; }

	void Update() {
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!begun) Begin();
		float p = Math.Min(1, (elapsed - delay) / time);
		Apply(p);
		if (p < 1) return;
		if (Word("looptype") == "loop") {
			elapsed = delay;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			(args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject).SendMessage(Word("oncomplete"));
	}

	void Begin() {
		begun = true;
		fromRotation = transform.rotation;
		from = kind == "scale" ? transform.localScale : kind == "fade" ? new Vector3(GetComponent<SpriteRenderer>().color.a, 0, 0) : transform.position;
		// A move keeps the axes that it is not given; a shake does not shake them.
		Vector3 rest = kind == "move" ? from : Vector3.zero;
		to = kind == "scale" ? (Vector3)args["scale"] : kind == "fade" ? new Vector3(Number("alpha", 0), 0, 0)
			: new Vector3(Number("x", rest.x), Number("y", rest.y), Number("z", rest.z));
	}

	void Apply(float p) {
		if (kind == "shakePosition" || kind == "shakeRotation") {
			Vector3 jolt = p < 1 ? Vector3.Scale(to, new Vector3(Jolt(), Jolt(), Jolt())) * (1 - p) : Vector3.zero;
			if (kind == "shakePosition") transform.position = from + jolt;
			else transform.rotation = fromRotation * Quaternion.Euler(jolt.x, jolt.y, jolt.z);
			return;
		}
		Vector3 value = from + (to - from) * Ease(p);
		if (kind == "move") transform.position = value;
		else if (kind == "scale") transform.localScale = value;
		else {
			SpriteRenderer r = GetComponent<SpriteRenderer>();
			r.color = new Color(r.color.r, r.color.g, r.color.b, value.x);
		}
	}

	float Jolt() { return (float)(shake.NextDouble() * 2 - 1); }

	float Ease(float p) {
		EaseType ease = args.ContainsKey("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), Word("easetype")) : EaseType.linear;
		const float s = 1.70158f, s2 = s * 1.525f;
		if (ease == EaseType.easeOutBack) { p -= 1; return p * p * ((s + 1) * p + s) + 1; }
		if (ease == EaseType.easeInOutBack) {
			p *= 2;
			if (p < 1) return 0.5f * p * p * ((s2 + 1) * p - s2);
			p -= 2;
			return 0.5f * (p * p * ((s2 + 1) * p + s2) + 2);
		}
		return p;
	}
}
