/*
 * Plays a formation-change highlight for either the user or the enemy side. It picks that side's
 * formation, player positions, team name, player ids and combo data, then spawns the formation
 * effect and places and skins eleven players. For each combo id it dims the scene, draws lines
 * between the combo's players one after another, shows the combo name, count and a text message,
 * and then retracts the lines. MoveNext dispatches on _state, and each Yield(n, wait) records the
 * next state and hands out that wait. The helpers showNextCombo, pushNextComboLine and
 * pullNextComboLine either yield the next state or fall through to the next phase. Enumerator
 * fields such as i, comboIndex, effectPlayers, comboLines and comboObj carry data between
 * resumptions.
 */
using System;
using UnityEngine;

public partial class highlightEventScript : MonoBehaviour
{
	internal sealed partial class MakePlayerChangeFormationEffectGenerator : global::Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class MakePlayerChangeFormationEffectEnumerator : global::Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, global::System.Collections.IEnumerator
		{
			public override bool MoveNext()
			{
				// The default branch is the first entry, and state 1 is the finished state.
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// State 2 stores the side's combo list and count, using a count of 0 when the
					// key is absent.
					if (isEnemy)
					{
						if (highlightEventScript.highlightData.ContainsKey("enemy_combo"))
						{
							object obj10 = highlightEventScript.highlightData["enemy_combo"];
							if (!(obj10 is global::System.Collections.Generic.List<object>))
							{
								// Coerce turns a value of another type into List<object>, so the
								// cast below can succeed.
								obj10 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj10, typeof(global::System.Collections.Generic.List<object>));
							}
							defaultComboList = (global::System.Collections.Generic.List<object>)obj10;
							defaultComboCount = defaultComboList.Count;
						}
						else
						{
							defaultComboCount = 0;
						}
					}
					else if (highlightEventScript.highlightData.ContainsKey("user_combo"))
					{
						object obj10 = highlightEventScript.highlightData["user_combo"];
						if (!(obj10 is global::System.Collections.Generic.List<object>))
						{
							obj10 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj10, typeof(global::System.Collections.Generic.List<object>));
						}
						defaultComboList = (global::System.Collections.Generic.List<object>)obj10;
						defaultComboCount = defaultComboList.Count;
					}
					else
					{
						defaultComboCount = 0;
					}
					((editControlScript)highlightEventScript.highlightControl.gameObject.GetComponent(typeof(editControlScript))).placePlayerToFormationPos(highlightEventScript.highlightControl.formationCam, posX, posY, formation.Find("adjustPanel/playersPanel").gameObject);
					// teamPlayerIDs is comma-separated, and the loop reads exactly 11 entries, so
					// fewer than 11 ids throws IndexOutOfRangeException.
					playerIDs = teamPlayerIDs.Split(new char[1]
					{
						char.Parse(",")
					});
					i = 0;
					while (i < 11)
					{
						playerId = playerIDs[i];
						// Slot objects are numbered from 1, so i = 0 maps to
						// editSettingCharacterPrefab1.
						instancedPlayer = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + (i + 1) + "/characterPanel").gameObject;
						((widgetControlScript)highlightEventScript.highlightControl.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerId, instancedPlayer.gameObject, 1);
						((colorAnimScript)instancedPlayer.GetComponent(typeof(colorAnimScript))).setObject();
						// Only the player matching in_player_id keeps its effect animation, and
						// every other player gets stopAnimAtEnd.
						if (playerId != owner.highlightObj["in_player_id"].ToString())
						{
							((effectAnimScript)instancedPlayer.GetComponent(typeof(effectAnimScript))).stopAnimAtEnd();
						}
						i++;
					}
					return Yield(3, new WaitForSeconds(2.6f));
				case 3:
					highlightEventScript.eventControl.effectAnimStop(formation);
					comboIDsList = comboIDs.Split(new char[1]
					{
						char.Parse(",")
					});
					// Combo numbering continues after the combos already added. For example, with
					// 2 already added, the first combo shows 3, and pullNextComboLine adds 1 after
					// each combo.
					comboCnt = UnityScript.Lang.UnityBuiltins.parseInt(owner.highlightObj["already_add_combo_count"].ToString()) + 1;
					highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboEffect, new Vector3(0f, 0f, 0f));
					return Yield(4, new WaitForSeconds(1.6f));
				case 4:
					comboIndex = 0;
					comboIDArray = comboIDsList;
					comboIDCount = comboIDArray.Length;
					return showNextCombo();
				case 5:
					// There is one line per adjacent pair of combo players. For example, "3,7,9"
					// gives two lines, 3→7 and 7→9, and a single player gives none.
					comboLines = new Transform[effectPlayers.Length - 1];
					i = 0;
					return pushNextComboLine();
				case 6:
					// State 6 resumes after a line is pushed and moves to the next pair.
					i++;
					return pushNextComboLine();
				case 7:
					// State 7 removes the dimming plane, sends the lines back to z 20, clears
					// their rings and moves the combo players back.
					UnityEngine.Object.Destroy(blackFadePlane.gameObject);
					i = 0;
					while (i < effectPlayers.Length - 1)
					{
						Transform linePivot = comboLines[i].Find("linePivot");
						Transform lineTarget = comboLines[i].Find("target");
						zPos4 = 20f;
						localPos4 = linePivot.localPosition;
						localPos4.z = zPos4;
						linePivot.localPosition = localPos4;
						zPos5 = 20f;
						localPos5 = lineTarget.localPosition;
						localPos5.z = zPos5;
						lineTarget.localPosition = localPos5;
						((comboLineScript)comboLines[i].gameObject.GetComponent(typeof(comboLineScript))).clearRing();
						i++;
					}
					i = 0;
					while (i < effectPlayers.Length)
					{
						Transform character = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers[i]);
						// Adding 40 cancels the 40 subtracted in showNextCombo, so the players
						// return to their earlier depth.
						zPos6 = character.localPosition.z + 40;
						localPos6 = character.localPosition;
						localPos6.z = zPos6;
						character.localPosition = localPos6;
						i++;
					}
					formationEffect = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.formationEffect3, new Vector3(0f, 0f, 0f));
					((UILabel)formationEffect.Find("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent(typeof(UILabel))).text = comboObj["combo_desc"].ToString();
					// comboObj has not changed since showNextCombo, so this split yields the same
					// players. Each of them gets a glow effect parented to its slot.
					effectPlayers = comboObj["player_ids"].ToString().Split(new char[1]
					{
						char.Parse(",")
					});
					comboPlayerIndex = 0;
					comboPlayerArray = effectPlayers;
					comboPlayerCount = comboPlayerArray.Length;
					while (comboPlayerIndex < comboPlayerCount)
					{
						playerEffect = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.formationPlayerEffect2, new Vector3(0f, 0f, 0f));
						playerEffect.parent = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + comboPlayerArray[comboPlayerIndex]);
						// The position is set after parenting, so the 5-unit drop is relative to
						// the player's slot.
						playerEffect.localPosition = new Vector3(0f, -5f, 0f);
						playerEffect.localScale = new Vector3(1f, 1f, 1f);
						comboPlayerIndex++;
					}
					return Yield(8, new WaitForSeconds(0.1f));
				case 8:
					// State 8 writes the running combo number into the three count labels.
					comboLabel = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboLabel, new Vector3(0f, 0f, 0f));
					((UILabel)comboLabel.Find("comboLabelPanel/countLabelPanel/comboCountLabelA").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
					((UILabel)comboLabel.Find("comboLabelPanel/countLabelPanel/comboCountLabelB").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
					((UILabel)comboLabel.Find("comboLabelPanel/countLabelPanel2/comboCountLabelC").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
					// makeText runs as its own coroutine, so this state machine resumes after 1.6
					// seconds whether or not the text has finished.
					owner.StartCoroutine(highlightEventScript.eventControl.makeText("「" + teamName + languageControlScript.getWord("1109") + comboObj["combo_desc"].ToString() + languageControlScript.getWord("1110")));
					return Yield(9, new WaitForSeconds(1.6f));
				case 9:
					// State 9 starts retracting the lines from the first pair.
					i = 0;
					return pullNextComboLine();
				case 10:
					i++;
					return pullNextComboLine();
				case 11:
				// Both end states come here: state 11 after the last combo, state 12 when there
				// were no combos. YieldDefault(1) records the finished state so later calls also
				// end, and returning false stops the coroutine.
				case 12:
					YieldDefault(1);
					return false;
				default:
					// The enemy side reads its enemy_* keys without checking, so a missing key
					// throws KeyNotFoundException.
					if (isEnemy)
					{
						formationName = highlightEventScript.highlightData["enemy_form_name"].ToString();
						posX = highlightEventScript.highlightData["enemy_pos_x_players"].ToString();
						posY = highlightEventScript.highlightData["enemy_pos_y_players"].ToString();
						teamName = highlightEventScript.enemyTeamName;
						teamPlayerIDs = owner.highlightObj["player_ids"].ToString();
						comboIDs = string.Empty;
						// Combos are used only when combo_ids is non-empty and a combo list
						// exists; otherwise comboIDs stays empty and the short ending is taken.
						if (owner.highlightObj.ContainsKey("combo_ids") && owner.highlightObj["combo_ids"].ToString() != string.Empty && owner.highlightObj.ContainsKey("combo"))
						{
							object obj2 = owner.highlightObj["combo"];
							if (!(obj2 is global::System.Collections.Generic.List<object>))
							{
								obj2 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(global::System.Collections.Generic.List<object>));
							}
							comboData = (global::System.Collections.Generic.List<object>)obj2;
							comboIDs = owner.highlightObj["combo_ids"].ToString();
						}
					}
					else
					{
						// The user side takes the user_* keys when all three exist. Otherwise it
						// searches dataControlScript.form for the entry whose form_id equals
						// user_form_id, and if none matches, formationName, posX and posY are left
						// unchanged.
						if (highlightEventScript.highlightData.ContainsKey("user_form_name") && highlightEventScript.highlightData.ContainsKey("user_pos_x_players") && highlightEventScript.highlightData.ContainsKey("user_pos_y_players"))
						{
							formationName = highlightEventScript.highlightData["user_form_name"].ToString();
							posX = highlightEventScript.highlightData["user_pos_x_players"].ToString();
							posY = highlightEventScript.highlightData["user_pos_y_players"].ToString();
						}
						else
						{
							formEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.form.Values);
							while (formEnumerator.MoveNext())
							{
								object obj4 = formEnumerator.Current;
								if (!(obj4 is global::System.Collections.Generic.Dictionary<string, object>))
								{
									obj4 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj4, typeof(global::System.Collections.Generic.Dictionary<string, object>));
								}
								form = (global::System.Collections.Generic.Dictionary<string, object>)obj4;
								if (form["form_id"].ToString() == highlightEventScript.highlightData["user_form_id"].ToString())
								{
									object obj6 = form["form"];
									if (!(obj6 is global::System.Collections.Generic.Dictionary<string, object>))
									{
										obj6 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj6, typeof(global::System.Collections.Generic.Dictionary<string, object>));
									}
									mForm = (global::System.Collections.Generic.Dictionary<string, object>)obj6;
									UnityScript.Lang.UnityRuntimeServices.Update(formEnumerator, form);
									formationName = mForm["form_name"].ToString();
									posX = mForm["pos_x_players"].ToString();
									posY = mForm["pos_y_players"].ToString();
									break;
								}
							}
						}
						teamName = highlightEventScript.userTeamName;
						teamPlayerIDs = owner.highlightObj["player_ids"].ToString();
						comboIDs = string.Empty;
						if (owner.highlightObj.ContainsKey("combo_ids") && owner.highlightObj["combo_ids"].ToString() != string.Empty && owner.highlightObj.ContainsKey("combo"))
						{
							object obj8 = owner.highlightObj["combo"];
							if (!(obj8 is global::System.Collections.Generic.List<object>))
							{
								obj8 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj8, typeof(global::System.Collections.Generic.List<object>));
							}
							comboData = (global::System.Collections.Generic.List<object>)obj8;
							comboIDs = owner.highlightObj["combo_ids"].ToString();
						}
					}
					owner.clearAll();
					// With no combo ids, the coroutine waits 1.8 seconds and ends in state 12
					// without creating the formation.
					if (!(comboIDs != string.Empty))
					{
						return Yield(12, new WaitForSeconds(1.8f));
					}
					// Every later player lookup goes through formation, so it must exist before state 2.
					// YieldDefault waits one frame.
					formation = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.changePlayerFormationPrefab, new Vector3(0f, 0f, 0f));
					return YieldDefault(2);
				}
			}

			/// <summary>
			/// Once every combo id has been shown, this restarts the formation's effect animations
			/// and waits 1.8 seconds before ending in state 11. Otherwise it finds the matching
			/// combo, moves that combo's players 40 units lower on z, spawns the dimming plane at z
			/// -12, and waits 0.4 seconds for state 5.
			/// </summary>
			private bool showNextCombo()
			{
				if (!(comboIndex < comboIDCount))
				{
					highlightEventScript.eventControl.effectAnimRestart(formation);
					return Yield(11, new WaitForSeconds(1.8f));
				}
				i = 0;
				// This searches only the first comboIDsList.Length entries of comboData, so the combo list needs
				// at least as many entries as there are combo ids.
				while (i < comboIDsList.Length)
				{
					object obj12 = comboData[i];
					if (!(obj12 is global::System.Collections.Generic.Dictionary<string, object>))
					{
						obj12 = global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj12, typeof(global::System.Collections.Generic.Dictionary<string, object>));
					}
					comboObj = (global::System.Collections.Generic.Dictionary<string, object>)obj12;
					// break keeps the matching entry in comboObj. If no entry matches, comboObj is
					// left as the last entry examined.
					if (comboIDArray[comboIndex] == comboObj["combo_id"].ToString())
					{
						break;
					}
					i++;
				}
				// The player ids are slot numbers appended to the slot name, so "3,7" refers to
				// editSettingCharacterPrefab3 and editSettingCharacterPrefab7.
				effectPlayers = comboObj["player_ids"].ToString().Split(new char[1]
				{
					char.Parse(",")
				});
				i = 0;
				while (i < effectPlayers.Length)
				{
					Transform character = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers[i]);
					zPos = character.localPosition.z - 40;
					localPos = character.localPosition;
					localPos.z = zPos;
					character.localPosition = localPos;
					i++;
				}
				blackFadePlane = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.blackFadePlane, new Vector3(0f, 0f, -12f));
				return Yield(5, new WaitForSeconds(0.4f));
			}

			/// <summary>
			/// This draws the line for pair i and i+1 and returns through state 6, so the lines
			/// start 0.0625 seconds apart. After the last pair it waits 0.6 seconds for state 7.
			/// </summary>
			private bool pushNextComboLine()
			{
				if (!(i < effectPlayers.Length - 1))
				{
					return Yield(7, new WaitForSeconds(0.6f));
				}
				effectPlayer1 = effectPlayers[i];
				comboLines[i] = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.comboLine, new Vector3(0f, 0f, 0f));
				Transform linePivot = comboLines[i].Find("linePivot");
				Transform lineTarget = comboLines[i].Find("target");
				// World positions are copied from the two players, then local z is forced to -20,
				// so each line sits over the players at a fixed depth.
				linePivot.position = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers[i]).position;
				zPos2 = -20f;
				localPos2 = linePivot.localPosition;
				localPos2.z = zPos2;
				linePivot.localPosition = localPos2;
				lineTarget.position = formation.Find("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers[i + 1]).position;
				zPos3 = -20f;
				localPos3 = lineTarget.localPosition;
				localPos3.z = zPos3;
				lineTarget.localPosition = localPos3;
				comboLineScript comboLine = (comboLineScript)comboLines[i].gameObject.GetComponent(typeof(comboLineScript));
				// Only the first line of a combo gets startRing.
				if (i == 0)
				{
					comboLine.startRing = true;
				}
				comboLine.speed = 16;
				// pushAnim runs as a separate coroutine, so several lines can animate at once.
				owner.StartCoroutine(comboLine.pushAnim());
				return Yield(6, new WaitForSeconds(0.0625f));
			}

			private bool pullNextComboLine()
			{
				if (i < effectPlayers.Length - 1)
				{
					comboLineScript comboLine = (comboLineScript)comboLines[i].gameObject.GetComponent(typeof(comboLineScript));
					comboLine.speed = 16;
					owner.StartCoroutine(comboLine.pullAnim());
					return Yield(10, new WaitForSeconds(0.0625f));
				}
				comboCnt++;
				comboIndex++;
				return showNextCombo();
			}
		}
	}
}
