/*
 * Overrides two steps of the scout result scene: filling a player's detail panel and showing the
 * reward popup. OpenGetItemPopup loads the popup prefab through the loadControlScript on
 * "gameController" and replaces any popup of the same name under "otherPopUpPanel". It fills the
 * popup from _playerList.present with getItemPopUpReplace and opens it through the UIControlBase
 * singleton's transition. The popup's OK button starts ClosePopupAndDestroy, which runs the
 * closing transition and destroys the popup only once it has gone inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObdaFen;

[System.Serializable]
public class MultipleScoutResultSceneJS : MultipleScoutResultScene {
    
    protected override void UpdatePlayerInfoUI(GameObject go, string playerUniqueID, bool isPlayerUnique, bool isSpecial)
    {
        // The detail control sits at a fixed path under go; if it is missing, an error is logged
        // and the panel is left as it was.
        var detailNewPanel = go.FindAndGetComponent<PlayerDetailControl>("infoPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab");
        if(detailNewPanel == null){ Debug.LogError ("対象のオブジェクトに対象のコンポーネントが見つからない"); return;};
        detailNewPanel.setAll(playerUniqueID, isPlayerUnique, isSpecial);

    }


	public override void OpenGetItemPopup(){
		GameObject gameController = GameObject.Find("gameController");
		Transform original = ((loadControlScript)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("bingoGetItemPopUp");
		
		// Only one "getItemPopUp" is kept under otherPopUpPanel: an earlier one is destroyed
		// before the new instance takes that name.
		if(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/getItemPopUp")){
			GameObject.Destroy(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/getItemPopUp").gameObject);
		} 
		
		Transform ctr = ((Transform)GameObject.Instantiate (original));
		ctr.gameObject.name = "getItemPopUp";
		// Position and scale are set after parenting, so they apply relative to otherPopUpPanel.
		ctr.parent = ((Transform)((Transform)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel")).transform);
		ctr.localPosition = new Vector3 (0, 136, -390);
		ctr.localScale = new Vector3 (1, 1, 1);
		GameObject btn = ctr.gameObject.FindObject("OKButton");
		OnClickDelegate oclBtn = btn.AddComponent<OnClickDelegate>();
		oclBtn.isCallbackOnce = true;
		// The lambda captures ctr, so the button always closes this instance and not a later popup
		// with the same name.
		oclBtn.onClickEvent = (go) => StartCoroutine(ClosePopupAndDestroy(ctr.gameObject));

		// present must be a dictionary holding "item_type", "item_id" and "comment"; a missing key
		// makes the Dictionary indexer throw.
		getItemPopUpReplace (((Transform)ctr.transform.Find("bingoEventItem")).gameObject,(Dictionary<string,object>)_playerList.present);

		// The popup goes in the second transition argument here, and in the third when
		// ClosePopupAndDestroy closes it.
		StartCoroutine( SingletonMonoBehaviour<UIControlBase>.instance.startTransition (new GameObject[0] , ctr.gameObject,null ,false,  false,  true , false ));

	}
	
	private IEnumerator ClosePopupAndDestroy(GameObject go)
	{
		bool enableFlagTmp = true;
		
		yield return StartCoroutine (SingletonMonoBehaviour<UIControlBase>.instance.startTransition (new GameObject[0] ,null,  go , false,  false,  true , false ));
		// Polls once per frame until the popup is inactive, so Destroy runs only after the
		// transition has hidden it; while it stays active, the coroutine keeps waiting.
		while (go.activeSelf == enableFlagTmp      ) {
			yield return null;
		}
		GameObject.Destroy (go);
	}

	/// <summary>
	/// Picks one of three layouts from the string values. Type "2" uses descPanel1 and sets a
	/// character id. Other types use descPanel2: item2 for ids "11" to "14", for types "4" and "5",
	/// and for type "1" with id "1"; item1 for all the rest. For example, type "3" with id "12"
	/// shows item2, while type "1" with id "2" shows item1.
	/// </summary>
	private void getItemPopUpReplace(GameObject target , Dictionary<string,object> itemObj){
		GameObject gameController = GameObject.Find("gameController");
		Transform itemTarget = null;
		int itemType = 0;
		if(itemObj["item_type"].ToString() != "2" ){
			((Transform)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(false);
			((Transform)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(true);
			
			if(itemObj["item_id"].ToString() == "11" || itemObj["item_id"].ToString() == "12" || itemObj["item_id"].ToString() == "13" ||itemObj["item_id"].ToString() == "14" || itemObj["item_type"].ToString() == "4"|| itemObj["item_type"].ToString() == "5" || (itemObj["item_type"].ToString() == "1" && itemObj["item_id"].ToString() == "1")){
				((Transform)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(true);
				((Transform)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(false);
				itemTarget = ((Transform)target.transform.Find("animPanel/descPanel2/item2")).transform;
				itemType = 1;
			}else{
				((Transform)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(false);
				((Transform)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(true);
				itemTarget = ((Transform)target.transform.Find("animPanel/descPanel2/item1")).transform;
				itemType = 0;
			}
		}else{
			((Transform)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(true);
			((Transform)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(false);
			itemTarget = ((Transform)target.transform.Find("animPanel/descPanel1")).transform;
			itemType = 2;
		}
		// Non-character items take their sprite name from widgetControlScript.getItemSpriteName
		// with the parsed type and id, and MakePixelPerfect resizes the sprite to that image.
		if(itemObj["item_type"].ToString() == "2"){
			((spriteReplaceScript)((Transform)itemTarget.transform.Find("characterPanel")).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_id"].ToString());
		}else{
			((UISprite)((Transform)itemTarget.transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(  UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_id"].ToString()) );
			((UISprite)((Transform)itemTarget.transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect ();
		}
		((UILabel)((Transform)itemTarget.transform.Find("bingo")).gameObject.GetComponent(typeof(UILabel))).text = itemObj["comment"].ToString();
	}
}
