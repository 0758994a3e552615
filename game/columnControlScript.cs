/*
 * Opens and fills the column screens kept under the otherColumnPanel child of
 * UIControl.otherPanel, as coroutines that receive the pressed button. The handlers that open a
 * screen share a pattern: load a panel prefab through loadControlScript, start the button's
 * transition setup, register the panel with windowGeneratorScript, fetch data through
 * dataControlScript, and fill the panel and run the button's doTransition only when the static
 * dataControlScript.result equals 1. Fetched data comes back in static fields of dataControlScript
 * such as column_type_list and column_content_data, not as return values. For an article,
 * makeColumnMainPanel turns the layout list into row counts and banner offsets, and
 * makeColumnMainStr wraps the text into those rows.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class columnControlScript : MonoBehaviour {
	public dataControlScript dataControl;
	/// <summary>
	/// Filled in Start. Its otherPanel is the root under which every column panel is created and
	/// looked up, so it must be set before any handler that opens a panel runs.
	/// </summary>
	public UIControlScript UIControl;

	/// <summary>
	/// Both lookups expect a dataControlScript and a UIControlScript on this same GameObject. If
	/// UIControlScript is missing, UIControl stays null and the panel-opening handlers fail at
	/// their first otherPanel access.
	/// </summary>
	public virtual void Start () {
		dataControl = (dataControlScript)gameObject.GetComponent(typeof(dataControlScript));
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// Opens the column type list. It fetches the type list first, and only on success does it
	/// record the viewing time, build the top panel, queue banner downloads and play the
	/// transition.
	/// </summary>
	public virtual IEnumerator columnInit (GameObject button)
	{
		// Runs only if the "column" key exists and its string form is not "1". A missing key skips
		// the whole screen just as "1" does.
		if ( dataControlScript.maintenance_detail.ContainsKey("column") && dataControlScript.maintenance_detail["column"].ToString()  != null  && dataControlScript.maintenance_detail["column"].ToString()  != "1"  ){
			// The fetch happens before any UI is touched, so a result other than 1 ends the method
			// with nothing loaded or hidden.
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getColumnTypeList());
			if (dataControlScript.result == 1) {
				// Transform.Find returns null when the child is absent, so this check avoids a
				// NullReferenceException on buttons without that child.
				if(button.transform.Find("otherInfoPrefab")){
					button.transform.Find("otherInfoPrefab").gameObject.SetActive(false);
				}
				// The clock is shifted by gameControlScript.timeShift seconds before it is stored.
				System.DateTime nowDate = System.DateTime.Now.AddSeconds(gameControlScript.timeShift);
				// Fields are not zero-padded: hour 9, minute 5, second 3 are written as "9:5:3",
				// so the stored text is not fixed width.
				string nowDateStr = nowDate.Year.ToString() + "-" + nowDate.Month.ToString() + "-" + nowDate.Day.ToString() + " " + nowDate.Hour.ToString() + ":" + nowDate.Minute.ToString() + ":" + nowDate.Second.ToString();
				
				
				Debug.Log(nowDateStr);
				// Save writes PlayerPrefs to disk right away instead of waiting for the
				// application to quit.
				PlayerPrefs.SetString("ColumnShowLastDate", nowDateStr);	
				PlayerPrefs.Save();
				// The flag is cleared before getOtherInfoCount is called, so the recount runs with
				// isColumnAttention already false.
				dataControlScript.isColumnAttention = false;
				((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).getOtherInfoCount();

				// The wait matters: the Find a few lines below needs otherColumnTopPanel/listPanel
				// to exist, and a null from Find there would throw on .transform.
				yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherColumnTopPanel", "otherColumnTopPanel", UIControl.otherPanel.transform.Find("otherColumnPanel").transform ,"OTHER"));
				// Not awaited, so SetTransitionAll runs alongside the following steps.
				// onColumnBackButton waits for it instead.
				StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).setColumnTopList(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnTopPanel/listPanel").transform);
				var column_type_list = dataControlScript.column_type_list;
				// Each type starts one texture request for banner_id at 559x225 and one for
				// image_num at 132x241. Both keys must be present or indexing throws
				// KeyNotFoundException. makeColumnTopList is called without waiting for these
				// requests.
				foreach(string key in column_type_list.Keys){
					var typeObj = (System.Collections.Generic.Dictionary<string,object>)column_type_list[key];
					StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture2(559, 225, typeObj["banner_id"].ToString(),true));
					StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture3(132, 241, typeObj["image_num"].ToString(),true));

				}
				
				((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeColumnTopList( column_type_list);
				
				
				// The transition is the last step, so the screen switches only after the list has
				// been built.
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}

	}
	
	
	/// <summary>
	/// Opens one column article. It replaces any existing main panel, fetches the content by the
	/// button's objectInfoScript.intNum, then lays the content out and transitions.
	/// </summary>
	public virtual IEnumerator onColumnTypeButton (GameObject button)
	{
		// Destroy takes effect at the end of the frame. The yield lets the old
		// otherColumnMainPanel go before a new one with the same name is created; without it, the
		// Find below could return the old object.
		if(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnMainPanel")){
			Destroy(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnMainPanel").gameObject);
			yield return null;
		}
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherColumnMainPanel", "otherColumnMainPanel", UIControl.otherPanel.transform.Find("otherColumnPanel").transform ,"OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).setColumnMainPanel(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnMainPanel").transform);
		
		// The button's intNum is sent to getColumnContentData as the seq_id string.
		var seq_id = ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum.ToString();
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getColumnContentData(seq_id));
		// When the result is not 1, the loaded panel stays in the hierarchy and no transition
		// runs.
		if (dataControlScript.result == 1) {
			yield return StartCoroutine(makeColumnMainPanel());
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}

	/// <summary>
	/// Converts column_content_data into text rows and banner placements. banner_pos steps down by
	/// 31.3 per row, and the banner steps match that rate: 281.7 is 9 rows and 406.9 is 13 rows.
	/// Example: a type 1 entry of 2 lines, then a 375 banner, then a type 1 entry of 1 line. The
	/// banner gets banner_pos -62.6, the final banner_pos is -375.6 and allLine is 12.
	/// </summary>
	public virtual IEnumerator  makeColumnMainPanel (){
		
		var contentStr = dataControlScript.column_content_data["content"].ToString();
		// layout_data is read as a dictionary keyed "0", "1" and so on. The loop indexes by
		// position up to Count, so a gap in those keys throws KeyNotFoundException.
		var layout_data_list = (System.Collections.Generic.Dictionary<string, object>)dataControlScript.column_content_data["layout_data"]; 
		var layout_data = new System.Collections.Generic.List<object>();  
		var banner_pos_list = new System.Collections.Generic.Dictionary<string,object>();  
		var max = layout_data_list.Count;
		float banner_pos = 0;
		int banner_index = 0;
		int allLine = 0;
		for(int i=0;i<max;i++){
			var layoutObj = (System.Collections.Generic.Dictionary<string, object>)layout_data_list[i.ToString()]; 
			var format_data = new System.Collections.Generic.Dictionary<string,object>(); 

			// Type 1 is a plain text block with the given number of rows, each holding up to 28
			// visible characters.
			if(layoutObj["type"].ToString() == "1"){
				format_data["type"] = "1";
				format_data["len"] = 28;
				format_data["line"] = UnityScript.Lang.UnityBuiltins.parseInt(layoutObj["line"].ToString());
				banner_pos -= 31.3f * UnityScript.Lang.UnityBuiltins.parseInt(layoutObj["line"].ToString());
				allLine += UnityScript.Lang.UnityBuiltins.parseInt(layoutObj["line"].ToString());
			}else if(layoutObj["type"].ToString() == "2"){		
				var banner_dic = new System.Collections.Generic.Dictionary<string,object>();  

				// Only widths 375, 250 and 500 are recognised. Any other width is skipped: it adds
				// no banner entry and no layout entry, and it does not move banner_pos or add lines.
				if(layoutObj["width"].ToString() == "375"){
					// Each recognised width starts its texture load without waiting. The 250 width
					// requests 250x375, while 375 and 500 request a height of 250.
					StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture2(375, 250, layoutObj["image_num"].ToString(),true));
		
					format_data["type"] = "2";
					// A len of 8 leaves a narrow text column beside a 375 banner for its 9 rows. A
					// 250 banner leaves 14 characters for 13 rows.
					format_data["len"] = 8;
					format_data["line"] = 9;
					
					// The position is captured before banner_pos is moved past the banner, so it
					// is the running offset at which the banner starts.
					banner_dic["banner_pos"] = banner_pos;
					banner_dic["image_num"] = layoutObj["image_num"];
					banner_dic["width"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["width"].ToString());
					banner_dic["height"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["height"].ToString());
					banner_dic["spriteName"] = "banner375";
					banner_pos -= 281.7f;
					allLine += 9;

				}else if(layoutObj["width"].ToString() == "250"){	
					StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture2(250, 375, layoutObj["image_num"].ToString(),true));
					format_data["type"] = "2";
					format_data["len"] = 14;
					format_data["line"] = 13;
					
					banner_dic["banner_pos"] = banner_pos;
					banner_dic["image_num"] = layoutObj["image_num"];
					banner_dic["width"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["width"].ToString());
					banner_dic["height"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["height"].ToString());
					banner_dic["spriteName"] = "banner250";
					banner_pos -= 406.9f;
					allLine += 13;
				}else if(layoutObj["width"].ToString() == "500"){
					StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture2(500, 250, layoutObj["image_num"].ToString(),true));
					format_data["type"] = "2";
					// A len of 0 means the 500 banner's 9 rows hold no text, and makeColumnMainStr
					// writes them as empty lines.
					format_data["len"] = 0;
					format_data["line"] = 9;
					
					banner_dic["banner_pos"] = banner_pos;
					banner_dic["image_num"] = layoutObj["image_num"];
					banner_dic["width"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["width"].ToString());
					banner_dic["height"] = UnityScript.Lang.UnityBuiltins.parseFloat(layoutObj["height"].ToString());
					banner_dic["spriteName"] = "banner500";
					banner_pos -= 281.7f;
					allLine += 9;
				}
				if(banner_dic.Count == 0) continue;
				banner_pos_list[banner_index.ToString()] = banner_dic;
				banner_index ++;
			}else if(layoutObj["type"].ToString() == "3"){
				// Type 3 takes all remaining text. Its line of -1 is never used as a row count,
				// because makeColumnMainStr handles type 3 separately. This block adds nothing to
				// banner_pos or allLine.
				format_data["type"] = "3";
				format_data["len"] = 28;
				format_data["line"] = -1;
			}
			
			layout_data.Add(format_data);
		}
		
		// allLine here counts only the rows reserved by types 1 and 2. makeColumnMainStr reports
		// the rows produced for type 3, and the two are added together: for example, 12 reserved
		// rows plus 5 wrapped rows gives 17.
		var columnData = makeColumnMainStr(layout_data, contentStr);
		var _allLine = UnityScript.Lang.UnityBuiltins.parseInt(columnData["allLine"].ToString());
		columnData["allLine"] = allLine + _allLine;
		((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeColumnMain(columnData, dataControlScript.column_content_data, banner_pos_list);
		
		yield return null;
		
	}
	
	/// <summary>
	/// Lays the content text into rows as directed by layouts, and returns "mainStr" (the rows
	/// joined by newlines) and "allLine". The text is read one source line at a time, and
	/// contentStrPointer holds what is left of the current source line. That pointer and the flags
	/// persist across layout entries, so each entry continues where the previous one stopped.
	/// </summary>
	public virtual System.Collections.Generic.Dictionary<string,object>   makeColumnMainStr (System.Collections.Generic.List<object> layouts,string contentStr){
		var contentStrs = contentStr.Split("\n"[0]);
		var returnDic = new System.Collections.Generic.Dictionary<string,object>();  
		var allLine = 0;
		var returnString = ""; 
		var linePointer = 0;
		// Split always returns at least one element, so index 0 is valid even for empty content.
		var  contentStrPointer = contentStrs[linePointer];
		// lastFlg becomes true once the final source line has been consumed, and it ends the type
		// 3 loop.
		var lastFlg = false;
		// convFlg is toggled by "$$" and stays set across rows and layout entries until the next
		// "$$".
		var convFlg = false;
		
		foreach( var elem in layouts ){
			var layoutObj = (System.Collections.Generic.Dictionary<string, object>)elem; 
			// Types 1 and 2 fill a fixed number of rows, while type 3 runs until the text is used
			// up.
			if(layoutObj["type"].ToString() != "3"){
				var length = int.Parse(layoutObj["len"].ToString());
				
				var Line = int.Parse(layoutObj["line"].ToString());
				for(int i=0;i<Line;i++){
					var index = 0;
					var strLine = "";
					if(length!=0){//タイプ指定
						// When the rest of the source line is longer than the row width, the row
						// is cut after length visible characters. The remainder stays in
						// contentStrPointer for the next row and linePointer does not move. Cuts
						// fall at a character count, not at a word boundary.
						if(contentStrPointer.Length > length){
							while(true){
								// index counts only printed characters, so markers and the padding
								// added by conversion do not use up row width.
								if(index<length && contentStrPointer.Length>0){
									var token1 = contentStrPointer.Substring(0,1); 
									// "$$" prints nothing; it only flips convFlg.
									if(token1 == "$" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "$"){
										var token2 = contentStrPointer.Substring(1,1); 
										if(token2 == "$"){
											if(!convFlg){
												convFlg = true;
											}else{
												convFlg = false;
											}
											contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
										}
									}else if(token1 == "#" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "#"){
										var token2 = contentStrPointer.Substring(1,1);
										if(token2 == "#"){
											// "##" followed by "[" copies that bracket and the
											// next seven characters, eight in all, and consumes
											// ten. Any other "##" prints "[-]" and consumes two. A
											// "##" needs at least one more character after it, and
											// "##[" needs seven more, or Substring throws
											// ArgumentOutOfRangeException.
											var token3 = contentStrPointer.Substring(2,1);
											if(token3 == "["){//色が付いてる時
												var token5 = contentStrPointer.Substring(2,8);
												strLine += token5;
												NDebug.NDebugLog("remStrLength"+contentStrPointer.Length);

												contentStrPointer = contentStrPointer.Substring(10, contentStrPointer.Length-10);
											}else{
												strLine += "[-]";
												contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
											}
										}

									}else{
										index ++;
										var token4 = contentStrPointer.Substring(0,1); 
										// Outside a $$ span, a space becomes four spaces. Inside
										// one, each character gets a space on both sides, so
										// "$$ab$$" prints " a  b ".
										if(!convFlg){
											if(token4==" "){
												strLine += "    ";
											}else{
												strLine += token4;
											}
										}else{
											strLine += " "+token4+" ";
										}
										contentStrPointer = contentStrPointer.Substring(1, contentStrPointer.Length-1);
									}
								}else{
									break;
								}
							}
							NDebug.NDebugLog("p1::::"+strLine);
							NDebug.NDebugLog("cullent1::::"+contentStrPointer);
							returnString = returnString + strLine + "\n";
						}else{
							
							// When the rest of the line fits, the whole remainder is printed. in22
							// counts the raw characters removed, markers included, against the
							// starting length len, so the loop ends exactly when the remainder is
							// used up.
							var in22 =0;
							index = 0;
							strLine = "";
							var len = contentStrPointer.Length;
							while(true){
								if(in22<len){
									
									var token1 = contentStrPointer.Substring(0,1); 
									if(token1 == "$" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "$"){
										var token2 = contentStrPointer.Substring(1,1); 
										if(token2 == "$"){
											if(!convFlg){
												convFlg = true;
											}else{
												convFlg = false;
											}
											contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
											in22 +=2;
										}
									}else if(token1 == "#" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "#"){
										var token2 = contentStrPointer.Substring(1,1); 
										if(token2 == "#"){
											var token3 = contentStrPointer.Substring(2,1);
											if(token3 == "["){//色が付いてる時
												var token5 = contentStrPointer.Substring(2,8);
												strLine += token5;
												contentStrPointer = contentStrPointer.Substring(10, contentStrPointer.Length-10);
												in22 +=10;
											}else{
												strLine += "[-]";
												contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
												in22+=2;
											}
											
										}
									}else{
										
										var token4 = contentStrPointer.Substring(0,1); 
										
										if(!convFlg){
											if(token4==" "){
												strLine += "    ";
											}else{
												strLine += token4;
											}
										}else{
											strLine += " "+token4+" ";
										}

										contentStrPointer = contentStrPointer.Substring(1, contentStrPointer.Length-1);
										in22++;
									}
								}else{
									break;
								}
							}
							NDebug.NDebugLog("p2::::"+strLine);
							NDebug.NDebugLog("cullent2::::"+contentStrPointer);
							returnString = returnString + strLine + "\n";
							// After a fitting row the next source line is loaded. If none is left,
							// lastFlg is set and the row loop stops early: a type 1 entry of 2
							// rows with content "abc" prints only "abc". Once the text is used up,
							// each later entry with a nonzero len prints one empty row and stops,
							// because the empty remainder always takes this branch.
							if((contentStrs.Length - 1) > linePointer){
								linePointer ++;
								contentStrPointer = contentStrs[linePointer];
							}else{
								lastFlg = true;
								break;
							}
						}
					}else{
						// Rows with len 0 are blank whatever text remains, so a 500 banner always
						// adds 9 empty lines.
						returnString =returnString+"\n";
					}
					
				}
			}else{
				// Type 3 wraps at 28 visible characters until lastFlg is set. If earlier entries
				// have already used up the text, it adds nothing.
				while(!lastFlg){
					var length = 28;
					if(contentStrPointer.Length > length){
						var index = 0;
						var strLine = "";
						while(true){

							if(index<length && contentStrPointer.Length>0){
								var token1 = contentStrPointer.Substring(0,1); 
								if(token1 == "$" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "$"){
									var token2 = contentStrPointer.Substring(1,1); 
									if(token2 == "$"){
										if(!convFlg){
											convFlg = true;
										}else{
											convFlg = false;
										}
										contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
									}
								}else if(token1 == "#" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "#"){
									var token2 = contentStrPointer.Substring(1,1); 
									if(token2 == "#"){
										var token3 = contentStrPointer.Substring(2,1);
										if(token3 == "["){//色が付いてる時
											var token5 = contentStrPointer.Substring(2,8);
											strLine += token5;
											contentStrPointer = contentStrPointer.Substring(10, contentStrPointer.Length-10);
										}else{
											strLine += "[-]";
											contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
										}
										
									}
								}else{
									index ++;
									var token4 = contentStrPointer.Substring(0,1); 
									if(!convFlg){
										if(token4==" "){
											strLine += "    ";
										}else{
											strLine += token4;
										}
									}else{
										strLine += " "+token4+" ";
									}
									
									contentStrPointer = contentStrPointer.Substring(1, contentStrPointer.Length-1);

								}
							}else{
								break;
							}
						}
						NDebug.NDebugLog("p3::::"+strLine);
						NDebug.NDebugLog("cullent3::::"+contentStrPointer);
						returnString = returnString + strLine + "\n";
						// allLine counts only type 3 rows here; the fixed rows of types 1 and 2
						// are counted in makeColumnMainPanel.
						allLine ++;

					}else{
						
						var in22 =0;
						var index = 0;
						var strLine = "";
						var len = contentStrPointer.Length;
						while(true){
							if(in22<len){

								var token1 = contentStrPointer.Substring(0,1); 
								if(token1 == "$" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "$"){
									var token2 = contentStrPointer.Substring(1,1); 
									if(token2 == "$"){
										if(!convFlg){
											convFlg = true;
										}else{
											convFlg = false;
										}
										contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
										in22 +=2;
									}
								}else if(token1 == "#" && contentStrPointer.Length > 1 && contentStrPointer.Substring(1,1) == "#"){
									var token2 = contentStrPointer.Substring(1,1); 
									if(token2 == "#"){
										var token3 = contentStrPointer.Substring(2,1);
										if(token3 == "["){//色が付いてる時
											var token5 = contentStrPointer.Substring(2,8);
											strLine += token5;
											contentStrPointer = contentStrPointer.Substring(10, contentStrPointer.Length-10);
											in22 +=10;
										}else{
											strLine += "[-]";
											contentStrPointer = contentStrPointer.Substring(2,contentStrPointer.Length-2);
											in22+=2;
										}
									}
								}else{
									var token4 = contentStrPointer.Substring(0,1); 
									if(!convFlg){
										if(token4==" "){
											strLine += "    ";
										}else{
											strLine += token4;
										}
									}else{
										strLine += " "+token4+" ";
									}
									contentStrPointer = contentStrPointer.Substring(1, contentStrPointer.Length-1);
									in22++;
									NDebug.NDebugLog(token4+":::index:::"+in22);

								}
							}else{
								break;
							}
						}
						
						NDebug.NDebugLog("p4::::"+strLine);
						NDebug.NDebugLog("cullent4::::"+contentStrPointer);
						returnString = returnString + strLine + "\n";
						
						allLine ++;
						

						if((contentStrs.Length - 1) > linePointer){
							linePointer ++;
							contentStrPointer = contentStrs[linePointer];
						}else{
							lastFlg = true;
						}
					}
				}
			}
		}
		returnDic["allLine"]= allLine;
		returnDic["mainStr"]= returnString;
		return returnDic;
	}
	/// <summary>
	/// Opens the back-number list in the same order as onColumnTypeButton: replace, load, fetch,
	/// then build and transition. The button's intNum is sent to getColumnContentList as type_id.
	/// </summary>
	public virtual IEnumerator  onColumnBackNumberButton (GameObject button){
		// The frame wait after Destroy serves the same purpose as in onColumnTypeButton, so the
		// Find after loading reaches the new panel.
		if(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnBackNumberPanel")){
			Destroy(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnBackNumberPanel").gameObject);
			yield return null;
		}
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherColumnBackNumberPanel", "otherColumnBackNumberPanel", UIControl.otherPanel.transform.Find("otherColumnPanel").transform ,"OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).setColumnBackNumberList(UIControl.otherPanel.transform.Find("otherColumnPanel/otherColumnBackNumberPanel").transform);
		var type_id = ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum.ToString();
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getColumnContentList(type_id));
		if (dataControlScript.result == 1) {
			((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeColumnBackNumberList();
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}
	
	/// <summary>
	/// Runs only the pressed button's transition, with no loading or fetching. Here
	/// SetTransitionAll is awaited before doTransition starts, unlike in the other handlers.
	/// </summary>
	public virtual IEnumerator  onColumnBackButton (GameObject button){
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual void  Main (){
	}
}
