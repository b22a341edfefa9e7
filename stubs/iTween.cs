// Stand-in for iTween (Bob Berkebile's tween library): MoveTo, ScaleTo, RotateTo and ColorTo add
// an iTween component to the object that eases it over the frames, then calls back by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only nine ease types exist here; iTween's own enum also has others, such as the bounce,
	/// elastic and punch curves. A name given as text that isn't among these falls back to
	/// easeOutExpo.
	/// </summary>
	public enum EaseType { linear, spring, easeInQuad, easeOutQuad, easeInOutQuad, easeInOutCirc, easeInBack, easeOutBack, easeOutExpo }

	string type;
	bool isRunning, m_Stopped;
	float time = 1f, delay, m_Elapsed;
	EaseType easeType = EaseType.easeOutExpo;
	float? m_X, m_Y, m_Z;
	Vector3 m_From, m_To;
	Color m_FromColor, m_ToColor;
	SpriteRenderer m_Sprite;
	UnityEngine.UI.Graphic m_Graphic;
	string m_OnComplete, m_OnUpdate;
	GameObject m_OnCompleteTarget, m_OnUpdateTarget;
	object m_OnCompleteParams, m_OnUpdateParams;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
		var hash = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) hash.Add(args[i], args[i + 1]);
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Clean(args), "move", false); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Clean(args), "scale", false); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Clean(args), "rotate", false); }
	public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, Clean(args), "color", false); }

	/// <summary>Removes the object's tweens; their oncomplete is not called.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	static Dictionary<string, object> Clean(Hashtable args)
	{
		var clean = new Dictionary<string, object>();
		foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return clean;
	}

	/// <summary>Keys are read as iTween reads them, in any case; ColorTo also tweens the children,
	/// whose tweens make no callbacks.</summary>
	static void Launch(GameObject target, Dictionary<string, object> args, string type, bool child)
	{
		// Children are always tweened here, while iTween skips them when includechildren is false.
		if (type == "color")
			foreach (Transform t in target.transform) Launch(t.gameObject, args, type, true);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		// Only time, delay, easetype, the target vector or x, y and z, color and the callback keys
		// are read; keys that iTween honours, such as speed, looptype or islocal, are ignored, so
		// each tween runs once, over its time, with moves in world space.
		if (args.TryGetValue("time", out object v)) tween.time = Convert.ToSingle(v);
		if (args.TryGetValue("delay", out v)) tween.delay = Convert.ToSingle(v);
		if (args.TryGetValue("easetype", out v))
			tween.easeType = v is EaseType e ? e : Enum.TryParse(v.ToString(), true, out e) ? e : EaseType.easeOutExpo;
		if (args.TryGetValue(type == "move" ? "position" : type == "rotate" ? "rotation" : "scale", out v) && v is Vector3 to)
		{
			tween.m_X = to.x; tween.m_Y = to.y; tween.m_Z = to.z;
		}
		else
		{
			if (args.TryGetValue("x", out v)) tween.m_X = Convert.ToSingle(v);
			if (args.TryGetValue("y", out v)) tween.m_Y = Convert.ToSingle(v);
			if (args.TryGetValue("z", out v)) tween.m_Z = Convert.ToSingle(v);
		}
		if (args.TryGetValue("color", out v)) tween.m_ToColor = (Color)v;
		if (child) return;
		args.TryGetValue("oncomplete", out v); tween.m_OnComplete = v as string;
		args.TryGetValue("onupdate", out v); tween.m_OnUpdate = v as string;
		args.TryGetValue("oncompleteparams", out tween.m_OnCompleteParams);
		args.TryGetValue("onupdateparams", out tween.m_OnUpdateParams);
		tween.m_OnCompleteTarget = args.TryGetValue("oncompletetarget", out v) ? v as GameObject : target;
		tween.m_OnUpdateTarget = args.TryGetValue("onupdatetarget", out v) ? v as GameObject : target;
	}

	void Update()
	{
		if (m_Stopped) return;
		m_Elapsed += Time.deltaTime;
		if (!isRunning)
		{
			if (m_Elapsed < delay - 0.0001f) return;
			m_Elapsed -= delay;
			Begin();
		}
		float p = time <= 0f || m_Elapsed >= time - 0.0001f ? 1f : m_Elapsed / time;
		Apply(Ease(p));
		if (m_OnUpdate != null && m_OnUpdateTarget) m_OnUpdateTarget.SendMessage(m_OnUpdate, m_OnUpdateParams, SendMessageOptions.DontRequireReceiver);
		if (p < 1f) return;
		Dispose();
		if (m_OnComplete != null && m_OnCompleteTarget) m_OnCompleteTarget.SendMessage(m_OnComplete, m_OnCompleteParams, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Starts from where the object is now; an older running tween of the same kind on
	/// the object is dropped, as iTween's conflict check does.</summary>
	void Begin()
	{
		isRunning = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.isRunning && other.type == type) other.Dispose();
		if (type == "color")
		{
			// Only a SpriteRenderer or a UI Graphic is tinted in this stub; iTween's ColorTo also
			// tints a renderer's material and a Light.
			m_Sprite = GetComponent<SpriteRenderer>();
			m_Graphic = GetComponent<UnityEngine.UI.Graphic>();
			m_FromColor = m_Sprite != null ? m_Sprite.color : m_Graphic != null ? m_Graphic.color : m_ToColor;
			return;
		}
		m_From = type == "move" ? transform.position : type == "scale" ? transform.localScale : transform.eulerAngles;
		m_To = new Vector3(m_X ?? m_From.x, m_Y ?? m_From.y, m_Z ?? m_From.z);
		if (type == "rotate") m_To = m_From + new Vector3(Turn(m_From.x, m_To.x), Turn(m_From.y, m_To.y), Turn(m_From.z, m_To.z));
	}

	// The shortest turn from one angle to another, in (-180, 180].
	static float Turn(float from, float to) { float d = ((to - from) % 360f + 540f) % 360f - 180f; return d == -180f ? 180f : d; }

	void Apply(float e)
	{
		Vector3 v = m_From + (m_To - m_From) * e;
		switch (type)
		{
			case "move": transform.position = v; break;
			case "scale": transform.localScale = v; break;
			case "rotate": transform.eulerAngles = v; break;
			case "color":
				Color c = Color.Lerp(m_FromColor, m_ToColor, e);
				if (m_Sprite != null) m_Sprite.color = c;
				if (m_Graphic != null) m_Graphic.color = c;
				break;
		}
	}

	float Ease(float t)
	{
		const float s = 1.70158f;
		switch (easeType)
		{
			case EaseType.linear: return t;
			case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * (float)Math.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeInOutCirc: return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) / 2f;
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			default: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
		}
	}

	void Dispose()
	{
		isRunning = false;
		m_Stopped = true;
		Destroy(this);
	}
}
