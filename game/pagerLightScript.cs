/*
 * Tracks which page of a horizontally scrolled card panel is centred and lights the matching pager
 * dot. When the panel passes half a listSize plus 20 beyond centerPos, within the limits checked,
 * Update moves centerPos by one listSize and steps currentListIndex. pegerLightReplace then lights
 * dot currentListIndex modulo 11 and turns off the other pager0 to pager10 children.
 */
using UnityEngine;

[System.Serializable]
public class pagerLightScript : MonoBehaviour {
	
	public Transform leagueCenterCardPanel;
	public int 		currentListIndex;
	public float 	centerPos;
	public float 	listSize;
	public bool 	managerList = false;
	
	void Update () {
		if (leagueCenterCardPanel.transform.localPosition.x>=centerPos+(listSize/2+20)) {
			if (leagueCenterCardPanel.transform.localPosition.x<=200) {
				centerPos += listSize;
				currentListIndex -=1;
				pegerLightReplace();
			}
		}
		else if (leagueCenterCardPanel.transform.localPosition.x<=centerPos-(listSize/2+20)) {
			// The left limit grows with the schedule count. With listSize 100 and scheduleNum 2,
			// it is -(100 * (10 + 11) + 20) = -2120.
			if (leagueCenterCardPanel.transform.localPosition.x>=((listSize*(10+11*(leagueControlScript.scheduleNum-1))+20)*-1)) {
				centerPos -= listSize;
				currentListIndex +=1;
				pegerLightReplace();
			}
		}
	}
	
	public void pegerLightReplace () {
		if (transform.Find("pager" + (currentListIndex%11)).gameObject.activeInHierarchy) {
			for (int i = 0; i<=10; i++) {
				if (transform.Find("pager" + i)) {
					if (transform.Find("pager" + i).gameObject.name == ("pager" + (currentListIndex%11))) {
						if (managerList && ((objectInfoScript)leagueCenterCardPanel.transform.Find("grid/" + i.ToString("0000")).gameObject.GetComponent(typeof(objectInfoScript))).stringText=="0") {
							((UISprite)transform.Find("pager" + i).gameObject.GetComponent(typeof(UISprite))).spriteName = "league_pager_on_limited";
						}
						else {
							((UISprite)transform.Find("pager" + i).gameObject.GetComponent(typeof(UISprite))).spriteName = "league_pager_on";
						}
					}
					else {
						((UISprite)transform.Find("pager" + i).gameObject.GetComponent(typeof(UISprite))).spriteName = "league_pager_off";
					}
					((UISprite)transform.Find("pager" + i).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				}
			}
		}
	}
}
