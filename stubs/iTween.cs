// A small replacement of the iTween animation library, with only what GameController calls:
// MoveTo eases an object to the given x, y and z over "time" seconds of game time, then sends
// "oncomplete" to "oncompletetarget" (or to the moved object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutElastic }

	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 p = target.transform.position;
		tween.from = p;
		tween.to = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		tween.duration = Get(args, "time", 1);
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float Get(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp(elapsed / duration, 0, 1);
		transform.position = from + (to - from) * (ease == EaseType.easeInOutElastic ? ElasticInOut(t) : t);
		if (t < 1)
			return;
		Destroy(this);
		if (oncomplete != null)
			oncompletetarget.SendMessage(oncomplete);
	}

	/// <summary>An elastic ease-in-out: it overshoots on both sides, and starts and ends exactly at 0 and 1.</summary>
	static float ElasticInOut(float t)
	{
		if (t <= 0 || t >= 1)
			return t <= 0 ? 0 : 1;
		const float period = 0.45f;
		double s = period / 4, u = t * 2 - 1;
		double wave = Math.Sin((u - s) * (2 * Math.PI) / period);
		return (float)(u < 0 ? -0.5 * Math.Pow(2, 10 * u) * wave : Math.Pow(2, -10 * u) * wave * 0.5 + 1);
	}
}
