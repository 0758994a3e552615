/*
 * Runs the scout (player draw) flow for the scout scene, in three stages. First, StartSingleScout
 * and StartMultipleScout read the scout's cached data, check player capacity and cost_type, and
 * then either run an SP scout at once or open a confirm, charge or shortage popup. Second, each
 * confirm popup gets a fresh one-shot OnClickDelegate on its OK button, and that handler starts an
 * Exec coroutine. Third, that coroutine sends the request through a Send coroutine, goes on only
 * when the result is 1, takes the cost off the cached user data and plays an effect panel. The
 * steps share the static dataControlScript.result and scoutPlayer slots, plus _prevScoutId for the
 * scout-again button. InitUnityScript must run first, because it resolves every controller and
 * popup used afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ObdaFen;

/// <summary>
/// Binds the base manager's hooks to components on the "gameController" object and to popups found
/// under _scoutRootObject.
/// </summary>
[System.Serializable]
public class ScoutSceneManagerJS : ScoutSceneManager
{
	/// <summary>
	/// Payment kinds with fixed int values; the cost_type checks below compare raw integers 1 to 4
	/// and do not go through this enum.
	/// </summary>
	[System.Serializable]
	private enum ScoutTypeEnum : int
	{
		SP = 0,
		FC = 1,
		TICKET = 2
	}

	/// <summary>
	/// These references stay null until InitUnityScript assigns them, so no other method here works
	/// before it has run.
	/// </summary>
	private GameObject gameCtrlObj;
	private dataControlScript dataCtrl;
	private gameControlScript gameCtrl;
	private scoutControlScript scoutCtrl;
	private UIControlScript UIControl;
	private eventControlScript eventControl;
	private widgetControlScript widgetControl;
	private loadControlScript loadCtrl;

	protected override void InitUnityScript()
	{
		// GameObject.Find returns null when no active object has this name, and the GetComponent
		// calls that follow would then throw.
		gameCtrlObj = GameObject.Find("gameController");
		gameCtrl = gameCtrlObj.GetComponent<gameControlScript>();
		dataCtrl = gameCtrlObj.GetComponent<dataControlScript>();
		UIControl = gameCtrlObj.GetComponent<UIControlScript>();
		eventControl = gameCtrlObj.GetComponent<eventControlScript>();
		widgetControl = gameCtrlObj.GetComponent<widgetControlScript>();
		loadCtrl = gameCtrlObj.GetComponent<loadControlScript>();
		scoutCtrl = gameCtrlObj.GetComponent<scoutControlScript>();
		//  各ダイアログを getterでなく、　findから参照するように改造
		scoutPopUpBuyPoint = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUpBuyPoint").gameObject;
		// Each Find returns null for a missing child, and .gameObject then throws, so a renamed
		// prefab node fails here at init rather than when its popup is opened.
		scoutPopUpUseFC = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUseFC").gameObject;
		scoutPopUpUseTicket = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUseTicket").gameObject;
		scoutPopUpNoTicket = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUpNoTicket").gameObject;
		scoutPopUpNoSP = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUpNoSP").gameObject;
		scoutPopUpPlayerMax = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutPopUpPlayerFull").gameObject;
		// カードくじ内のスカウトのダイアログ
		scoutEventPopUseFC = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutEventPopUseFC").gameObject;
		scoutLineupPopup = _scoutRootObject.transform.Find("scoutPopUpPanel/scoutLineupPopup").gameObject;
		// ２０連スカウト確認ダイアログ
		confirmMultipleScoutPopup = _scoutRootObject.transform.Find("scoutPopUpPanel/ConfirmMultipleScoutPopup").gameObject;

		// 選手無限呼出ボタンの処理データ差し替え
		// scoutSceneのPrefab内に設定しなおそうとしたが、以下理由によりcsで行うこととに
		// ・子スクリプトの差し替え時は初期化できるのどうか分からない
		// ・complete eventの通知装置が生きているかどうか微妙、気持ち悪い
		// ・complete eventをスキップしており、ボタンの有効化なのにhighlightを残したままになるので気持ち悪い
		ReplaceReScoutButtonEvent("scoutDetailPanel/playerDetail0Panel/adjustPanel/playerDetailBotPrefab/scoutAgainButton");
		// Both detail panels get the same rewiring, so "scout again" behaves the same from either
		// one.
		ReplaceReScoutButtonEvent("scoutDetailPanel/playerDetail2Panel/adjustPanel/playerDetailBotPrefab/scoutAgainButton");
	}

	/// <summary>
	/// Resolves path from the parent of _scoutTopPanel and redirects the button's UIButtonMessage
	/// so a press calls onScoutAgainButton on this object; both components must exist on the button
	/// or GetComponent returns null and the assignments throw.
	/// </summary>
	protected virtual void ReplaceReScoutButtonEvent(string path)
	{
		Transform reScoutButton = _scoutTopPanel.transform.parent.Find(path);
		// A missing button only logs, and init carries on with the other path.
		if (reScoutButton == null)
		{
			Debug.LogError("aaaaaa");
		}
		else
		{
			GameObject reScout = reScoutButton.gameObject;
			UIButtonMessage functionMessage = reScout.GetComponent<UIButtonMessage>();
			functionMessage.target = this.gameObject;
			functionMessage.functionName = "onScoutAgainButton";

			autoSetTargetScript autoSetTarget = reScout.GetComponent<autoSetTargetScript>();
			// Sets the hierarchy path on the button's autoSetTargetScript to this manager's object
			// under the scout panel, matching the target set just above.
			autoSetTarget.targetName = "UImainRoot/Camera/Anchor/mainPanel/scoutPanel/ScoutSceneManager";
		}
	}

	/// <summary>
	/// Only runs the button's transition; the scout itself is started by the OnClickDelegate added
	/// in the Open*Popup methods.
	/// </summary>
	public virtual void OnClickUseTicketScoutOKButton(GameObject button)
	{
		Log("OnClickUseTicketScoutOKButton");
		transitionButtonScript transitionButton = button.GetComponent<transitionButtonScript>();
		StartCoroutine(transitionButton.doTransition());
	}

	public virtual void OnClickUseFCScoutOKButton(GameObject button)
	{
		Log("OnClickUseFCScoutOKButton");
		transitionButtonScript transitionButton = button.GetComponent<transitionButtonScript>();
		StartCoroutine(transitionButton.doTransition());
	}

	/// <summary>
	/// Reuses the last id stored by StartSingleScout or StartMultipleScout, so after a multiple
	/// scout this button still takes the single-scout path for that id.
	/// </summary>
	public virtual void onScoutAgainButton() { StartSingleScout(_prevScoutId); }

	/// <summary>
	/// Waits for the popup transition to finish before writing scout_id into the popup's text
	/// children.
	/// </summary>
	public override IEnumerator OpenShortageSpPopup(int scout_id)
	{
		GameObject targetPopup = scoutPopUpNoSP;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
		widgetControl.setTextInChildren(scout_id.ToString(), targetPopup.gameObject);
	}

	public override IEnumerator OpenConfirmChargeFcPopup(int scout_id)
	{
		GameObject targetPopup = scoutPopUpBuyPoint;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
		widgetControl.setTextInChildren(scout_id.ToString(), targetPopup.gameObject);
	}

	/// <summary>
	/// label3 receives item_id and label2 receives scout_id; either child missing makes Find return
	/// null and the call throw.
	/// </summary>
	public virtual IEnumerator OpenShortageTicketPopup(int scout_id, int item_id)
	{
		GameObject targetPopup = scoutPopUpNoTicket;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
		widgetControl.setTextInChildren(item_id.ToString(), targetPopup.transform.Find("label3").gameObject);
		widgetControl.setTextInChildren(scout_id.ToString(), targetPopup.transform.Find("label2").gameObject);
	}

	/// <summary>
	/// Opens the ticket confirm popup, then replaces whatever handlers the OK button had with a new
	/// OnClickDelegate. Removing first keeps the earlier UIButtonMessage or delegate from also
	/// firing. Unity's Destroy takes effect at the end of the frame, so AddComponent here returns a
	/// separate new instance.
	/// </summary>
	public override IEnumerator OpenConfirmUseTicketPopup(int scout_id, int item_id)
	{
		GameObject targetPopup = scoutPopUpUseTicket;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
		widgetControl.setTextInChildren(item_id.ToString(), targetPopup.transform.Find("label3").gameObject);
		widgetControl.setTextInChildren(scout_id.ToString(), targetPopup.transform.Find("label2").gameObject);

		// 「はい」ボタンが変化しないように、ロジック上は、保険をかけて呼んだことにしている
		DestroyOldButtonMessage(targetPopup.transform.Find("okButton"));

		OnClickDelegate okButtonCallback = targetPopup.transform.Find("okButton").gameObject.AddComponent<OnClickDelegate>();
		if (okButtonCallback != null)
		{
			//ポップアップが立ち上がっている場合複数回OnClickCallbackが発生するのでisCallbackOnceをTrueに
			okButtonCallback.isCallbackOnce = true;
			// The closure captures scout_id, so OK scouts the id this popup was opened for, not
			// whatever _prevScoutId holds by then.
			okButtonCallback.onClickEvent = (GameObject button) =>
			{
				Log("チケット使用確認ダイアログ -> OKボタン押下");
				transitionButtonScript transitionButton = button.GetComponent<transitionButtonScript>();
				StartCoroutine(transitionButton.doTransition());
				// The scout coroutine starts alongside the button transition and does not wait for
				// it.
				StartCoroutine(ExecSingleTicketScout(scout_id));
			};
		}
	}

	/// <summary>
	/// Same handler swap as the ticket confirm popup, but OK runs the single FC scout.
	/// </summary>
	public override IEnumerator OpenConfirmUseFcPopup(int scout_id)
	{
		GameObject targetPopup = scoutPopUpUseFC;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
		widgetControl.setTextInChildren(scout_id.ToString(), targetPopup.gameObject);

		// 「はい」ボタンが変化しないように、ロジック上は、保険をかけて呼んだことにしている
		DestroyOldButtonMessage(targetPopup.transform.Find("okButton"));

		OnClickDelegate okButtonCallback = targetPopup.transform.Find("okButton").gameObject.AddComponent<OnClickDelegate>();
		if (okButtonCallback != null)
		{
			//ポップアップが立ち上がっている場合複数回OnClickCallbackが発生するのでisCallbackOnceをTrueに
			okButtonCallback.isCallbackOnce = true;
			okButtonCallback.onClickEvent = (GameObject button) =>
			{
				Log("FC使用確認ダイアログ -> OKボタン押下");
				transitionButtonScript transitionButton = button.GetComponent<transitionButtonScript>();
				StartCoroutine(transitionButton.doTransition());
				StartCoroutine(ExecSingleFCScout(scout_id));
			};
		}
		yield return null;
	}

	/// <summary>
	/// Reads the scout's event data, the user's fb_point (default 0) and the event's fc_cost
	/// (default -1), then opens the dialog for the user's run count. A count of 0, which is also
	/// used when user_continuity is absent, opens the first dialog. A count of 1 opens the second.
	/// Any other value, such as 2 or a negative number, opens the third.
	/// </summary>
	public virtual IEnumerator OpenMultipleScoutConfirmUseFcPopup(int scout_id)
	{
		GameObject targetPopup = confirmMultipleScoutPopup;
		Dictionary<string, object> scoutEventData = GetScoutEventDataByScoutId(scout_id);
		if (scoutEventData == null)
		{
			//	scout_eventが無い20連スカウトは実装されていない
			Debug.LogError("20連非対応のスカウトです");
			yield break;
		}
		int fc_cost = ObdaFen.ArrayUtil.GetValueInt(scoutEventData, "fc_cost", -1);
		int has_fc = ObdaFen.ArrayUtil.GetValueInt(DataControlBase.user, "fb_point", 0);
		System.DateTime start_time = ObdaFen.ArrayUtil.GetValueDateTime(scoutEventData, "start_date", "yyyy-MM-dd HH:mm:ss");
		System.DateTime end_time = ObdaFen.ArrayUtil.GetValueDateTime(scoutEventData, "end_date", "yyyy-MM-dd HH:mm:ss");
		ConfirmMultipleScoutPopupInterface popupInterface = targetPopup.GetComponent<ConfirmMultipleScoutPopupInterface>();
		System.Action<GameObject> onClickOKButton = (GameObject button) =>
		{
			Log("20連のFC使用確認ダイアログ -> OKボタン押下");
			// On success the send passes resultCode and the response to ExecMultipleFCScout;
			// failures are handled inside SendMultipleScout.
			StartCoroutine(SendMultipleScout(scout_id, (resultCode, jsonObj) => StartCoroutine(ExecMultipleFCScout(scout_id, resultCode, jsonObj))));
		};
		Dictionary<string, object> user_continuity = ObdaFen.ArrayUtil.GetValueDictionary(scoutEventData, "user_continuity");
		int scout_count = ObdaFen.ArrayUtil.GetValueInt(user_continuity, "count", 0);
		switch (scout_count)
		{
			case 0:
				popupInterface.OpenDialogForFirstScout(start_time, end_time, fc_cost, has_fc, onClickOKButton);
				break;
			case 1:
				popupInterface.OpenDialogForSecondScout(start_time, end_time, fc_cost, has_fc, onClickOKButton);
				break;
			default:
				popupInterface.OpenDialogForThreadScout(start_time, end_time, fc_cost, has_fc, onClickOKButton);
				break;
		}
		yield return null;
	}

	/// <summary>
	/// A null transform is a no-op; each of the three component kinds is destroyed only if present.
	/// </summary>
	private void DestroyOldButtonMessage(Transform btnTrans)
	{
		if (btnTrans == null)
			return;

		GameObject btnObj = btnTrans.gameObject;
		autoSetTargetScript autoSetTarget = btnObj.GetComponent<autoSetTargetScript>();
		if (autoSetTarget != null)
			Destroy(autoSetTarget);

		UIButtonMessage functionMessage = btnObj.GetComponent<UIButtonMessage>();
		if (functionMessage != null)
			Destroy(functionMessage);

		OnClickDelegate delegateComp = btnObj.GetComponent<OnClickDelegate>();
		if (delegateComp != null)
			Destroy(delegateComp);
	}

	private IEnumerator OpenPlayerMaxPopup()
	{
		GameObject targetPopup = scoutPopUpPlayerMax;
		yield return StartCoroutine(UIControl.startTransition(new GameObject[0], targetPopup, null, false, false, true, false));
	}

	/// <summary>
	/// resultCode stays 0 unless the send's success callback runs, and that callback only runs when
	/// the result is exactly 1, so any failure ends here after the error popup has been handled.
	/// </summary>
	private IEnumerator ExecSingleSPScout(int scout_id)
	{
		int resultCode = 0;
		// 本来のscoutデータ辞書　scout_idとか入ってます
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		yield return StartCoroutine(SendSingleSPScout(scoutData, res => resultCode = res));
		if (resultCode != 1) yield break;

		// SP 失効。スカウトポイントを消費
		Dictionary<string, object> userData = DataControlBase.user;
		// The cache drops by a fixed 1, not by the scoutData cost checked in StartSingleScout;
		// e.g. scout_point "5" becomes "4", written back as a string like the other cached values
		// read here.
		int hasSp = ObdaFen.ArrayUtil.GetValueInt(userData, "scout_point", 0);
		int cost = 1; //  1 ポイント消費
		userData["scout_point"] = (hasSp - cost).ToString(); // cache の方を更新

		// Called after the cache write so it sees the reduced balance.
		widgetControl.statusWindowInit();

		// 選手データ取得
		Dictionary<string, object> sp_ScoutedPlayer = (Dictionary<string, object>)DataControlBase.player[dataControlScript.scoutPlayer[0]];
		Dictionary<string, object> sp_mPlayer = (Dictionary<string, object>)sp_ScoutedPlayer["m_player"];
		long sp_id = int.Parse(sp_mPlayer["player_id"].ToString());
		long sp_cost = 1;
		long sp_rare = int.Parse(sp_mPlayer["rare"].ToString());

		// The SP path turns on a panel already in the scene, whereas the FC and ticket paths load
		// one from a prefab.
		_scoutTopPanel.transform.parent.Find("scoutEffectPanel").gameObject.SetActive(true);

		// オリジナルのPanelからＳＰスカウト用のパネル内容に変更
		scoutCtrl.scoutEffectPanel = _scoutTopPanel.transform.parent.Find("scoutEffectPanel").gameObject;

		SingleSpScoutEffectExec effectExecuter = _scoutTopPanel.transform.parent.FindAndGetComponent<SingleSpScoutEffectExec>("scoutEffectPanel");
		effectExecuter.scoutPlayerUniqueId = dataControlScript.scoutPlayer[0];
		yield return StartCoroutine(effectExecuter.ExecScoutEffect());
	}

	/// <summary>
	/// Same success gate as the SP path; the effect panel is loaded before the cache is charged.
	/// </summary>
	private IEnumerator ExecSingleFCScout(int scout_id)
	{
		int resultCode = 0;
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		yield return StartCoroutine(SendSingleFCScout(scoutData, res => resultCode = res));
		if (resultCode != 1) yield break;

		// オリジナルのPanelからスカウトのパネル内容に変更
		yield return StartCoroutine(loadCtrl.LoadAndCreateObjectParamDefault("scoutEffect2Prefab", "scoutEffect2Panel", _scoutTopPanel.transform.parent, "SCOUT"));
		scoutCtrl.scoutEffectPanel = _scoutTopPanel.transform.parent.Find("scoutEffect2Panel").gameObject;

		// FC 失効。スカウトFBポイントを消費
		Dictionary<string, object> userData = DataControlBase.user;
		int hasFC = ObdaFen.ArrayUtil.GetValueInt(userData, "fb_point", 0);
		int cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost", 0);
		// Deducts scoutData's cost, default 0; e.g. fb_point 100 and cost 30 leave "70".
		userData["fb_point"] = (hasFC - cost).ToString(); // cache を更新

		widgetControl.statusWindowInit();

		// 選手データ取得
		Dictionary<string, object> sc_ScoutedPlayer = (Dictionary<string, object>)DataControlBase.player[dataControlScript.scoutPlayer[0]];
		Dictionary<string, object> sc_mPlayer = (Dictionary<string, object>)sc_ScoutedPlayer["m_player"];
		long sc_id = int.Parse(sc_mPlayer["player_id"].ToString());
		long sc_cost = 5;
		long sc_rare = int.Parse(sc_mPlayer["rare"].ToString());

		SinglePayingScoutEffectExec effectExecuter = _scoutTopPanel.transform.parent.FindAndGetComponent<SinglePayingScoutEffectExec>("scoutEffect2Panel");
		effectExecuter.scoutPlayerUniqueId = dataControlScript.scoutPlayer[0];
		yield return StartCoroutine(effectExecuter.ExecScoutEffect());
	}

	/// <summary>
	/// Same success gate, then charges the cached ticket count and loads the same effect prefab as
	/// the FC path.
	/// </summary>
	private IEnumerator ExecSingleTicketScout(int scout_id)
	{
		int resultCode = 0;
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		yield return StartCoroutine(SendSingleTicketScout(scoutData, res => resultCode = res));
		if (resultCode != 1) yield break;

		// チケットを消費
		int item_cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_cost", 1);
		int item_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_id", -1);
		Dictionary<string, object> itemData = ObdaFen.ArrayUtil.GetValueDictionary(DataControlBase.user_item, item_id.ToString());
		int item_count = ObdaFen.ArrayUtil.GetValueInt(itemData, "item_count", 0);
		// item_cost defaults to 1; e.g. item_count "3" with item_cost 1 becomes "2". Unlike the SP
		// and FC paths, statusWindowInit is not called here.
		itemData["item_count"] = (item_count - item_cost).ToString(); // cache を更新

		// 選手データ取得
		Dictionary<string, object> ticket_ScoutedPlayer = (Dictionary<string, object>)DataControlBase.player[dataControlScript.scoutPlayer[0]];
		Dictionary<string, object> ticket_mPlayer = (Dictionary<string, object>)ticket_ScoutedPlayer["m_player"];
		long ticket_id = int.Parse(ticket_mPlayer["player_id"].ToString());
		long ticket_rare = int.Parse(ticket_mPlayer["rare"].ToString());

		string scoutName = GetScoutNameByItemID(item_id);
		string scoutEventKey = GetScoutEventKeyByItemID(item_id);

		yield return StartCoroutine(loadCtrl.LoadAndCreateObjectParamDefault("scoutEffect2Prefab", "scoutEffect2Panel", _scoutTopPanel.transform.parent, "SCOUT"));

		// オリジナルのPanelからスカウトのパネル内容に変更
		scoutCtrl.scoutEffectPanel = _scoutTopPanel.transform.parent.Find("scoutEffect2Panel").gameObject;

		SinglePayingScoutEffectExec effectExecuter = _scoutTopPanel.transform.parent.FindAndGetComponent<SinglePayingScoutEffectExec>("scoutEffect2Panel");
		effectExecuter.scoutPlayerUniqueId = dataControlScript.scoutPlayer[0];
		yield return StartCoroutine(effectExecuter.ExecScoutEffect());
	}

	/// <summary>
	/// Called only after a successful send with its result and response. The FC charge comes from
	/// the event's fc_cost (default 0), not from scoutData's cost.
	/// </summary>
	private IEnumerator ExecMultipleFCScout(int scout_id, int resultCode, Dictionary<string, object> jsonObj)
	{
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		Dictionary<string, object> scoutEventData = GetScoutEventDataByScoutId(scout_id);

		if (scoutEventData != null)
		{
			// カードチャージ
			Dictionary<string, object> userData = DataControlBase.user;
			int hasFC = ObdaFen.ArrayUtil.GetValueInt(userData, "fb_point", 0);
			int cost = ObdaFen.ArrayUtil.GetValueInt(scoutEventData, "fc_cost", 0);
			userData["fb_point"] = (hasFC - cost).ToString(); // cache を更新

			// Storing the response's user_continuity into the cached event data is what moves the
			// confirm dialog on; if the response holds count 1, the next
			// OpenMultipleScoutConfirmUseFcPopup opens the second dialog.
			Dictionary<string, object> user_continuity = ObdaFen.ArrayUtil.GetValueDictionary(jsonObj, "user_continuity");
			//  ユーザーの連続スカウト共通情報をぶち込む
			if (ObdaFen.ArrayUtil.IsExistKey(scoutEventData, "user_continuity"))
			{
				scoutEventData["user_continuity"] = user_continuity;
			}
			else
			{
				scoutEventData.Add("user_continuity", user_continuity);
			}
		}
		else
		{
			Debug.LogError("スカウトイベントが設定されていません。 scout_id : " + scout_id);
		}

		widgetControl.statusWindowInit();

		yield return StartCoroutine(loadCtrl.LoadAndCreateObjectParamDefault("scoutEffectMultiplePrefab", "scoutEffectMultiplePanel", _scoutTopPanel.transform.parent, "SCOUT"));
		scoutCtrl.scoutEffectPanel = _scoutTopPanel.transform.parent.Find("scoutEffectMultiplePanel").gameObject;

		MultiplePayingScoutEffectExec effectExecuter = scoutCtrl.scoutEffectPanel.GetComponent<MultiplePayingScoutEffectExec>();
		// The same response goes to both the effect and the result scene, so both show the same
		// player list.
		effectExecuter.jsonData = (ScoutExecuteContinuityApiData)jsonObj;
		effectExecuter.completeCallBack = onEndMultipleScoutEffect;
		MultipleScoutResultScene resultScene = _scoutTopPanel.transform.parent.FindAndGetComponent<MultipleScoutResultScene>("ScoutMultipleScoutResult");
		resultScene._playerList = (ScoutExecuteContinuityApiData)jsonObj;
		// Not yielded, so this coroutine ends at once while the effect plays; the rest of the flow
		// continues in onEndMultipleScoutEffect.
		StartCoroutine(effectExecuter.ExecScoutEffect());
	}

	/// <summary>
	/// Runs when the multiple effect finishes. It starts the panel's transition, queues the panel
	/// for destruction once it is hidden, and then refreshes the result scene's images and opens
	/// its item popup. Unlike the other methods, the panel is searched from this object's parent.
	/// </summary>
	private void onEndMultipleScoutEffect()
	{
		GameObject scoutPanel = GameObjectExt.FindObject(this.transform.parent.gameObject, "scoutEffectMultiplePanel");
		transitionButtonScript transitionButton = this.transform.parent.FindAndGetComponent<transitionButtonScript>("scoutEffectMultiplePanel");
		StartCoroutine(transitionButton.doTransition());
		StartCoroutine(DestroyInvisibleObject(scoutPanel));

		MultipleScoutResultScene resultScene = _scoutTopPanel.transform.parent.FindAndGetComponent<MultipleScoutResultScene>("ScoutMultipleScoutResult");
		resultScene.UpdatePlayerImage();
		resultScene.OpenGetItemPopup();
	}

	/// <summary>
	/// Polls once a frame and destroys go only after it is deactivated; while go stays active, the
	/// coroutine never ends.
	/// </summary>
	private IEnumerator DestroyInvisibleObject(GameObject go)
	{
		while (go.activeSelf == true)
		{
			yield return null;
		}

		Destroy(go);
	}

	/// <summary>
	/// Needs both scout data and event data, or it returns after logging. Only the player-cap check
	/// and an FC check run here: cost_type 1 is rejected, and every other value goes down the FC
	/// path.
	/// </summary>
	public override void StartMultipleScout(int scout_id)
	{
		_prevScoutId = scout_id;
		// 実行時点での値を得る
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		if (scoutData == null)
		{
			LogError("scoutData is null.");
			return;
		}

		int item_cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_cost", 1);
		int item_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_id", -1);
		int cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost", -1);
		int cost_type = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost_type", 0);

		int fcCost;
		Dictionary<string, object> scoutEventData = GetScoutEventDataByScoutId(scout_id);
		if (scoutEventData != null)
		{
			fcCost = ObdaFen.ArrayUtil.GetValueInt(scoutEventData, "fc_cost", -1);
		}
		else
		{
			Debug.LogError("20連スカウト非対応です。");
			return;
		}

		// player数が maxplayer 数に達しているならば、メッセージボックスを表示
		if (dataControlScript.playerCnt >= int.Parse(DataControlBase.user["max_player_cnt"].ToString()))
		{
			StartCoroutine(OpenPlayerMaxPopup());
		}
		else if (cost_type != 1)
		{ //あとはチケットかFCの場合
			// Enough FC is judged on scoutData's cost, while the dialog that opens shows the
			// event's fc_cost.
			if (CheckEnoughFC(cost))
			{ // チャージされているかどうか
				StartCoroutine(OpenMultipleScoutConfirmUseFcPopup(scout_id));
			}
			else
			{
				StartCoroutine(OpenConfirmChargeFcPopup(scout_id));
			}
		}
		else
		{
			// cost_type が 1 の場合。つまり SPの判定
			LogError("[Error] 20連スカウトでSPやチケットのスカウトは考慮されていません。");
		}
	}

	/// <summary>
	/// After the player-cap check, dispatches on cost_type. Type 1 runs the SP scout immediately,
	/// with no confirm. Type 2 confirms FC or asks for a charge. Type 3 prefers tickets, then FC,
	/// then a charge prompt. Type 4 accepts tickets only. Any other value does nothing.
	/// </summary>
	public override void StartSingleScout(int scout_id)
	{
		_prevScoutId = scout_id;
		// 実行時点での値を得る
		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);
		if (scoutData == null)
		{
			LogError("scoutData is null.");
			return;
		}

		int item_cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_cost", 1);
		int item_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "item_id", -1);
		int cost = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost", -1);
		int cost_type = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost_type", 0);

		// player数が maxplayer 数に達しているならば、メッセージボックスを表示
		if (dataControlScript.playerCnt >= int.Parse(DataControlBase.user["max_player_cnt"].ToString()))
		{
			StartCoroutine(OpenPlayerMaxPopup());
		}
		else if (cost_type == 1)
		{
			/*** 分岐 ***/
			if (CheckEnoughSP(cost)) // SP がcost以上あるかどうか
				StartCoroutine(ExecSingleSPScout(scout_id));
			else // 無い場合 チャージを促す
				StartCoroutine(OpenShortageSpPopup(scout_id));
		}
		else if (cost_type == 2)
		{ //あとはチケットかFCの場合
			/*** 分岐 ***/
			if (CheckEnoughFC(cost))
			{ // チャージされているかどうか
				StartCoroutine(OpenConfirmUseFcPopup(scout_id));
			}
			else
			{
				StartCoroutine(OpenConfirmChargeFcPopup(scout_id));
			}
		}
		else if (cost_type == 3)
		{
			// For example, with cost_type 3, no tickets and enough FC, the FC confirm opens
			// instead.
			if (CheckEnoughTicket(item_id, item_cost))
			{
				StartCoroutine(OpenConfirmUseTicketPopup(scout_id, item_id)); // スカウトチケット使用確認ダイアログを表示
			}
			else if (CheckEnoughFC(cost))
			{ // FC のチャージされ方はどうか
				StartCoroutine(OpenConfirmUseFcPopup(scout_id));
			}
			else
			{
				StartCoroutine(OpenConfirmChargeFcPopup(scout_id));
			}
		}
		else if (cost_type == 4)
		{ // チケット支払いのみ　FC支払い無し
			// チケット保持数で判定
			if (CheckEnoughTicket(item_id, item_cost))
			{
				StartCoroutine(OpenConfirmUseTicketPopup(scout_id, item_id)); // スカウトチケット使用確認ダイアログを表示
			}
			else
			{ // 無い場合 チャージを促す
				StartCoroutine(OpenShortageTicketPopup(scout_id, item_id));
			}
		}
	}

	/// <summary>
	/// Clears the shared result slots and shows clearScreen before the request.
	/// DidInitSendSingleScoutCommon runs before sending here, but after the response in the single
	/// path. Any positive result counts as success; otherwise the error handler receives the static
	/// dataControlScript.result, not the callback's result.
	/// </summary>
	protected virtual IEnumerator SendMultipleScout(int scout_id, System.Action<int, Dictionary<string, object>> cbSuccess)
	{
		string scoutURL = "scout/executeContinuity?user_id=";
		dataControlScript.scoutEvent = 0;
		dataControlScript.scoutPlayer[0] = null;
		dataControlScript.scoutPlayer[1] = null;
		scoutCtrl.spScoutSuccessFlag = false;
		UIControl.clearScreen.gameObject.SetActive(true);

		Dictionary<string, object> scoutData = GetScoutDataByScoutId(scout_id);

		DidInitSendSingleScoutCommon(); // 共通処理

		yield return StartCoroutine(dataCtrl.sendScoutContinuity(scout_id.ToString(), (result, jsonObj) =>
		{
			if (result > 0)
			{
				if (cbSuccess != null)
				{
					cbSuccess(result, jsonObj);
				}
			}
			else
			{
				StartCoroutine(SendScoutResultError(dataControlScript.result, scoutData)); // 共通処理にしようと思ったけどこれは固有のまま。
			}
		}));
	}

	/// <summary>
	/// Success means dataControlScript.result is exactly 1; any other value, positive or not, goes
	/// to SendScoutResultError. A negative scout_id is only logged, and the request is still sent
	/// with "-1".
	/// </summary>
	protected virtual IEnumerator SendSingleSPScout(Dictionary<string, object> scoutData, System.Action<int> cbSuccess)
	{
		string scoutURL = "scout/execute?user_id=";
		int scout_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "scout_id", -1);
		if (scout_id < 0) LogError("scout_id is invalid.");
		yield return StartCoroutine(SendSingleScoutCommon(scoutURL, scout_id.ToString(), (result) =>
		{
			if (dataControlScript.result == 1)
			{
				if (cbSuccess != null)
				{
					cbSuccess(dataControlScript.result);
				}
			}
			else
			{
				StartCoroutine(SendScoutResultError(dataControlScript.result, scoutData)); // 共通処理にしようと思ったけどこれは固有のまま。
			}
		}));
	}

	/// <summary>
	/// Same flow and success rule as the SP send, on the same endpoint.
	/// </summary>
	protected virtual IEnumerator SendSingleFCScout(Dictionary<string, object> scoutData, System.Action<int> cbSuccess)
	{
		string scoutURL = "scout/execute?user_id=";
		int scout_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "scout_id", -1);
		if (scout_id < 0) LogError("scout_id is invalid.");
		yield return StartCoroutine(SendSingleScoutCommon(scoutURL, scout_id.ToString(), (result) =>
		{
			if (dataControlScript.result == 1)
			{
				if (cbSuccess != null)
				{
					cbSuccess(dataControlScript.result);
				}
			}
			else
			{
				StartCoroutine(SendScoutResultError(dataControlScript.result, scoutData)); // 共通処理にしようと思ったけどこれは固有のまま。
			}
		}));
	}

	/// <summary>
	/// Same flow and success rule, using the item endpoint.
	/// </summary>
	protected virtual IEnumerator SendSingleTicketScout(Dictionary<string, object> scoutData, System.Action<int> cbSuccess)
	{
		string scoutURL = "scout/executeItem?user_id=";
		int scout_id = ObdaFen.ArrayUtil.GetValueInt(scoutData, "scout_id", -1);
		if (scout_id < 0) LogError("scout_id is invalid.");

		yield return StartCoroutine(SendSingleScoutCommon(scoutURL, scout_id.ToString(), (result) =>
		{
			if (dataControlScript.result == 1)
			{
				if (cbSuccess != null)
				{
					cbSuccess(dataControlScript.result);
				}
			}
			else
			{
				StartCoroutine(SendScoutResultError(dataControlScript.result, scoutData)); // 共通処理にしようと思ったけどこれは固有のまま。
			}
		}));
	}

	/// <summary>
	/// First hides clearScreen and the loading panel, so the screen is released whatever the code.
	/// Only -3 and -4 show a message, with cost_type 1 using the plain popup and all other types
	/// the WithBS variant. After its message, -4 also reloads the game; other codes show nothing.
	/// </summary>
	protected virtual IEnumerator SendScoutResultError(int resultCode, Dictionary<string, object> scoutData)
	{
		UIControl.clearScreen.gameObject.SetActive(false);
		NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);

		int cost_type = ObdaFen.ArrayUtil.GetValueInt(scoutData, "cost_type", 0);
		if (resultCode == -3)
		{
			if (cost_type == 1) // 1 だったら、SPを示す
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("986")));
			else // FCほか
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("986")));
		}
		else if (resultCode == -4)
		{
			if (cost_type == 1) // 1 だったら、SPを示す
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("987")));
			else // FCほか
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("987")));

			// ゲーム再起動(1はゲーム画面に強制移動。scoutにいる場合ゲームパネルが存在せず、ゲームパネルに入る前の動作になる）
			StartCoroutine(gameCtrl.gameReload(1));
		}
	}

	/// <summary>
	/// Resets the shared scout slots before sending so an older result can't be read as this one.
	/// It then waits for sendScout, runs the tutorial step, and passes the static result to
	/// cbComplete.
	/// </summary>
	protected virtual IEnumerator SendSingleScoutCommon(string scoutURL, string currentScoutID, System.Action<int> cbComplete)
	{
		dataControlScript.scoutEvent = 0;
		dataControlScript.scoutPlayer[0] = null;
		dataControlScript.scoutPlayer[1] = null;
		scoutCtrl.spScoutSuccessFlag = false;
		UIControl.clearScreen.gameObject.SetActive(true);
		yield return StartCoroutine(dataCtrl.sendScout(scoutURL, currentScoutID));

		DidInitSendSingleScoutCommon(); // 共通処理

		// 終了
		if (cbComplete != null)
		{
			cbComplete(dataControlScript.result);
		}
	}

	public override IEnumerator SendDeletePlayers(List<string> uid_list)
	{
		yield return StartCoroutine(dataCtrl.sendDeletePlayers(uid_list));
	}

	/// <summary>
	/// PlayerPrefs persists between sessions, so the tutorial panel is closed only on the first
	/// scout per install; the key is set before the close starts.
	/// </summary>
	protected virtual void DidInitSendSingleScoutCommon()
	{
		// 結果待ちの間に tutorial が終了された場合、（略
		if (!PlayerPrefs.HasKey("ttrScout"))
		{
			PlayerPrefs.SetInt("ttrScout", 1);
			Debug.Log("cache the ttrScout");
			StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutPanel").gameObject));
		}
	}

	protected override object GetScoutEventData()
	{
		// Returns null when the start data has no scout_event key.
		return ObdaFen.ArrayUtil.IsExistKey(dataControlScript.start, "scout_event") ? dataControlScript.start["scout_event"] : null;
	}

	public override IEnumerator SendGetScoutDetail(int scout_id, System.Action<int, List<object>> cbComplete)
	{
		yield return StartCoroutine(dataCtrl.sendGetScoutDetail(scout_id.ToString(), cbComplete));
	}

	public override Dictionary<string, object> GetMPlayerDataByPlayerId(int player_id)
	{
		return ObdaFen.ArrayUtil.GetValueDictionary(DataControlBase.m_player, player_id.ToString());
	}

	// item_id からスカウト名を取得する
	protected virtual string GetScoutNameByItemID(int item_id)
	{
		// Maps known item ids to language entries; any other id falls back to its own text, e.g.
		// 99 gives "99".
		switch (item_id)
		{
			case 2:
				return languageControlScript.getWord("980");
			case 4:
				return languageControlScript.getWord("981");
			case 11:
				return languageControlScript.getWord("982");
			case 12:
				return languageControlScript.getWord("983");
			case 13:
				return languageControlScript.getWord("984");
			case 14:
				return languageControlScript.getWord("1288");
			case 15:
				return languageControlScript.getWord("city");
			default:
				return item_id.ToString();
		}
	}

	protected virtual string GetScoutEventKeyByItemID(int item_id)
	{
		// Unlisted ids return an empty string; e.g. 11 gives "scout6" and 12 gives "scout5", so
		// key order does not follow id order.
		switch (item_id)
		{
			case 2:
				return "scout2";
			case 4:
				return "scout3";
			case 11:
				return "scout6";
			case 12:
				return "scout5";
			case 13:
				return "scout4";
			case 14:
				return "scout7";
			case 15:
				return "scout11";
			default:
				return string.Empty;
		}
	}

	protected virtual void AdjustTrackEventByItemID(int item_id)
	{
		// Each listed item id sends one named event; unlisted ids send nothing.
		switch (item_id)
		{
			case 2:
				AdjustTrackEvent("AdvancedScout");
				break;
			case 4:
				AdjustTrackEvent("SpecialScout");
				break;
			case 11:
				AdjustTrackEvent("SilverScout");
				break;
			case 12:
				AdjustTrackEvent("BronzeScout");
				break;
			case 13:
				AdjustTrackEvent("BlackScout");
				break;
			case 14:
				AdjustTrackEvent("GoldScout");
				break;
			case 15:
				AdjustTrackEvent("CityScout");
				break;
			default:
				break;
		}
	}

	private void AdjustTrackEvent(string eventKeyId)
	{
	}
}
