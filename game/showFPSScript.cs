/*
 * Counts frames and at least every half second of real time divides the count by the elapsed time.
 * For example, 30 frames in 0.5 seconds gives 60. OnGUI draws the latest value at a fixed screen
 * spot.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class showFPSScript : UnityEngine.MonoBehaviour
{
	private float oldTime;

	private int frame;

	private float frameRate;

	private float interval;

	public showFPSScript()
	{
		interval = 0.5f;
	}

	public virtual void Start()
	{
		oldTime = UnityEngine.Time.realtimeSinceStartup;
	}

	public virtual void Update()
	{
		frame++;
		float num = UnityEngine.Time.realtimeSinceStartup - oldTime;
		if (!(num < interval))
		{
			frameRate = (float)frame / num;
			oldTime = UnityEngine.Time.realtimeSinceStartup;
			frame = 0;
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect(20f, 160f, 400f, 100f), RuntimeServices.op_Addition("FPS=", frameRate.ToString()));
	}

	public virtual void Main()
	{
	}
}
