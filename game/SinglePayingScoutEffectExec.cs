/*
 * Coroutine that plays the standard scout effect on targetEffectPanel. It clears leftover event
 * objects, hides itself, opens the panel through UIControlScript transitions, and writes the
 * panel's skip/next buttons, event root, effect anchor and text label into the controllers and
 * static fields that scoutEventScript and eventControlScript read. It then turns off every effect,
 * holds the camera clip at its first frame, spawns the scouted player by unique id, and starts the
 * "scoutEventList2" event sequence. Everything on targetEffectPanel is found by fixed child paths,
 * so a renamed child throws.
 */
using UnityEngine;
using System.Collections;
using ObdaFen;

[System.Serializable]
public class SinglePayingScoutEffectExec : ScoutEffectExecBase
{
	//通常ガチャ
	public string scoutPlayerUniqueId;

	/// <summary>
	/// Shows this object and destroys every child under "scoutEventObject"; Unity defers Destroy to
	/// the end of the frame, so removing children while iterating them is allowed.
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
		// 簡易実装
		InitEffect();

		// Stops the coroutine with an error log when no panel has been assigned.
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
		// Run through a component on the parent and waited on, so the panel is fully open before
		// its children are looked up below.
		yield return this.transform.parent.gameObject.GetComponent<MonoBehaviour>().StartCoroutine(UIControl.startTransition(openUI, null, null, true, true, false, false));

		scoutControl.scoutSkipButton = targetEffectPanel.transform.Find("frontCamPanel/centerPanel/scoutSkipButton").gameObject;
		scoutControl.scoutNextButton = targetEffectPanel.transform.Find("frontCamPanel/centerPanel/scoutNextButton").gameObject;
		// The next button stays hidden until later code turns it on.
		scoutControl.scoutNextButton.SetActive(false);

		scoutEventScript scoutEvent = targetEffectPanel.FindAndGetComponent<scoutEventScript>("scoutEventObject");
		string eventTypeString = "scoutEventList2";

		widgetControl.statusWindowInit();
		NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);

		// ここで必要情報を入れ込む
		scoutControl.scoutEffectPanel = targetEffectPanel;
		scoutControl.rootEventObject = targetEffectPanel.transform.Find("scoutEventObject").gameObject;
		// These statics are shared, so they now point at this panel for every later user of
		// eventControlScript and scoutEventScript.
		eventControlScript.effectPanel = targetEffectPanel.transform.Find("3DPanel/playerPanel/effectPanel");
		eventControlScript.textLabel = targetEffectPanel.transform.Find("frontCamPanel/centerPanel/messageWindow/textLabel").gameObject;
		scoutEventScript.eventControl = eventControl;
		scoutEventScript.scoutControl = scoutControl;

		yield return this.StartCoroutine(UIControl.startTransition(new GameObject[1], null, null, false, false, true, false));

		eventControl.clearAll();
		scoutControl.scoutSkipButton.SetActive(false);

		// Turns off each child under "3DPanel/Effects" so no effect shows before the event
		// sequence enables it.
		foreach(Transform effects in targetEffectPanel.transform.Find("3DPanel/Effects").transform)
		{
			effects.gameObject.SetActive(false);
		}

		GameObject animPanel = targetEffectPanel.transform.Find("3DPanel/camAndLightPanel/fieldCamGrp").gameObject;

		// Time 0, Play, then speed 0 holds the camera at the clip's first frame instead of playing
		// it.
		animPanel.animation["scoutEffectCam1"].time = 0;
		animPanel.animation.Play("scoutEffectCam1");
		animPanel.animation["scoutEffectCam1"].speed = 0.0f;

		// プレイヤー生成
		Transform scoutPlayerPrefab = scoutControl.scoutPlayerPrefab;
		// futureたんのレイヤーにする Layer setting
		Transform player = eventControl.makePlayerWithSetLayerScoutEffect(scoutPlayerPrefab, new Vector3(0, 0, 0), scoutPlayerUniqueId, 9);
		player.gameObject.name = "player";

		// includeChildren makes the component cover the spawned model's children; setObject runs
		// before its three colour channels are set to 0.
		colorAnimScript col = (colorAnimScript)player.gameObject.AddComponent(typeof(colorAnimScript));
		col.includeChildren = true;
		col.setObject();
		col.colR = 0;
		col.colG = 0;
		col.colB = 0;


		// スカウトイベント開始
		((eventDriverScript)scoutControl.rootEventObject.GetComponent(typeof(eventDriverScript))).eventStart("scoutEventScript", eventTypeString, 100, 0);
	}
}
