// Stand-in for the NGUI UI plug-in (buttons, sliders, inputs and event delegates); no renderer and
// no touch input. The plug-in delivers a touch as SendMessage("OnClick") on the touched object;
// here only the code or a test sends it, and each control below takes it from there to the
// handler the code wired.
using System.Collections.Generic;
using UnityEngine;

// A handler list that the code fills (EventDelegate.Add) and a control calls.
public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public void Execute() { if (callback != null) callback(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return null;
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

// Sends functionName to target (its own object where none is set) with this object as the argument,
// on a click; while disabled it sends nothing.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		if (!includeChildren) { to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); return; }
		foreach (Transform t in to.GetComponentsInChildren<Transform>()) t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// A button's look (normal, hover, pressed), as the code sets it: nothing is drawn, so nothing changes.
public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed }

	public void SetState(State state, bool instant) { }
}

// Calls its onClick handlers when clicked while enabled.
public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}

// The click sound: there is no sound, so only its volume is kept.
public class UIButtonSound : MonoBehaviour
{
	public float volume = 1f;
}

// On click, plays the tweens of its group on its target (its own object where none is set).
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;

	void OnClick() { if (enabled) Play(true); }

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens) if (tw.tweenGroup == tweenGroup) tw.Play(forward);
	}
}

// A slider: its value in 0..1, held to numberOfSteps evenly spaced values where that is over 1; a
// change is sent as functionName(value) to eventReceiver.
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public int numberOfSteps;
	[SerializeField] float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == mValue) return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

// The receivers that the code points these controls at.
public class UICheckbox : MonoBehaviour { public GameObject eventReceiver; }
public class UIPopupList : MonoBehaviour { public GameObject eventReceiver; }
public class UIInput : MonoBehaviour { public GameObject eventReceiver; }
