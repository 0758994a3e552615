/*
 * Each frame maps this object's x to a group: 2 when x >= -320, otherwise 1. It starts lightOff or
 * lightOn on the lightningScript of substitution to match. Then it passes the group to both name
 * panels and runs their show, wait, hide and deactivate steps in a fixed order. On a group change,
 * init runs first so both panels may show again.
 */
using UnityEngine;

public class bottomSlideCheckScript : MonoBehaviour {
	/// <summary>
	/// Starts at 1, so an object that begins left of -320 counts as no group change on the first
	/// frame.
	/// </summary>
	private int groupNum=1;
	public Transform targetPanel1;
	public Transform targetPanel2;
	public Transform substitution;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		int oldGroupNum=groupNum;
		// At x >= -320 the group is 2, and at x < -320 it is 1; for example, x -300 gives 2.
		if(this.gameObject.transform.localPosition.x>=-320){
			groupNum=2;
			StartCoroutine(((lightningScript)substitution.gameObject.GetComponent(typeof(lightningScript))).lightOff());
		}else if (this.gameObject.transform.localPosition.x<-320){
			groupNum=1;
			StartCoroutine(((lightningScript)substitution.gameObject.GetComponent(typeof(lightningScript))).lightOn());
		}
		// A change of group lets each name panel show again when its group comes back.
		if(groupNum!=oldGroupNum){
			((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).init();
			((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).init();
		}
	
		((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateGroupNum(groupNum);
		((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateGroupNum(groupNum);
		((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelActive();
		((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelActive();
		((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelInactive();
		((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelInactive();
		((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelHidding();
		((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelHidding();
		((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateOldPos();
		((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateOldPos();

	}
	/// <summary>
	/// Current group number as of the last frame.
	/// </summary>
	public int getGroupNum () {
		return groupNum;
	}
}
