/*
 * Converts the field of view set in _FieldOfView, treated as a horizontal angle, into the vertical
 * angle that Camera.fieldOfView expects, for the current pixel aspect. It does this every frame,
 * and in the editor too.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class CameraFovAdjuster : MonoBehaviour {
	public bool _FOV_Horizon;
	[Range(10f, 60f)]
	public float _FieldOfView = 60f;
	
	void Start () 
	{
		camera.fieldOfView = this.GetHorizonFOV(camera, _FieldOfView);
	}
	
	void LateUpdate () {
		camera.fieldOfView = this.GetHorizonFOV(camera, _FieldOfView);
	}
	
	public float GetHorizonFOV(Camera cam, float fov){
		float w = cam.pixelWidth;
		float h = cam.pixelHeight;
		float rad = fov * Mathf.PI / 180f;
		// l is the distance at which half the pixel width subtends fov/2, so the result is
		// 2*atan((h/2)/l). For example, 60° at 1920x1080 gives l≈1663 and a result of ≈36°.
		float l = (Mathf.Cos(rad/2f) * (w/2f)) / Mathf.Sin(rad/2f);
		float depAgl = Mathf.Atan((h/2f) / l) * 2f;
 
		return depAgl * 180f / Mathf.PI;
	}
}
