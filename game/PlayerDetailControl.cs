/*
 * Populates a player detail screen by passing the same ID and unique-ID flag to five child panels
 * found by name; isSpecial goes only to the skill panel. The hex graph's setAll is a coroutine
 * started here, so it can finish in later frames after this method returns. Finally the detail
 * area panel is fitted through the gameController's widget script.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerDetailControl : MonoBehaviour {
	
	public PlayerDetailControl (){
	}
	/// <summary>
	/// Child names must match exactly: if a child is missing, Find returns null and reading its
	/// gameObject throws.
	/// </summary>
	public virtual void setAll (string playerUniqueID, bool isPlayerUnique, bool isSpecial){
		((PlayerDetailNameReplace)transform.Find("playerNamePanel").gameObject.GetComponent(typeof(PlayerDetailNameReplace))).setAll(playerUniqueID, isPlayerUnique);
		((PlayerDetailCardReplace)transform.Find("playerListCard").gameObject.GetComponent(typeof(PlayerDetailCardReplace))).setAll(playerUniqueID, isPlayerUnique);
		((PlayerDetailInfoPanelReplace)transform.Find("infomationPanel").gameObject.GetComponent(typeof(PlayerDetailInfoPanelReplace))).setAll(playerUniqueID, isPlayerUnique);
		((PlayerDetailSkillReplace)transform.Find("skillSelectPanel").gameObject.GetComponent(typeof(PlayerDetailSkillReplace))).setAll(playerUniqueID, isPlayerUnique,isSpecial);
		StartCoroutine(((PlayerDetailHexControl)transform.Find("hexGraphPanel").gameObject.GetComponent(typeof(PlayerDetailHexControl))).setAll(playerUniqueID, isPlayerUnique));
		
		((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).fitAreaReplace(playerUniqueID,transform.Find("playerDetailAreaPanel").gameObject);
		
	}
	public virtual void Main (){
	}
}
