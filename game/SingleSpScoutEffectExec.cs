/*
 * SP version of the scout effect coroutine. Unlike the standard version it does not clear old
 * event objects; it opens targetEffectPanel, writes the panel's event root, effect anchor and text
 * label into the controllers and shared statics, and runs a second transition. It then hides the
 * skip button, waits 0.8 s, spawns the scouted player with makePlayer, waits another 0.6 s, and
 * starts the "scoutEventList" event sequence. Children are found by fixed paths under
 * "stagetPanel" and "BGPrefab", so a renamed child throws.
 */
using UnityEngine;
using System.Collections;
using ObdaFen;

[System.Serializable]
public class SingleSpScoutEffectExec : ScoutEffectExecBase
{
	// SPガチャ
	public string scoutPlayerUniqueId;

	/// <summary>
	/// Destroys every child under "scoutEventObject" after showing this object; ExecScoutEffect
	/// below does not call it.
	/// </summary>
	public virtual void InitEffect()
	{
		this.gameObject.SetActive(true);
		Transform scoutEventObj = this.transform.Find("scoutEventObject");
		Transform v = null;
		foreach(Transform v_2 in scoutEventObj)
		{
			v = v_2;
			GameObject.Destroy(v.gameObject);
		}
	}

	public override IEnumerator ExecScoutEffect()
	{
		this.gameObject.SetActive(true);
		if(targetEffectPanel == null)
		{
			Debug.LogError("targetEffectPanel is null.");
			yield break;
		}

		GameObject gameController = GameObject.Find("gameController");
		scoutControlScript scoutControl = gameController.GetComponent<scoutControlScript>();
		eventControlScript eventControl = gameController.GetComponent<eventControlScript>();
		widgetControlScript widgetControl = gameController.GetComponent<widgetControlScript>();
		UIControlScript UIControl = gameController.GetComponent<UIControlScript>();

		// 当オブジェクトを隠蔽
		this.gameObject.SetActive(false);

		// エフェクトパネルを展開
		GameObject[] openUI = {targetEffectPanel};
		// Waited on through the parent's component, so the panel is open before its children are
		// looked up.
		yield return this.transform.parent.gameObject.GetComponent<MonoBehaviour>().StartCoroutine(UIControl.startTransition(openUI, null, null, false, false, false, false));

		// エフェクト内に 新しい参照を確立
		GameObject curtainAnimPanel = targetEffectPanel.transform.Find("stagetPanel/curtainPanel/curtainAnimPanel").gameObject;
		GameObject scoutSkipButton = targetEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject;
		scoutEventScript scoutEvent = targetEffectPanel.FindAndGetComponent<scoutEventScript>("scoutEventObject");
		string eventTypeString = "scoutEventList";

		// ここで必要情報を入れ込む
		scoutControl.scoutEffectPanel = targetEffectPanel;
		scoutControl.rootEventObject = targetEffectPanel.transform.Find("scoutEventObject").gameObject;
		// These statics are shared, so they now point at this panel for every later user of
		// eventControlScript.
		eventControlScript.effectPanel = targetEffectPanel.transform.Find("stagetPanel/botPanel/adjustPanel/effectPanel");
		eventControlScript.textLabel = targetEffectPanel.transform.Find("stagetPanel/topPanel/textLabel").gameObject;

		widgetControl.statusWindowInit();
		NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);

		scoutEventScript.eventControl = eventControl;
		scoutEventScript.scoutControl = scoutControl;

		yield return this.StartCoroutine(UIControl.startTransition(new GameObject[1], null, null, false, false, true, false));

		eventControl.clearAll();
		scoutSkipButton.SetActive(false);
		// Pauses before the player is spawned, and again after, before the event sequence starts.
		yield return new WaitForSeconds(0.8f);

		eventControl.makePlayer(scoutControl.scoutPlayerPrefab, new Vector3(0, 0, 0), scoutPlayerUniqueId);

		yield return new WaitForSeconds(0.6f);

		// スカウトイベント開始
		((eventDriverScript)scoutControl.rootEventObject.GetComponent(typeof(eventDriverScript))).eventStart("scoutEventScript", eventTypeString, 100, 0);
	}
}
