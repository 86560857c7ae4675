// Stand-in for iTween (the free tween script): the members the game's scripts call.
// A tween is a component on its target, driven by Update on the simulated clock; ease types all run linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeOutBounce, easeOutElastic, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, MoveBy, MoveFrom, Scale, ScaleFrom, Rotate, RotateBy, Fade, PunchScale, PunchPosition }

	Kind kind;
	Hashtable args;
	float delay, time, elapsed, toAlpha;
	bool islocal, started, done, reverse;
	LoopType loop;
	Vector3 from, to;
	Renderer[] renderers;
	TextMesh[] texts;
	float[] fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveFrom); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleFrom); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
	public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, Hash("alpha", alpha, "time", time), Kind.Fade); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchPosition); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			t.Kill();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args)
			t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		t.delay = t.Float("delay", 0f);
		t.time = t.Float("time", 1f);
		t.islocal = t.args["islocal"] is bool && (bool)t.args["islocal"];
		t.loop = t.args["looptype"] == null ? LoopType.none : (LoopType)Enum.Parse(typeof(LoopType), t.args["looptype"].ToString(), true);
		if (kind == Kind.MoveFrom) {		// jump to the given values now, tween back to where it was
			t.to = t.Pos();
			t.from = t.Vec(t.to, "position");
			t.SetPos(t.from);
		} else if (kind == Kind.ScaleFrom) {
			t.to = target.transform.localScale;
			t.from = t.Vec(t.to, "scale");
			target.transform.localScale = t.from;
		}
	}

	float Float(string key, float def)
	{
		return args[key] == null ? def : Convert.ToSingle(args[key]);
	}

	Vector3 Vec(Vector3 basis, string key)
	{
		Vector3 v = args[key] is Vector3 ? (Vector3)args[key] : basis;
		v.x = Float("x", v.x);
		v.y = Float("y", v.y);
		v.z = Float("z", v.z);
		return v;
	}

	Vector3 Pos() { return islocal ? transform.localPosition : transform.position; }
	void SetPos(Vector3 p) { if (islocal) transform.localPosition = p; else transform.position = p; }
	Vector3 Euler() { return islocal ? transform.localEulerAngles : transform.eulerAngles; }
	void SetEuler(Vector3 e) { if (islocal) transform.localEulerAngles = e; else transform.eulerAngles = e; }

	static int Family(Kind k)
	{
		switch (k) {
		case Kind.Move: case Kind.MoveBy: case Kind.MoveFrom: return 0;
		case Kind.Scale: case Kind.ScaleFrom: return 1;
		case Kind.Rotate: case Kind.RotateBy: return 2;
		default: return (int)k;
		}
	}

	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())	// a newer tween of the same sort replaces a running one
			if (other != this && other.started && !other.done && Family(other.kind) == Family(kind))
				other.Kill();
		switch (kind) {
		case Kind.Move: from = Pos(); to = Vec(from, "position"); break;
		case Kind.MoveBy: from = Pos(); to = from + Vec(Vector3.zero, "amount"); break;
		case Kind.Scale: from = transform.localScale; to = Vec(from, "scale"); break;
		case Kind.Rotate: from = Euler(); to = Vec(from, "rotation"); break;
		case Kind.RotateBy: from = Euler(); to = from + Vec(Vector3.zero, "amount") * 360f; break;	// amounts are whole turns
		case Kind.PunchScale: from = transform.localScale; to = Vec(Vector3.zero, "amount"); break;
		case Kind.PunchPosition: from = Pos(); to = Vec(Vector3.zero, "amount"); break;
		case Kind.Fade:
			toAlpha = Float("alpha", Float("a", 1f));
			renderers = GetComponentsInChildren<Renderer>();
			texts = GetComponentsInChildren<TextMesh>();
			fromAlpha = new float[renderers.Length + texts.Length];
			for (int i = 0; i < renderers.Length; i++)
				fromAlpha[i] = renderers[i].material.color.a;
			for (int i = 0; i < texts.Length; i++)
				fromAlpha[renderers.Length + i] = texts[i].color.a;
			break;
		}
	}

	void Apply(float p)
	{
		float punch = p >= 1f ? 0f : Mathf.Sin(p * Mathf.PI * 6f) * (1f - p);	// shakes and settles back
		switch (kind) {
		case Kind.Move: case Kind.MoveBy: case Kind.MoveFrom: SetPos(Vector3.Lerp(from, to, p)); break;
		case Kind.Scale: case Kind.ScaleFrom: transform.localScale = Vector3.Lerp(from, to, p); break;
		case Kind.Rotate:
			SetEuler(new Vector3(Mathf.LerpAngle(from.x, to.x, p), Mathf.LerpAngle(from.y, to.y, p), Mathf.LerpAngle(from.z, to.z, p)));
			break;
		case Kind.RotateBy: SetEuler(Vector3.Lerp(from, to, p)); break;
		case Kind.PunchScale: transform.localScale = from + to * punch; break;
		case Kind.PunchPosition: SetPos(from + to * punch); break;
		case Kind.Fade:
			for (int i = 0; i < renderers.Length; i++) {
				Color c = renderers[i].material.color;
				c.a = Mathf.Lerp(fromAlpha[i], toAlpha, p);
				renderers[i].material.color = c;
			}
			for (int i = 0; i < texts.Length; i++) {
				Color c = texts[i].color;
				c.a = Mathf.Lerp(fromAlpha[renderers.Length + i], toAlpha, p);
				texts[i].color = c;
			}
			break;
		}
	}

	void Update()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		if (!started) {
			if (elapsed < delay)
				return;
			elapsed -= delay;
			Begin();
		}
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - p : p);
		if (p < 1f)
			return;
		if (loop == LoopType.none) {
			Complete();
			return;
		}
		elapsed = time > 0f ? elapsed - time : 0f;
		if (loop == LoopType.pingPong)
			reverse = !reverse;
	}

	void Complete()
	{
		Kill();
		string message = args["oncomplete"] as string;
		if (string.IsNullOrEmpty(message))
			return;
		GameObject target = args["oncompletetarget"] as GameObject;
		if (target == null)
			target = gameObject;
		if (args["oncompleteparams"] != null)
			target.SendMessage(message, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	void Kill()
	{
		done = true;
		Destroy(this);
	}
}
