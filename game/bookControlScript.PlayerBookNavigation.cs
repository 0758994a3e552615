/*
 * Drives navigation in the book screens: leaving the combo book, opening one of four positions'
 * player lists, cycling between positions, paging the player list, and opening a player's detail
 * panel. The fields currentPosID ("1" to "4"), currentPosName and the two player counts are set by
 * onBookButtonClick and then stepped by backPosiToOnClick and nextPosiToOnClick, so a position
 * must be opened before cycling works. Paging goes from playerBookSelectPage to playerBookPageNum,
 * which fills the fixed grid panels from currentList. Both detail openers call the server first
 * and load the detail panel only when dataControlScript.result is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class bookControlScript : MonoBehaviour {
	
	//ボタンの状態管理フラグ
	public bool nFlg = true;	//通常コンボ
	public bool npFlg = true;	//通常コンボページャ
	public bool rFlg = true;	//レアコンボ
	public bool rpFlg = true;	//レアコンボページャ
	public bool srFlg = true;	//超レアコンボ	
	public bool srpFlg = true;	//超レアコンボページャ	

	private float openPageAnimTime;	//開いてるペインらのアニメ時間
	private Transform currentInnerPage;	//次に表示するコンボページ
	private Transform defaultInnerPage;	//表示してるコンボページ
	private GameObject currentInnerPageButton;	//表示してるページの切り替えボタン
	private Transform currentInnerPageGrid;	//表示する選手名一覧のグリッド
	private int costNum;	//コンボコスト
	
	private float openPageActiveTime;	//開いてるページのアニメ時間

	//ページ番号
	private float pageNum;

	//選手図鑑の現在選択してる選手のバックのポジションID
	public string currentPosID;

	//選手図鑑の現在選択してるポジションに登録してる選手の総数
	public float currentPlayerCount = 0;
	//選手図鑑の現在選択してるポジションに登録してる選手の内訳(初期化NPCは除いた数)
	public int currentAlreadyPlayerCount = 0;
	
	//選手図鑑の現在選択してるポジション名
	public string currentPosName;

	//ページ数
	public int pageMax;

	//ページネーションの最低表示限界値、最高表示限界値
	public int minIndex,maxIndex;

	public int nowPageMaxNum;

	//選手図鑑の選手詳細画面の情報
	public bool havePlayerFlg = false;
	public Dictionary<string,object> playerDict;
	
	//一度でもボタン押してたらfalse
	//ページのズレが起こるので
	private bool playerListInitFlg = true;
	
	public GameObject popUpBlocker;

	public GameObject startPosButton;

	//【コンボ図鑑】戻る処理
	public IEnumerator comboBookBackOnClick(GameObject button){
		float animTime = button.gameObject.GetComponent<transitionButtonScript>().openUI[0].gameObject.GetComponent<windowAnimScript>().getAnimTimeLength();
		// SetTransitionAll runs on its own while doTransition is awaited, so the cleanup below
		// starts only after the back transition has finished.
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		
		//アニメが終わるまで待つ
		if(teamComboBook.transform.Find("teamComboListButton/grid") || playerComboBook.transform.Find("playerComboListButton/grid") || otherComboBook.transform.Find("bookTopPanel/animPanel") || otherComboBook.transform.Find("pagerPanel")){
			// When any of these four children still exist, this waits one bookTopPanel animation
			// length so the grids are not destroyed while the panels are still animating out.
			yield return new WaitForSeconds(otherComboBook.transform.Find("bookTopPanel").gameObject.GetComponent<windowAnimScript>().getAnimTimeLength());
		}
		
		//グリッド削除
		if(teamComboBook.transform.Find("teamComboListButton/grid"))Destroy(teamComboBook.transform.Find("teamComboListButton/grid").gameObject);
		// Destroying the grids here means the next visit has to build them again.
		if(playerComboBook.transform.Find("playerComboListButton/grid"))Destroy(playerComboBook.transform.Find("playerComboListButton/grid").gameObject);
	}

	//【ポジション画面】
	//ボタン処理
	public IEnumerator onBookButtonClick(GameObject button){
		
		//データリスト更新
		nFlg = true;
		npFlg = true;
		rFlg = true;
		rpFlg = true;
		srFlg = true;
		srpFlg = true;

		// Resetting the six button flags and havePlayerFlg here means each position opens with the
		// same starting state, whatever the last visit left behind.
		havePlayerFlg = false;
		
		//プレイヤーデータの読み込み
		playerDict = new Dictionary<string, object>();
		// The cast to the non-generic IEnumerable makes foreach cast each value to
		// Dictionary<string,object>, so a value of any other type throws. Entries sharing a
		// player_id overwrite each other, and the last one wins.
		foreach(Dictionary<string,object> player in ((IEnumerable)DataControlBase.player.Values)){
			playerDict[player["player_id"].ToString()]=player;
		}

		//ポップアップブロック動かす
		popUpBlocker.gameObject.SetActive(true);
		
		//バックごとにデータ分けてポジションネーム追加
		if(button.name=="BookButton01"){
			// The four button names map to position IDs "1" to "4". Any other name leaves
			// currentPosID and currentPosName as an earlier call set them.
			currentPosName = languageControlScript.getWord("1585");
			currentPosID = "1";
		}else if(button.name=="BookButton02"){
			currentPosName = languageControlScript.getWord("1586");
			currentPosID = "2";
		}else if(button.name=="BookButton03"){
			currentPosName = languageControlScript.getWord("1587");
			currentPosID = "3";
		}else if(button.name=="BookButton04"){
			currentPosName = languageControlScript.getWord("1588");
			currentPosID = "4";
		}
		
		//選手数
		currentAlreadyPlayerCount = alreadyPlayerCount[int.Parse(currentPosID)-1];

		// For example, 12 already held and a playerBookPos value of 40 make the header label below
		// read "12 / 40".
		currentPlayerCount = System.Convert.ToSingle(dataControlScript.playerBookPos[currentPosID]);
		
		
		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent<UILabel>().text =currentAlreadyPlayerCount.ToString()+" / "+currentPlayerCount;
		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent<UILabel>().text =currentPosName;
		//odrDic更新
		currentAlreadyPlayerCount = alreadyPlayerCount[int.Parse(currentPosID)-1];
		
		//オーダー
		currentDicMarge(currentPosID);
		
		// currentList is emptied before createCurrentList refills it, so entries from the
		// previously opened position cannot remain.
		currentList.Clear();
		
		createCurrentList();
		

		// The order matters: the grid is built, the pager is set up, the list is created, and then
		// page 1 is filled. The single-frame yields let each step settle before the next one reads
		// the grid.
		yield return StartCoroutine(playerBookGrid());
		//【統一選手リストグリッドを作る処理】
		//タイミングズレが起きるので，グリッド作る命令を暫定対処
		playerBookPagerInit();
		yield return StartCoroutine(createPlayerBookList());
		yield return null;
		// This page-1 fill is started without waiting. The yield that follows gives it one frame
		// before the transition starts.
		StartCoroutine(playerBookListReplace(1));
		yield return null;

		// popUpBlocker stays active until this transition ends, so input is blocked for the whole
		// rebuild.
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

		popUpBlocker.gameObject.SetActive(false);
		
	}

	//【選手図鑑】戻る処理
	public IEnumerator playerBookBackOnClick(GameObject button){
		float animTime = button.gameObject.GetComponent<transitionButtonScript>().openUI[1].gameObject.GetComponent<windowAnimScript>().getAnimTimeLength();
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		
		//グリッド削除
		if(otherPlayerBook.transform.Find("playerBookPanel/playerList/grid"))Destroy(otherPlayerBook.transform.Find("playerBookPanel/playerList/grid").gameObject);
		yield return null;
	}

	/*ページを戻るボタンOnClick()*/
	//ポジション切り替え（ポジション切り替えブロックでタイミングズレがおきて折れる)
	public IEnumerator backPosiToOnClick(){
		float animTime = otherPlayerBook.transform.Find("playerBookListHeaderPanel").gameObject.GetComponent<windowAnimScript>().getAnimTimeLength();
		
		// Stepping back wraps around: 1 goes to 4, 2 to 1, 3 to 2 and 4 to 3. Any other ID leaves
		// the name and count unchanged.
		int parseIntCurrentPosID = int.Parse(currentPosID);
		
		if(parseIntCurrentPosID == 1){
			currentPosID = "4";
			currentPosName = languageControlScript.getWord("1588");
			currentAlreadyPlayerCount = alreadyPlayerCount[3];
		}else if(parseIntCurrentPosID == 2){
			currentPosID = "1";
			currentPosName = languageControlScript.getWord("1585");
			currentAlreadyPlayerCount = alreadyPlayerCount[0];
		}else if(parseIntCurrentPosID == 3){
			currentPosID = "2";
			currentPosName = languageControlScript.getWord("1586");
			currentAlreadyPlayerCount = alreadyPlayerCount[1];
		}else if(parseIntCurrentPosID == 4){
			currentPosID = "3";
			currentPosName = languageControlScript.getWord("1587");
			currentAlreadyPlayerCount = alreadyPlayerCount[2];
		}
		
		// The total is looked up again for the new ID, because each position has its own total.
		currentPlayerCount = System.Convert.ToSingle(dataControlScript.playerBookPos[currentPosID]);
		
		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent<UILabel>().text =currentAlreadyPlayerCount.ToString()+" / "+currentPlayerCount;
		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent<UILabel>().text =currentPosName;
		//odrDic更新
		currentDicMarge(currentPosID);
		//データを引っ張ってくる処理
		GridID gridID_ = (GridID)playerBookPlayerGrid.gameObject.GetComponent("GridID");
		yield return StartCoroutine(gridID_.IDGridReplacement());
		playerBookPlayerGrid.gameObject.GetComponent<UIGrid>().Reposition();
		
	}
	
	/*ページを進むボタンOnClick()*/
	//ポジション切り替え（ポジション切り替えブロックでタイミングズレがおきて折れる)
	public IEnumerator nextPosiToOnClick(){
		float animTime = otherPlayerBook.transform.Find("playerBookListHeaderPanel").gameObject.GetComponent<windowAnimScript>().getAnimTimeLength();
		
		// Stepping forward wraps around: 1 goes to 2, 2 to 3, 3 to 4 and 4 to 1.
		int parseIntCurrentPosID = int.Parse(currentPosID);
		
		if(parseIntCurrentPosID == 1){
			currentPosID = "2";
			currentPosName = languageControlScript.getWord("1586");
			currentAlreadyPlayerCount = alreadyPlayerCount[1];
		}else if(parseIntCurrentPosID == 2){
			currentPosID = "3";
			currentPosName = languageControlScript.getWord("1587");
			currentAlreadyPlayerCount = alreadyPlayerCount[2];
		}else if(parseIntCurrentPosID == 3){
			currentPosID = "4";
			currentPosName = languageControlScript.getWord("1588");
			currentAlreadyPlayerCount = alreadyPlayerCount[3];
		}else if(parseIntCurrentPosID == 4){
			currentPosID = "1";
			currentPosName = languageControlScript.getWord("1585");
			currentAlreadyPlayerCount = alreadyPlayerCount[0];
		}
		
		
		currentPlayerCount = System.Convert.ToSingle(dataControlScript.playerBookPos[currentPosID]);

		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent<UILabel>().text =currentAlreadyPlayerCount.ToString()+" / "+currentPlayerCount;
		otherPlayerBook.transform.Find("playerBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent<UILabel>().text =currentPosName;
		//odrDic更新
		currentDicMarge(currentPosID);
		//データを引っ張ってくる処理
		GridID gridID_ = (GridID)playerBookPlayerGrid.gameObject.GetComponent("GridID");
		yield return StartCoroutine(gridID_.IDGridReplacement());
		playerBookPlayerGrid.gameObject.GetComponent<UIGrid>().Reposition();
	}

	//【選手詳細画面】
	public IEnumerator playerBookPlayerOnClick(GameObject button){
		// The player ID is copied from the tapped entry. It is sent to the server and later handed
		// to the detail panel's combo button.
		string player_id_ = button.gameObject.GetComponent<playerBookPlayerID>().player_id;
		
		// Records the player as discovered. The detail panel is loaded and opened only when the
		// server answers with result 1; otherwise nothing opens.
		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendSetPlayerBookPlayerDiscovery("1",player_id_));
		
		// result is read after the send coroutine has completed, so it reflects this request.
		if(dataControlScript.result == 1){
			yield return StartCoroutine( gameObject.GetComponent<loadControlScript>().LoadAndCreateObject(
				"playerBookPlayerDetailPanel",
				"playerBookPlayerDetailPanel",
				gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherBookPanel").transform,
				new Vector3(0,0,0),
				new Vector3(1f,1f,1f),
				"OTHERBOOK"
			));
		}else{
			yield break;
		}
		
		// SetTransitionAll runs once with the button's existing openUI. It runs again below after
		// openUI is replaced with the path of the panel that was just loaded.
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		

		
		button.gameObject.GetComponent<transitionInfos>().openUI= new string[1];
		button.gameObject.GetComponent<transitionInfos>().openUI[0]= "mainPanel/otherPanel/otherBookPanel/playerBookPlayerDetailPanel";
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		// activeWindow is started before the status is set, so the Find on openUI[0] below can
		// reach the new panel.
		StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());	
		
		//選手のステータスを与える。
		button.gameObject.GetComponent<transitionButtonScript>().openUI[0].transform.Find("editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab").gameObject.GetComponent<playerBookPlayerDetailControl>().setAll(dataControlScript.playerBookPlayerDetailData);
		// The combo button lives inside the freshly loaded detail panel, so it has to be looked up
		// again on every open.
		GameObject button_ =  gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherBookPanel/playerBookPlayerDetailPanel/editPlayerNewDetailPanel/adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;

		//理想コンボボタンに発見処理つける
		button_.GetComponent<UIButtonMessage>().target = gameObject;
		button_.GetComponent<playerBookPlayerID>().player_id = player_id_;	
		
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}


	public IEnumerator playerBookSelectPage(GameObject button){
		transitionInfos transitionInfoHozon = button.gameObject.GetComponent<transitionInfos>();
		

		if(button.name == "backSelectPage"){
			float left_limit = Mathf.CeilToInt((maxIndex+1)/10f)-1;

			// For example, with maxIndex 59 the threshold is 0.2 + 6/5 = 1.4. pageNum 5 passes and
			// requests (int)(2.6) + 1 = 3, while pageNum 2 fails and requests page 1.
			if(((pageNum-1) - (0.2f+(Mathf.CeilToInt((maxIndex+1)/10f)/5f)))>=0){
				StartCoroutine(playerBookPageNum(((int)(pageNum-2.4f))+1));
			}else{
				// On page 1 this passes 0.
				StartCoroutine(playerBookPageNum((int)pageNum-1));
			}
			
		}else if(button.name == "nextSelectPage"){
			float right_limit = Mathf.CeilToInt((maxIndex+1)/10f)-2;
			
			// No upper bound on the page is checked here.
			StartCoroutine(playerBookPageNum((int)pageNum+1));
		}

		
		// The page fill above is not awaited, so the transition runs while the fill's frame waits
		// are still in progress.
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		
	}
	


	//もろ書き換え
	//ソートページの1ページ目にこれをもってくる
	public IEnumerator playerBookPageNum(int pageNum_){
		
		// The loop below reads minIndex and maxIndex as the inclusive range of currentList to
		// show.
		playerBookSetIndex(pageNum_);
		
		//ページの表示処理
		playerBookPagerReplace();
		yield return null;

		int index_ = 0;
		Transform player = null;
		// One frame plus ten more pass before the list is touched, giving the pager replacement
		// time to take effect.
		for(int wait = 0; wait < 10; wait++){
			yield return null;
		}

		//背景を元の位置に戻す
		otherPlayerBook.transform.Find("playerBookPanel/playerList").transform.localPosition = new Vector3(0,0,0);
		//クリップを開く
		int hozon = 20;
		// clipRange is a Vector4 struct, so only the local copy changes until it is assigned back
		// below.
		Vector4 hozon_ = otherPlayerBook.transform.Find("playerBookPanel/playerList").gameObject.GetComponent<UIPanel>().clipRange;
		hozon_.y = hozon;
		otherPlayerBook.transform.Find("playerBookPanel/playerList").gameObject.GetComponent<UIPanel>().clipRange = hozon_;

		
		
		// List entries map onto grid panels by name, starting at player_1. For example, minIndex
		// 20 and maxIndex 39 fill player_1 to player_20 with currentList[20] to currentList[39].
		for(int cnt = minIndex; cnt <= maxIndex; cnt++){
			player = otherPlayerBook.transform.Find("playerBookPanel/playerList/grid/player_"+(index_+1)).transform;
			if(!player.gameObject.activeSelf){
				player.gameObject.SetActive(true);
				// A panel that was hidden is shown again, and its slide animation starts at its
				// end time and plays at speed 1.48.
				player.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].time = player.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].length;
				player.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].speed = 1.48f;
				player.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation.Play();
			}
			//プレイヤーデータのdictを貰ってくる。計画外なら，デフォルトセットしてくる
			if(currentDic.ContainsKey(currentList[cnt])){
				playerPanelReplace(cnt,player);
			}else{
				playerListDefaultReplace(cnt,player);
			}
			
			index_++;
		}
		//余ったパネルはdeactive
		for(int i = index_; i < 60; i++){
			// The panels after the last one filled, up to player_60, are hidden so rows from a
			// longer previous page do not stay visible.
			player = otherPlayerBook.transform.Find("playerBookPanel/playerList/grid/player_"+(i+1)).transform;
			player.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// This follows the same steps as playerBookPlayerOnClick, but it requests the player's detail
	/// data instead of recording a discovery. On any result other than 1, nothing opens.
	/// </summary>
	public IEnumerator detailEditButtonOnClick(GameObject button){
		
		string player_id_ = button.gameObject.GetComponent<playerBookPlayerID>().player_id;
		
		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendGetPlayerBookPlayerDetailDeta(player_id_));
		
		if(dataControlScript.result == 1){
			yield return StartCoroutine( gameObject.GetComponent<loadControlScript>().LoadAndCreateObject(
				"playerBookPlayerDetailPanel",
				"playerBookPlayerDetailPanel",
				gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherBookPanel").transform,
				new Vector3(0,0,0),
				new Vector3(1f,1f,1f),
				"OTHERBOOK"
			));
		
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());


			button.gameObject.GetComponent<transitionInfos>().openUI= new string[1];
			button.gameObject.GetComponent<transitionInfos>().openUI[0]= "mainPanel/otherPanel/otherBookPanel/playerBookPlayerDetailPanel";
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
				
			//選手のステータスを与える。
			button.gameObject.GetComponent<transitionButtonScript>().openUI[0].transform.Find("editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab").gameObject.GetComponent<playerBookPlayerDetailControl>().setAll(dataControlScript.playerBookPlayerDetailData);
			GameObject button_ =  gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherBookPanel/playerBookPlayerDetailPanel/editPlayerNewDetailPanel/adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;
		
		
			//理想コンボボタンに発見処理つける
			button_.GetComponent<UIButtonMessage>().target = gameObject;
			button_.GetComponent<playerBookPlayerID>().player_id = player_id_;
			// The transition is awaited only inside the success branch, so a failed request leaves
			// the current screen as it is.
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

}
