/*
 * Builds the list of entries in the other-menu top window from server flags in
 * dataControlScript.maintenance_detail, PlayerPrefs and debug state, then lays out the grid and
 * sizes its clipping. Some entries already sit under otherTopWindowGrid and are only switched on
 * or off. Others are instantiated from prefabs the first time and found by name afterwards, so
 * repeated calls don't duplicate them. A running gridCount is handed to panelClippingAdjust only
 * after UIGrid.Reposition has placed the final set of children.
 */
using UnityEngine;

public partial class windowGeneratorScript : MonoBehaviour {

	public void makeOtherTopWindowOld() {
		// Shared prefab for most of the created entries; the friend-invite-link and supporter
		// entries load their own prefabs instead.
		Transform  windowButtonBase = this.gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherTopButtonPrefab");

		// Base count of entries, before any optional ones; each optional entry shown adds one.
		// Example: with specialFlag 1, an empty maintenance_detail, the ttrEnd key stored and
		// debugMode off, the invite-form, pokeliga_mission, bingo and rookie bingo entries are
		// counted, giving 8 + 4 = 12.
		int gridCount = 8;

		Transform otherFRButton;
		transitionButtonScript otherFRButtonTBS;
		Transform otherMarketButton;
		Transform otherPokeliga;
		transitionButtonScript otherPokeligaTBS;
		Transform otherTrainer;
		Transform otherRookieBingo;
		Transform otherSecretBP;

		//前回のタブから移動してきた時に変にならないように値をリセットする
		int offsetY = -120;
		// Vector3 and Vector4 are structs, so the position and clip range are copied, edited and
		// assigned back; assigning a component of the property result directly would not compile.
		Vector3 tempPos = otherTopWindowPanel.localPosition;
		tempPos.y = offsetY;
		otherTopWindowPanel.localPosition = tempPos;

		// The clip centre is zeroed together with the panel offset so the visible region and the
		// content start out aligned again.
		int clipY = 0 ;
		Vector4 tempClip = otherTopWindowPanel.gameObject.GetComponent<UIPanel>().clipRange;
		tempClip.y = clipY;
		otherTopWindowPanel.gameObject.GetComponent<UIPanel>().clipRange = tempClip;

		// Two flag conventions appear below: keys tested with ContainsKey and != "1" show their
		// entry only when the key is present, while keys tested with !ContainsKey or == "0" also
		// show their entry when the key is missing.
		if(dataControlScript.specialFlag == 1){
			if(!dataControlScript.maintenance_detail.ContainsKey("friend_invite_form") || dataControlScript.maintenance_detail["friend_invite_form"].ToString() == "0"){
				//リターンオペレーション
				if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab3") == null){
					// Looked up by name, so it is created at most once; when the condition is
					// later false, this entry is neither hidden nor removed here.
					otherFRButton = (Transform)Instantiate(windowButtonBase);
					otherFRButton.name = "otherTopButtonPrefab3";
					// Setting parent keeps the world transform, so local position and scale are
					// reset right after it to put the new child at the grid origin with unit scale
					// before Reposition arranges it.
					otherFRButton.transform.parent = otherTopWindowGrid.transform;
					otherFRButtonTBS = otherFRButton.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionButtonScript>();
					otherFRButtonTBS.GetComponent<windowAnimScript>().animDelay = 0.12f;
					otherFRButton.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onOtherInviteButton";
					otherFRButton.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("938");
					otherFRButton.transform.localPosition = new Vector3(0,0,0);
					otherFRButton.transform.localScale = new Vector3(1,1,1);
				}
				// Counted whenever the condition holds, whether the button was just created or
				// already existed.
				gridCount++;
			}
		}

		// Entries 8, 8b, 6, 3b, 2b and 2e must already exist under the grid; they are only
		// toggled, never created here.
		if(dataControlScript.specialFlag == 1 && dataControlScript.maintenance_detail.ContainsKey("dmorning_code") && dataControlScript.maintenance_detail["dmorning_code"].ToString() != "1"){

			//デイリーマージャーニー
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab8").gameObject.SetActive(true);
			gridCount++;
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab8").gameObject.SetActive(false);
		}


		if(dataControlScript.specialFlag == 1 && dataControlScript.maintenance_detail.ContainsKey("campaign_code") && dataControlScript.maintenance_detail["campaign_code"].ToString() != "1"){
			//キャンペーン
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab8b").gameObject.SetActive(true);
			gridCount++;
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab8b").gameObject.SetActive(false);
		}

		// The inherit, tweet and achievement entries depend only on their key, not on specialFlag.
		if(dataControlScript.maintenance_detail.ContainsKey("inherit_code") && dataControlScript.maintenance_detail["inherit_code"].ToString() != "1"){
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab6").gameObject.SetActive(true);
			gridCount++;
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab6").gameObject.SetActive(false);
		}

		if(dataControlScript.maintenance_detail.ContainsKey("tweetEvent") && dataControlScript.maintenance_detail["tweetEvent"].ToString() != "1"){
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab3b").gameObject.SetActive(true);
			gridCount++;
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab3b").gameObject.SetActive(false);
		}

		if(dataControlScript.maintenance_detail.ContainsKey("achievement") && dataControlScript.maintenance_detail["achievement"].ToString() != "1"){
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab2b").gameObject.SetActive(true);
			gridCount++;
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab2b").gameObject.SetActive(false);
		}


		// The four created entries from here (2f, 2c2, 2d1, 2d2) are deactivated in their else
		// branch if they exist, so a flag that turns off hides them on the next call.
		if(dataControlScript.specialFlag.ToString() == "1" && dataControlScript.maintenance_detail.ContainsKey("friend_invite_event") && dataControlScript.maintenance_detail["friend_invite_event"].ToString() != "1"){
			//フレンドインバイトリンク
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2f") == null){
				// A dedicated prefab instead of windowButtonBase; it must still contain
				// otherTopEventButton and its Label child for the lookups below.
				var friendInviteButtonPref = (Transform)this.gameObject.GetComponent<loadControlScript>().LoadTPrefab("friendInviteLinkButton");

				otherSecretBP = (Transform)Instantiate(friendInviteButtonPref);
				otherSecretBP.name = "otherTopButtonPrefab2f";
				otherSecretBP.transform.parent = otherTopWindowGrid.transform;
				otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = 0.08f;
				// UIButtonMessage sends a message with this method name when the button is
				// clicked, so the string must match the receiving method name exactly as spelled.
				otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onOhterFriendInviteLinkButton";
				otherSecretBP.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1593");
				otherSecretBP.transform.localPosition = new Vector3(0,0,0);
				otherSecretBP.transform.localScale = new Vector3(1,1,1);
			}
			gridCount++;
		}else{
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2f") != null){
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2f").gameObject.SetActive(false);
			}
		}


		if(dataControlScript.specialFlag.ToString() == "1" && dataControlScript.maintenance_detail.ContainsKey("supporter_event") && dataControlScript.maintenance_detail["supporter_event"].ToString() != "1"){
			//サポーター
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2c2") == null){
				var supporterPref = (Transform)this.gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherSupporterEventButton");

				otherSecretBP = (Transform)Instantiate(supporterPref);
				otherSecretBP.name = "otherTopButtonPrefab2c2";
				otherSecretBP.transform.parent = otherTopWindowGrid.transform;
				otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = 0.07f;
				otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onSupporterEventButton";
				otherSecretBP.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1445");
				otherSecretBP.transform.localPosition = new Vector3(0,0,0);
				otherSecretBP.transform.localScale = new Vector3(1,1,1);
			}
			gridCount++;
		}else{
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2c2") != null){
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2c2").gameObject.SetActive(false);
			}
		}

		// Unlike the invite-link and supporter entries above, stamp rally does not require
		// specialFlag.
		if(dataControlScript.maintenance_detail.ContainsKey("stamp_rally_event") && dataControlScript.maintenance_detail["stamp_rally_event"].ToString() != "1"){
			//スタンプラリー
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d1") == null){
				otherSecretBP = (Transform)Instantiate(windowButtonBase);
				otherSecretBP.name = "otherTopButtonPrefab2d1";
				otherSecretBP.transform.parent = otherTopWindowGrid.transform;
				transitionButtonScript stampRallyTBS = otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionButtonScript>();
				stampRallyTBS.GetComponent<windowAnimScript>().animDelay = 0.08f;
				otherSecretBP.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onStampRallyButton";
				otherSecretBP.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1283");
				otherSecretBP.transform.localPosition = new Vector3(0,0,0);
				otherSecretBP.transform.localScale = new Vector3(1,1,1);
			}
			gridCount++;
		}else{
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d1") != null){
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d1").gameObject.SetActive(false);
			}
		}

		// Shown when pokeliga_mission is absent or "0"; any other value, including "1", hides an
		// existing entry.
		if(!dataControlScript.maintenance_detail.ContainsKey("pokeliga_mission") || dataControlScript.maintenance_detail["pokeliga_mission"].ToString() == "0"){
			//ポケリガ
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d2") == null){
				otherPokeliga = (Transform)Instantiate(windowButtonBase);
				otherPokeliga.name = "otherTopButtonPrefab2d2";
				otherPokeliga.transform.parent = otherTopWindowGrid.transform;
				otherPokeligaTBS = otherPokeliga.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionButtonScript>();
				var tempTI = otherPokeliga.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionInfos>();
				// openUI is replaced with a fresh two-element array of panel paths, so whatever
				// the base prefab held is discarded for this instance.
				tempTI.openUI = new string[2];
				tempTI.openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeligaCampaignEventPanel";
				tempTI.openUI[1] = "mainPanel/menuBottomPanel";
				otherPokeligaTBS.GetComponent<windowAnimScript>().animDelay = 0.08f;
				otherPokeliga.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onPokeLeaguerCampaignBanner";
				otherPokeliga.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1293");
				otherPokeliga.transform.localPosition = new Vector3(0,0,0);
				otherPokeliga.transform.localScale = new Vector3(1,1,1);
			}
			gridCount++;
		}else{
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d2") != null){
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2d2").gameObject.SetActive(false);
			}
		}

		// The bingo entries also require the ttrEnd key in PlayerPrefs; without it they are
		// neither created nor counted, and there is no else branch that hides an earlier copy.
		if(!dataControlScript.maintenance_detail.ContainsKey("bingo_event") || dataControlScript.maintenance_detail["bingo_event"].ToString() == "0"){
			if(PlayerPrefs.HasKey("ttrEnd")){
				if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab2a") == null){
					otherTrainer = (Transform)Instantiate(windowButtonBase);
					otherTrainer.name = "otherTopButtonPrefab2a";
					otherTrainer.transform.parent = otherTopWindowGrid.transform;

					//かんたんビンゴ
					var binEvtIP = otherTrainer.transform.Find("otherTopEventButton").gameObject;
					binEvtIP.GetComponent<transitionInfos>().openUI = new string[2];
					binEvtIP.GetComponent<transitionInfos>().openUI[0] = "mainPanel/otherPanel/bingoEventPanel";
					binEvtIP.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
					binEvtIP.GetComponent<transitionInfos>().useWaitForResponse = true;
					binEvtIP.GetComponent<transitionInfos>().closeStatusWindow = true;//拘束があるのでステータスを自分で閉じる。

					otherTrainer.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = 0.08f;
					otherTrainer.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onBingoEventButton";
					// The label text is set directly rather than through
					// languageControlScript.getWord, unlike the entries above.
					otherTrainer.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = "ビンゴDEターゲット";
					otherTrainer.transform.localPosition = new Vector3(0,0,0);
					otherTrainer.transform.localScale = new Vector3(1,1,1);
				}
				gridCount++;
			}
		}

		// Opens the same bingoEventPanel path as the bingo entry above; the two differ in click
		// handler name and animation delay.
		if(!dataControlScript.maintenance_detail.ContainsKey("rookie_bingo_event") || dataControlScript.maintenance_detail["rookie_bingo_event"].ToString() == "0"){
			if(PlayerPrefs.HasKey("ttrEnd")){
				if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab0b") == null){
					//ルーキービンゴ
					otherRookieBingo = (Transform)Instantiate(windowButtonBase);
					otherRookieBingo.name = "otherTopButtonPrefab0b";
					otherRookieBingo.transform.parent = otherTopWindowGrid.transform;
					var otherRidInfos = otherRookieBingo.transform.Find("otherTopEventButton").gameObject;
					otherRidInfos.GetComponent<transitionInfos>().openUI = new string[2];
					otherRidInfos.GetComponent<transitionInfos>().openUI[0] = "mainPanel/otherPanel/bingoEventPanel";
					otherRidInfos.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
					otherRidInfos.GetComponent<transitionInfos>().useWaitForResponse = true;
					otherRidInfos.GetComponent<transitionInfos>().closeStatusWindow = true;//拘束があるのでステータスを自分で閉じる。

					otherRookieBingo.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = 0.02f;
					otherRookieBingo.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onRookieBingoEventButton";
					otherRookieBingo.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = "ルーキービンゴ";
					otherRookieBingo.transform.localPosition = new Vector3(0,0,0);
					otherRookieBingo.transform.localScale = new Vector3(1,1,1);
				}
				gridCount++;
			}
		}

		if(dataControlScript.maintenance_detail.ContainsKey("column") && dataControlScript.maintenance_detail["column"].ToString() != "1"){
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab2e").gameObject.SetActive(true);
			gridCount++;
			// The attention marker inside the column entry follows isColumnAttention only while
			// the entry is shown; when the entry is hidden, the marker keeps its last state.
			if(dataControlScript.isColumnAttention){
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2e/otherTopEventButton/otherInfoPrefab").gameObject.SetActive(true);
			}else{
				otherTopWindowGrid.transform.Find("otherTopButtonPrefab2e/otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
			}
		}else{
			otherTopWindowGrid.transform.Find("otherTopButtonPrefab2e").gameObject.SetActive(false);
		}

		// Created and counted only in debug mode; leaving debug mode does not remove an existing
		// one here.
		if(dataControlScript.debugMode){
			//デバッグボタン
			if(otherTopWindowGrid.transform.Find("otherTopButtonPrefab900") == null){
				otherMarketButton = (Transform)Instantiate(windowButtonBase);
				otherMarketButton.name = "otherTopButtonPrefab900";
				otherMarketButton.transform.parent = otherTopWindowGrid.transform;
				transitionButtonScript otherMarketButtonTBS = otherMarketButton.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionButtonScript>();
				otherMarketButtonTBS.GetComponent<windowAnimScript>().animDelay = 0.28f;
				otherMarketButton.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onOtherDebugButton";
				otherMarketButton.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("936");
				otherMarketButton.transform.localPosition = new Vector3(0,0,0);
				otherMarketButton.transform.localScale = new Vector3(1,1,1);
			}
			gridCount++;
		}

		// Reposition runs only after every child has been added or toggled, so the layout reflects
		// the final set; panelClippingAdjust then receives the total count.
		otherTopWindowGrid.GetComponent<UIGrid>().Reposition();
		panelClippingAdjust(otherTopWindowPanel, otherTopWindowGrid, gridCount);
	}
}
