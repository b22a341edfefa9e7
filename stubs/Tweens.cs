// Stand-in for the UI tween components (NGUI-style UITweener): TweenScale eases the local scale,
// TweenAnchorPosition the anchored position (the local position here) from `from` to `to`.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float m_Factor;
	int m_Direction;

	/// <summary>Goes back to the start and shows it.</summary>
	public void Reset() { m_Factor = 0f; Sample(0f); }

	/// <summary>Runs from the current point towards `to` (forward) or `from`, then disables itself.</summary>
	public void Play(bool forward)
	{
		m_Direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		if (m_Direction == 0) return;
		m_Factor = Mathf.Clamp01(m_Factor + m_Direction * (duration > 0f ? Time.deltaTime / duration : 1f));
		Sample(m_Factor);
		if (m_Factor == (m_Direction > 0 ? 1f : 0f)) { m_Direction = 0; enabled = false; }
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAnchorPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}
