/*
 * Builds the state of the bottom menu buttons, the battle (user match) top panel and the attention
 * badges, all by reading and writing the static data held on dataControlScript.
 * menuBattleButtonInit is a coroutine: it loads user-match data and then deck data from
 * dataControlScript and fills the friend-match count. It then configures the cup match button from
 * either the "cup" entry of that data or, when that is missing, from the "cupMatch" maintenance
 * code. menuButtonBadgeCheck raises the static attention flags through checkBadge.
 * menuButtonBadgeOnOf, editTopBadgeOnOff and cupBadgeOnOff read those flags to toggle badge
 * objects, so the check has to run before them for new badges to show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class UIControlScript : UIControlBase {

	/// <summary>
	/// バトルメニューボタン設定
	/// </summary>	
	public virtual IEnumerator menuBattleButtonInit()
	{
		
		// Filled only when the user-match data holds a non-null "cup" entry, and read only inside
		// that branch.
		Dictionary<string,object> cupObj = null;
		
		// A missing maintenance_detail or a missing "userMatch" key counts as no maintenance. Any
		// present value that does not compare equal to 0 blocks the whole battle menu and goes to
		// the popup at the end.
		bool userMatchMainte = false;
		if( null != dataControlScript.maintenance_detail && dataControlScript.maintenance_detail.ContainsKey("userMatch") )
		{
			if( !RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["userMatch"], 0 ) ) userMatchMainte = true;
			
			else userMatchMainte = false;
		}
		
		if( !userMatchMainte )
		{
			// Yielding on the nested coroutine waits until the request has finished, so
			// dataControlScript.result and dataControlScript.userMatch are set when the next line
			// reads them.
			yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().getUserMatch(true));
			
			// Only this result gates the cup button section below. getDeck then overwrites
			// dataControlScript.result, so the inner check reports the deck load alone, and a
			// failed deck load still lets the cup button be configured.
			if( dataControlScript.result == 1 ) 
			{	
				yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().getDeck());						
				
				if( dataControlScript.result == 1 ) 
				{
					menuButtonSpriteChange("battle");
					
					Dictionary<string,object> userMatchObj = dataControlScript.userMatch;
					// The count arrives as an object in the response dictionary, so it is turned
					// into a string and parsed. A missing "friend_match_cnt" key throws here.
					int count = UnityBuiltins.parseInt(userMatchObj["friend_match_cnt"].ToString());
					
					// The count sits between two localized words. For a count of 3 the label
					// becomes word 676, then "3", then word 677.
					userMatchTopPanel.transform.Find("matchPanel/friendMatchButton/count").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("676") + count + languageControlScript.getWord("677");		
					
					
					// Both values are assigned before the editFormationTabReplace2 message.
					// SendMessage runs its receivers at once, so a handler that reads them sees
					// the new values.
					editControlScript.editPanelType = 1;
					
					editControlScript.currentFormTab = 4;
							
					
					// RequireReceiver makes Unity log an error if no component on this GameObject
					// has a method with this name.
					SendMessage("editFormationTabReplace2",SendMessageOptions.RequireReceiver);

					SendMessage("statusWindowInit",SendMessageOptions.RequireReceiver);					
				}	
					
				
				// Unlike the user-match check, this compares the value's string form with "2".
				// Only that code locks the cup button. Codes 0, 1, 3, 4, 5 and 6 are handled
				// further down, and only when no cup data exists.
				bool cupMatchMainte = false;
				if( null != dataControlScript.maintenance_detail && dataControlScript.maintenance_detail.ContainsKey("cupMatch") )
				{
					if( dataControlScript.maintenance_detail["cupMatch"].ToString() == "2" ) cupMatchMainte = true;
				}
				
				if( !cupMatchMainte )
				{
					// Unlocked state: removes the lock overlay, sets localized texts, and turns
					// the button's message, its sound and formation tab 6 back on. These undo the
					// locked branch below, because the same objects are reused between calls.
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel").gameObject.SetActive(false);
				
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("296");				
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("294");  
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
				
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent<UIButtonMessage>().enabled = true;
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent<UIButtonSound>().enabled = true;
					
					userMatchTopPanel.transform.Find("formationTabPanel/formationButton6").gameObject.GetComponent<BoxCollider>().enabled = true;
					userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("678");
					
					
					// Default panels before the cup data is read: the fallback character image and
					// label panel are shown and the real character panel is hidden. The branches
					// below may override each of these.
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
					userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
					
	
					bool hasCupData = false;
					// The entry must be present and non-null. The cast then assumes a string-keyed
					// dictionary and throws if the value is some other type.
					if( dataControlScript.userMatch.ContainsKey("cup") &&  null != dataControlScript.userMatch["cup"] )
					{
						cupObj = (Dictionary<string,object>)dataControlScript.userMatch["cup"];
						hasCupData = true;
					}
						
					if( hasCupData )
					{
						// Flags are compared by string form, so a flag of 1 stored as a number or
						// as text both match "1".
						if( cupObj["entry_flg"].ToString() == "1" ) 
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);	
						}
						else
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);	
						}
						
						
						// start_flg controls DescriptionLabel2 and the label panel together. This
						// overrides the labelPanel activation set a few lines above.
						if( cupObj["start_flg"].ToString() == "1" ) 
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);	
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
						}
						else
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);	
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
						}
						
						
						// Item type "2" shows a character portrait and "1" shows an item sprite.
						// Any other non-null type leaves the default panels from above, and
						// itemPanel keeps whatever state it already had.
						if(  null != cupObj["get_item_type"] )
						{
							if( cupObj["get_item_type"].ToString() == "2" ) /*キャラクターマッチ*/
							{	
								// An empty id falls back to the generic character image instead of
								// drawing a portrait.
								if( cupObj["get_item_id"].ToString() != String.Empty )
								{
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);		
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);
									
									string playerID = cupObj["get_item_id"].ToString();				
									// The id is passed as a string along with the characterPanel
									// object and the constant 1. The same call is used for the
									// admin display id further down.
									gameObject.GetComponent<widgetControlScript>().spriteReplace(playerID,userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject,1);
								}
								else
								{
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);									
								}
								
								
							}
							else if( cupObj["get_item_type"].ToString() == "1" ) /* アイテムマッチ  */
							{
								if( cupObj["get_item_id"].ToString() != String.Empty )
								{
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(true);
									
									// The item type read from the same cup entry is passed as the
									// first argument. In this branch it is always 1, so the sprite
									// name depends on the parsed item id. Both values must parse
									// as integers.
									string itemSpriteName = gameObject.GetComponent<widgetControlScript>().getItemSpriteName(UnityBuiltins.parseInt(cupObj["get_item_type"].ToString()),UnityBuiltins.parseInt(cupObj["get_item_id"].ToString()));
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").gameObject.GetComponent<UISprite>().spriteName = itemSpriteName;
									// Resizes the sprite to its native pixel size after swapping,
									// since item sprites may differ in size.
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").gameObject.GetComponent<UISprite>().MakePixelPerfect();	
								}
								else
								{
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);									
								}
							}
						}
						else
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);							
						}



						
						// The cup name is shown only when it is non-empty, the user has not
						// entered (entry_flg is not "1") and the cup has started (start_flg is
						// "1"). For example, entry_flg "0", start_flg "1" and cup_name "A" shows
						// "A", while entry_flg "1" hides the label.
						if( null != cupObj["cup_name"] && cupObj["cup_name"].ToString() != String.Empty && cupObj["entry_flg"].ToString() != "1" && cupObj["start_flg"].ToString() == "1")						
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.GetComponent<UILabel>().text = cupObj["cup_name"].ToString();
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(true);														
						}
						else
						{
							userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
						}
							
					}
					else //大会画面退避表示 
					{
							
						// No cup data is available, so the maintenance "cupMatch" code picks the
						// display instead. Codes other than 0, 1, 3, 4, 5 and 6 leave the button
						// as set above.
						if( null != dataControlScript.maintenance_detail && dataControlScript.maintenance_detail.ContainsKey("cupMatch") )
						{
							// EqualityOperator compares the boxed dictionary value with the
							// integer, so a code stored as a number matches here.
							if( RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 3 ) )
							{
									/*退避画像表示*/				
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
									
									// Without braces, the first else belongs to the inner
									// null-or-empty check and the second else to this ContainsKey
									// check. Both outcomes show the fallback image.
									if( dataControlScript.admin.ContainsKey("cupDisplay_id") )
									if( null != dataControlScript.admin["cupDisplay_id"] && !RuntimeServices.EqualityOperator( dataControlScript.admin["cupDisplay_id"], string.Empty ) )
									{
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);	
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
								
										// The admin-configured display id takes the place of the
										// cup reward id used in the cup-data branch.
										string playerID = dataControlScript.admin["cupDisplay_id"].ToString();				
										gameObject.GetComponent<widgetControlScript>().spriteReplace(playerID,userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject,1);
									}
									else
									{
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
									}
									else
									{
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
									}

									// The cup name is always hidden for code 3, because there is
									// no cup entry to take a name from.
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
									
							}
							else if( RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 4 ) ) //優勝決定日
							{
									/*退避画像表示*/									
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
								
									// Code 4 only sets the description and label panels itself;
									// the rest of the button is left to cupDisplaySet.
									cupDisplaySet();

							}
							else if( RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 0 ) || RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 1 ) ) // 大会中チェック
							{
								// Codes 0 and 1 hide both descriptions, the label panel and the
								// cup name, leaving only the fallback character image.
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
									
							}
							else if( RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 5 ) )  //仮申し込み中
							{
								// Code 5 shows both descriptions and the label panel with the
								// fallback image. Code 6 below is the same except that it tries
								// the admin portrait.
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);	
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
								
							}
							else if( RuntimeServices.EqualityOperator( dataControlScript.maintenance_detail["cupMatch"], 6 ) ) //抽選登録中
							{
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);	
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);
								userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
								
								// Same nested-if pairing as in the code 3 branch: a missing, null
								// or empty cupDisplay_id all fall back to characterPanel2.
								if( dataControlScript.admin.ContainsKey("cupDisplay_id") )
									if( null != dataControlScript.admin["cupDisplay_id"] && !RuntimeServices.EqualityOperator( dataControlScript.admin["cupDisplay_id"], string.Empty ) )
									{
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);	
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
								
										string playerID = dataControlScript.admin["cupDisplay_id"].ToString();				
										gameObject.GetComponent<widgetControlScript>().spriteReplace(playerID,userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject,1);
									}
									else
									{
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
										userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
									}
								else
								{
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);	
									userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
								}
								
							}							
							
							
						}
						
						
			
					
					}
			}
			else
			{
				
				// Locked state, used when the cupMatch code is "2": placeholder texts, and the
				// button's message, its sound and the tab 6 collider are switched off so nothing
				// responds to taps.
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel").gameObject.SetActive(true);
	
			
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel").gameObject.GetComponent<UILabel>().text = "？？？？";				
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.GetComponent<UILabel>().text = "Coming Soon...";  
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
				
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent<UIButtonMessage>().enabled = false;
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent<UIButtonSound>().enabled = false;
				
				
				userMatchTopPanel.transform.Find("formationTabPanel/formationButton6").gameObject.GetComponent<BoxCollider>().enabled = false;
				userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label").gameObject.GetComponent<UILabel>().text = "Coming Soon...";
				
				userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
			}	

			}
			
			
		}	
		else
		{
			
			// Started without being awaited, so this coroutine ends at once while the popup with
			// word 679 runs on its own. None of the battle panel is updated in this case.
			StartCoroutine(gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("679")));
		}
		
		
	}





	
	/// <summary>
	/// その他メニューボタン設定
	/// </summary>	
	public virtual void menuOtherButtonInit()
	{	
		// These steps run synchronously in order. Each SendMessage uses RequireReceiver, so a
		// missing handler is logged as an error.
		menuButtonSpriteChange("other");
		
		//その他・トップウィンドウ作成
		SendMessage("makeOtherTopWindow",SendMessageOptions.RequireReceiver);		
		
		//お知らせ件数取得
		SendMessage("getOtherTopInfoCount",SendMessageOptions.RequireReceiver);	
		
		//ステータスウィンドウコントロール初期化
		SendMessage("statusWindowInit",SendMessageOptions.RequireReceiver);	
	}
	
	
	
	
	
	/// <summary>
	/// メニューボタンのアテンションチェック
	/// </summary>		
	public virtual void menuButtonBadgeCheck()
	{
	
		if( gameObject.gameObject.GetComponent<dataControlScript>().checkBadge("challenge") ) //挑戦状チェック
		{
		}
	
	
	
		// The flags are static fields on dataControlScript. This method only ever sets them to
		// true and never clears them, so a badge stays raised until some other code resets its
		// flag.
		if( gameObject.gameObject.GetComponent<dataControlScript>().checkBadge("form") ) //フォーム
		{
			dataControlScript.isFormShopAttention = true;
		}
		
		
		
		if( gameObject.gameObject.GetComponent<dataControlScript>().checkBadge("coach") ) //監督
		{
			dataControlScript.isManagerAttention = true;
		}
		
		if( gameObject.gameObject.GetComponent<dataControlScript>().checkBadge("cup") ) //大会
		{	
			dataControlScript.isCupAttention = true;
		}
	}



	/// <summary>
	/// メニューボタンのアテンション画像のオンオフ
	/// </summary>		
	public virtual void menuButtonBadgeOnOf()
	{
		// Each badge object's active state copies a flag directly, so a false flag hides a badge
		// that an earlier call turned on.
		menuBottomPanel.transform.Find("menu_challeButton/badge").gameObject.SetActive( dataControlScript.isChallengeAttention );
		
		//フォームの着せ替えと監督でバッチが１つに
		if( dataControlScript.isManagerAttention || dataControlScript.isFormShopAttention )
		{
			
			// One edit-menu badge stands for two flags: for example, a manager flag of false and a
			// form-shop flag of true still shows it.
			menuBottomPanel.transform.Find("menu_editButton/badge").gameObject.SetActive(true);
		}
		else
		{
			menuBottomPanel.transform.Find("menu_editButton/badge").gameObject.SetActive(false);
		}
		 
		
		// cupBadgeOnOff also writes this same battle badge from the same flag, so calling both
		// gives the same result.
		menuBottomPanel.transform.Find("menu_battleButton/badge").gameObject.SetActive( dataControlScript.isCupAttention );
		
		
		
	}
	
	
	
	/// <summary>
	/// 編集トップのアテンション画像のオンオフ
	/// </summary>	
	public virtual void editTopBadgeOnOff()
	{
		// Logs the form-shop flag before it is applied.
		NDebug.NDebugLog( dataControlScript.isFormShopAttention.ToString() );
		editTopPanel.transform.Find("topPanel/formShopButton/animPanel/badge").gameObject.SetActive(dataControlScript.isFormShopAttention);
		
		editTopPanel.transform.Find("editWindowPanel/editManagerButton/badge").gameObject.SetActive( dataControlScript.isManagerAttention );
		
		
	}	
	
	/// <summary>
	/// 大会のオンオフ
	/// </summary>
	public virtual void cupBadgeOnOff()
	{
		// Keeps the cup button badge and the bottom battle badge in step, since both copy
		// isCupAttention.
		userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/badge").gameObject.SetActive( dataControlScript.isCupAttention );
		
		menuBottomPanel.transform.Find("menu_battleButton/badge").gameObject.SetActive( dataControlScript.isCupAttention );
		
	}
}
