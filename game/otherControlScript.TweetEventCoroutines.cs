/*
 * Builds the tweet-event screen and handles its tweet button as coroutine state machines that run
 * on the otherControlScript component. Opening the screen fetches event data, loads the panel,
 * waits for the button transition, and then fills labels, time-dependent button states and an item
 * grid from dataControlScript.tweetEvent. The campaign button sends a server request first. On
 * success it records today's event ID in PlayerPrefs, opens a tweet intent in the browser and
 * bumps the shown counters by one. Both flows read the static dataControlScript.result and
 * tweetEvent only after their request coroutine finishes, so they depend on that order.
 */
using System;
using UnityEngine;

public partial class otherControlScript : MonoBehaviour
{
	internal sealed partial class OnTweetEventButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal sealed partial class OnTweetEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Each resume runs one step chosen by _state. State 0 starts the fetch, 2 checks it
			/// and loads the panel, 3 resets scrolling and waits for the transition, 4 fills the
			/// content and yields one frame, 5 rebuilds the item grid, and 1 means finished.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				// Terminal state: every path that ends sets state 1, so any later resume stops
				// here.
				case 1:
					return false;
				case 2:
					// Only a successful fetch shows the panel; otherwise the coroutine ends
					// without loading anything.
					if (dataControlScript.result == 1)
					{
						return Yield(3, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherTweetEventPanel", "otherTweetEventPanel", owner.UIControl.otherPanel, "OTHER")));
					}
					// Marks the generator finished before returning false, so a further MoveNext
					// also returns false.
					YieldDefault(1);
					return false;
				case 3:
					owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					// Scroll offset and clip centre are reset on every open, so a list scrolled on
					// an earlier visit starts at the top again. Vector3 and Vector4 are structs,
					// so each one is copied, changed and assigned back; changing the copy alone
					// would have no effect.
					scrollY = 0;
					panelPosition = owner.UIControl.otherPanel.transform.Find("otherTweetEventPanel/draggablePanel").transform.localPosition;
					panelPosition.y = scrollY;
					owner.UIControl.otherPanel.transform.Find("otherTweetEventPanel/draggablePanel").transform.localPosition = panelPosition;
					clipY = -18;
					clipRange = ((UIPanel)owner.UIControl.otherPanel.transform.Find("otherTweetEventPanel/draggablePanel").gameObject.GetComponent(typeof(UIPanel))).clipRange;
					clipRange.y = clipY;
					((UIPanel)owner.UIControl.otherPanel.transform.Find("otherTweetEventPanel/draggablePanel").gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
					// The grid found here is where later steps fill in the banner, labels and
					// cards.
					targetPanel = owner.UIControl.otherPanel.transform.Find("otherTweetEventPanel/draggablePanel/grid").transform;
					// Content is filled only after the button transition finishes, in state 4.
					return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				case 4:
					((UILabel)owner.UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = string.Empty;
					// Event settings such as title, times and tweet text live under "tweet_event".
					// Per-item entries come from "tweet_event_item" further down.
					tweetEventData = dataControlScript.tweetEvent["tweet_event"] as System.Collections.Generic.Dictionary<string, object>;
					owner.StartCoroutine_Auto(((windowGeneratorScript)owner.gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(500, 250, tweetEventData, (UISprite)targetPanel.transform.Find("bannerPanel/animPanel/banner").gameObject.GetComponent(typeof(UISprite)), true));
					// The separator is the two-character text backslash-n, not a newline. A title
					// stored as "Week 1\nFinal", with a literal backslash, gives Label1 "Week 1"
					// and Label2 "Final". A title without it hides Label2, and any third part is
					// ignored.
					titleParts = tweetEventData["title"].ToString().Split(new string[1] { "\\n" }, StringSplitOptions.None);
					((UILabel)targetPanel.transform.Find("tweetButtonPanel/matchTimePanel/Label1").gameObject.GetComponent(typeof(UILabel))).text = titleParts[0];
					if (titleParts.Length > 1)
					{
						targetPanel.transform.Find("tweetButtonPanel/matchTimePanel/Label2").gameObject.SetActive(value: true);
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/matchTimePanel/Label2").gameObject.GetComponent(typeof(UILabel))).text = titleParts[1];
					}
					else
					{
						targetPanel.transform.Find("tweetButtonPanel/matchTimePanel/Label2").gameObject.SetActive(value: false);
					}
					((UILabel)targetPanel.transform.Find("tweetButtonPanel/blueLabelPanel/Label").gameObject.GetComponent(typeof(UILabel))).text = tweetEventData["subtitle"].ToString();
					// Each of the three times goes through the same scheduleControlScript parser
					// and is compared with its clock.
					now = ((scheduleControlScript)owner.gameObject.GetComponent(typeof(scheduleControlScript))).getDateNow();
					startTime = ((scheduleControlScript)owner.gameObject.GetComponent(typeof(scheduleControlScript))).strToDate(tweetEventData["start_time"].ToString());
					endTime = ((scheduleControlScript)owner.gameObject.GetComponent(typeof(scheduleControlScript))).strToDate(tweetEventData["end_time"].ToString());
					viewEndTime = ((scheduleControlScript)owner.gameObject.GetComponent(typeof(scheduleControlScript))).strToDate(tweetEventData["view_end_time"].ToString());
					// Both labels are switched on before the branch, so only the after-end branch
					// ends with them hidden.
					targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.SetActive(value: true);
					targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.SetActive(value: true);
					// Both ends of the window are inclusive. An event from 10:00 to 12:00 is
					// active at exactly 10:00 and at 12:00, and shows the live button with a white
					// icon.
					if (now >= startTime && endTime >= now)
					{
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("960");
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("961");
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/afterLabel").gameObject.SetActive(value: false);
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.Shadow;
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.Shadow;
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/button").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/back2").gameObject.SetActive(value: false);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/icon").gameObject.SetActive(value: true);
						((UISprite)targetPanel.transform.Find("tweetButtonPanel/tweetButton/icon").gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
					}
					else if (!endTime.Equals(viewEndTime) && now >= endTime)
					{
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.SetActive(value: false);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.SetActive(value: false);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/afterLabel").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/button").gameObject.SetActive(value: false);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/back2").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/icon").gameObject.SetActive(value: false);
					}
					else
					{
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("962");
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("963");
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/afterLabel").gameObject.SetActive(value: false);
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label1").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.None;
						((UILabel)targetPanel.transform.Find("tweetButtonPanel/tweetButton/Label2").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.None;
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/button").gameObject.SetActive(value: false);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/back2").gameObject.SetActive(value: true);
						targetPanel.transform.Find("tweetButtonPanel/tweetButton/icon").gameObject.SetActive(value: true);
						((UISprite)targetPanel.transform.Find("tweetButtonPanel/tweetButton/icon").gameObject.GetComponent(typeof(UISprite))).color = new Color(0.5f, 0.5f, 0.5f, 1f);
					}
					// Items are sorted into today's item (type_id "1") and the rest. The rest are
					// used again in state 5 to build the card grid.
					tweetEventItems = dataControlScript.tweetEvent["tweet_event_item"] as System.Collections.Generic.List<object>;
					todaysItem = new System.Collections.Generic.Dictionary<string, object>();
					otherItem = new System.Collections.Generic.Dictionary<string, object>();
					iterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(tweetEventItems);
					while (iterator.MoveNext())
					{
						object current = iterator.Current;
						// Entries that are not already string-keyed dictionaries are converted by
						// the Boo runtime before the cast.
						if (!(current is System.Collections.Generic.Dictionary<string, object>))
						{
							current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(System.Collections.Generic.Dictionary<string, object>));
						}
						item = (System.Collections.Generic.Dictionary<string, object>)current;
						typeId = item["type_id"].ToString();
						UnityScript.Lang.UnityRuntimeServices.Update(iterator, item);
						// type_id "1" marks today's reward. If several entries have it, the last
						// one wins, both here and for todaysTweetEventID. If none has it, todaysItem
						// stays an empty dictionary and todaysTweetEventID keeps its previous
						// value.
						if (typeId == "1")
						{
							todaysItem = item;
							UnityScript.Lang.UnityRuntimeServices.Update(iterator, item);
							dataControlScript.todaysTweetEventID = item["event_ids"].ToString();
							UnityScript.Lang.UnityRuntimeServices.Update(iterator, item);
						}
						else
						{
							otherItem = item;
							UnityScript.Lang.UnityRuntimeServices.Update(iterator, item);
						}
					}
					// A count of zero or less shows word "485" in place of a number. The same rule
					// applies to the total count below.
					tweetCount = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["tweet_cnt"].ToString());
					if (tweetCount > 0)
					{
						((UILabel)targetPanel.transform.Find("todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = tweetCount.ToString();
					}
					else
					{
						((UILabel)targetPanel.transform.Find("todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("485");
					}
					// tweetItemReplace fills today's card and returns a layout code. That code
					// sets the y position of the total panel below it: 1 gives -550, 2 gives -585,
					// and any other value gives -527.
					todaysLayout = owner.tweetItemReplace(targetPanel.transform.Find("todayTweetCountAndItemPanel/todaysItemPanel/itemCardPreafab").transform, todaysItem, UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["tweet_cnt"].ToString()), onlydrag: true);
					if (todaysLayout == 1)
					{
						item2LayoutY = -550;
						item2LayoutPosition = targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition;
						item2LayoutPosition.y = item2LayoutY;
						targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition = item2LayoutPosition;
					}
					else if (todaysLayout == 2)
					{
						characterLayoutY = -585;
						characterLayoutPosition = targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition;
						characterLayoutPosition.y = characterLayoutY;
						targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition = characterLayoutPosition;
					}
					else
					{
						item1LayoutY = -527;
						item1LayoutPosition = targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition;
						item1LayoutPosition.y = item1LayoutY;
						targetPanel.transform.Find("totalTweetCountAndItemPanel").transform.localPosition = item1LayoutPosition;
					}
					// tweetCount is reused here for the total count, which also feeds the grid
					// cards in state 5.
					tweetCount = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["total_tweet_cnt"].ToString());
					if (tweetCount > 0)
					{
						((UILabel)targetPanel.transform.Find("totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = tweetCount.ToString();
					}
					else
					{
						((UILabel)targetPanel.transform.Find("totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("485");
					}
					// A Transform tests false when it is missing. So on the first open nothing is
					// destroyed, and on later opens the grid built last time is removed.
					if (targetPanel.transform.Find("totalTweetCountAndItemPanel/itemListPanel/grid"))
					{
						UnityEngine.Object.Destroy(targetPanel.transform.Find("totalTweetCountAndItemPanel/itemListPanel/grid").gameObject);
					}
					// Unity delays Object.Destroy until the end of the frame. Waiting one frame
					// lets the old grid go before a new one with the same name is made.
					return YieldDefault(5);
				case 5:
					// The new grid is named "grid" so that the next open finds and destroys it.
					grid = UnityEngine.Object.Instantiate(owner.tweetEventGridPrefab) as Transform;
					grid.gameObject.name = "grid";
					grid.transform.parent = targetPanel.transform.Find("totalTweetCountAndItemPanel/itemListPanel").transform;
					grid.transform.localScale = new Vector3(1f, 1f, 1f);
					// Scale is set to one after parenting, so the grid keeps its prefab size under
					// the parent.
					grid.transform.localPosition = new Vector3(0f, -102f, 0f);
					index = 0;
					listIterator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(tweetEventItems);
					while (listIterator.MoveNext())
					{
						object current2 = listIterator.Current;
						if (!(current2 is System.Collections.Generic.Dictionary<string, object>))
						{
							current2 = Boo.Lang.Runtime.RuntimeServices.Coerce(current2, typeof(System.Collections.Generic.Dictionary<string, object>));
						}
						listItem = (System.Collections.Generic.Dictionary<string, object>)current2;
						listTypeId = listItem["type_id"].ToString();
						UnityScript.Lang.UnityRuntimeServices.Update(listIterator, listItem);
						// Today's item already has its own card, so only the other entries get
						// grid cards. They are named "0", "1" and so on, in list order.
						if (listTypeId != "1")
						{
							itemCard = UnityEngine.Object.Instantiate(owner.tweetEventItemCardPrefab) as Transform;
							itemCard.gameObject.name = index.ToString();
							itemCard.transform.parent = grid.transform;
							itemCard.transform.localScale = new Vector3(1f, 1f, 1f);
							itemCard.transform.localPosition = new Vector3(0f, 0f, 0f);
							owner.tweetItemReplace(itemCard, listItem, UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["total_tweet_cnt"].ToString()), onlydrag: false);
							UnityScript.Lang.UnityRuntimeServices.Update(listIterator, listItem);
							((windowAnimScript)itemCard.transform.Find("animPanel").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.24f + (float)index * 0.04f;
							index++;
						}
					}
					// The attention block comes last. It takes the next index as its name and
					// delay, so with three cards it is "3" with a 0.36 s delay.
					attention = UnityEngine.Object.Instantiate(owner.tweetEventAttentionPrefab) as Transform;
					attention.gameObject.name = index.ToString();
					attention.transform.parent = grid.transform;
					attention.transform.localScale = new Vector3(1f, 1f, 1f);
					attention.transform.localPosition = new Vector3(0f, 0f, 0f);
					owner.tweetAttentionReplace(attention.transform, tweetEventData);
					((windowAnimScript)attention.transform.Find("animPanel").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.24f + (float)index * 0.04f;
					((UITable)grid.gameObject.GetComponent(typeof(UITable))).Reposition();
					YieldDefault(1);
					return false;
				// State 0, the first resume: it waits for dataControlScript.getTweetEvent, then
				// goes to state 2.
				default:
					return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getTweetEvent()));
				}
			}
		}
	}

	/// <summary>
	/// Holds the pressed button and the owning component. Each GetEnumerator call makes a new
	/// enumerator that starts at state 0, so every press runs the whole flow again.
	/// </summary>
	[Serializable]
	internal sealed class OnTweetEventCampaignButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal otherControlScript owner;

		public OnTweetEventCampaignButtonGenerator(GameObject button, otherControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new OnTweetEventCampaignButtonEnumerator(button, owner);
		}

		[Serializable]
		internal sealed class OnTweetEventCampaignButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Found in the first step, before the request is sent. It is needed later to update
			/// the two counter labels.
			/// </summary>
			internal Transform tweetPanel;

			/// <summary>
			/// Comma-separated list of today's event IDs already tweeted, stored under PlayerPrefs
			/// key "tweetEventIDs2".
			/// </summary>
			internal string savedEventIds;

			internal string[] savedIdList;

			/// <summary>
			/// Set when today's ID is already in the saved list, so the same ID is not added twice.
			/// </summary>
			internal bool alreadySaved;

			internal System.Collections.Generic.Dictionary<string, object> tweetEventData;

			internal string tweetText;

			internal int tweetCount;

			internal int index;

			internal string[] idArray;

			internal int idCount;

			internal GameObject button;

			internal otherControlScript owner;

			public OnTweetEventCampaignButtonEnumerator(GameObject button, otherControlScript self_)
			{
				this.button = button;
				owner = self_;
			}

			/// <summary>
			/// State 0 sends the request, state 2 handles the result, and state 1 ends the
			/// coroutine.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Saving the ID, opening the tweet and updating the counters all happen only
					// when the request succeeds.
					if (dataControlScript.result == 1)
					{
						if (UnityEngine.PlayerPrefs.HasKey("tweetEventIDs2"))
						{
							savedEventIds = UnityEngine.PlayerPrefs.GetString("tweetEventIDs2");
							// Takes the ID tweeted today from
							// dataControlScript.todaysTweetEventID, which the event-screen
							// coroutine sets from the last type_id "1" item.
							savedIdList = savedEventIds.Split(char.Parse(","));
							alreadySaved = false;
							index = 0;
							idArray = savedIdList;
							idCount = idArray.Length;
							// A linear scan with no early exit. It leaves alreadySaved true if any
							// entry matches exactly.
							for (; index < idCount; index++)
							{
								if (idArray[index] == dataControlScript.todaysTweetEventID)
								{
									alreadySaved = true;
								}
							}
							if (!alreadySaved)
							{
								// Appends with a comma: saved "3,7" and today's "9" become
								// "3,7,9". If today's "7" is already there, the list is written
								// back unchanged.
								savedEventIds = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(savedEventIds, ","), dataControlScript.todaysTweetEventID);
							}
							UnityEngine.PlayerPrefs.SetString("tweetEventIDs2", savedEventIds);
						}
						else
						{
							// With no key yet, the list starts as today's ID alone, with no comma.
							UnityEngine.PlayerPrefs.SetString("tweetEventIDs2", dataControlScript.todaysTweetEventID);
						}
						tweetEventData = dataControlScript.tweetEvent["tweet_event"] as System.Collections.Generic.Dictionary<string, object>;
						// Default tweet text, used only when the event data has no usable
						// tweet_pre_text.
						tweetText = "\u30dd\u30b1\u30b5\u30abRT\u30ad\u30e3\u30f3\u30da\u30fc\u30f3\uff01\n\u30106/24\u8fc4\u3011RT\u306710\u540d\u69d8\u306b10,000\u5186\u5206\u306eiTunes/Google Play\u30ae\u30d5\u30c8\u30b3\u30fc\u30c9\u304c\u5f53\u305f\u308b\uff01\n\u65b0\u4eba\u5fdc\u63f4\u30ad\u30e3\u30f3\u30da\u30fc\u30f3\u958b\u50ac\u4e2d\uff01\n \n\u30b5\u30c3\u30ab\u30fc\u30b2\u30fc\u30e0 #\u30dd\u30b1\u30b5\u30ab\nhttp://www.soccer-game.example/";
						// The override needs the key to exist, the value to be non-null and its
						// text to be non-empty. Otherwise the default text stays.
						if (tweetEventData.ContainsKey("tweet_pre_text") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tweetEventData["tweet_pre_text"], null) && tweetEventData["tweet_pre_text"].ToString() != string.Empty)
						{
							tweetText = tweetEventData["tweet_pre_text"].ToString();
						}
						// The text is URL-escaped and appended to the Twitter intent address,
						// which Application.OpenURL then opens outside the game.
						owner.linkURL = Boo.Lang.Runtime.RuntimeServices.op_Addition("https://twitter.com/intent/tweet?text=", UnityEngine.WWW.EscapeURL(tweetText));
						UnityEngine.Application.OpenURL(owner.linkURL);
						// The labels show the fetched counts plus one: tweet_cnt "4" shows "5".
						// Only the label text is set here; tweetEvent itself is not written.
						tweetCount = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["tweet_cnt"].ToString());
						tweetCount++;
						((UILabel)tweetPanel.transform.Find("todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = tweetCount.ToString();
						tweetCount = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.tweetEvent["total_tweet_cnt"].ToString());
						tweetCount++;
						((UILabel)tweetPanel.transform.Find("totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = tweetCount.ToString();
					}
					YieldDefault(1);
					return false;
				// State 0: logs the press and then waits for
				// dataControlScript.sendOnTweetEventButton.
				default:
					UnityEngine.Debug.Log("OnTweet!!!!");
					// The panel is taken as the button's fourth ancestor, so this depends on that
					// exact hierarchy depth in the prefab.
					tweetPanel = button.transform.parent.parent.parent.parent.transform;
					return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).sendOnTweetEventButton()));
				}
			}
		}
	}

	[Serializable]
	internal sealed partial class OnTeamInviteButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal otherControlScript owner;

		/// <summary>
		/// Stores the pressed button and owner for the enumerators this generator creates.
		/// </summary>
		public OnTeamInviteButtonGenerator(GameObject button, otherControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		/// <summary>
		/// Each call returns a new enumerator, so repeated presses do not share state.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new OnTeamInviteButtonEnumerator(button, owner);
		}

		[Serializable]
		internal sealed partial class OnTeamInviteButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Transform otherTeamInvitePanel;

			internal Transform targetPanel;

			internal System.Collections.Generic.Dictionary<string, object> eventInvite;

			internal string dateStr;

			internal string[] dates0;

			internal string[] dates1;

			internal string[] dates2;

			internal string dateStr1;

			internal string dateStr2;

			internal Transform itemPanel;

			internal int temp;

			internal Vector3 pos;

			internal int temp2;

			internal Vector4 cRange;

			internal GameObject button;

			internal otherControlScript owner;

			/// <summary>
			/// Only the button and owner are set here; the other fields start at their defaults
			/// until a state step assigns them.
			/// </summary>
			public OnTeamInviteButtonEnumerator(GameObject button, otherControlScript self_)
			{
				this.button = button;
				owner = self_;
			}
		}
	}
}
