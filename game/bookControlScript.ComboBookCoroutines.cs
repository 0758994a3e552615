/*
 * Coroutine state machines that drive bookControlScript's combo book. Each Generator captures its
 * arguments and the owning script, and GetEnumerator builds a fresh Enumerator whose MoveNext
 * resumes from the stored _state: a Yield call records the next state and hands a value to Unity,
 * and YieldDefault(1) followed by returning false ends the run. ComboBookInit reloads the filter
 * panel, picks team or player combos from the pressed button, fills the owner's combo lists and
 * first page, wires the pager and then runs the button's transition. TeamComboListButtonReplace
 * lays out one page of team buttons and starts TeamListButtonReplace or TeamComboListButtonDefault
 * for each one, depending on whether its combo is in alreadyCombo. ComboBookTerm waits out the top
 * panel's animation and then destroys the grids, top panel and pager. All of them share state
 * through owner fields such as target, comboList, minIndex and maxIndex.
 */
using System.Collections.Generic;
using UnityScript.Lang;

public partial class bookControlScript : UnityEngine.MonoBehaviour
{
	internal sealed partial class ComboBookInitGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal sealed partial class ComboBookInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Runs in three resumptions: clear any old filter panel and load a new one, build the
			/// combo lists and first page once it exists, then wait for the button's transition
			/// before finishing.
			/// </summary>
			public override bool MoveNext()
			{
				// A filter panel left over from an earlier open is destroyed first. Unity defers
				// Destroy to the end of the frame, so the code yields one frame (state 2) before
				// loading; otherwise the Find in state 3 could return the old panel instead of the
				// new one.
				if (_state == 0 && owner.UIControl.otherPanel.transform.Find("otherBookPanel/fillterPanel"))
				{
					Destroy(owner.UIControl.otherPanel.transform.Find("otherBookPanel/fillterPanel").gameObject);
					return YieldDefault(2);
				}

				// Reached either straight from state 0 when no old panel exists, or after the
				// one-frame wait. Yielding the loader's coroutine makes Unity wait until the panel
				// is created under otherBookPanel before state 3 looks it up.
				if (_state == 0 || _state == 2)
					return Yield(3, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("fillterPanel", "fillterPanel", owner.UIControl.otherPanel.transform.Find("otherBookPanel").transform, "OTHERBOOK")));

				if (_state == 3)
				{
					owner.fillterPanel = owner.UIControl.otherPanel.transform.Find("otherBookPanel/fillterPanel").gameObject;
					fillterPanelPosition = owner.fillterPanel.transform.localPosition;
					// The panel's local y is forced to 314; the value is also kept in
					// fillterPanelY.
					fillterPanelPosition.y = fillterPanelY = 314;
					owner.fillterPanel.transform.localPosition = fillterPanelPosition;
					owner.fillterPanel.gameObject.GetComponent<comboBookFillter>().Init();
					owner.fillterPanel.gameObject.GetComponent<comboBookFillter>().callBackObject = owner.gameObject;
					owner.fillterString = string.Empty;
					owner.comboBookFillterType = 0;
					// Slot 3 of the transition button's openUI list is pointed at the freshly
					// loaded panel, because the previous panel object was destroyed above.
					button.gameObject.GetComponent<transitionButtonScript>().openUI[3] = owner.fillterPanel.gameObject;
					owner.fillterString = string.Empty;
					owner.fillterPanel.gameObject.GetComponent<comboBookFillter>().Init();
					// The pressed button's name decides the mode: the team button gives comboType
					// 2, the player button gives 1. Any other name leaves comboType and target as
					// they were, so the filtering below uses the previous mode.
					if (button.name == "teamComboBookButton")
					{
						owner.target = owner.teamComboBook.transform.Find("teamComboListButton").transform;
						owner.otherComboBook.transform.Find("comboBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent<UILabel>().text = owner.alreadyTeamComboCount.ToString() + " / " + owner.teamComboCount.ToString();
						owner.otherComboBook.transform.Find("comboBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1582");
						// The header shows collected over total, for example 7 / 30 when
						// alreadyTeamComboCount is 7 and teamComboCount is 30.
						owner.comboType = 2;
					}
					else if (button.name == "playerComboBookButton")
					{
						owner.target = owner.playerComboBook.transform.Find("playerComboListButton").transform;
						owner.otherComboBook.transform.Find("comboBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent<UILabel>().text = owner.alreadyPlayerComboCount.ToString() + " / " + owner.playerComboCount.ToString();
						owner.otherComboBook.transform.Find("comboBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1583");
						owner.comboType = 1;
					}

					// Both lists are cleared before refilling so that reopening the book does not
					// append duplicates.
					owner.comboList.Clear();
					owner.allComboList.Clear();
					// Every entry of dataControlScript.combo is visited; keys are coerced to
					// string and values to a string-keyed dictionary before use.
					iterator = UnityRuntimeServices.GetEnumerator(dataControlScript.combo.Keys);
					while (iterator.MoveNext())
					{
						object key = iterator.Current;
						if (!(key is string))
							key = Boo.Lang.Runtime.RuntimeServices.Coerce(key, typeof(string));
						comboId = (string) key;
						object entry = dataControlScript.combo[comboId];
						if (!(entry is Dictionary<string, object>))
							entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Dictionary<string, object>));
						comboData = (Dictionary<string, object>) entry;
						UnityRuntimeServices.Update(iterator, comboId);
						// Compared as strings, so with comboType 2 only entries whose combo_type
						// prints as "2" join allComboList.
						if (comboData["combo_type"].ToString() == owner.comboType.ToString())
						{
							owner.allComboList.Add(comboId);
							UnityRuntimeServices.Update(iterator, comboId);
						}
					}

					// comboBookFillterArray runs after allComboList is complete and before the
					// grid and page are built, because these steps read the lists it works on.
					owner.comboBookFillterArray();
					owner.createGrid();
					// The team path starts its page-1 layout as a coroutine without waiting for
					// it, while the player path calls its replace method directly.
					if (owner.comboType == 2)
					{
						owner.teamComboPageInit();
						owner.createTeamComboListButton();
						owner.StartCoroutine_Auto(owner.teamComboListButtonReplace(1));
					}
					else
					{
						owner.playerComboPageInit();
						owner.createPlayerComboListButton();
						owner.playerComboListButtonReplace(1);
					}

					// The four pager buttons get the message names end, home, back and skip that
					// they send when pressed.
					pagerPanel = owner.otherComboBook.transform.Find("pagerPanel").gameObject;
					pagerPanel.transform.Find("animPanel/endButtonPanel").gameObject.GetComponent<UIButtonMessage>().functionName = "end";
					pagerPanel.transform.Find("animPanel/homeButtonPanel").gameObject.GetComponent<UIButtonMessage>().functionName = "home";
					pagerPanel.transform.Find("animPanel/leftArrowButtonPanel").gameObject.GetComponent<UIButtonMessage>().functionName = "back";
					pagerPanel.transform.Find("animPanel/rightArrowButtonPanel").gameObject.GetComponent<UIButtonMessage>().functionName = "skip";
					// The init finishes only after the button's transition coroutine has completed
					// (state 4).
					return Yield(4, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
				}

				if (_state == 4)
					YieldDefault(1);

				return false;
			}
		}
	}

	/// <summary>
	/// Coroutine that only runs the given button's transition and finishes once it is done.
	/// </summary>
	[System.Serializable]
	internal sealed class OnComboUpdateLogGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject targetButton;

		internal bookControlScript owner;

		/// <summary>
		/// Stores the button and owner; GetEnumerator copies them into each new enumerator.
		/// </summary>
		public OnComboUpdateLogGenerator(UnityEngine.GameObject button, bookControlScript self_)
		{
			targetButton = button;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
			=> new OnComboUpdateLogEnumerator(targetButton, owner);

		[System.Serializable]
		internal sealed class OnComboUpdateLogEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.GameObject targetButton;

			internal bookControlScript owner;

			public OnComboUpdateLogEnumerator(UnityEngine.GameObject button, bookControlScript self_)
			{
				targetButton = button;
				owner = self_;
			}

			/// <summary>
			/// State 0 yields the transition coroutine, so Unity resumes here only after it ends;
			/// state 2 then closes the generator.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 0)
					return Yield(2, owner.StartCoroutine_Auto(targetButton.gameObject.GetComponent<transitionButtonScript>().doTransition()));

				if (_state == 2)
					YieldDefault(1);

				return false;
			}
		}
	}

	/// <summary>
	/// Teardown coroutine for the combo book: waits for the top panel's animation when there is
	/// something to remove, then destroys the pieces that the init and page code built.
	/// </summary>
	[System.Serializable]
	internal sealed class ComboBookTermGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal bookControlScript owner;

		public ComboBookTermGenerator(bookControlScript self_)
		{
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
			=> new ComboBookTermEnumerator(owner);

		[System.Serializable]
		internal sealed class ComboBookTermEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			internal bookControlScript owner;

			public ComboBookTermEnumerator(bookControlScript self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				// Only when at least one of the four UI pieces still exists does it first wait for
				// as many seconds as the bookTopPanel animation lasts, letting that animation play
				// before its children are removed.
				if (_state == 0 && (owner.teamComboBook.transform.Find("teamComboListButton/grid") || owner.playerComboBook.transform.Find("playerComboListButton/grid") || owner.otherComboBook.transform.Find("bookTopPanel/animPanel") || owner.otherComboBook.transform.Find("pagerPanel")))
					return Yield(2, new UnityEngine.WaitForSeconds(owner.otherComboBook.transform.Find("bookTopPanel").gameObject.GetComponent<windowAnimScript>().getAnimTimeLength()));

				// Reached directly from state 0 when nothing exists, or after the wait. Each Find
				// is checked before Destroy, so missing pieces are skipped.
				if (_state == 0 || _state == 2)
				{
					if (owner.teamComboBook.transform.Find("teamComboListButton/grid"))
						Destroy(owner.teamComboBook.transform.Find("teamComboListButton/grid").gameObject);
					if (owner.playerComboBook.transform.Find("playerComboListButton/grid"))
						Destroy(owner.playerComboBook.transform.Find("playerComboListButton/grid").gameObject);
					// The loader's destroyCheck is run for the OTHERBOOKDETAIL group between
					// removing the grids and the top panel.
					owner.GetComponent<loadControlScript>().destroyCheck("OTHERBOOKDETAIL");
					if (owner.otherComboBook.transform.Find("bookTopPanel/animPanel"))
						Destroy(owner.otherComboBook.transform.Find("bookTopPanel/animPanel").gameObject);
					if (owner.otherComboBook.transform.Find("pagerPanel"))
						Destroy(owner.otherComboBook.transform.Find("pagerPanel").gameObject);

					// One frame is yielded so the deferred Destroy calls take effect before the
					// coroutine reports completion.
					return YieldDefault(3);
				}

				if (_state == 3)
					YieldDefault(1);

				return false;
			}
		}
	}

	/// <summary>
	/// Lays out one page of the team combo grid, reusing buttons named teamComboBookButton_1
	/// through teamComboBookButton_50 and hiding those the page does not use.
	/// </summary>
	[System.Serializable]
	internal sealed class TeamComboListButtonReplaceGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// Page number handed to owner.setIndex when the enumerator starts.
		/// </summary>
		internal int page;

		internal bookControlScript owner;

		public TeamComboListButtonReplaceGenerator(int pageNum, bookControlScript self_)
		{
			page = pageNum;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
			=> new TeamComboListButtonReplaceEnumerator(page, owner);

		[System.Serializable]
		internal sealed class TeamComboListButtonReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int buttonIndex;

			internal UnityEngine.Transform button;

			internal int comboIndex;

			internal int hideIndex;

			internal int page;

			internal bookControlScript owner;

			public TeamComboListButtonReplaceEnumerator(int pageNum, bookControlScript self_)
			{
				page = pageNum;
				owner = self_;
			}

			public override bool MoveNext()
			{
				if (_state == 0)
				{
					// setIndex and pagerReplace run first; the loop below reads owner.minIndex and
					// owner.maxIndex as they stand after these calls.
					owner.setIndex(page);
					owner.pagerReplace();
					buttonIndex = 0;
					button = null;
					comboIndex = owner.minIndex;
					// Button numbers start at 1 while comboIndex starts at minIndex. For example,
					// minIndex 50 and maxIndex 61 fill buttons 1 to 12 with comboList entries 50
					// to 61.
					while (comboIndex <= owner.maxIndex)
					{
						button = owner.target.transform.Find("grid/teamComboBookButton_" + (buttonIndex + 1)).transform;
						// A button that was hidden is switched on and its slide clip is set to its
						// last frame before playing at speed 1.48, so it shows in place; buttons
						// already active are left untouched.
						if (!button.gameObject.activeSelf)
						{
							button.gameObject.SetActive(true);
							button.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].time = button.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].length;
							button.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].speed = 1.48f;
							button.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation.Play();
						}

						// A combo present in alreadyCombo gets the collected layout, any other
						// gets the default one. Both are started without waiting, so they run
						// concurrently across buttons.
						if (owner.alreadyCombo.ContainsKey(owner.comboList[comboIndex]))
							owner.StartCoroutine_Auto(owner.teamListButtonReplace(buttonIndex));
						else
							owner.StartCoroutine_Auto(owner.teamComboListButtonDefault(buttonIndex));

						buttonIndex++;
						comboIndex++;
					}

					UnityEngine.Debug.Log("index:" + buttonIndex);
					hideIndex = buttonIndex;
					// Buttons from the first unused number up to 50 are deactivated; with 12
					// combos on the page, buttons 13 to 50 are hidden.
					while (hideIndex < 50)
					{
						button = owner.target.transform.Find("grid/teamComboBookButton_" + (hideIndex + 1)).transform;
						button.gameObject.SetActive(false);
						hideIndex++;
					}

					// Waits one frame so activation changes settle before the grid is
					// repositioned.
					return YieldDefault(2);
				}

				// Marks the UIGrid for repositioning, adds a SpringPanel with strength 8 if none
				// exists, then starts a spring back to the origin with strength 1000 so the list
				// returns to its start.
				if (_state == 2)
				{
					owner.target.transform.Find("grid").gameObject.GetComponent<UIGrid>().repositionNow = true;
					if (!owner.target.gameObject.GetComponent<SpringPanel>())
					{
						owner.target.gameObject.AddComponent(typeof(SpringPanel));
						owner.target.gameObject.GetComponent<SpringPanel>().strength = 8;
					}

					SpringPanel.Begin(owner.target.gameObject, new UnityEngine.Vector3(0, 0, 0), 1000);
					YieldDefault(1);
				}

				return false;
			}
		}
	}

	/// <summary>
	/// Fills one team combo button for a combo found in alreadyCombo. It picks the name and
	/// description for the highest reached level, lights the level markers, loads the team icon and
	/// sets the national flag.
	/// </summary>
	[System.Serializable]
	internal sealed class TeamListButtonReplaceGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal int buttonIndex;

		internal bookControlScript owner;

		public TeamListButtonReplaceGenerator(int index, bookControlScript self_)
		{
			buttonIndex = index;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
			=> new TeamListButtonReplaceEnumerator(buttonIndex, owner);

		[System.Serializable]
		internal sealed class TeamListButtonReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Transform panel;

			internal Dictionary<string, object> comboData;

			internal Dictionary<string, object> alreadyData;

			internal int matchNum;

			internal int reachedLevels;

			internal int validLevels;

			internal int level;

			internal string nameKey;

			internal string descKey;

			internal string countKey;

			internal int requiredCount;

			internal int levelIndex;

			internal string teamId;

			internal string flagCode;

			internal int positionX;

			internal UnityEngine.Vector3 position;

			internal int buttonIndex;

			internal bookControlScript owner;

			public TeamListButtonReplaceEnumerator(int index, bookControlScript self_)
			{
				buttonIndex = index;
				owner = self_;
			}

			/// <summary>
			/// The combo is comboList[buttonIndex + owner.minIndex], so owner.minIndex must still
			/// hold the page start when this runs.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 0)
				{
					// The button's animPanel is reset to x = 0, and its name, description and
					// arrow are shown while the not-yet label is hidden, before the levels are
					// checked.
					panel = owner.target.transform.Find("grid/teamComboBookButton_" + (buttonIndex + 1) + "/animPanel").transform;
					position = panel.transform.localPosition;
					position.x = positionX = 0;
					panel.transform.localPosition = position;
					panel.transform.Find("Labels/comboName").gameObject.SetActive(true);
					panel.transform.Find("Labels/comboDesc").gameObject.SetActive(true);
					panel.transform.Find("Labels/comboNotYet").gameObject.SetActive(false);
					panel.transform.Find("Arrow").gameObject.SetActive(true);
					// Reads the combo definition and the owner's alreadyCombo record under the
					// same id; the record must hold match_num.
					object comboEntry = dataControlScript.combo[owner.comboList[buttonIndex + owner.minIndex]];
					if (!(comboEntry is Dictionary<string, object>))
						comboEntry = Boo.Lang.Runtime.RuntimeServices.Coerce(comboEntry, typeof(Dictionary<string, object>));
					comboData = (Dictionary<string, object>) comboEntry;
					object alreadyEntry = owner.alreadyCombo[owner.comboList[buttonIndex + owner.minIndex]];
					if (!(alreadyEntry is Dictionary<string, object>))
						alreadyEntry = Boo.Lang.Runtime.RuntimeServices.Coerce(alreadyEntry, typeof(Dictionary<string, object>));
					alreadyData = (Dictionary<string, object>) alreadyEntry;
					matchNum = UnityBuiltins.parseInt(alreadyData["match_num"].ToString());
					reachedLevels = 0;
					// validLevels starts at 1, so it ends as one more than the number of defined
					// levels.
					validLevels = 1;
					level = 3;
					// Levels 3 down to 1 are checked. A level counts only when its name,
					// description and count are all neither null nor empty, and it is reached when
					// match_num is at least its count.
					while (level >= 1)
					{
						nameKey = "combo" + level + "_name";
						descKey = "combo" + level + "_desc";
						countKey = "combo" + level + "_cnt";
						if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[nameKey], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[nameKey], string.Empty) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[descKey], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[descKey], string.Empty) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[countKey], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(comboData[countKey], string.Empty))
						{
							requiredCount = UnityBuiltins.parseInt(comboData[countKey].ToString());
							validLevels++;
							if (matchNum >= requiredCount)
								reachedLevels++;
						}

						level--;
					}

					// With no level reached the coroutine ends here: labels keep their previous
					// text and the button message and sound components are not touched.
					if (reachedLevels == 0)
					{
						YieldDefault(1);
						return false;
					}

					UILabel nameLabel = panel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>();
					// The shown level is validLevels - reachedLevels. With all three levels
					// defined (validLevels 4), combo1_cnt 5, combo2_cnt 10, combo3_cnt 20 and
					// match_num 12, two levels are reached and combo2_name and combo2_desc are
					// shown; with match_num 6 it is combo3.
					object nameValue = comboData["combo" + (validLevels - reachedLevels) + "_name"];
					if (!(nameValue is string))
						nameValue = Boo.Lang.Runtime.RuntimeServices.Coerce(nameValue, typeof(string));
					nameLabel.text = (string) nameValue;
					panel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>().color = new UnityEngine.Color(1, 1, 1, 1);
					UILabel descLabel = panel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>();
					object descValue = comboData["combo" + (validLevels - reachedLevels) + "_desc"];
					if (!(descValue is string))
						descValue = Boo.Lang.Runtime.RuntimeServices.Coerce(descValue, typeof(string));
					descLabel.text = (string) descValue;
					panel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>().color = new UnityEngine.Color(1, 1, 1, 1);
					levelIndex = 1;
					// Markers Level1 to Level3 are lit in order: the first reachedLevels get a
					// white back and label, the rest get a black back and a half-transparent
					// label.
					while (levelIndex <= 3)
					{
						if (levelIndex <= reachedLevels)
						{
							panel.transform.Find("Levels/Level" + levelIndex + "/Back").gameObject.GetComponent<UISprite>().color = new UnityEngine.Color(1, 1, 1, 1);
							panel.transform.Find("Levels/Level" + levelIndex + "/Label").gameObject.GetComponent<UILabel>().color = new UnityEngine.Color(1, 1, 1, 1);
						}
						else
						{
							panel.transform.Find("Levels/Level" + levelIndex + "/Back").gameObject.GetComponent<UISprite>().color = new UnityEngine.Color(0, 0, 0, 1);
							panel.transform.Find("Levels/Level" + levelIndex + "/Label").gameObject.GetComponent<UILabel>().color = new UnityEngine.Color(1, 1, 1, 0.5f);
						}

						levelIndex++;
					}

					object teamValue = comboData["team_id"];
					if (!(teamValue is string))
						teamValue = Boo.Lang.Runtime.RuntimeServices.Coerce(teamValue, typeof(string));
					teamId = (string) teamValue;
					// Waits for the widget controller to swap the icon sprite for this team_id
					// before the flag is handled.
					return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<widgetControlScript>().uniformSpriteReplace(teamId, panel.transform.Find("iconPanel/icon").gameObject)));
				}

				if (_state == 2)
				{
					// An empty code from nationalFlagCheck hides the flag; otherwise the sprite is
					// named nationalFlag_ followed by the code.
					flagCode = owner.nationalFlagCheck(comboData["team_id"].ToString());
					if (flagCode != string.Empty)
					{
						panel.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(true);
						panel.transform.Find("iconPanel/nationalFlag").gameObject.GetComponent<UISprite>().spriteName = "nationalFlag_" + flagCode;
					}
					else
						panel.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(false);

					// The button's click message and sound are switched on only at the end of this
					// path.
					panel.transform.parent.gameObject.GetComponent<UIButtonMessage>().enabled = true;
					panel.transform.parent.gameObject.GetComponent<UIButtonSound>().enabled = true;

					YieldDefault(1);
				}

				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class TeamComboListButtonDefaultGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal int buttonIndex;

		internal bookControlScript owner;

		/// <summary>
		/// Stores the button index and owner; GetEnumerator passes them to each new enumerator.
		/// </summary>
		public TeamComboListButtonDefaultGenerator(int index, bookControlScript self_)
		{
			buttonIndex = index;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
			=> new TeamComboListButtonDefaultEnumerator(buttonIndex, owner);

		[System.Serializable]
		internal sealed partial class TeamComboListButtonDefaultEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Transform animPanel;

			internal Dictionary<string, object> combo;

			internal string title;

			internal int i;

			internal int iconDepth;

			internal UnityEngine.Vector3 lPos;

			internal int indexMove;

			internal UnityEngine.Vector3 iconPos;

			internal int index;

			internal bookControlScript owner;

			/// <summary>
			/// The generator's buttonIndex arrives here as the index field.
			/// </summary>
			public TeamComboListButtonDefaultEnumerator(int index, bookControlScript self_)
			{
				this.index = index;
				owner = self_;
			}
		}
	}
}
