// Stands in for the iTween tweening library: MoveTo, Hash and EaseType, in own code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInOutSine
	}

	private Vector3 from, to;
	private float delay, time, elapsed;
	private bool local, ignoreTimeScale, moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// Eases in and out along a sine; a new move replaces the one the object is making.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.to = (Vector3)args["position"];
		tween.time = Convert.ToSingle(args["time"] ?? 1f);
		tween.delay = Convert.ToSingle(args["delay"] ?? 0f);
		tween.local = true.Equals(args["islocal"]);
		tween.ignoreTimeScale = true.Equals(args["ignoretimescale"]);
		tween.elapsed = 0f;
		tween.moving = false;
		tween.enabled = true;
	}

	private void Update()
	{
		this.elapsed += this.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (this.elapsed < this.delay)
		{
			return;
		}
		if (!this.moving)
		{
			this.moving = true;
			this.from = this.local ? base.transform.localPosition : base.transform.position;
		}
		float t = this.time > 0f ? Mathf.Clamp01((this.elapsed - this.delay) / this.time) : 1f;
		// Any easetype argument is ignored in this stub, unlike iTween, which applies the ease it
		// is given and uses easeOutExpo when none is given.
		Vector3 p = t >= 1f ? this.to : Vector3.Lerp(this.from, this.to, (1f - Mathf.Cos(t * Mathf.PI)) * 0.5f);
		if (this.local)
		{
			base.transform.localPosition = p;
		}
		else
		{
			base.transform.position = p;
		}
		this.enabled = t < 1f;
	}
}
