/*
 * Runs a pull-to-refresh control. Each frame it reads the x position of the object three parents
 * up and treats 320 or more as pulled, which sets the hint text and turns the icon toward -180
 * degrees, or back toward 0 when not pulled. When the first touch ends or is cancelled while
 * pulled, it asks the league controller for the previous schedule and destroys this object once
 * the result reports 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class leagueRefreshScript : MonoBehaviour {
	
	public Transform	icon;
	public UILabel		label;
	public float			duration = 0.4f;
	
	private float						startAngle				= 0;
	private float 						endAngle					= -180;
	
	private GameObject				springPanel;
	private leagueControlScript	leagueControl;
	
	private bool						init = false;
	private bool						pull = false;
	private float						currentAngle;
	
	void Start () {
		springPanel = transform.parent.parent.parent.gameObject;
		leagueControl = (leagueControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(leagueControlScript));
		currentAngle = startAngle;
		StartCoroutine(loop());
	}
	
	
	void OnEnable() {
		if (init) StartCoroutine(loop());
	}
	
	
	IEnumerator loop () {
		
		if (!init) {
			init = true;
		}

		while (true) {
			
			if (springPanel.transform.localPosition.x>=320) {
				label.text = "Release to refresh";
				pull = true;
				// The icon turns at (end - start) / duration degrees per second. With the defaults
				// that is -180 / 0.4 = -450, so a full flip takes 0.4 s. The next line clamps at
				// the end angle in either direction.
				currentAngle += (endAngle-startAngle) / duration * Time.deltaTime;
				if ((currentAngle>=endAngle && startAngle<endAngle) || (currentAngle<=endAngle && startAngle>endAngle)) currentAngle = endAngle;
				
			}
			else {
				label.text = "Pull to refresh...";
				pull = false;
				currentAngle -= (endAngle-startAngle) / duration * Time.deltaTime;
				if ((currentAngle<=startAngle && startAngle<endAngle) || (currentAngle>=startAngle && startAngle>endAngle)) currentAngle = startAngle;				
			}

			
			icon.transform.eulerAngles = new Vector3(icon.transform.eulerAngles.x, icon.transform.eulerAngles.y, currentAngle);
			
			if (pull){
				if (Input.touchCount>0) {
					if (Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled) {
						StartCoroutine(preSchedule());
					}
				}
			}
			
			yield return null;
		}
	}
	
	
	IEnumerator preSchedule () {

		yield return StartCoroutine(leagueControl.getPreviousSchedule());
		
		if (dataControlScript.result == 1) Destroy (gameObject);
	}
}
