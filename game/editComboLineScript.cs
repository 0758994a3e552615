/*
 * Draws a line between two UI points. Awake caches the child objects and hides the line sprite.
 * pushAnim places the start, pivot, target and rings at the positions of the stat and tage
 * transforms, stretches the line across the gap and starts its particles. stat and tage must be
 * assigned before pushAnim runs. Separately, setComboIds keeps a comma-delimited list of ids with
 * no duplicates.
 */
using System;
using UnityEngine;

[Serializable]
public class editComboLineScript : MonoBehaviour
{
	public Transform target;

	public Transform start;

	public float speed = 2f;

	public bool startRing;

	public bool endRing = true;

	private Transform line;

	private Transform linePivot;

	private GameObject startRingPanel;

	private GameObject endRingPanel;

	public bool animEnd;

	public bool called;

	public int vec = 1;

	/// <summary>
	/// Starts as a single comma so every stored id has a comma on both sides, which the search in
	/// setComboIds depends on.
	/// </summary>
	public string comboIds = ",";

	/// <summary>
	/// Holds the sprite's colour from before Awake makes the line fully transparent.
	/// </summary>
	public Color keepColor;

	public Transform tage;

	public Transform stat;

	/// <summary>
	/// Requires children named linePivot (with a line child), start, target, startRing and endRing;
	/// a missing one makes Find return null and the chained calls throw.
	/// </summary>
	public virtual void Awake()
	{
		linePivot = transform.Find("linePivot").transform;
		line = linePivot.transform.Find("line").transform;
		Vector3 lineScale = line.localScale;
		lineScale.x = 1f;
		line.localScale = lineScale;
		start = transform.Find("start").transform;
		target = transform.Find("target").transform;
		startRingPanel = transform.Find("startRing").gameObject;
		endRingPanel = transform.Find("endRing").gameObject;
		keepColor = line.gameObject.GetComponent<UISprite>().color;
		line.gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
		linePivot.transform.LookAt(target);
	}

	public virtual void pushAnim()
	{
		called = true;
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		start.transform.localPosition = stat.localPosition;
		Vector3 startPosition = start.transform.localPosition;
		// Start is moved 0.5 forward in z, while pivot and target are placed 8 units below their
		// sources at z 0; for a stat at (100, 50, 0) the pivot ends at (100, 42, 0).
		startPosition.z = start.transform.localPosition.z + 0.5f;
		start.transform.localPosition = startPosition;
		linePivot.transform.localPosition = start.transform.localPosition;
		Vector3 pivotPosition = linePivot.transform.localPosition;
		pivotPosition.y = linePivot.transform.localPosition.y - 8f;
		linePivot.transform.localPosition = pivotPosition;
		pivotPosition = linePivot.transform.localPosition;
		pivotPosition.z = 0f;
		linePivot.transform.localPosition = pivotPosition;
		target.transform.localPosition = tage.transform.localPosition;
		Vector3 targetPosition = target.transform.localPosition;
		targetPosition.y = target.transform.localPosition.y - 8f;
		target.transform.localPosition = targetPosition;
		targetPosition = target.transform.localPosition;
		targetPosition.z = 0f;
		target.transform.localPosition = targetPosition;
		startRingPanel.transform.localPosition = linePivot.transform.localPosition;
		endRingPanel.transform.localPosition = target.transform.localPosition;
		startRing=false;
		endRing=false;
		linePivot.transform.LookAt(target);
		// Length is the pivot-to-target distance plus 20 units, so a pivot at (0, 0, 0) and a
		// target at (30, 40, 0) give an x scale of 70.
		float lineLength = Vector3.Distance(linePivot.transform.localPosition, target.transform.localPosition) + 20f;
		Vector3 lineScale = line.localScale;
		lineScale.x = lineLength;
		line.localScale = lineScale;
		animEnd=true;
		// The particles object is looked up as a child of linePivot, the line's parent.
		line.transform.parent.transform.Find("particles").gameObject.GetComponent<particleSetting>().setParticle();
	}

	/// <summary>
	/// Runs from the component's context menu; it repeats the Awake setup so the cached references
	/// are set, then calls pushAnim.
	/// </summary>
	[ContextMenu("RUN")]
	public virtual void test()
	{
		linePivot = transform.Find("linePivot").transform;
		line = linePivot.transform.Find("line").transform;
		Vector3 lineScale = line.localScale;
		lineScale.x = 1f;
		line.localScale = lineScale;
		start = transform.Find("start").transform;
		target = transform.Find("target").transform;
		startRingPanel = transform.Find("startRing").gameObject;
		endRingPanel = transform.Find("endRing").gameObject;
		keepColor = line.gameObject.GetComponent<UISprite>().color;
		line.gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
		linePivot.transform.LookAt(target);
		pushAnim();
	}

	public virtual void clearRing()
	{
		// pushAnim moves both ring objects, so it must not be called after the rings are destroyed
		// here.
		Destroy(startRingPanel);
		Destroy(endRingPanel);
	}

	public virtual void setComboIds(string id)
	{
		string val = "," + id + ",";
		// With comboIds ",12,", adding "12" finds ",12," and changes nothing, while adding "1"
		// finds no ",1," and gives ",12,1,".
		if (comboIds.IndexOf(val) == -1)
		{
			comboIds = comboIds + id + ",";
		}
	}
}
