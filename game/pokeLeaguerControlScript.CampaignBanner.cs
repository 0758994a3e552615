/*
 * Shows the Pokeleaguer campaign event panel when a button is tapped, but only while the static
 * maintenance flag "pokeleaguerMainte" is "0"; otherwise it shows info popup 1284. It fetches
 * campaign data through dataControl, reads the outcome from dataControlScript.result, then
 * rebuilds the panel from dataControlScript.pokeleaguerCampaign. It configures the panel's back
 * button according to where the tap came from, then fills in the title, subtitle, banner image,
 * date range, clear reward, one card per term and the attention text. It finishes by running the
 * tapped button's transition. The button must carry transitionInfos and transitionButtonScript
 * components, because both are fetched and used without null checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class pokeLeaguerControlScript : MonoBehaviour {
	/// <summary>
	/// Runs as a coroutine, so each yield hands control back to Unity for at least one frame. Panel
	/// building and the transition therefore spread over several frames.
	/// </summary>
	public IEnumerator onPokeLeaguerCampaignBanner(GameObject button){
		// If the key is missing, it counts as maintenance, just like any value other than "0". In
		// both cases control falls through to the popup at the end.
		if(dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() == "0"){
			// A button named "banner" requests the single campaign and any other name requests the
			// multi variant. The same name test later decides where the back button returns to.
			if(((Object) button.gameObject).name == "banner"){
				yield return StartCoroutine_Auto(dataControl.setnGetPokeleaguerCampaign());
			}else{
				yield return StartCoroutine_Auto(dataControl.setnGetPokeleaguerCampaignMulti());
			}
			// Any result other than 1 ends the coroutine with no popup and no panel.
			if(dataControlScript.result == 1){
				// The flag is checked again after the request. If it is no longer "0" at this
				// point, the popup is shown instead of the panel.
				if(dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() == "0"){
					// Any panel left from an earlier tap is destroyed first. Destroy only takes
					// effect at the end of the frame, so the yield keeps the later Find calls from
					// hitting the old copy.
					if ( UIControl.pokeLeaguerPanel.Find("pokeligaCampaignEventPanel")){
						Destroy(UIControl.pokeLeaguerPanel.Find("pokeligaCampaignEventPanel").gameObject);
						yield return null;
					}

					// Waits until the panel prefab is created under pokeLeaguerPanel, because
					// every Find below depends on it existing.
					yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("pokeligaCampaignEventPanel", "pokeligaCampaignEventPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
					// Started without waiting. The same call runs again further down and is
					// awaited there.
					StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());

					GameObject card = null;
                    // If the version key is missing or is "1", the old card prefab is used, and
                    // "2" picks the new one. Any other value leaves card null.
                    if(!dataControlScript.maintenance_detail.ContainsKey("pokeligaMissonVersion") || dataControlScript.maintenance_detail["pokeligaMissonVersion"].ToString() == "1"){
						NDebug.NDebugLog("oldMission");
						card = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadPrefab("pokeLigaCampItemPreafab");
						yield return null;
					}else if(dataControlScript.maintenance_detail.ContainsKey("pokeligaMissonVersion") && dataControlScript.maintenance_detail["pokeligaMissonVersion"].ToString() == "2"){
						NDebug.NDebugLog("newMission");
						card = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadPrefab("pokeLigaCampItemPreafabNew");
						yield return null;
                    }

					// This second, awaited pass of SetTransitionAll runs after the card prefab has
					// been chosen.
					yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());

					// Opened from "banner": the back button is enabled, calls onPokeLeaguerButton,
					// reopens the league top panel and the bottom menu, closes the status window
					// and waits for a response. Opened from elsewhere: the message is disabled,
					// and the back button reopens the other top panel, the bottom menu and the
					// status panel without waiting.
					if(((Object) button.gameObject).name == "banner"){
						((UIButtonMessage) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(UIButtonMessage))).enabled = true;
						((UIButtonMessage) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(UIButtonMessage))).functionName = "onPokeLeaguerButton";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerTopPanel";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
					}else{
						((UIButtonMessage) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(UIButtonMessage))).enabled = false;
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI = new string[3];
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherTopPanel";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).openUI[2] = "mainPanel/statusPanel";
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).useWaitForResponse = false;
					}

					// Reapplies the back button's transition settings after they have been
					// rewritten above.
					StartCoroutine_Auto(((transitionInfos) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/otherTweetEventHeaderPanel/otherBackButton").gameObject).GetComponent(typeof(transitionInfos))).SetTransitionAll());

					// The campaign dictionary must contain terms, title, subtitle, image_num2,
					// start_date, end_date, clear_item and attention. A missing key or a wrong
					// type throws and stops the coroutine.
					Dictionary<string, object> basedata = dataControlScript.pokeleaguerCampaign;
					List<object> terms = (List<object>) basedata["terms"];

					// The term cards are parented under this grid in section 03.
					Transform grid = UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/03/itemListPanel/grid").transform;

					((UILabel) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/03/titlePanel/label").gameObject).GetComponent(typeof(UILabel))).text = (string) basedata["title"];

					((UILabel) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/04/titlePanel/label").gameObject).GetComponent(typeof(UILabel))).text = (string) basedata["subtitle"];

					// Section 01 banner sprite; its image is swapped asynchronously below.
					Transform banner = UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/01/animPanel/banner").transform;

					Dictionary<string, object> param = new Dictionary<string, object>();
					// The campaign's image_num2 is passed to bannerReplace under the key
					// image_num, together with a 500 by 250 size.
					param["image_num"] = (object) basedata["image_num2"];

					StartCoroutine_Auto(((windowGeneratorScript) gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(500, 250, param, (UISprite) ((Component) banner).gameObject.GetComponent(typeof(UISprite)), true));

					// Expects the form "YYYY-MM-DD hh:mm:ss". The result is MM, word 230, DD, word
					// 1287, then hh:mm, so the year and seconds are dropped. A value without a
					// space or without dashes throws IndexOutOfRangeException.
					string user_data_start_date = basedata["start_date"].ToString();
					string[] temp_user_data_start_date = user_data_start_date.Split(char.Parse(" "));
					string[] temp_user_data_start_date2 = temp_user_data_start_date[0].Split(char.Parse("-"));
					string[] temp_user_data_start_date3 = temp_user_data_start_date[1].Split(char.Parse(":"));
					string user_data_start_date2 = temp_user_data_start_date2[1] + languageControlScript.getWord("230") + temp_user_data_start_date2[2] + languageControlScript.getWord("1287") + temp_user_data_start_date3[0] + ":" + temp_user_data_start_date3[1];

					string user_data_end_date = basedata["end_date"].ToString();
					string[] temp_user_data_end_date = user_data_end_date.Split(char.Parse(" "));
					string[] temp_user_data_end_date2 = temp_user_data_end_date[0].Split(char.Parse("-"));
					string[] temp_user_data_end_date3 = temp_user_data_end_date[1].Split(char.Parse(":"));
					string user_data_end_date2 = temp_user_data_end_date2[1] + languageControlScript.getWord("230") + temp_user_data_end_date2[2] + languageControlScript.getWord("1287") + temp_user_data_end_date3[0] + ":" + temp_user_data_end_date3[1];

					((UILabel) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/02/animPanel/days2Label").gameObject).GetComponent(typeof(UILabel))).text = "[ffc600]" + user_data_start_date2 + " ~ " + user_data_end_date2;

					// Fills the section 04 reward card from the clear_item dictionary.
					getClearItemReplace(UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/04/todaysItemPanel/itemCardPreafab").gameObject, 
						(Dictionary<string, object>) basedata["clear_item"]);

                    // i is the zero-based term index. It names the cards and, plus one, becomes
                    // the 1-based number passed to the replace methods.
                    int i;
					i = 0;

					Dictionary<string, object> data = null;
					// data holds the current term. An empty terms list creates no cards, and the
					// table is still repositioned.
					foreach ( Dictionary<string, object> data_ in terms ){
						data = data_;

						// One copy of the chosen card prefab is made for each term.
						GameObject item = (GameObject) Instantiate(card) as GameObject;

						((Object) item.gameObject).name = string.Format("{0:0000}", i);

						// Assigning parent keeps the world transform. The local position and scale
						// are reset so the card sits neutrally in the grid before the table lays
						// it out.
						item.transform.parent = ((Component) grid).transform;
						item.transform.localPosition = new Vector3(0, 0, 0);
						item.transform.localScale = new Vector3(1, 1, 1);
						((windowAnimScript) ((Component) item.transform.Find("animPanel")).gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.08F;

						// Version "2" fills cards with getItemReplaceNew to match the new prefab.
						// Every other case uses getItemReplace.
						if (dataControlScript.maintenance_detail.ContainsKey("pokeligaMissonVersion") && dataControlScript.maintenance_detail["pokeligaMissonVersion"].ToString() == "2") {
							getItemReplaceNew(item, data, i + 1);
						} else {
							getItemReplace(item, data, i + 1);
						}
						
						// Card names are the index padded to four digits, for example 0 becomes
						// "0000" and 12 becomes "0012". This keeps string order equal to term
						// order up to 9999 cards.
						i++;

					}

					// Snaps the item grid back to x 0, then lets UITable lay out the new cards.
					int gridX = 0;
					grid.transform.localPosition = (new Vector3( gridX, grid.transform.localPosition.y, grid.transform.localPosition.z));
					((UITable) ((Component) grid).gameObject.GetComponent(typeof(UITable))).Reposition();

					// Waits a frame after the card layout before sizing the attention section.
					yield return null;

					string atension = basedata["attention"].ToString();
					((UILabel) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/05/animPanel/Label").gameObject).GetComponent(typeof(UILabel))).text = atension;

					string moji = atension;
					// Counts the attention lines by splitting on newlines. Text with no newline,
					// including an empty string, counts as one line.
					string[] lines = moji.Split(char.Parse("\n"));

					Debug.Log("length::" + lines.Length);
					float atensionSize = lines.Length;

					// The background is 94 units plus 22 per line. For example, 3 lines give 94 +
					// 66 = 160, and 1 line gives 116. Its y scale is set to this height, and then
					// the outer table is repositioned.
					float height = 94 + (atensionSize * 22);
					UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/05/animPanel/back").transform.localScale = (new Vector3(UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/05/animPanel/back").transform.localScale.x, height , UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid/05/animPanel/back").transform.localScale.z));
					((UITable) ((Component) UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid").gameObject).GetComponent(typeof(UITable))).Reposition();

					// Resets the outer scroll grid to x 0 so the panel opens at its left edge.
					int panelGridX = 0;
					UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid").transform.localPosition = (new Vector3( panelGridX, UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid").transform.localPosition.y, UIControl.pokeLeaguerPanel.transform.Find("pokeligaCampaignEventPanel/draggablePanel/grid").transform.localPosition.z));

					// Runs the tapped button's transition last and waits for it, once all content
					// is in place.
					yield return StartCoroutine_Auto(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

				}else{
					// Reached when the flag changed after a successful request.
					StartCoroutine_Auto(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1284")));
				}

			}
		}else{
			// Reached when maintenance is on, or the flag is missing, before any request is made.
			StartCoroutine_Auto(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1284")));
		}
	}
}
