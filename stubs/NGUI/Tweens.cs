// Stand-in for the NGUI UI plug-in (tweens); no renderer. A tween moves its value evenly from `from`
// to `to` over its duration on the host loop's frames (after its delay, by Time.deltaTime), in the
// direction it was played; at the end it is disabled and calls onFinished and eventReceiver's
// callWhenFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor, direction = 1f, startAt = -1f;

	void Start() { if (startAt < 0f) startAt = Time.time + delay; }

	void Update()
	{
		if (Time.time < startAt) return;
		factor += (duration > 0f ? Time.deltaTime / duration : 1f) * direction;
		bool finished = direction > 0f ? factor >= 1f : factor <= 0f;
		if (finished) factor = Mathf.Clamp01(factor);
		Sample(factor, finished);
		if (!finished) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	// Sets the value for a point of the tween (0..1).
	public void Sample(float at, bool isFinished) { OnUpdate(Mathf.Clamp01(at), isFinished); }
	protected abstract void OnUpdate(float f, bool isFinished);

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		startAt = Time.time + delay;
		NGUITools.Run(this);
	}

	// The tween of that type on the object (added where there is none), restarted towards the value
	// the caller sets (then EndIfInstant: with no duration it ends at once).
	internal static T Restart<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = NGUITools.Find<T>(go) ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		tween.direction = 1f;
		tween.delay = 0f;
		tween.startAt = Time.time;
		NGUITools.Run(tween);
		return tween;
	}
	internal void EndIfInstant()
	{
		if (duration > 0f) return;
		factor = 1f;
		Sample(1f, true);
		enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from * (1f - f) + to * f; }
}

// Fades the widget on its object, or else its panel.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	float value
	{
		get { UIWidget w = NGUITools.Find<UIWidget>(gameObject); if (w != null) return w.alpha; UIPanel p = NGUITools.Find<UIPanel>(gameObject); return p != null ? p.alpha : 1f; }
		set { UIWidget w = NGUITools.Find<UIWidget>(gameObject); if (w != null) { w.alpha = value; return; } UIPanel p = NGUITools.Find<UIPanel>(gameObject); if (p != null) p.alpha = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = Restart<TweenAlpha>(go, duration);
		tw.from = tw.value;
		tw.to = alpha;
		tw.EndIfInstant();
		return tw;
	}
}
