using System;
using UnityEngine;

public partial class highlightEventScript : MonoBehaviour
{
	internal sealed partial class MakePlayerChangeFormationEffectGenerator : global::Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class MakePlayerChangeFormationEffectEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, global::System.Collections.IEnumerator
		{
			/// <summary>
			/// Coroutine body for the highlight. State 0 reads the team data, 2 lays out the
			/// formation, 3 and 4 start the combo run, 5 to 10 play one combo per pass, and 11 and
			/// 12 end it. Each Yield stores the state the next MoveNext resumes at.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (mbz)
					{
						if (highlightEventScript.highlightData.ContainsKey("enemy_combo"))
						{
							object obj10 = highlightEventScript.highlightData["enemy_combo"];
							if (!(obj10 is global::System.Collections.Generic.List<object>))
							{
								obj10 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj10, typeof(global::System.Collections.Generic.List<object>));
							}
							mao = (global::System.Collections.Generic.List<object>)obj10;
							map = mao.Count;
						}
						else
						{
							map = 0;
						}
					}
					else if (highlightEventScript.highlightData.ContainsKey("user_combo"))
					{
						object obj10 = highlightEventScript.highlightData["user_combo"];
						if (!(obj10 is global::System.Collections.Generic.List<object>))
						{
							obj10 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj10, typeof(global::System.Collections.Generic.List<object>));
						}
						mao = (global::System.Collections.Generic.List<object>)obj10;
						map = mao.Count;
					}
					else
					{
						map = 0;
					}
					((editControlScript)highlightEventScript.highlightControl.gameObject.GetComponent(typeof(editControlScript))).placePlayerToFormationPos(highlightEventScript.highlightControl.formationCam, mae, maf, man.Find("adjustPanel/playersPanel").gameObject);
					maq = mah.Split(new char[1]
					{
						char.Parse(",")
					});
					mar = 0;
					// This always reads eleven entries, so player_ids must hold at least eleven
					// comma-separated ids. The slot prefabs are numbered 1 to 11.
					while (mar < 11)
					{
						mas = maq[mar];
						mat = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + (mar + 1) + "/characterPanel").gameObject;
						((widgetControlScript)highlightEventScript.highlightControl.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(mas, mat.gameObject, 1);
						((colorAnimScript)mat.GetComponent(typeof(colorAnimScript))).setObject();
						// Every slot except the player who came on has its effect animation
						// stopped at its end, so only that player stays animated.
						if (mas != mca.highlightObj["in_player_id"].ToString())
						{
							((effectAnimScript)mat.GetComponent(typeof(effectAnimScript))).stopAnimAtEnd();
						}
						mar++;
					}
					return Yield(3, new WaitForSeconds(2.6f));
				case 3:
					highlightEventScript.eventControl.effectAnimStop(man);
					mau = mai.Split(new char[1]
					{
						char.Parse(",")
					});
					// The counter continues from the combos already counted in this match. With
					// already_add_combo_count 2, the first combo shows 3.
					mav = UnityScript.Lang.UnityBuiltins.parseInt(mca.highlightObj["already_add_combo_count"].ToString()) + 1;
					highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboEffect, new Vector3(0f, 0f, 0f));
					return Yield(4, new WaitForSeconds(1.6f));
				case 4:
					mbk = 0;
					mbl = mau;
					mbm = mbl.Length;
					return showNextCombo();
				case 5:
					// There is one line per adjacent pair of combo players, so four players give
					// three lines.
					mbb = new Transform[maz.Length - 1];
					mar = 0;
					return pushNextComboLine();
				case 6:
					mar++;
					return pushNextComboLine();
				case 7:
					UnityEngine.Object.Destroy(mba.gameObject);
					mar = 0;
					while (mar < maz.Length - 1)
					{
						Transform linePivot = mbb[mar].Find("linePivot");
						Transform lineTarget = mbb[mar].Find("target");
						mbt = 20f;
						mbu = linePivot.localPosition;
						// Once the fade plane is gone, the line ends move from z -20 to 20, and
						// their rings are then cleared.
						mbu.z = mbt;
						linePivot.localPosition = mbu;
						mbv = 20f;
						mbw = lineTarget.localPosition;
						mbw.z = mbv;
						lineTarget.localPosition = mbw;
						((comboLineScript)mbb[mar].gameObject.GetComponent(typeof(comboLineScript))).clearRing();
						mar++;
					}
					mar = 0;
					while (mar < maz.Length)
					{
						Transform character = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + maz[mar]);
						mbx = character.localPosition.z + 40;
						mby = character.localPosition;
						mby.z = mbx;
						character.localPosition = mby;
						mar++;
					}
					mbd = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.formationEffect3, new Vector3(0f, 0f, 0f));
					((UILabel)mbd.Find("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent(typeof(UILabel))).text = may["combo_desc"].ToString();
					maz = may["player_ids"].ToString().Split(new char[1]
					{
						char.Parse(",")
					});
					mbh = 0;
					mbi = maz;
					mbj = mbi.Length;
					while (mbh < mbj)
					{
						mbf = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.formationPlayerEffect2, new Vector3(0f, 0f, 0f));
						mbf.parent = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + mbi[mbh]);
						mbf.localPosition = new Vector3(0f, -5f, 0f);
						// Assigning parent keeps the world transform, so the local scale is reset
						// to 1 to match the character slot.
						mbf.localScale = new Vector3(1f, 1f, 1f);
						mbh++;
					}
					return Yield(8, new WaitForSeconds(0.1f));
				case 8:
					mbg = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboLabel, new Vector3(0f, 0f, 0f));
					((UILabel)mbg.Find("comboLabelPanel/countLabelPanel/comboCountLabelA").gameObject.GetComponent(typeof(UILabel))).text = mav.ToString();
					((UILabel)mbg.Find("comboLabelPanel/countLabelPanel/comboCountLabelB").gameObject.GetComponent(typeof(UILabel))).text = mav.ToString();
					((UILabel)mbg.Find("comboLabelPanel/countLabelPanel2/comboCountLabelC").gameObject.GetComponent(typeof(UILabel))).text = mav.ToString();
					// The commentary line is the team name and the combo name, wrapped in two
					// localised phrases.
					mca.StartCoroutine(highlightEventScript.eventControl.makeText("「" + mag + languageControlScript.getWord("1109") + may["combo_desc"].ToString() + languageControlScript.getWord("1110")));
					return Yield(9, new WaitForSeconds(1.6f));
				case 9:
					mar = 0;
					return pullNextComboLine();
				case 10:
					mar++;
					return pullNextComboLine();
				case 11:
				case 12:
					YieldDefault(1);
					return false;
				default:
					if (mbz)
					{
						mad = highlightEventScript.highlightData["enemy_form_name"].ToString();
						mae = highlightEventScript.highlightData["enemy_pos_x_players"].ToString();
						maf = highlightEventScript.highlightData["enemy_pos_y_players"].ToString();
						mag = highlightEventScript.enemyTeamName;
						mah = mca.highlightObj["player_ids"].ToString();
						mai = string.Empty;
						if (mca.highlightObj.ContainsKey("combo_ids") && mca.highlightObj["combo_ids"].ToString() != string.Empty && mca.highlightObj.ContainsKey("combo"))
						{
							object obj2 = mca.highlightObj["combo"];
							if (!(obj2 is global::System.Collections.Generic.List<object>))
							{
								obj2 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(global::System.Collections.Generic.List<object>));
							}
							maj = (global::System.Collections.Generic.List<object>)obj2;
							mai = mca.highlightObj["combo_ids"].ToString();
						}
					}
					else
					{
						if (highlightEventScript.highlightData.ContainsKey("user_form_name") && highlightEventScript.highlightData.ContainsKey("user_pos_x_players") && highlightEventScript.highlightData.ContainsKey("user_pos_y_players"))
						{
							mad = highlightEventScript.highlightData["user_form_name"].ToString();
							mae = highlightEventScript.highlightData["user_pos_x_players"].ToString();
							maf = highlightEventScript.highlightData["user_pos_y_players"].ToString();
						}
						else
						{
							// Without explicit user positions, the formation is taken from the
							// first form entry whose form_id matches user_form_id.
							mam = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.form.Values);
							while (mam.MoveNext())
							{
								object obj4 = mam.Current;
								if (!(obj4 is global::System.Collections.Generic.Dictionary<string, object>))
								{
									obj4 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj4, typeof(global::System.Collections.Generic.Dictionary<string, object>));
								}
								mak = (global::System.Collections.Generic.Dictionary<string, object>)obj4;
								if (mak["form_id"].ToString() == highlightEventScript.highlightData["user_form_id"].ToString())
								{
									object obj6 = mak["form"];
									if (!(obj6 is global::System.Collections.Generic.Dictionary<string, object>))
									{
										obj6 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj6, typeof(global::System.Collections.Generic.Dictionary<string, object>));
									}
									mal = (global::System.Collections.Generic.Dictionary<string, object>)obj6;
									UnityScript.Lang.UnityRuntimeServices.Update(mam, mak);
									mad = mal["form_name"].ToString();
									mae = mal["pos_x_players"].ToString();
									maf = mal["pos_y_players"].ToString();
									break;
								}
							}
						}
						mag = highlightEventScript.userTeamName;
						mah = mca.highlightObj["player_ids"].ToString();
						mai = string.Empty;
						if (mca.highlightObj.ContainsKey("combo_ids") && mca.highlightObj["combo_ids"].ToString() != string.Empty && mca.highlightObj.ContainsKey("combo"))
						{
							object obj8 = mca.highlightObj["combo"];
							if (!(obj8 is global::System.Collections.Generic.List<object>))
							{
								obj8 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj8, typeof(global::System.Collections.Generic.List<object>));
							}
							maj = (global::System.Collections.Generic.List<object>)obj8;
							mai = mca.highlightObj["combo_ids"].ToString();
						}
					}
					mca.clearAll();
					// With no combo ids, the formation panel is never built. The coroutine only
					// waits 1.8 s and ends.
					if (!(mai != string.Empty))
					{
						return Yield(12, new WaitForSeconds(1.8f));
					}
					// Every later player lookup goes through man, so it must exist before state 2.
					// YieldDefault waits one frame.
					man = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.changePlayerFormationPrefab, new Vector3(0f, 0f, 0f));
					return YieldDefault(2);
				}
			}

			private bool showNextCombo()
			{
				// After the last combo, this restarts the panel animation stopped in state 3 and
				// ends after 1.8 s.
				if (!(mbk < mbm))
				{
					highlightEventScript.eventControl.effectAnimRestart(man);
					return Yield(11, new WaitForSeconds(1.8f));
				}
				mar = 0;
				// This searches only the first mau.Length entries of maj, so the combo list needs
				// at least as many entries as there are combo ids.
				while (mar < mau.Length)
				{
					object obj12 = maj[mar];
					if (!(obj12 is global::System.Collections.Generic.Dictionary<string, object>))
					{
						obj12 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj12, typeof(global::System.Collections.Generic.Dictionary<string, object>));
					}
					may = (global::System.Collections.Generic.Dictionary<string, object>)obj12;
					if (mbl[mbk] == may["combo_id"].ToString())
					{
						break;
					}
					mar++;
				}
				maz = may["player_ids"].ToString().Split(new char[1]
				{
					char.Parse(",")
				});
				mar = 0;
				while (mar < maz.Length)
				{
					Transform character = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + maz[mar]);
					// Each combo player is shifted 40 along z for the dark-plane pass. State 7
					// adds the 40 back, so the two offsets must stay equal.
					mbn = character.localPosition.z - 40;
					mbo = character.localPosition;
					mbo.z = mbn;
					character.localPosition = mbo;
					mar++;
				}
				mba = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.blackFadePlane, new Vector3(0f, 0f, -12f));
				return Yield(5, new WaitForSeconds(0.4f));
			}

			private bool pushNextComboLine()
			{
				if (!(mar < maz.Length - 1))
				{
					return Yield(7, new WaitForSeconds(0.6f));
				}
				mbc = maz[mar];
				mbb[mar] = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboLine, new Vector3(0f, 0f, 0f));
				Transform linePivot = mbb[mar].Find("linePivot");
				Transform lineTarget = mbb[mar].Find("target");
				linePivot.position = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + maz[mar]).position;
				mbp = -20f;
				mbq = linePivot.localPosition;
				mbq.z = mbp;
				linePivot.localPosition = mbq;
				lineTarget.position = man.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + maz[mar + 1]).position;
				mbr = -20f;
				mbs = lineTarget.localPosition;
				mbs.z = mbr;
				lineTarget.localPosition = mbs;
				comboLineScript comboLine = (comboLineScript)mbb[mar].gameObject.GetComponent(typeof(comboLineScript));
				// Only the first line of a combo draws the start ring.
				if (mar == 0)
				{
					comboLine.startRing = true;
				}
				comboLine.speed = 16;
				mca.StartCoroutine(comboLine.pushAnim());
				// Lines start 0.0625 s apart. Four players give three lines, which begin over
				// 0.1875 s before the 0.6 s hold.
				return Yield(6, new WaitForSeconds(0.0625f));
			}

			private bool pullNextComboLine()
			{
				if (mar < maz.Length - 1)
				{
					comboLineScript comboLine = (comboLineScript)mbb[mar].gameObject.GetComponent(typeof(comboLineScript));
					comboLine.speed = 16;
					mca.StartCoroutine(comboLine.pullAnim());
					return Yield(10, new WaitForSeconds(0.0625f));
				}
				// Each finished combo raises the displayed total by one before the next combo is
				// looked up.
				mav++;
				mbk++;
				return showNextCombo();
			}
		}
	}
}
