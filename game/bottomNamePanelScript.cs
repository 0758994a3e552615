/*
 * Runs one of two name panels that slide in and out by playing the "bottomNamePanel" clip forward
 * or backward. bottomSlideCheckScript drives it every frame with the calls updateGroupNum,
 * panelActive, panelInactive, panelHidding and updateOldPos, in that order. A panel shows when the
 * group matches thisPanelNum. If its partner ("bottomNamePanel"+xorTarget under the same parent)
 * is active, the partner is reversed out at once. A panel whose group has gone waits one second,
 * plays backward, and deactivates once its x reaches -420.
 */
using UnityEngine;

public class bottomNamePanelScript : MonoBehaviour {
	private bool activeFlg;
	private float stoppingTime;
	private bool hiddingFlg;
	/// <summary>
	/// The group number for which this panel is shown.
	/// </summary>
	public int thisPanelNum = 1;
	/// <summary>
	/// Name suffix of the partner panel under the same parent.
	/// </summary>
	public int xorTarget = 2;
	public Transform scrollPanel;
	private int groupNum;
	private float oldPos;
	public bool delay;
	/// <summary>
	/// Set on showing and cleared only by init, so the panel shows at most once until the group
	/// changes again.
	/// </summary>
	public bool startFlg;
	public bool hideFlg;

	// Use this for initialization
	void Start () {
		oldPos=scrollPanel.transform.localPosition.x;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void updateGroupNum (int num) {
		groupNum = num;
	}
	public void updateOldPos () {
		oldPos=scrollPanel.transform.localPosition.x;
	}
	public void init () {
		startFlg = false;
		hideFlg = false;
	}
	public void panelActive () {
		Transform targetPanel=this.gameObject.transform.parent.transform.Find("bottomNamePanel"+xorTarget).transform;
		// The panel shows only for its own group and only while it is not already active.
		if(groupNum==thisPanelNum && !activeFlg){
			if(!startFlg){
				startFlg = true;
				// If the partner is visible, its hide timer is cleared and its clip plays backward
				// from the end. Its hiding flag is set so that its own panelHidding deactivates
				// it.
				if(this.gameObject.transform.parent.transform.Find("bottomNamePanel"+xorTarget).gameObject.activeInHierarchy){
					((bottomNamePanelScript)targetPanel.gameObject.GetComponent(typeof(bottomNamePanelScript))).setStoppingTime(0);
					((bottomNamePanelScript)targetPanel.gameObject.GetComponent(typeof(bottomNamePanelScript))).setActiveFlg(false);
					((Animation)targetPanel.gameObject.GetComponent(typeof(Animation))).animation["bottomNamePanel"].time = ((Animation)this.gameObject.transform.parent.transform.Find("bottomNamePanel"+xorTarget).gameObject.GetComponent(typeof(Animation))).animation.clip.length;
					((Animation)targetPanel.gameObject.GetComponent(typeof(Animation))).animation["bottomNamePanel"].speed = -1;
					((Animation)targetPanel.gameObject.GetComponent(typeof(Animation))).animation.Play();
					((bottomNamePanelScript)targetPanel.gameObject.GetComponent(typeof(bottomNamePanelScript))).setHiddingFlg(true);
				}
				activeFlg=true;
				this.gameObject.SetActive(true);
				((Animation)this.gameObject.GetComponent(typeof(Animation))).animation["bottomNamePanel"].speed = 1;
				((Animation)this.gameObject.GetComponent(typeof(Animation))).animation.Play();
			}
		}
	}

	public void panelInactive (){
		// The hiding flag keeps the reverse clip from restarting while a panel is already sliding
		// out.
		if(activeFlg && !hiddingFlg && groupNum!=thisPanelNum){
			hideFlg = true;
			// Frame time adds up, so the panel stays out of its group for about one second before
			// hiding.
			stoppingTime+=Time.deltaTime;
			if(stoppingTime>=1){
				activeFlg=false;
				stoppingTime=0;
				((Animation)this.gameObject.GetComponent(typeof(Animation))).animation["bottomNamePanel"].time = ((Animation)this.gameObject.GetComponent(typeof(Animation))).animation.clip.length;
				((Animation)this.gameObject.GetComponent(typeof(Animation))).animation["bottomNamePanel"].speed = -1;
				((Animation)this.gameObject.GetComponent(typeof(Animation))).animation.Play();
				hiddingFlg=true;
			}
		}else{
			// Any break in the condition resets the timer, so the one-second wait must be
			// continuous.
			stoppingTime=0;
		}
	}
	public void panelHidding(){
		if (hiddingFlg) {
			// The reverse clip is treated as finished once the panel has moved to x <= -420.
			if (this.gameObject.transform.localPosition.x <= -420) {
				this.gameObject.SetActive(false);
				hiddingFlg = false;
				activeFlg = false;
			}
		}
	}

	public void setHiddingFlg (bool flg){
		hiddingFlg=flg;
	}
	public bool getHiddingFlg(){
		return hiddingFlg;
	}
	public void setActiveFlg (bool flg){
		activeFlg=flg;
	}
	public bool getActiveFlg(){
		return activeFlg;
	}
	public void setStoppingTime (float time){
		stoppingTime=time;
	}
	public float getStoppingTime (){
		return stoppingTime;
	}
}
