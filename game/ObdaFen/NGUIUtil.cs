/*
 * Converts a world position to coordinates centred on the middle of the screen. They are scaled to
 * an NGUI virtual screen whose size is adjusted to the camera's aspect ratio.
 */
using UnityEngine;

namespace ObdaFen
{
	/// <summary>
	/// NGUI関連ユーティリティ
	/// </summary>
	public static class NGUIUtil
	{
		/// <summary>
		/// ワールド座標をNGUIに適した画面座標に変換する
		/// </summary>
		public static Vector3 GetScreenPositionForNGUI (Camera PerspectiveCamera, Transform targetObjectTransform, float nguiScreenWidth, float nguiScreenHeight)
		{
			Vector3 pos;
			pos = new Vector3 ();

			Vector3 cameraScreenPoint = PerspectiveCamera.WorldToScreenPoint (targetObjectTransform.position);
			cameraScreenPoint.x /= PerspectiveCamera.pixelWidth;
			cameraScreenPoint.y /= PerspectiveCamera.pixelHeight;
			cameraScreenPoint.x -= 0.5f;
			cameraScreenPoint.y -= 0.5f;
			float width = nguiScreenWidth;
			float height = nguiScreenHeight;
			// Landscape keeps the given height and recomputes the width. For example, a 1920x1080
			// camera with a 1280x720 target gives 720/0.5625 = 1280.
			float wVal = (float)PerspectiveCamera.pixelHeight / (float)PerspectiveCamera.pixelWidth;
			if (PerspectiveCamera.pixelHeight > PerspectiveCamera.pixelWidth) {
				height = wVal * nguiScreenWidth;
			} else {
				width = nguiScreenHeight / wVal;
			}
			pos.x = cameraScreenPoint.x * width;
			
			pos.y = cameraScreenPoint.y * height;
			// z stays the depth value from WorldToScreenPoint.
			pos.z = cameraScreenPoint.z;
			return pos;
		}
	}
}
