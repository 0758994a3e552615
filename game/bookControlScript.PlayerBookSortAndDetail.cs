/*
 * Builds the player book list for the current position, and handles leaving the book and opening
 * one player's detail panel. createCurrentList groups the book's IDs by rarity and drops rarities
 * whose toggle is off. It orders each group by creation date through compDate and writes
 * currentList and currentPlayerCount. sortCost, sortTeam and sortCombo are comparer-style
 * functions over dataControlScript.playerBook. getOutPlayerBook destroys book-only objects in
 * batches, and onPlayerBookDetailButton fetches detail data, loads the detail panel and then runs
 * its transition.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

public partial class bookControlScript : MonoBehaviour {
	/// <summary>
	/// Rebuilds currentList from scratch for currentPosID, so any earlier contents are discarded
	/// first.
	/// </summary>
	public virtual void  createCurrentList (){
		currentList.Clear();
		List<string> playerBook = (List<string>)dataControlScript.playerAllBook[currentPosID];
		Dictionary<string,object> player_img = DataControlBase.player_img;
		List<string> playerIDs = new List<string>();
		// One bucket per rarity, where bucket index is the rare value minus one. A rare value
		// outside "1" to "6" matches no case, so that player never reaches currentList.
		Array[] rarePlayers = new Array[]{new Array(),new Array(),new Array(),new Array(),new Array(),new Array()};
		foreach (string playerID in playerBook){
			Dictionary<string,object> player = (Dictionary<string,object>)player_img[playerID];
			int numInt = UnityBuiltins.parseInt(playerID);
			string rare = (string)player["rare"];
			string rareStr = rare;
			switch(rareStr){
			case "1":
				rarePlayers[0].push(playerID);
				break;
			case "2":
				rarePlayers[1].push(playerID);
				break;
			case "3":
				rarePlayers[2].push(playerID);
				break;
			case "4":
				rarePlayers[3].push(playerID);
				break;
			case "5":
				rarePlayers[4].push(playerID);
				break;
			case "6":
				rarePlayers[5].push(playerID);
				break;
			}
		}
		Dictionary<string,object> playerData;
		// A rarity whose filter toggle is off leaves its bucket out.
		bool[] rareFlgs = new bool[]{nFlg,npFlg,rFlg,rpFlg,srFlg,srpFlg};
		for(int i=0; i < rarePlayers.Length; i++) if(!rareFlgs[i]) rarePlayers[i] = new Array();
		// Buckets are visited in index order, so the finished list runs from rarity 1 up to rarity
		// 6.
		foreach (Array array in rarePlayers){
			Dictionary<string,object> tmpDic = new Dictionary<string,object>();
			Array tmpCost = new Array();
			foreach (string playerID in array){
				playerData = null;
				int numInt = UnityBuiltins.parseInt(playerID);
				tmpDic[playerID] = player_img[playerID];
			}
			// An in-place selection pass over the bucket. After the inner loop, array[count1]
			// holds the oldest remaining create_date, so each bucket is appended oldest first.
			for(int count1=0; count1 < tmpDic.Count;count1++){
				for(int count2=count1+1; count2 < tmpDic.Count;count2++){
					Dictionary<string,object> dic = (Dictionary<string,object>)tmpDic[(string)array[count1]];
					Dictionary<string,object> player1 = (Dictionary<string,object>)dic;
					dic = (Dictionary<string,object>)tmpDic[(string)array[count2]];
					Dictionary<string,object> player2 = (Dictionary<string,object>)dic;
					// A player without create_date is never swapped against, so it keeps its
					// relative position.
					if(player1.ContainsKey("create_date")&&player2.ContainsKey("create_date")){
						string date1 = (string)player1["create_date"];
						string date2 = (string)player2["create_date"];
						int comp = compDate(date1,date2);
						// compDate returns 2 when the first date is later. Swapping then moves the
						// earlier player forward; equal dates (0) or an earlier first date (1)
						// leave the order unchanged.
						if(comp == 2){
							string tmp = (string)array[count1];
							array[count1] = array[count2];
							array[count2] = tmp;
						}
					}
				}
				// Appended only after the inner loop has finished placing the smallest date at
				// count1.
				currentList.Add((string)array[count1]);
			}
		}
		// Counts the players kept after bucketing and toggle filtering.
		currentPlayerCount = currentList.Count;
	}
	/// <summary>
	/// Compares two player IDs by numeric cost in dataControlScript.playerBook. A null or empty
	/// cost counts as 0.
	/// </summary>
	public virtual int  sortCost (string arg0,string arg1){
		Dictionary<string,object> book = dataControlScript.playerBook;
		if(book.ContainsKey(arg0) && book.ContainsKey(arg1)){
			Dictionary<string,object> player1 = (Dictionary<string,object>)book[arg0];
			Dictionary<string,object> player2 = (Dictionary<string,object>)book[arg1];
			int c1;
			if(player1["cost"] != null&&player1["cost"].ToString()!= string.Empty){
				c1 = UnityBuiltins.parseInt(player1["cost"].ToString());
			}else{
				c1 = 0;
			}
			int c2;
			if(player2["cost"] != null&&player2["cost"].ToString()!= string.Empty){
				c2 = UnityBuiltins.parseInt(player2["cost"].ToString());
			}else{
				c2 = 0;
			}
			// Ties return 1, so this never returns 0. For example, costs 5 and 5 give 1, and costs
			// 3 and 5 give -1.
			return (c1 >= c2?1:-1);
		}else{
			// If either ID is absent from the book, the result is 1 regardless of argument order.
			return 1;
		}
	}
	/// <summary>
	/// Same rules as sortCost, applied to the numeric team_id.
	/// </summary>
	public virtual int  sortTeam (string arg0,string arg1){
		Dictionary<string,object> book = dataControlScript.playerBook;
		if(book.ContainsKey(arg0) && book.ContainsKey(arg1)){
			Dictionary<string,object> player1 = (Dictionary<string,object>)book[arg0];
			Dictionary<string,object> player2 = (Dictionary<string,object>)book[arg1];
			int c1;
			if(player1["team_id"] != null&&player1["team_id"].ToString()!= string.Empty){
				c1 = UnityBuiltins.parseInt(player1["team_id"].ToString());
			}else{
				c1 = 0;
			}
			int c2;
			if(player2["team_id"] != null&&player2["team_id"].ToString()!= string.Empty){
				c2 = UnityBuiltins.parseInt(player2["team_id"].ToString());
			}else{
				c2 = 0;
			}
			return (c1 >= c2?1:-1);
		}else{
			return 1;
		}
	}
	/// <summary>
	/// Compares players by how many combo IDs they list. Missing IDs, ties and empty values follow
	/// the same rules as sortCost.
	/// </summary>
	public virtual int  sortCombo (string arg0,string arg1){
		Dictionary<string,object> book = dataControlScript.playerBook;
		Dictionary<string,object> player1;
		Dictionary<string,object> player2;
		string[] combos1;
		if(book.ContainsKey(arg0) && book.ContainsKey(arg1)){
			player1 = (Dictionary<string,object>)book[arg0];
			player2 = (Dictionary<string,object>)book[arg1];
			int c1;
			if(player1["combo_ids"] != null&&player1["combo_ids"].ToString()!= string.Empty){
				// The count is the number of comma-separated entries, so "3,7,9" gives 3.
				combos1 = player1["combo_ids"].ToString().Split(char.Parse(","));
				c1 = combos1.Length;
			}else{
				c1 = 0;
			}
			string[] combos2;
			int c2;
			if(player2["combo_ids"] != null&&player2["combo_ids"].ToString()!= string.Empty){
				combos2 = player2["combo_ids"].ToString().Split(char.Parse(","));
				c2 = combos2.Length;
			}else{
				c2 = 0;
			}
			return (c1 >= c2?1:-1);
		}else{
			return 1;
		}
	}
	/// <summary>
	/// Compares two timestamps field by field: year, month, day, then hour, minute, second. It
	/// returns 2 if s1 is later, 1 if it is earlier, and 0 if all six fields match.
	/// </summary>
	public virtual int  compDate (string s1,string s2){
		// Expects "Y-M-D h:m:s" with a single space. For example, equal years with months 3 and 5
		// stop at the second field and return 1.
		string[] sSplit = s1.Split(char.Parse(" "));
		string[] ymd1 = sSplit[0].Split(char.Parse("-"));
		string[] hms1 = sSplit[1].Split(char.Parse(":"));
		string[] s2Split = s2.Split(char.Parse(" "));
		string[] ymd2 = s2Split[0].Split(char.Parse("-"));
		string[] hms2 = s2Split[1].Split(char.Parse(":"));
		int result = 0;
		for(int i=0;i<3;i++){
			int t1 = UnityBuiltins.parseInt(ymd1[i]);
			int t2 = UnityBuiltins.parseInt(ymd2[i]);
			if(t1 > t2){
				result = 2;
				return result;
			}else if(t1 < t2){
				result = 1;
				return result;
			}
		}
		// Only reached when the date part is equal, because any difference returns early.
		if(result == 0){
			for(int i=0;i<3;i++){
				int t1 = UnityBuiltins.parseInt(hms1[i]);
				int t2 = UnityBuiltins.parseInt(hms2[i]);
				if(t1 > t2){
					result = 2;
					return result;
				}else if(t1 < t2){
					result = 1;
					return result;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Runs only while dataControlScript.inPlayerBook is set, and clears that flag once the book's
	/// objects are gone.
	/// </summary>
	public virtual IEnumerator  getOutPlayerBook (){
		if(dataControlScript.inPlayerBook){
			int count = 0;
			foreach (GameObject obj in dataControlScript.bookOnlyResouces){
				Destroy(obj.gameObject);
				count+=1;
				// Yields one frame after every 101 destroys, which spreads a large teardown over
				// several frames.
				if(count > 100){
					count = 0;
					yield return null;
				}
			}
			// The list is cleared only after the loop, because removing items during the foreach
			// would invalidate the enumeration.
			dataControlScript.bookOnlyResouces.Clear();
			// Called after the objects are destroyed, so assets they held can count as unused.
			Resources.UnloadUnusedAssets();
			dataControlScript.inPlayerBook = false;
		}
		yield return null;
	}
	/// <summary>
	/// Fetches detail data for the button's player_id and waits for the request. Only a result of 1
	/// goes on to build and show the panel; any other result leaves the screen as it is.
	/// </summary>
	public virtual IEnumerator  onPlayerBookDetailButton (GameObject button){
		string id = ((playerBookPlayerID)(object)button.gameObject.GetComponent(typeof(playerBookPlayerID))).player_id;
		yield return StartCoroutine(((dataControlScript)(object)this.gameObject.GetComponent(typeof(dataControlScript))).sendGetPlayerBookPlayerDetailDeta(id));
		if(dataControlScript.result == 1){
			// The detail panel is loaded and parented under otherBookPanel before the code below
			// looks it up by path.
			yield return StartCoroutine(((loadControlScript)(object)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("playerBookPlayerDetailPanel","playerBookPlayerDetailPanel",((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherBookPanel").transform,new Vector3(0,0,0),new Vector3(1,1,1),"OTHERBOOK"));
			// SetTransitionAll runs once with the button's existing settings, then again after
			// openUI is pointed at the new detail panel.
			StartCoroutine(((transitionInfos)(object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			((transitionInfos)(object)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
			((transitionInfos)(object)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/playerBookPlayerDetailPanel";
			StartCoroutine(((transitionInfos)(object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			StartCoroutine(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
			((playerBookPlayerDetailControl)(object)((Component)((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].transform.Find("editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab")).gameObject.GetComponent(typeof(playerBookPlayerDetailControl))).setAll(dataControlScript.playerBookPlayerDetailData);
			// Rewires the panel's discovery combo button to send its message to this object with
			// the same player ID.
			GameObject discoveryComboButton = ((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherBookPanel/playerBookPlayerDetailPanel/editPlayerNewDetailPanel/adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;
			((UIButtonMessage)(object)discoveryComboButton.GetComponent(typeof(UIButtonMessage))).target = this.gameObject;
			((playerBookPlayerID)(object)discoveryComboButton.GetComponent(typeof(playerBookPlayerID))).player_id = id;
			// The transition runs last, after the panel has been filled with
			// playerBookPlayerDetailData.
			yield return StartCoroutine(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}
	/// <summary>
	/// Starts both coroutines without waiting, so doTransition begins in the same frame as
	/// SetTransitionAll.
	/// </summary>
	public virtual void  onBackPlayerBookPlayerDetail (GameObject button){
		StartCoroutine(((transitionInfos)(object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	public virtual void Main (){}
}
