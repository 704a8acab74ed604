// Stand-in for the iTween tween plug-in: MoveTo, FadeTo and ScaleTo, written from the game's calls. A tween is a
// component on its object that the engine stand-in's frame loop runs: after "delay" it moves the value linearly
// (every easetype runs linear) over "time" seconds, then sends "onComplete" to "onCompleteTarget" (else to its
// own object). A new tween of the same kind on an object replaces the one running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).kind == kind)
				Engine.Remove(c);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Arg(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	// The tweened value: the position, the scale, or the texture's alpha as x.
	Vector3 Value
	{
		get
		{
			if (kind == "move")
				return transform.position;
			if (kind == "scale")
				return transform.localScale;
			return new Vector3(guiTexture ? guiTexture.color.a : 0, 0, 0);
		}
		set
		{
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else if (guiTexture)
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Value;
		}
		Vector3 to = kind == "fade" ? new Vector3(Arg("alpha", from.x), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		float t = time <= 0 ? 1 : (elapsed - delay) / time;
		Value = Vector3.Lerp(from, to, t);
		if (t < 1)
			return;
		Engine.Remove(this);
		if (args.ContainsKey("onComplete"))
			((GameObject)args["onCompleteTarget"] ?? gameObject).SendMessage((string)args["onComplete"]);
	}
}
