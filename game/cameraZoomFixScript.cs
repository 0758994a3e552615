/*
 * Letterboxes the attached camera to a fixed height-to-width ratio of 1.5 on Awake by shrinking
 * its viewport rect and, if normalizeViewPortXY is set, centring it.
 */
using UnityEngine;

[System.Serializable]
public class cameraZoomFixScript : MonoBehaviour
{
	public bool normalizeViewPortXY;
	public void Awake()
	{
		Camera thisCamera = (Camera) gameObject.GetComponent(typeof(Camera));
		float targetAspect = 1.5f;
		float windowaspect = ((float) Screen.height) / ((float) Screen.width);
		float scaleheight;
		// Example: at height 1920 and width 1080, 1.5/1.778 gives a viewport height of 0.844 and a
		// centred y of 0.078. Equal ratios leave rect unchanged.
		if (windowaspect > targetAspect)
		{
			scaleheight = targetAspect / windowaspect;
			if (normalizeViewPortXY) thisCamera.rect = new Rect(0f, (1f - scaleheight) * 0.5f, 1f, scaleheight);
			else thisCamera.rect = new Rect(0f, 0f, 1f, scaleheight);
		}
		else if (windowaspect < targetAspect)
		{
			scaleheight = windowaspect / targetAspect;
			if (normalizeViewPortXY) thisCamera.rect = new Rect((1f - scaleheight) * 0.5f, 0f, scaleheight, 1f);
			else thisCamera.rect = new Rect(0f, 0f, scaleheight, 1f);
		}
	}
}
