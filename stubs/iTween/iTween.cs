// Stand-in for iTween (a tween library): MoveBy/RotateBy tweens run over time by a component added to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// What the tween does; kept private so that nothing but the static calls starts one.
	string kind;
	Vector3 amount;
	float time = 1f;
	float delay = 0f;
	string easeType = "easeoutexpo";
	string loopType = "none";

	float elapsed = 0f;
	bool delayed = false;
	bool reverse = false;
	float applied = 0f;

	/// <summary>
	/// Builds a Hashtable from name, value pairs.
	/// </summary>

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	/// <summary>
	/// Moves the object by "amount" (or "x", "y", "z") in its own space over "time" seconds
	/// (default 1), after "delay" seconds, eased by "easeType" and repeated by "loopType"
	/// ("none", "loop", "pingPong").
	/// </summary>

	public static void MoveBy (GameObject target, Hashtable args)
	{
		Launch(target, args, "move");
	}

	/// <summary>
	/// Rotates the object by "amount" (or "x", "y", "z") turns, each unit being 360 degrees, in its
	/// own space; the other arguments are as for MoveBy.
	/// </summary>

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate");
	}

	static void Launch (GameObject target, Hashtable args, string kind)
	{
		if (target == null || args == null) return;

		// Argument names are matched without regard to case ("easeType" or "easetype").
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;

		Vector3 amount = Vector3.zero;
		if (a.Contains("amount")) amount = (Vector3)a["amount"];
		if (a.Contains("x")) amount.x = ToFloat(a["x"]);
		if (a.Contains("y")) amount.y = ToFloat(a["y"]);
		if (a.Contains("z")) amount.z = ToFloat(a["z"]);
		tween.amount = amount;

		if (a.Contains("time")) tween.time = ToFloat(a["time"]);
		if (a.Contains("delay")) tween.delay = ToFloat(a["delay"]);
		if (a.Contains("easetype")) tween.easeType = a["easetype"].ToString().ToLowerInvariant();
		if (a.Contains("looptype")) tween.loopType = a["looptype"].ToString().ToLowerInvariant();
	}

	static float ToFloat (object value)
	{
		return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	void Update ()
	{
		if (kind == null) return;

		elapsed += Time.deltaTime;

		// The delay is waited once, before the first run.
		if (!delayed)
		{
			if (elapsed < delay) return;
			elapsed -= delay;
			delayed = true;
		}

		float t = (time > 0f) ? Mathf.Clamp01(elapsed / time) : 1f;
		float eased = (t >= 1f) ? 1f : Ease(easeType, t);
		float value = reverse ? 1f - eased : eased;
		Apply(value - applied);
		applied = value;

		if (t < 1f) return;

		switch (loopType)
		{
		case "loop":
			// Back to the start, and run again.
			Apply(-applied);
			applied = 0f;
			elapsed = 0f;
			break;
		case "pingpong":
			// Run again the other way.
			reverse = !reverse;
			elapsed = 0f;
			break;
		default:
			kind = null;
			Destroy(this);
			break;
		}
	}

	/// <summary>
	/// Moves or turns the object by the given fraction of the amount.
	/// </summary>

	void Apply (float fraction)
	{
		if (fraction == 0f) return;

		if (kind == "move") transform.Translate(amount * fraction);
		else if (kind == "rotate") transform.Rotate(amount * (360f * fraction));
	}

	/// <summary>
	/// The eased fraction done at fraction t of the time; unknown names use easeOutExpo.
	/// </summary>

	static float Ease (string name, float t)
	{
		switch (name)
		{
		case "linear":
			return t;
		case "easeinoutexpo":
			if (t <= 0f) return 0f;
			if (t < 0.5f) return 0.5f * Mathf.Pow(2f, 20f * t - 10f);
			return 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
		case "easeinoutback":
			{
				const float s = 1.70158f * 1.525f;
				float u = t * 2f;
				if (u < 1f) return 0.5f * (u * u * ((s + 1f) * u - s));
				u -= 2f;
				return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
			}
		default:
			return 1f - Mathf.Pow(2f, -10f * t);
		}
	}
}
