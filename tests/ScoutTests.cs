/*
 * Drives the scout screens of a started game through the engine test host. Each test starts a
 * GameHost from one or more named fixtures and reaches a screen by sending the messages the UI
 * sends. It then advances the engine with Run, Frame or RunUntil and checks labels, the server
 * requests the host recorded, and the shared DataControlBase and dataControlScript state. Errors
 * are checked by taking Engine.Log's count before acting and filtering only the lines logged after
 * it. All tests share the "engine" xUnit collection, so they run one at a time against the single
 * engine and its static game data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;
using UnityEngine;
using Xunit;

// The scout screens on the started game, whose scout panel and prefabs are Boot's main scene's.
[Collection("engine")]
public class ScoutTests
{
	/// <summary>
	/// Reaches the scout top panel through UIControlScript's scoutTopPanel object rather than by a
	/// scene search, so it works while the panel is still inactive.
	/// </summary>
	static ScoutTopPanel Top(GameHost host) => host.Get<UIControlScript>().scoutTopPanel.GetComponent<ScoutTopPanel>();

	/// <summary>
	/// Reads a private instance field by name, cast to T; a wrong name makes GetField return null
	/// and the GetValue call throw, failing the test.
	/// </summary>
	static T Priv<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	/// <summary>
	/// Looks the label up relative to t, so inactive parents do not hide it, unlike Label below.
	/// </summary>
	static string Text(Transform t, string path) => t.Find(path).GetComponent<UILabel>().text;
	/// <summary>
	/// GameObject.Find only returns active objects, so this also proves the label's path is shown.
	/// </summary>
	static string Label(string path) => GameObject.Find(path).GetComponent<UILabel>().text;
	/// <summary>
	/// Joins the label's replace values with commas, so "50,50,100" means three values and "50"
	/// means one.
	/// </summary>
	static string Args(GameObject go, string path) => string.Join(",", go.transform.Find(path).GetComponent<ReplaceLocalizeLabelText>()._replaceTexts);
	/// <summary>
	/// Takes one of the multiple-scout confirm popup's private window objects, named by field such
	/// as "_objSecondScoutWindow".
	/// </summary>
	static GameObject Dialog(string window) => Priv<GameObject>(ScoutSceneManager.instance.transform.parent.Find("scoutPopUpPanel/ConfirmMultipleScoutPopup").GetComponent<ConfirmMultipleScoutPopupInterface>(), window);
	/// <summary>
	/// A player detail panel counts as opened once its adjustCenterPanel child is active in the
	/// hierarchy.
	/// </summary>
	static bool Opened(GameObject detail) => detail.transform.Find("adjustCenterPanel").gameObject.activeInHierarchy;
	/// <summary>
	/// False both when the popup is missing and when it exists but is inactive, since
	/// GameObject.Find skips inactive objects.
	/// </summary>
	static bool Shown(string popup) => GameObject.Find("scoutPopUpPanel/" + popup) != null;
	/// <summary>
	/// Fails the test if done is still false after the given seconds of engine time.
	/// </summary>
	static void Wait(Func<bool> done, float seconds) => Assert.True(Engine.RunUntil(done, seconds));
	/// <summary>
	/// Keeps lines starting with "Error" or "Exception" logged after index from; tests compare the
	/// result to empty or to the exact errors expected.
	/// </summary>
	static List<string> ErrorsSince(int from) => Engine.Log.Skip(from).Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).ToList();
	/// <summary>
	/// Returns the live item record, so tests can write "item_count" to change what the player
	/// holds.
	/// </summary>
	static Dictionary<string, object> Item(string id) => (Dictionary<string, object>)DataControlBase.user_item[id];

	// A scene button as the code reads it: its transition (one window slot) and the name its handler checks.
	static GameObject Button(string name)
	{
		GameObject b = new GameObject(name, typeof(transitionButtonScript));
		// The handlers index openUI, so it needs one slot even though that slot stays null.
		b.GetComponent<transitionButtonScript>().openUI = new GameObject[1];
		transitionInfos t = b.GetComponent<transitionInfos>();
		t.openUI = new string[1];
		// Both popup names start empty rather than null.
		t.openPopUp = t.closePopUp = "";
		return b;
	}

	// Opens the scout screen from the bottom menu, as the player does.
	static ScoutTopPanel Open(GameHost host)
	{
		ScoutTopPanel top = Top(host);
		// The menu handler takes the pressed button object as its argument, here the bottom menu's
		// menu_scoutButton.
		host.GameController.SendMessage("menuButtonClick", host.Get<UIControlScript>().menuBottomPanel.Find("menu_scoutButton").gameObject);
		Wait(() => top.gameObject.activeInHierarchy, 5f);
		// A further second of frames lets the panel finish its start-up before the tests read it.
		Engine.Run(1f);
		return top;
	}
	/// <summary>
	/// Searches inactive panels too; Single throws when no panel or more than one has the scout id.
	/// </summary>
	static ScoutInfoPanel Panel(ScoutTopPanel top, int scout) => top._scoutInfoScroll.GetComponentsInChildren<ScoutInfoPanel>(true).Single(p => p._scoutId == scout);

	[Fact]
	public void TheTopPanelListsTheScoutsAndScoutMenFromTheCentreScoutOn()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			// Errors logged while the game started are excluded by counting from here.
			int mark = Engine.Log.Count;
			ScoutTopPanel top = Open(host);
			// Sort order 1, 3, 5 (4 is retired, 6 is missing so 9 is not reached), turned to put scout 3 in the centre.
			Assert.Equal(new[] { 3, 5, 1 }, Enumerable.Range(0, 3).Select(i => top._scoutManScroll.GetSelectedScoutData(i).scout_id));
			ScoutInfoPanel centre = top._scoutInfoScroll.GetSelectedScoutInfoPanel();
			Assert.Equal(3, centre._scoutId);
			Assert.Equal("Chiba", Text(centre.transform, "_objPlayerNameLabel"));
			Assert.Equal("Scout_Batch_02", centre._objMultiScoutBadge.GetComponent<UISprite>().spriteName);
			// Scout 3's 20-draw button: cost value "50" and remaining count "002", each label
			// holding one replace value.
			Assert.Equal("50/002", Args(centre._objMultipleScoutButton, "Multiple_CostLabel") + "/" + Args(centre._objMultipleScoutButton, "Multiple_RestCountLabel"));
			// Scout 1's single button shows cost 1 with 005 left.
			Assert.Equal("1/005", Args(Panel(top, 1)._objSingleScoutButton, "CostLabel") + "/" + Args(Panel(top, 1)._objSingleScoutButton, "RestCountLabel"));
			Assert.Equal("Star", top._scoutManScroll._objScoutNameLabel.GetComponent<UILabel>().text);
			Assert.Empty(ErrorsSince(mark));
		}
	}

	[Fact]
	public void BeforeTheScoutTutorialTheTutorialScoutStandsForScoutThreeAndTheAskedCentreComesFirst()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			// With the "ttrScout" key gone the game treats the scout tutorial as not yet done.
			PlayerPrefs.DeleteKey("ttrScout");
			ScoutTopPanel top = Top(host);
			ScoutSceneManager.instance.showScoutTopCenterScoutId = 5;
			// Activating the panel directly, not through the menu, makes it read the asked centre
			// scout 5.
			top.gameObject.SetActive(true);
			Engine.Run(1f);
			Assert.Equal(new[] { 5, 1, 9 }, Enumerable.Range(0, 3).Select(i => top._scoutManScroll.GetSelectedScoutData(i).scout_id));
			// Scout 9 takes scout 3's 20-draw event; the centre asked for is used once.
			Assert.Equal("50", Args(Panel(top, 9)._objMultipleScoutButton, "Multiple_CostLabel"));
			// After use, the asked centre is set back to 3.
			Assert.Equal(3, ScoutSceneManager.instance.showScoutTopCenterScoutId);
		}
	}

	// A drag to the left let go on the scout men turns both lines to the next scout and sweeps in the
	// scout men's side lines (their cut-off ends at 0), though the scene never gave them a material.
	[Fact]
	public void AFlickOnTheScoutMenTurnsBothLinesToTheNextScoutAndSweepsInTheSideLines()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			ScoutTopPanel top = Open(host);
			ScoutManScroll men = top._scoutManScroll;
			Material[] lines = new[] { men._objLeftLine, men._objRightLine }.Select(l => l.GetComponent<UITexture>().material).ToArray();
			// Starting the cut-off at 0.5 makes the sweep to 0 observable.
			foreach (Material m in lines) m.SetFloat("_CutOff", 0.5f);
			int mark = Engine.Log.Count;
			// A leftward drag of 20 pixels, then one frame with mouse button 0 released, is the
			// flick.
			men.SendMessage("OnDrag", new Vector2(-20f, 0f));
			InputState.MouseUp.Add(0);
			Engine.Frame();
			// Clearing the release keeps later frames from seeing the button let go again.
			InputState.MouseUp.Clear();
			Engine.Run(1f);
			// Both the scout men line and the info scroll move from scout 3 to scout 5.
			Assert.Equal("5/5", men.GetSelectedScoutData(0).scout_id + "/" + top._scoutInfoScroll.GetSelectedScoutInfoPanel()._scoutId);
			Assert.Equal(new[] { 0f, 0f }, lines.Select(m => m.GetFloat("_CutOff")));
			Assert.Empty(ErrorsSince(mark));
		}
	}

	// With no scout to show, a flick on the scout men scrolls nothing and fails nowhere.
	[Fact]
	public void AFlickOnAnEmptyScoutTopScrollsNothing()
	{
		// "scout-none" is layered over the start data so no scout is listed.
		using (GameHost host = GameHost.Start("scout-start", "scout-none"))
		{
			ScoutTopPanel top = Open(host);
			int mark = Engine.Log.Count;
			top._scoutManScroll.SendMessage("OnDrag", new Vector2(-20f, 0f));
			InputState.MouseUp.Add(0);
			Engine.Frame();
			InputState.MouseUp.Clear();
			Engine.Run(1f);
			Assert.Empty(ErrorsSince(mark));
		}
	}

	[Fact]
	public void TheLineupButtonAsksForTheCentreScoutsLineupAndListsItsStarsNewOnesFirst()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			ScoutTopPanel top = Open(host);
			int mark = Engine.Log.Count;
			// The lineup handler is called with no button object.
			top.OnClickLineUpButton(null);
			Wait(() => Shown("scoutLineupPopup"), 5f);
			Engine.Run(1f);
			// The lineup asked for is the centre scout's, 3.
			Assert.Equal("3", host.Requests("scout/getLineup").Single().Query["scout_id"]);
			ScoutLineupPopupInterface popup = GameObject.Find("scoutPopUpPanel/scoutLineupPopup").GetComponent<ScoutLineupPopupInterface>();
			Assert.Equal("Star", popup._objHeaderTitleLabel.GetComponent<UILabel>().text);
			// Only labels whose names end in "tLabel" are taken, giving the player names in shown
			// order.
			Assert.Equal(new[] { "Goto", "Chiba", "Hara" }, popup._objScrollContents.GetComponentsInChildren<UILabel>().Where(l => l.name.EndsWith("tLabel")).Select(l => l.text));
			Assert.Empty(ErrorsSince(mark));
		}
	}

	[Fact]
	public void ASingleSpScoutSpendsOnePointAndItsEffectEndsOnThePlayersDetail()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			ScoutTopPanel top = Open(host);
			int mark = Engine.Log.Count;
			// Scout 1's single button, the SP scout whose cost label shows 1.
			Panel(top, 1).SendMessage("OnClicSingleScoutButton");
			GameObject detail = host.Get<scoutControlScript>().playerDetail0Panel;
			Wait(() => Opened(detail), 30f);
			Engine.Run(1f);
			Assert.Equal("1", host.Requests("scout/execute").Single().Query["scout_id"]);
			// The player got is 301, scout points drop from 5 (the untouched value in the refused
			// test) to 4, and the roster grows to 4.
			Assert.Equal("301/4/4", dataControlScript.scoutPlayer[0] + "/" + DataControlBase.user["scout_point"] + "/" + dataControlScript.playerCnt);
			Assert.Equal("Baba", Text(detail.transform, "adjustCenterPanel/playerDetailPrefab/playerNamePanel/label"));
			Assert.Empty(ErrorsSince(mark));
		}
	}

	[Fact]
	public void ASingleScoutStopsAtThePopupItsCostAndTheHoldingsCallFor()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			Open(host);
			ScoutSceneManager scouts = ScoutSceneManager.instance;
			int mark = Engine.Log.Count;
			// With 10 FC held, the buy-point popup below reports 20 missing for scout 3's single
			// scout.
			DataControlBase.user["fb_point"] = "10";
			scouts.StartSingleScout(3);
			// One of these calls logs the single error asserted at the end.
			scouts.StartMultipleScout(3);
			// Scout 5 draws on item 12, so an empty count brings up the no-ticket popup.
			Item("12")["item_count"] = "0";
			scouts.StartSingleScout(5);
			DataControlBase.user["scout_point"] = "0";
			scouts.StartSingleScout(1);
			// With no points, neither scout 1 call reaches the confirm or player-full popup.
			scouts.StartMultipleScout(1);
			Engine.Run(1f);
			// The buy-point popup tells how much FC is missing; the no-ticket popup names the scout and its ticket.
			Assert.Equal("20", Label("scoutPopUpPanel/scoutPopUpBuyPoint/label"));
			Assert.Equal("Bronze/Bronze ticket", Label("scoutPopUpPanel/scoutPopUpNoTicket/label2") + "/" + Label("scoutPopUpPanel/scoutPopUpNoTicket/label3"));
			Assert.True(Shown("scoutPopUpNoSP") && !Shown("ConfirmMultipleScoutPopup") && !Shown("scoutPopUpPlayerFull"));
			// Lowering the cap to 3 shows the player-full popup even though points are still 0.
			DataControlBase.user["max_player_cnt"] = "3";
			scouts.StartSingleScout(1);
			Engine.Run(1f);
			Assert.True(Shown("scoutPopUpPlayerFull"));
			// None of the refused starts reached the server.
			Assert.Empty(host.Requests("scout/execute"));
			Assert.Equal(new[] { "Error: 20連スカウト非対応です。" }, ErrorsSince(mark));
		}
	}

	[Fact]
	public void PaidSingleScoutsAskFirstAndOnOKSpendTheirCostAndPlayTheThreeDEffect()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			Open(host);
			int mark = Engine.Log.Count;
			scoutControlScript old = host.Get<scoutControlScript>();
			foreach (int scout in new[] { 3, 5 })
			{
				ScoutSceneManager.instance.StartSingleScout(scout);
				Engine.Run(1f);
				// Nothing is sent before OK; scout 5 pays with a ticket and uses the executeItem
				// request instead.
				Assert.Empty(host.Requests("scout/execute" + (scout == 5 ? "Item" : "")));
				GameObject.Find("scoutPopUpPanel/" + (scout == 5 ? "scoutPopUseTicket" : "scoutPopUseFC") + "/okButton").SendMessage("OnClick");
				// The next button is ready once it sits under centerPanel and is active.
				Wait(() => old.scoutNextButton.transform.parent.name == "centerPanel" && old.scoutNextButton.activeSelf, 20f);
				host.GameController.SendMessage("onScoutEvent2NextButton", old.scoutNextButton);
				Wait(() => Opened(old.playerDetail0Panel), 20f);
			}
			Assert.Equal("3", host.Requests("scout/execute").Single().Query["scout_id"]);
			Assert.Equal("5", host.Requests("scout/executeItem").Single().Query["scout_id"]);
			// FC goes from 100 to 70 after scout 3, which matches 30 − 10 = 20 missing above; one
			// ticket 12 remains after scout 5.
			Assert.Equal("70/1", DataControlBase.user["fb_point"] + "/" + Item("12")["item_count"]);
			Assert.Empty(ErrorsSince(mark));
		}
	}

	// The centre scout's 20-draw button, its confirm popup's OK, the effect's start and end taps: the result scene.
	static MultipleScoutResultScene TwentyScout(ScoutTopPanel top, string dialog)
	{
		Panel(top, 3).SendMessage("OnClicMultipleScoutButton");
		Engine.Run(1f);
		// dialog names the confirm window the current stage shows, such as the second 20-draw's.
		Dialog(dialog).transform.Find("OKButton").SendMessage("OnClick");
		MultiplePayingScoutEffectExec fx = null;
		// fx is assigned inside the predicate so the rest of the steps can use the effect once it
		// exists.
		Wait(() => (fx = GameObject.Find("scoutPanel/scoutEffectMultiplePanel")?.GetComponent<MultiplePayingScoutEffectExec>()) != null, 5f);
		Engine.Run(1f);
		fx._objStartTouchPanel.SendMessage("OnClick");
		// The end tap only works once the end panel's click handler is set.
		Wait(() => fx._objEndTouchPanel.GetComponent<OnClickDelegate>().onClickEvent != null, 10f);
		fx._objEndTouchPanel.SendMessage("OnClick");
		MultipleScoutResultScene result = GameObject.Find("scoutPanel").transform.Find("ScoutMultipleScoutResult").GetComponent<MultipleScoutResultScene>();
		// A destroyed Unity object compares equal to null, so this waits for the effect to be
		// removed.
		Wait(() => result.gameObject.activeInHierarchy && fx == null, 5f);
		Engine.Run(1f);
		return result;
	}
	/// <summary>
	/// Player slots are named "Player_" plus their index under the result's player root.
	/// </summary>
	static Transform Slot(MultipleScoutResultScene result, int i, string part) => result._objPlayers.transform.Find("Player_" + i + "/PlayerImage" + part);

	[Fact]
	public void ATwentyScoutRunsItsEffectToTheEndAndTheResultSceneShowsThePlayersGot()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			ScoutTopPanel top = Open(host);
			int mark = Engine.Log.Count;
			// The event's second 20-draw: its dialog shows the cost twice and the FC held.
			MultipleScoutResultScene result = TwentyScout(top, "_objSecondScoutWindow");
			Assert.Equal("50,50,100", Args(Dialog("_objSecondScoutWindow"), "CostLabel"));
			Assert.Equal("3", host.Requests("scout/executeContinuity").Single().Query["scout_id"]);
			// 100 FC less the 50 paid leaves 50.
			Assert.Equal("50", DataControlBase.user["fb_point"]);
			Assert.Equal(new[] { "401", "402", "403" }, result._playerList.GetScoutPlayerUidList());
			// Three new players added to the three already held make 6.
			Assert.True(DataControlBase.player.ContainsKey("403") && dataControlScript.playerCnt == 6);
			Assert.Equal("True,False,True", string.Join(",", Enumerable.Range(0, 3).Select(i => Slot(result, i, "/NEW").gameObject.activeSelf)));
			// The third slot's touch handler carries index 2.
			Assert.Equal(2, Slot(result, 2, "/player").GetComponent<ScoutPlayerTouchEvent>()._index);
			Assert.Equal("Bonus", Text(host.Get<UIControlScript>().otherPanel, "otherPopUpPanel/getItemPopUp/bingoEventItem/animPanel/descPanel2/item2/bingo"));
			// The server's new count (2) is kept: scouting again from the result offers the third stage,
			// its cost and FC held told and its OK wired.
			result.OnClickReScoutButton(null);
			Engine.Run(1f);
			// The third stage's dialog shows cost 50 twice and the 50 FC now held.
			Assert.Equal("50,50,50", Args(Dialog("_objThreadScoutWindow"), "CostLabel"));
			// Its OK must be wired, or the re-scout could not go on.
			Assert.NotNull(Dialog("_objThreadScoutWindow").transform.Find("OKButton").GetComponent<OnClickDelegate>().onClickEvent);
			Assert.Empty(ErrorsSince(mark));
		}
	}

	[Fact]
	public void DeletingChosenResultPlayersConfirmsByRarityAndReleasesThemForABlackTicket()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			MultipleScoutResultScene result = TwentyScout(Open(host), "_objSecondScoutWindow");
			int mark = Engine.Log.Count;
			GameObject ok = Button("deleteOkButton");
			// Pressing OK before choosing the select-delete mode logs the one error asserted at
			// the end.
			result.OnClickDeleteOkButton(ok);
			result.OnClickSelectDeleteButton(ok);
			// In select mode with no player chosen, OK opens the reject error popup.
			result.OnClickDeleteOkButton(ok);
			Engine.Run(1f);
			Assert.True(result._popupPanel.transform.Find("ScoutMultipleRefectErrorPopup").gameObject.activeSelf);
			// Slots 0 and 1 are chosen by tapping their player images.
			Slot(result, 0, "/player").SendMessage("OnClick");
			Slot(result, 1, "/player").SendMessage("OnClick");
			result.OnClickDeleteOkButton(ok);
			ScoutMultiplePlayerDeleteConfirm confirm = result._popupPanel.transform.Find("ScoutMultiplePlayerDeleteConfirm").GetComponent<ScoutMultiplePlayerDeleteConfirm>();
			Wait(() => confirm.gameObject.activeInHierarchy, 3f);
			Assert.Equal(new[] { "Ito", "Kudo" }, Priv<GameObject>(confirm, "_objPlayerNames").GetComponentsInChildren<UILabel>().Select(l => l.text));
			Priv<GameObject>(confirm, "_objOKButton").SendMessage("OnClick");
			// A deleted slot shows its Reject mark; waiting on slot 1 means both are done.
			Wait(() => Slot(result, 1, "/Reject").gameObject.activeSelf, 5f);
			Engine.Run(1f);
			// The chosen unique ids go to the server comma-joined in slot order.
			Assert.Equal("401,402", host.Requests("player/deletePlayer").Single().Query["player_unique_ids"]);
			// Slot 2 was not chosen and stays unmarked.
			Assert.False(DataControlBase.player.ContainsKey("401") || DataControlBase.player.ContainsKey("402") || Slot(result, 2, "/Reject").gameObject.activeSelf);
			// A released R or R+ earns black tickets: the popup counts the 2 got towards the next ten.
			Assert.Equal(new[] { 0, 2, 2 }, dataControlScript.blackTicketCount);
			Assert.True(Shown("scoutPopupGetBlackTicket"));
			Assert.Equal("Black tickets received: 2.", Text(host.Get<UIControlScript>().scoutPanel.Find("scoutPopUpPanel/scoutPopupGetBlackTicket").GetComponent<scoutBlackTicketScript>().panel1, "Text"));
			Assert.Equal(new[] { "Error: 選択解雇モード以外でコールされた" }, ErrorsSince(mark));
		}
	}

	// Old card scout with an event: the free event scout gives its player (1) or fails (-1) on to the detail.
	[Theory]
	[InlineData("scout-event", "302", true)]
	[InlineData("scout-event-failed", "13", false)]
	public void AnOldSpCardScoutWithAnEventOffersTheMethodsAndTheFreeEventScoutsAnswerPicksTheDetail(string answer, string second, bool got)
	{
		// The answer fixture sets what the free event scout returns.
		using (GameHost host = GameHost.Start("scout-start", "scout-event", answer))
		{
			scoutControlScript old = host.Get<scoutControlScript>();
			// Windows are kept by reference; a new reference means the next window was built.
			Transform method = old.selecMethodWindow, message = old.selectMessageWindow;
			int mark = Engine.Log.Count;
			// The card button's name, "1", is the scout id the request carries.
			host.GameController.SendMessage("onScoutCardButton", Button("1"));
			Wait(() => old.selecMethodWindow != method, 30f);
			Assert.Equal("1", host.Requests("scout/execute").Single().Query["scout_id"]);
			// The scout found event 1 and spent one point, 5 to 4.
			Assert.Equal("1/4", dataControlScript.scoutEvent + "/" + DataControlBase.user["scout_point"]);
			host.GameController.SendMessage("onSelectMethodButton", Button("freeButton"));
			Wait(() => old.selectMessageWindow != message, 5f);
			host.GameController.SendMessage("onSelectMethodButton", Button("startEventButton"));
			// A got player opens the second detail panel, a failure the first.
			Wait(() => Opened(got ? old.playerDetail1Panel : old.playerDetail0Panel), 20f);
			// The free event scout is sent with charge 0.
			Assert.Equal("0", host.Requests("scout/executeSpScout").Single().Query["charge"]);
			Assert.Equal(second + "/" + got, dataControlScript.scoutPlayer[1] + "/" + old.spScoutSuccessFlag);
			Assert.Empty(ErrorsSince(mark));
		}
	}

	// The event scout's OK answered with an error (neither 1 nor -1): the screen is let go again.
	[Fact]
	public void AnEventScoutTheServerAnswersWithAnErrorLetsTheScreenGo()
	{
		using (GameHost host = GameHost.Start("scout-start", "scout-event", "scout-event-error"))
		{
			scoutControlScript old = host.Get<scoutControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			Transform method = old.selecMethodWindow, message = old.selectMessageWindow;
			host.GameController.SendMessage("onScoutCardButton", Button("1"));
			Wait(() => old.selecMethodWindow != method, 30f);
			host.GameController.SendMessage("onSelectMethodButton", Button("freeButton"));
			// Waiting for the clear screen to go keeps the OK from firing while input is blocked.
			Wait(() => old.selectMessageWindow != message && !ui.clearScreen.gameObject.activeSelf, 5f);
			host.GameController.SendMessage("onSoutEventOkButton");
			Wait(() => host.Requests("scout/executeSpScout").Count == 1, 5f);
			// Three seconds gives the error answer time to be handled.
			Engine.Run(3f);
			Assert.False(ui.clearScreen.gameObject.activeSelf);
		}
	}

	[Fact]
	public void ScoutsTheServerRefusesSpendNothingAndTellWhileARefusedLineupOpensNothing()
	{
		using (GameHost host = GameHost.Start("scout-start", "scout-refused"))
		{
			ScoutTopPanel top = Open(host);
			UIControlScript ui = host.Get<UIControlScript>();
			int mark = Engine.Log.Count;
			ScoutSceneManager.instance.StartSingleScout(1);
			Wait(() => ui.popUpInfo.gameObject.activeSelf, 5f);
			// Hiding the info popup means it must be shown again by the refused 20-draw.
			ui.popUpInfo.gameObject.SetActive(false);
			Panel(top, 3).SendMessage("OnClicMultipleScoutButton");
			Engine.Run(1f);
			Dialog("_objSecondScoutWindow").transform.Find("OKButton").SendMessage("OnClick");
			Wait(() => host.Requests("scout/executeContinuity").Count == 1, 5f);
			Engine.Run(1f);
			Assert.True(ui.popUpInfo.gameObject.activeSelf);
			top.OnClickLineUpButton(null);
			Engine.Run(1f);
			// Refusals leave 5 points and 100 FC untouched.
			Assert.Equal("5/100", DataControlBase.user["scout_point"] + "/" + DataControlBase.user["fb_point"]);
			// The lineup is requested once, yet no popup opens.
			Assert.Single(host.Requests("scout/getLineup"));
			Assert.Null(GameObject.Find("scoutPanel/scoutEffectMultiplePanel"));
			Assert.False(Shown("scoutLineupPopup"));
			Assert.Equal(new[] { "Error: 通信時の予期せぬエラー result : -1" }, ErrorsSince(mark));
		}
	}

	[Fact]
	public void TicketPopupsAreSetOnlyForTheirRaritiesAndCountTheTicketsGotTowardsTheNextTen()
	{
		using (GameHost host = GameHost.Start("scout-start"))
		{
			scoutControlScript old = host.Get<scoutControlScript>();
			GameObject button = Button("goToScoutButton");
			transitionButtonScript trans = button.GetComponent<transitionButtonScript>();
			// Rarity 4 sets no gold popup; 5 sets it.
			old.getGoldTicketInit(button, 4, 0);
			Assert.Null(trans.openPopUp);
			old.getGoldTicketInit(button, 5, 0);
			Assert.Equal("scoutPopupGetGoldTicket", trans.openPopUp.name);
			scoutGoldTicketScript gold = trans.openPopUp.GetComponent<scoutGoldTicketScript>();
			dataControlScript.goldTicketCount = new[] { 8, 13, 5 };
			old.getGoldTicketStart();
			Engine.Run(0.5f);
			// 8 held + 5 got fill the ten: the full panel tells the new count and the tens.
			Assert.True(gold.panel2.gameObject.activeSelf && !gold.panel1.gameObject.activeSelf);
			// The count label shows the 5 got, and five icons are built under "icons".
			Assert.Equal("5/Gold tickets received: 5 You now hold 13 tickets: 1 ten-draw scouts./5", Text(gold.transform, "ticketCountPanel/countLabel") + "/" + Text(gold.panel2, "Text") + "/" + gold.transform.Find("icons").childCount);
			// The black ticket popup works the other way: set for rarity 4, not for 5.
			old.getBlackTicketInit(button, 5, 0);
			Assert.Null(trans.openPopUp);
			old.getBlackTicketInit(button, 4, 0);
			Assert.Equal("scoutPopupGetBlackTicket", trans.openPopUp.name);
			// Ending the black ticket flow clears the button's popup and asks for scout 7 as the
			// next centre.
			host.GameController.SendMessage("getBlackTicketTerm", button);
			Assert.Null(trans.openPopUp);
			Assert.Equal(7, ScoutSceneManager.instance.showScoutTopCenterScoutId);
		}
	}
}
