/*
 * Fills the formation info popups (the edit-screen pair and a shop variant) from formation
 * dictionaries, and draws combo lines between player cards on the edit screen. A button's hidden
 * formUniqueID label supplies an id that is looked up in dataControlScript.form or
 * dataControlScript.shop_form. Each popup coroutine waits for the button's transition, then writes
 * the labels and key-position stars, and changeKeyPosColor colors dots and stars by their
 * coordinates. For combos, playerActiveCombo creates a comboLineGroupParent and, for each of the
 * touched player's combo ids found in deckCombo, listSeparateCreate splits the chain at that
 * player into directed runs. createActiveComboLine and createComboLine turn each run into named
 * line segments, reusing a segment that already exists. createComboInfoList rebuilds the grid in
 * the combo list popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class editControlScript : EditControlBase {

		/// <summary>
		/// Draws a shop formation on the formation image: places dot1..dot11, colors each one by
		/// its position, then turns the key-position dots into stars. The pos_x_players and
		/// pos_y_players lists must each hold at least 11 entries, or indexing in the loop throws.
		/// </summary>
		public virtual void formationDotReplaceForShop(GameObject formation,Dictionary<string,object> form){
				GameObject formationParentPanel = formation.transform.Find("formationDotPanel").gameObject;//フォーメンPOPUPのイメージパネルオブジェクト取得

				// Split(","[0]) splits on the ',' character, so "50,20,80" becomes three strings
				// that are parsed as numbers further down.
				string[] pos_x_players = form["pos_x_players"].ToString().Split(","[0]);
				string[] pos_y_players = form["pos_y_players"].ToString().Split(","[0]);
				string[] key_position_players = form["key_position_players"].ToString().Split(","[0]);
				UILabel formationUniqueIDLabel = (UILabel)formation.transform.Find("formUniqueID").gameObject.GetComponent(typeof(UILabel));
				// The direct (string) cast needs form_id to be stored as a string; any other boxed
				// type throws InvalidCastException.
				formationUniqueIDLabel.text = (string)form["form_id"];//フォームid

				// Every dot goes back to the plain formation_dot sprite first, so a star left by a
				// previously shown formation does not carry over to this one.
				for(int i = 0;i < 11;i ++){
						//フォーメーションのドットをすべて初期化するのループ
						((UISprite)formationParentPanel.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent(typeof(UISprite))).spriteName = "formation_dot";//dotスプライトの初期化
						((UISprite)formationParentPanel.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();//dotスプライトの初期化

						// Maps the data value so that 50 is the panel center, scaled by 1.2: x=50
						// gives 0, x=0 gives -60, x=100 gives 60.
						float x = (System.Single.Parse (pos_x_players[i]) - 50) * 1.2f;
						Vector3 tempPos = formationParentPanel.transform.Find("dot" + (i + 1)).localPosition;
						tempPos.x = x;
						formationParentPanel.transform.Find("dot" + (i + 1)).localPosition = tempPos;
						
						// The negative factor flips the axis, so smaller y values sit higher on
						// the image: y=20 gives (20-50)*-1.8 = 54, and y=80 gives -54.
						float y = (System.Single.Parse (pos_y_players[i]) - 50) * -1.8f;
						tempPos = formationParentPanel.transform.Find("dot" + (i + 1)).localPosition;
						tempPos.y = y;
						formationParentPanel.transform.Find("dot" + (i + 1)).localPosition = tempPos;
						
						UISprite dotSprite = (UISprite)formationParentPanel.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent (typeof(UISprite));//ドットスプライト取得（色処理の都合上）
						// Unlike the Single.Parse calls above, int.Parse throws on values with a
						// decimal part, so the coordinates must be whole numbers for this call to
						// succeed.
						changeKeyPosColor(dotSprite,int.Parse(pos_x_players[i]),int.Parse(pos_y_players[i]));//位置によって色を変える
				}

				// key_position_players holds 1-based dot numbers such as "9", which become "dot9".
				// The star keeps the color set in the loop above, because only the sprite name
				// changes.
				foreach(string kp in key_position_players){
						((UISprite)formationParentPanel.transform.Find("dot" + int.Parse(kp) + "/dot").gameObject.GetComponent(typeof(UISprite))).spriteName = "star20px";//dotスプライトをキーポジションスプライトに変更
						((UISprite)formationParentPanel.transform.Find("dot" + int.Parse(kp) + "/dot").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();//dotスプライトをキーポジションスプライトに変更
				}
		}
	
		/// <summary>
		/// Picks a color from the vertical band of formPosY: 0-19, 20-39, 40-64 and 65-79, with any
		/// other value, negatives included, falling to dark gray. Only the 65-79 band also looks at
		/// x. For example, (50,70) gets the darker blue and (20,70) the lighter blue.
		/// </summary>
		public virtual void changeKeyPosColor (UISprite dotSprite,int formPosX,int formPosY){
				//色指定
				if(0 <= formPosY && formPosY < 20){
						dotSprite.color = new Color(0.87f,0.25f,0.27f,1.0f);
				}else if(20 <= formPosY && formPosY < 40){
						dotSprite.color = new Color(0.94f,0.59f,0,1.0f);
				}else if(40 <= formPosY && formPosY < 65){
						dotSprite.color = new Color(0.94f,0.74f,0,1.0f);
				}else if(65 <= formPosY && formPosY < 80){
						if(30 <= formPosX && formPosX <=70)
								dotSprite.color = new Color(0,0.21f,0.54f,1.0f);
						else
								dotSprite.color = new Color(0,0.34f,0.87f,1.0f);
				}else{
						dotSprite.color = new Color(0.15f,0.15f,0.15f,1.0f);
				}
		}

		/// <summary>
		/// Sets the button's openPopUp to the formation popup before formationPopUpReplace awaits
		/// doTransition on the same component.
		/// </summary>
		public virtual void onFormationPopUpButton(GameObject button){
				GameObject formPopUp = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = formPopUp;
				string id = ((UILabel)button.transform.Find("formUniqueID").gameObject.GetComponent(typeof(UILabel))).text;
				StartCoroutine(formationPopUpReplace(button,id));//フォーメーション表示
		}
	
		public virtual void onFormationPopUpButtonForShop(GameObject button){
				GameObject formPopUp = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfoForShop").gameObject;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = formPopUp;
				string id = ((UILabel)button.transform.Find("formUniqueID").gameObject.GetComponent(typeof(UILabel))).text;
				// Shop entries are flat dictionaries keyed by id. Edit-screen entries in
				// dataControlScript.form keep their fields under an inner "form" key.
				Dictionary<string,object> form = (Dictionary<string,object>)dataControlScript.shop_form[id];//データベースからデータを取得
				StartCoroutine(formationPopUpReplaceForShop(button,form));//フォーメーション表示
		}

		/// <summary>
		/// Every data lookup and split runs before the transition, so a missing id or key throws
		/// before the popup starts to open.
		/// </summary>
		public virtual IEnumerator formationPopUpReplace(GameObject button,string id){
				//１ページ目フォメーション詳細画面のポップアップ（設定画面のフォーメーションごと）
				GameObject formPopUp = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject;

				//フォーメーション情報のオブジェクトを取得
				//フォーメーションの大枠Dicの取得
				Dictionary<string,object> formObj = (Dictionary<string,object>)dataControlScript.form[id];//データベースからデータを取得
				//フォーメーション情報Dicの取得
				Dictionary<string,object> form = (Dictionary<string,object>)formObj["form"];
				//フォームのオブジェクトから取得したidを使ってフォーメーション情報を取得し変数格納
				string[] formPosX = form["pos_x_players"].ToString().Split(","[0]);
				string[] formPosY = form["pos_y_players"].ToString().Split(","[0]);
				string[] key_position_descs = form["key_position_descs"].ToString().Split(","[0]);
				string[] key_position_players = form["key_position_players"].ToString().Split(","[0]);
				string[] posPkFkCk = form["key_position_players"].ToString().Split(","[0]);

				// The labels and image are filled only after the transition coroutine has
				// finished.
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

				widgetControl.setTextInChildren(id,formPopUp);
				// This call receives the id. The shop variant instead passes the whole dictionary
				// to formationDotReplaceForShop.
				formationDotReplace(formPopUp.transform.Find ("formationImagePrefab").gameObject, id);//画像の表示

				((UILabel)formPopUp.transform.Find("pos2Label").gameObject.GetComponent(typeof(UILabel))).text = "PK" + form["pos_penalty_kick"].ToString() + "   FK" + form["pos_free_kick"].ToString() + "   CK" + form["pos_corner_kick"].ToString();

				// Exactly three key positions are shown, so key_position_players and
				// key_position_descs each need at least three entries. Each star label shows the
				// player number, and its image is colored like that player's dot.
				for(int i = 0;i < 3;i ++){
						// kpp is 1-based, so kpp - 1 indexes the position arrays: "9" reads
						// formPosX[8] and formPosY[8].
						int kpp = int.Parse(key_position_players[i]);
						((UILabel)formPopUp.transform.Find("description" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_descs[i];
						((UILabel)formPopUp.transform.Find("star" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_players[i];
						changeKeyPosColor((UISprite)formPopUp.transform.Find("star" + (i+1) + "Image").gameObject.GetComponent(typeof(UISprite)),int.Parse(formPosX[kpp - 1]),int.Parse(formPosY[kpp - 1]));
				}

		}

		/// <summary>
		/// Does the same work as formationPopUpReplace, but targets the editPopUpFormationInfo2
		/// popup.
		/// </summary>
		public virtual IEnumerator formationPopUpReplace2(GameObject button,string id){
				//２ページ目フォメーション詳細画面のポップアップ（設定画面のフォーメーションごと）
				GameObject formPopUp = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject;

				//フォーメーション情報のオブジェクトを取得
				//フォーメーションの大枠Dicの取得
				Dictionary<string,object> formObj = (Dictionary<string,object>)dataControlScript.form[id];//データベースからデータを取得
				//フォーメーション情報Dicの取得
				Dictionary<string,object> form = (Dictionary<string,object>)formObj["form"];
				//フォームのオブジェクトから取得したidを使ってフォーメーション情報を取得し変数格納
				string[] formPosX = form["pos_x_players"].ToString().Split(","[0]);
				string[] formPosY = form["pos_y_players"].ToString().Split(","[0]);
				string[] key_position_descs = form["key_position_descs"].ToString().Split(","[0]);
				string[] key_position_players = form["key_position_players"].ToString().Split(","[0]);
				string[] posPkFkCk = form["key_position_players"].ToString().Split(","[0]);

				// Waits for the transition before writing to editPopUpFormationInfo2.
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

				widgetControl.setTextInChildren(id,formPopUp);
				formationDotReplace(formPopUp.transform.Find ("formationImagePrefab").gameObject, id);//画像の表示

				((UILabel)formPopUp.transform.Find("pos2Label").gameObject.GetComponent(typeof(UILabel))).text = "PK" + form["pos_penalty_kick"].ToString() + "   FK" + form["pos_free_kick"].ToString() + "   CK" + form["pos_corner_kick"].ToString();

				for(int i = 0;i < 3;i ++){
						int kpp = int.Parse(key_position_players[i]);
						((UILabel)formPopUp.transform.Find("description" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_descs[i];
						((UILabel)formPopUp.transform.Find("star" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_players[i];
						changeKeyPosColor((UISprite)formPopUp.transform.Find("star" + (i+1) + "Image").gameObject.GetComponent(typeof(UISprite)),int.Parse(formPosX[kpp - 1]),int.Parse(formPosY[kpp - 1]));
				}
		}
		
		/// <summary>
		/// The caller has already looked up the dictionary, so here form_id is read from it with
		/// ToString rather than passed in as a separate id.
		/// </summary>
		public virtual IEnumerator formationPopUpReplaceForShop(GameObject button,Dictionary<string,object>form){
				//ショップのフォメーション詳細画面のポップアップ（ショップのフォーメーションごと）
				GameObject formPopUp = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfoForShop").gameObject;
						
				//フォーメーション情報Dicの取得
				//フォームのオブジェクトから取得したidを使ってフォーメーション情報を取得し変数格納
				string[] formPosX = form["pos_x_players"].ToString().Split(","[0]);
				string[] formPosY = form["pos_y_players"].ToString().Split(","[0]);
				string[] key_position_descs = form["key_position_descs"].ToString().Split(","[0]);
				string[] key_position_players = form["key_position_players"].ToString().Split(","[0]);
				string[] posPkFkCk = form["key_position_players"].ToString().Split(","[0]);

				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

				widgetControl.setTextInChildren(form["form_id"].ToString(),formPopUp);

				// Uses formationDotReplaceForShop, because shop formations are not looked up
				// through dataControlScript.form.
				formationDotReplaceForShop(formPopUp.transform.Find ("formationImagePrefab").gameObject, form);//画像の表示

				((UILabel)formPopUp.transform.Find("pos2Label").gameObject.GetComponent(typeof(UILabel))).text = "PK" + form["pos_penalty_kick"].ToString() + "   FK" + form["pos_free_kick"].ToString() + "   CK" + form["pos_corner_kick"].ToString();
		
				// Same three-star fill as the edit popups. Each key-position number is 1-based
				// into the position lists.
				for(int i = 0;i < 3;i ++){
						int kpp = int.Parse(key_position_players[i]);
						((UILabel)formPopUp.transform.Find("description" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_descs[i];
						((UILabel)formPopUp.transform.Find("star" + (i + 1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = key_position_players[i];
						changeKeyPosColor((UISprite)formPopUp.transform.Find("star" + (i+1) + "Image").gameObject.GetComponent(typeof(UISprite)),int.Parse(formPosX[kpp - 1]),int.Parse(formPosY[kpp - 1]));
				}

		}

		/// <summary>
		/// Moves to the next of six sort types, wrapping around: 5 becomes 6 and then resets to 0.
		/// The caller must store the returned value, because the parameter is only a copy.
		/// </summary>
		public virtual int changePlayerListSortTypeReplace(GameObject textLabel,int sortTypeNum){

				sortTypeNum++;

				if(5 < sortTypeNum){
						sortTypeNum = 0;
				}
				playerListSortTypeReplace(textLabel,sortTypeNum);
				return sortTypeNum;
		}
		
		/// <summary>
		/// Writes a localized word for sort types 0 to 5. Any other value leaves the label text
		/// unchanged.
		/// </summary>
		public virtual void playerListSortTypeReplace(GameObject textLabel,int sortTypeNum){

				if(sortTypeNum == 0){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1276");
				}else if(sortTypeNum == 1){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1277");
				}else if(sortTypeNum == 2){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1278");
				}else if(sortTypeNum == 3){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1279");
				}else if(sortTypeNum == 4){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1280");
				}else if(sortTypeNum == 5){
						((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1227");
				}

		}

		//フォーメーションデータベースからidをもとに取得
		public virtual object getFormData(string formUniqueID){
				// The formation's fields sit under the inner "form" key, just as
				// formationPopUpReplace reads them.
				Dictionary<string,object> formObj = (Dictionary<string,object>)dataControlScript.form[formUniqueID];
				Dictionary<string,object> form = (Dictionary<string,object>)formObj["form"];
				// Returns the strategy value boxed as object, so the caller must cast it.
				return form["strategy"];//id渡し
		}
	
		/// <summary>
		/// When comboMainte is 1, touching a player draws nothing. Otherwise, combo lines are built
		/// for each of the player's combo ids that is active in deckCombo.
		/// </summary>
		public virtual void playerActiveCombo(GameObject obj){
				if(comboMainte == 1){
						//何もしない
				}else{
						string playerId = ((labelReplaceScript)obj.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
						Dictionary<string,object> playerObj = (Dictionary<string,object>)DataControlBase.player[playerId];//選手データベースを取得
						Dictionary<string,object> m_player = (Dictionary<string,object>)playerObj["m_player"];
						// combo_ids is a comma-separated list. A null or empty value means the
						// player has no combos, so no group parent is created.
						if(m_player["combo_ids"] != null && m_player["combo_ids"].ToString() != string.Empty){//コンボIdが入っているか確認
								string[] comboId = m_player["combo_ids"].ToString().Split(","[0]);
								Transform playersPanel = editSetting.Find("editSettingCenterPanel/playersPanel").transform;//選手を置いているオブジェクトの取得
								// A new group parent is created for each call. The fixed name
								// "comboLineGroupParent" is what the later path lookups in this
								// file and in createActiveComboLine search for.
								Transform parentObj = (Transform)Instantiate(comboLineGroupParentPrefab);
								parentObj.name = "comboLineGroupParent";
								parentObj.transform.parent = playersPanel.transform;
								parentObj.localScale = new Vector3(1,1,1);
								parentObj.localPosition = new Vector3(0,0,0);
								foreach(string id in comboId){
										// deckCombo maps a combo id to a chain of 0-based slot
										// indices. Combo ids that are missing from it are skipped.
										if(deckCombo.ContainsKey(id)){//塊にIdがあれば
												List<int> numList= (List<int>)deckCombo[id];
												listSeparateCreate(obj,numList,id);
										}
								}
								((comboLineControlScript)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent(typeof(comboLineControlScript))).allPushAnim();//コンボライン生成アニメーション実行
						}
				}
		}
	
		/// <summary>
		/// Splits a combo chain at the touched player, so that lines always run outward from that
		/// player. The number in the card name is 1-based and the list is 0-based. For example,
		/// list [2,5,7] touched on editSettingCharacterPrefab6 searches for 5 and finds it at index
		/// 1, which gives asc [5,7] and desc [5,2].
		/// </summary>
		public virtual void listSeparateCreate(GameObject currentObj,List<int> list,string comboId){
				string current = currentObj.name.Replace("editSettingCharacterPrefab",string.Empty);//選手名
				int currentInt = System.Int32.Parse (current);//選手番号intに型変換ばらばらに分ける処理に必要
				List<List<int>> newList = new List<List<int>>();//分けて入れるListKについてはここ参考http://www.atmarkit.co.jp/fdotnet/dotnettips/847existlistdel/existlistdel.html
				int indexOfCurrent = 0;
				// Holds the direction of each run, matched by index with newList: 1 for the
				// forward run, -1 for the reversed one.
				int[] vec = new int[2]{1,1};
				
				// If the player is not in the list, indexOfCurrent stays 0 and the chain is drawn
				// in its stored order.
				for(int i = 0;i < list.Count;i ++){
						if(list[i] == currentInt - 1){
								indexOfCurrent = i;//かぶっている値のIndexを探す
								break;
						}
				}
		
				// First element: the list is used as it is, giving one run.
				if(indexOfCurrent == 0){//リストの中で先頭の値ならそのまま入れる
						newList.Add(list);
						vec[0] = 1;
				}else if(indexOfCurrent == list.Count - 1){//リストの中で最後尾の値なら逆順にして入れる
						List<int> tempList = new List<int>();
						for(int i = list.Count - 1;i >= 0;i--){
								tempList.Add(list[i]);
						}
						newList.Add(tempList);
						vec[0] = -1;
				}else{
						List<int> asc = new List<int>();
						List<int> desc = new List<int>();
						for(int i = indexOfCurrent;i < list.Count;i ++){
								asc.Add(list[i]);
						}
						for(int i = indexOfCurrent;i >= 0;i --){
								desc.Add(list[i]);
						}
						newList.Add (asc);
						vec [0] = 1;
						newList.Add (desc);
						vec [1] = -1;
				}
		
				// newList holds one or two runs, so vec[i] is always the direction of newList[i].
				for(int i = 0; i < newList.Count;i ++){
						createActiveComboLine(newList[i],comboId,vec[i]);
				}
				newList.Clear();//念のため上書きしないように初期化
		}
	
		/// <summary>
		/// Links each neighboring pair in the run. A run of n slots gives n - 1 segments, and a
		/// one-slot run gives none but still adds an empty list to comboLineList.
		/// </summary>
		public virtual void createActiveComboLine(List<int> list,string comboId,int vec){
				Transform parentObj = editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").transform;
				List<Transform> linesList = new List<Transform>();
				
				// Slot indices are 0-based and card names are 1-based: the run [5,7] links
				// editSettingCharacterPrefab6 to editSettingCharacterPrefab8.
				for(int i = 0;i < list.Count - 1;i ++){
						Transform current = editSetting.Find("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (list[i] + 1).ToString()).transform;
						Transform target = editSetting.Find("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (list[i + 1] + 1).ToString()).transform;
						createComboLine(current,target,parentObj,linesList,comboId,vec,i);
				}
				((comboLineControlScript)parentObj.gameObject.GetComponent(typeof(comboLineControlScript))).comboLineList.Add(linesList);//アニメーション命令に必要
		}
	
		/// <summary>
		/// The segment name depends on the order of the endpoints, so 6to8 and 8to6 count as
		/// different lines. A segment with the same name is reused rather than drawn twice.
		/// </summary>
		public virtual void createComboLine(Transform current,Transform target,Transform parent,List<Transform> list,string comboId,int vec,int index){
				string name = getLineNameString(current.name,target.name);

				// A new line is only created when no child of the group has this name yet.
				if(!parent.transform.Find(name)){
						//コンボラインprefab呼び出し
						Transform line = (Transform)Instantiate(comboLinePrefab);
						line.name = name;
						line.transform.parent = parent.transform;
						// The line is placed at z 10 inside the group parent.
						line.transform.localPosition = new Vector3(0,0,10);
						line.transform.localScale = new Vector3(1,1,1);
						//アニメーション情報
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).endRing = false;
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).animEnd = false;
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).called = false;
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).speed = 20;
						//名前つける
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).tage = target.transform;
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).stat = current.transform;
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).setComboIds(comboId);
						((editComboLineScript)line.gameObject.GetComponent(typeof(editComboLineScript))).vec = vec;
						// The segment joins this run's list (used for animation) and lineObjects
						// (used for removing lines one by one).
						list.Add(line.transform);
						((comboLineControlScript)parent.gameObject.GetComponent(typeof(comboLineControlScript))).lineObjects.Add(line.transform);//コンボラインを１つずつ消すのに必要
				}else{//既に同じラインがあるならコンボ情報（Id）を入れて終わる
						((editComboLineScript)parent.transform.Find(name).gameObject.GetComponent(typeof(editComboLineScript))).setComboIds(comboId);
						// A reused segment also gets the new combo id and still joins this run's
						// animation list, so shared segments animate with every combo that passes
						// through them.
						list.Add(parent.transform.Find(name).transform);
				}
				((comboLineControlScript)parent.gameObject.GetComponent(typeof(comboLineControlScript))).setComboIds(comboId);
		}

		/// <summary>
		/// Builds the segment name from the card numbers: editSettingCharacterPrefab6 and
		/// editSettingCharacterPrefab8 give "comboLine6to8".
		/// </summary>
		public virtual string getLineNameString(string currentName,string targetName){
				string cname = currentName.Replace("editSettingCharacterPrefab",string.Empty);//番号だけ取得
				string tname = targetName.Replace("editSettingCharacterPrefab",string.Empty);
				return "comboLine" + cname + "to" + tname;//2.comboline1to2
		}

		/// <summary>
		/// Hides the list camera while the popup transition runs, starts rebuilding the list, moves
		/// the camera to y 16, and shows the camera again 0.34 seconds later.
		/// </summary>
		public virtual IEnumerator onComboCountPanel(GameObject button){
				Transform popUp = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
				popUp.transform.Find("infoListPanel/Camera").gameObject.SetActive(false);
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());//ポップアップ画面の遷移
				// Not awaited, so the camera is repositioned while the grid is still being
				// rebuilt.
				StartCoroutine(createComboInfoList());
				float position;
				Vector3 tmpPos;
				position = 16.0f;
				tmpPos = popUp.transform.Find("infoListPanel/Camera").transform.localPosition;
				tmpPos.y = position;
				popUp.transform.Find("infoListPanel/Camera").transform.localPosition = tmpPos;
				yield return new WaitForSeconds(0.34f);
				popUp.transform.Find("infoListPanel/Camera").gameObject.SetActive(true);
		}
	
		/// <summary>
		/// Moves the list camera 650 units left of its current x, then runs the transition back to
		/// the previous popup.
		/// </summary>
		public virtual IEnumerator onComboInfoBackButton(GameObject button){
				//一つ前のポップアップへ移行する処理
				Transform popUp = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
				//offsetが分かりづらいので長めに
				float posX = popUp.transform.Find("infoListPanel/Camera").transform.localPosition.x;
				Vector3 tmpPos = popUp.transform.Find("infoListPanel/Camera").transform.localPosition;
				// The offset is relative to the current position, so each press shifts the camera
				// another 650 units.
				tmpPos.x = posX - 650;
				popUp.transform.Find("infoListPanel/Camera").transform.localPosition = tmpPos;
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());//ポップアップ画面の遷移
		}

		/// <summary>
		/// With no combos in deckCombo, the grid is hidden and the no-combo label is shown.
		/// Otherwise, the old grid is destroyed and a new one is filled.
		/// </summary>
		public virtual IEnumerator createComboInfoList(){
				Transform parentPanel = editSetting.transform.parent.parent.Find("editPopUpPanel/editPopUpComboListInfo/infoListPanel").transform;
				if(deckCombo.Count <= 0){
						parentPanel.transform.Find("grid").gameObject.SetActive(false);
						parentPanel.parent.Find("windowPanel/noComboLabel").gameObject.SetActive(true);
				}else{
						if(parentPanel.transform.Find("grid")){
								// Destroy takes effect at the end of the frame, so the method
								// yields one frame. Without that wait, the old "grid" would still
								// exist next to the new object of the same name.
								Destroy(parentPanel.transform.Find("grid").gameObject);
								yield return null;
						}
						parentPanel.parent.Find("windowPanel/noComboLabel").gameObject.SetActive(false);
						// Instantiates the prefab held in the parentGrid field. The local variable
						// of the same name then holds the new copy.
						Transform parentGrid = (Transform)Instantiate(this.parentGrid);
						parentGrid.name = "grid";
						parentGrid.transform.parent = parentPanel.transform;
						parentGrid.transform.localPosition = new Vector3(0,420,-20);
						parentGrid.transform.localScale = new Vector3(1,1,1);
				
						// Fills the grid first. UITable.Reposition then lays out the rows it
						// added.
						setComboInfoList(parentGrid);
				
						((UITable)parentGrid.gameObject.GetComponent(typeof(UITable))).Reposition();
				}
		}

}
