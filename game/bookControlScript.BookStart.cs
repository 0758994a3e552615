using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
//
// * *****************************************
// *図鑑コントローラクラス
// *
// *****************************************
public partial class bookControlScript : MonoBehaviour
{
	internal sealed partial class BookStartGenerator : GenericGenerator<Coroutine>
	{
		internal sealed partial class BookStartEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			public override bool MoveNext()
			{
				int state = _state;
				if (state == 1)
				{
					return false;
				}
				// A state outside 1..8 means the coroutine is being entered for the first time.
				// State 1 means it has already finished, and the later states resume after each
				// yield.
				if (state < 1 || state > 8)
				{
					((UILabel)((Component)((Component)ekp.UIControl.otherPanel).transform.Find("otherHeaderPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1437");
					ekp.StartCoroutine_Auto(ekp.getOutPlayerBook());
					// Both book caches are emptied before getBook runs. This ensures the counts
					// below come only from the freshly loaded records.
					dataControlScript.comboBook.Clear();
					dataControlScript.playerBook.Clear();
					// The popup blocker stays active for the whole load. State 8 turns it off
					// again on every path through this coroutine.
					ekp.popUpBlocker.gameObject.SetActive(true);
					return Yield(2, ekp.StartCoroutine_Auto(((dataControlScript)ekp.gameObject.GetComponent(typeof(dataControlScript))).getBook()));
				}
				if (state == 2)
				{
					if (dataControlScript.result == 1)
					{
						if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("book"))
						{
							if (dataControlScript.maintenance_detail["book"].ToString() == "1")
							{
								bookControlScript.bookMaintenanceFlg = true;
							}
							else
							{
								bookControlScript.bookMaintenanceFlg = false;
							}
						}
						if (bookControlScript.bookMaintenanceFlg)
						{
							// When maintenance is on, an info popup is shown instead of the book,
							// and the flow then ends at state 8. The flag is only changed when the
							// maintenance detail actually contains a "book" entry, so otherwise it
							// keeps its previous value.
							return Yield(8, ekp.StartCoroutine_Auto(ekp.UIControl.openInfoPopUp(languageControlScript.getWord("1581"))));
						}
						return Yield(3, ekp.StartCoroutine_Auto(((loadControlScript)ekp.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("newOtherBookPanel", "otherBookPanel", ekp.UIControl.otherPanel, "OTHERBOOK")));
					}
					// When the book request does not return result 1, the flow skips straight to
					// state 8. This still hides the popup blocker, so the screen is never left
					// locked.
					state = 8;
				}
				if (state == 3)
				{
					// Transitions on every registered panel are started before this screen's
					// panels are looked up and wired.
					ekp.StartCoroutine_Auto(((transitionInfos)eko.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					ekp.teamComboBook = ((Component)((Component)ekp.UIControl.otherPanel).transform.Find("otherBookPanel/teamComboBookPanel")).transform;
					ekp.playerComboBook = ((Component)((Component)ekp.UIControl.otherPanel).transform.Find("otherBookPanel/playerComboBookPanel")).transform;
					ekp.otherComboBook = ((Component)((Component)ekp.UIControl.otherPanel).transform.Find("otherBookPanel")).transform;
					ejf = (GameObject)Resources.Load("bookTopPanelPrefab", typeof(GameObject));
					// An existing animPanel is reused rather than instantiated again. Without
					// this, reopening the book would stack duplicate top panels.
					if (!(bool)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel"))
					{
						ejg = (GameObject)Instantiate(ejf);
						ejg.name = "animPanel";
						ejg.transform.parent = ((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel")).transform;
						ejg.transform.localPosition = new Vector3(0f, 0f, 0f);
						ejg.transform.localScale = new Vector3(1f, 1f, 1f);
					}
					else
					{
						ejg = ((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel")).gameObject;
					}
					ejh = (GameObject)Resources.Load("pagerPanelPrefab", typeof(GameObject));
					// The pager is reused the same way. A newly created pager is placed below the
					// book panel and slightly toward the camera.
					if (!(bool)((Component)ekp.otherComboBook).transform.Find("pagerPanel"))
					{
						eji = (GameObject)Instantiate(ejh);
						eji.name = "pagerPanel";
						eji.transform.parent = ((Component)ekp.otherComboBook).transform;
						eji.transform.localPosition = new Vector3(0f, -670f, -35f);
						eji.transform.localScale = new Vector3(1f, 1f, 1f);
					}
					else
					{
						eji = ((Component)((Component)ekp.otherComboBook).transform.Find("pagerPanel")).gameObject;
					}
					((UIButtonMessage)((Component)eji.transform.Find("animPanel/endButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((UIButtonMessage)((Component)eji.transform.Find("animPanel/homeButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((UIButtonMessage)((Component)eji.transform.Find("animPanel/leftArrowButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((UIButtonMessage)((Component)eji.transform.Find("animPanel/rightArrowButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((UIButtonMessage)((Component)ejg.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)ekp.otherComboBook).transform.Find("comboBookListHeaderPanel")).gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)ekp.otherComboBook).transform.Find("playerComboBookPanel")).gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = eji.gameObject;
					((UIButtonMessage)((Component)ejg.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)ekp.otherComboBook).transform.Find("comboBookListHeaderPanel")).gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)ekp.otherComboBook).transform.Find("teamComboBookPanel")).gameObject;
					((transitionButtonScript)((Component)ejg.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = eji.gameObject;
					((transitionButtonScript)((Component)((Component)ekp.otherComboBook).transform.Find("comboBookListHeaderPanel/animPanel/cancelButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel")).gameObject;
					// The panel and button wiring is finished before counting. The counting in the
					// next state writes into labels under the panel found here.
					return YieldDefault(4);
				}
				if (state == 4)
				{
					// The combo totals are reset for the same reason: each opening recounts
					// everything from scratch.
					ekp.teamComboCount = 0;
					ekp.playerComboCount = 0;
					ekp.alreadyTeamComboCount = 0;
					ekp.alreadyPlayerComboCount = 0;
					ejm = UnityRuntimeServices.GetEnumerator(dataControlScript.comboBook.Keys);
					while (ejm.MoveNext())
					{
						ejj = (string)RuntimeServices.Coerce(ejm.Current, typeof(string));
						ejk = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.comboBook[ejj], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(ejm, ejj);
						ejl = ejk["combo_id"].ToString();
						// Collected combos are keyed by their combo_id, so a duplicate id
						// overwrites the earlier entry instead of being counted twice. The lookups
						// below test the master combo keys against these ids.
						ekp.alreadyCombo[ejl] = ejk;
					}
					ejn = dataControlScript.combo.Count;
					ejo = ekp.alreadyCombo.Count;
					// Percent complete is truncated toward zero. If anything is collected it is
					// raised to 1, so partial progress never shows as 0. For example, 3 collected
					// out of 400 gives 0.75, which truncates to 0 and is then shown as 1.
					ejp = (int)(ejo / ejn * 100f);
					if (ejo != 0 && ejp == 0)
					{
						ejp = 1;
					}
					ejs = UnityRuntimeServices.GetEnumerator(dataControlScript.combo.Keys);
					while (ejs.MoveNext())
					{
						ejq = (string)RuntimeServices.Coerce(ejs.Current, typeof(string));
						ejr = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.combo[ejq], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(ejs, ejq);
						// Only combo_type "1" (player) and "2" (team) are counted. Any other type
						// is left out of both totals and both collected counts.
						if (ejr["combo_type"].ToString() == "1")
						{
							ekp.playerComboCount = ekp.playerComboCount + 1;
							if (ekp.alreadyCombo.ContainsKey(ejq))
							{
								ekp.alreadyPlayerComboCount = ekp.alreadyPlayerComboCount + 1;
							}
						}
						else if (ejr["combo_type"].ToString() == "2")
						{
							ekp.teamComboCount = ekp.teamComboCount + 1;
							if (ekp.alreadyCombo.ContainsKey(ejq))
							{
								ekp.alreadyTeamComboCount = ekp.alreadyTeamComboCount + 1;
							}
						}
					}
					ejt = (int)(ekp.alreadyPlayerComboCount / ekp.playerComboCount * 100);
					eju = (int)(ekp.alreadyTeamComboCount / ekp.teamComboCount * 100);
					((fiveDigitReplaceScript)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)ekp.alreadyPlayerComboCount);
					((UILabel)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + ekp.playerComboCount.ToString();
					((UIWidget)(UILabel)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					((fiveDigitReplaceScript)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)ekp.alreadyTeamComboCount);
					((UILabel)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + ekp.teamComboCount.ToString();
					((UIWidget)(UILabel)((Component)((Component)ekp.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					state = 5;
				}
				if (state == 5)
				{
					// Only one pass may rebuild the player counts at a time. While inPlayerBook is
					// set, this state yields and is retried on the next frame. The flag is set
					// just below, before any counting starts.
					if (dataControlScript.inPlayerBook)
					{
						return YieldDefault(5);
					}
					dataControlScript.inPlayerBook = true;
					ekp.otherPlayerBook = ((Component)((Component)ekp.UIControl.otherPanel).transform.Find("otherBookPanel")).transform;
					// The per-position totals are cleared before accumulating. Opening the book
					// again would otherwise add the same records on top of the old counts.
					ekl = 0;
					ekm = ekp.alreadyPlayerCount;
					ekn = ekm.Length;
					for (; ekl < ekn; ekl++)
					{
						ekm[ekl] = 0;
					}
					ekp.alreadyAllPlayerCount = 0;
					eka = UnityRuntimeServices.GetEnumerator(dataControlScript.playerBook.Keys);
					while (eka.MoveNext())
					{
						ejw = (string)RuntimeServices.Coerce(eka.Current, typeof(string));
						ejx = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.playerBook[ejw], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(eka, ejw);
						ejy = ekp.convertParsePosIDtoPosID(ejw);
						UnityRuntimeServices.Update(eka, ejw);
						ejz = UnityBuiltins.parseInt(ejy);
						// The converted position id is 1-based, so it is shifted down by one to
						// index alreadyPlayerCount. Each position entry adds its number of records
						// to that slot and to the overall total.
						ekp.alreadyPlayerCount[ejz - 1] = ekp.alreadyPlayerCount[ejz - 1] + ejx.Count;
						ekp.alreadyAllPlayerCount = ekp.alreadyAllPlayerCount + ejx.Count;
					}
					// The "ALL" entry of playerBookPos is the denominator for the overall player
					// percentage. It uses the same floor-then-raise-to-1 rule as the combo
					// percentage.
					ekb = RuntimeServices.UnboxSingle(dataControlScript.playerBookPos["ALL"]);
					ekc = (int)(ekp.alreadyAllPlayerCount / ekb * 100f);
					if (ekp.alreadyAllPlayerCount != 0 && ekc == 0)
					{
						ekc = 1;
					}
					ekd = 1;
					// There are four position buttons, BookButton01 to BookButton04. Each one
					// reads its total from the playerBookPos keys "1" to "4", and its collected
					// count from the matching zero-based slot.
					for (; ekd <= 4; ekd++)
					{
						((UIButtonMessage)((Component)ejg.transform.Find("BookButton0" + ekd.ToString())).gameObject.GetComponent(typeof(UIButtonMessage))).target = ekp.gameObject;
						((transitionButtonScript)((Component)ejg.transform.Find("BookButton0" + ekd.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)ekp.otherPlayerBook).transform.Find("playerBookListHeaderPanel")).gameObject;
						((transitionButtonScript)((Component)ejg.transform.Find("BookButton0" + ekd.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)ekp.otherPlayerBook).transform.Find("playerBookPanel")).gameObject;
						((transitionButtonScript)((Component)ejg.transform.Find("BookButton0" + ekd.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = eji.gameObject;
						eke = RuntimeServices.UnboxSingle(dataControlScript.playerBookPos[ekd.ToString()]);
						ekf = (int)(ekp.alreadyPlayerCount[ekd - 1] / eke * 100f);
						((fiveDigitReplaceScript)((Component)ejg.transform.Find("BookButton0" + ekd.ToString() + "/animPanel/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)ekp.alreadyPlayerCount[ekd - 1]);
						((UILabel)((Component)ejg.transform.Find("BookButton0" + ekd.ToString() + "/animPanel/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + eke.ToString();
						((UIWidget)(UILabel)((Component)ejg.transform.Find("BookButton0" + ekd.ToString() + "/animPanel/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					}
					return YieldDefault(6);
				}
				if (state == 6)
				{
					ekg = dataControlScript.comboLog;
					// The newest combo update is taken as element 0 of comboLog. When the log is
					// empty, the detail widgets are hidden and the button's function name is
					// cleared, so tapping the log button does nothing.
					if (ekg.Count > 0)
					{
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.SetActive(true);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.SetActive(true);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/image")).gameObject.SetActive(true);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/notYetLabel")).gameObject.SetActive(false);
						((UIButtonMessage)((Component)ejg.transform.Find("ComboUpdateLog")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onComboUpdateLog";
						ekh = (Dictionary<string, object>)RuntimeServices.Coerce(ekg[0], typeof(Dictionary<string, object>));
						eki = (Dictionary<string, object>)RuntimeServices.Coerce(ekh["combo"], typeof(Dictionary<string, object>));
						((UILabel)((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[" + ekp.getComboTypeName((string)RuntimeServices.Coerce(eki["combo_type"], typeof(string))) + "] " + eki["combo_name"];
						// update_date is split at the first space to drop the time part, and the
						// date part is then split on "-". The second and third fields are shown
						// zero-padded as "MM/DD". For example, fields "3" and "7" are displayed as
						// "03/07".
						ekj = ekh["update_date"].ToString().Split(char.Parse(" "));
						ekk = ekj[0].Split(char.Parse("-"));
						((UILabel)((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa900]" + string.Format("{0:D2}", UnityBuiltins.parseInt(ekk[1])) + "/" + string.Format("{0:D2}", UnityBuiltins.parseInt(ekk[2]));
					}
					else
					{
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.SetActive(false);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.SetActive(false);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/image")).gameObject.SetActive(false);
						((Component)ejg.transform.Find("ComboUpdateLog/comboPanel/notYetLabel")).gameObject.SetActive(true);
						((UIButtonMessage)((Component)ejg.transform.Find("ComboUpdateLog")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = string.Empty;
					}
					// The screen transition is started only after every label and button target
					// has been set. This way the panel never appears with stale numbers.
					return Yield(7, ekp.StartCoroutine_Auto(((transitionButtonScript)eko.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				}
				if (state == 7)
				{
					state = 8;
				}
				if (state == 8)
				{
					ekp.popUpBlocker.gameObject.SetActive(false);
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class ComboBookInitGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;
		internal bookControlScript self_;

		/// <summary>
		/// Holds the pressed button and the owning script so the enumerator can be created from
		/// them.
		/// </summary>
		public ComboBookInitGenerator(GameObject button, bookControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ComboBookInitEnumerator(button, self_);
		}

		[Serializable]
		internal sealed partial class ComboBookInitEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string eks;
			internal Dictionary<string, object> ekt;
			internal IEnumerator eku;
			internal GameObject ekv;
			internal int ekw;
			internal Vector3 ekx;
			internal GameObject eky;
			internal bookControlScript ekz;

			/// <summary>
			/// The enumerator keeps its own references to the button and the owning script.
			/// </summary>
			public ComboBookInitEnumerator(GameObject button, bookControlScript self_)
			{
				eky = button;
				ekz = self_;
			}
		}
	}
}
