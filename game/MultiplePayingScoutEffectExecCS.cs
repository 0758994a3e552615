/*
 * Plays a multi-player scout reveal. Each scouted player gets a 3D billboard character, and six
 * player groups are filled with names and effect levels. ExecScoutEffect wires the start panel,
 * starts InitData without waiting for it, and transitions to targetEffectPanel. The first tap
 * calls OnClickStartEffect, which resets the labels, camera and groups and then launches the
 * camera sequence and the high-speed cone. Callbacks from each camera move start the matching
 * group's entry animation, and group popups spawn Good/Great/Fantastic labels that count up the
 * scout counter. The last group enables the end panel, whose tap clears leftover labels and calls
 * EndEffect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObdaFen;
public class MultiplePayingScoutEffectExecCS : ScoutEffectExecBase {

	/// <summary>
	/// Scout result data; every per-player lookup in this class (master data, event flag) goes
	/// through it by uid.
	/// </summary>
	public ScoutExecuteContinuityApiData jsonData;
	/// <summary>
	/// Filled by InitData; a position in this list is the index passed to GetPlayerNameByIndex,
	/// GetEffectLevelByIndex and used for _objPlayers.
	/// </summary>
	public List<string> scoutUidList;

	public Camera _camera3D;
	/// <summary>
	/// Slots that the created 3D players are parented under. InitData indexes this by player
	/// position, so it needs at least as many entries as players processed.
	/// </summary>
	public GameObject[] _objPlayers = new GameObject[20];
	public GameObject _startCameraPos;
	/// <summary>
	/// Shader for the per-player material built in Create3DCharaObject; it must accept _MainTex,
	/// _StandTex, _SpStandTex, _StandPadding and _SpStandPadding.
	/// </summary>
	public Shader _playerBillboardShader;

	// ====== 各種Prefab ======
	// ------ 各種動的オブジェクト ------
	[Header("==== 各種動的オブジェクト ====")]
	public GameObject _objEffectLevelImages;
	public GameObject _objStartTouchPanel;
	public GameObject _objEndTouchPanel;
	public GameObject _objHighSpeedEffectCone;
	public GameObject _objScoutCountLabel;
	public GameObject _objFantastic;
	public GameObject _objGreat;
	public GameObject _objGood;
	public GameObject _objTapToScreen;
	/// <summary>
	/// Target slots for effect-level labels, indexed by the index a group reports; each label's
	/// position and scale are lerped to the slot's.
	/// </summary>
	public GameObject[] _objFantasticEndPos;
	/// <summary>
	/// Only entries 1, 2 and 3 are used, by OnGotoGroup3, OnGotoGroup4 and OnGotoGroup5
	/// respectively.
	/// </summary>
	public ParticleSystem[] _objHightSpeedParticle = new ParticleSystem[4];

	// ------ グループ単位 ------
	public GameObject[] _objGroups;

	// ------ カメラワーク ------
	[Header("==== カメラワークの設定 ====")]
	public CameraWorkSettings[] _cameraWorkSettings;

	// ------ 各種アニメーション設定 ------
	[Header("==== 各種アニメーション設定 ====")]
	public AnimationInfo _animStartTouchPanel;
	/// <summary>
	/// Cone fade played when the effect starts.
	/// </summary>
	public AnimationInfo _animHighSpeedEffect1;
	/// <summary>
	/// Cone fade played again when the camera moves to the sixth group.
	/// </summary>
	public AnimationInfo _animHighSpeedEffect2;
	/// <summary>
	/// Scale-in for each effect-level label; its start callback bumps the scout counter.
	/// </summary>
	public AnimationInfo _animEnterFantastic;
	/// <summary>
	/// Moves a label from its spawn point to its _objFantasticEndPos slot.
	/// </summary>
	public AnimationInfo _animEnterFantastic2;
	/// <summary>
	/// Fades the label out; the instance is destroyed when it ends.
	/// </summary>
	public AnimationInfo _animExitFantastic;

	// ------ 途中で非Activeにするオブジェクト ------
	[Header("==== 開始時に非Activeにするオブジェクト ====")]
	public GameObject[] _startHideObjects;

	/// <summary>
	/// Players whose master data is missing are skipped, and i, cnt and groupNum advance only for
	/// players that are kept.
	/// </summary>
	protected IEnumerator InitData()
	{
		scoutUidList = jsonData.GetScoutPlayerUidList();
		int completeCount = 0;
		// Both prefabs are loaded once and shared by every character created below.
		GameObject playerPrefab = Resources.Load<GameObject>("3DPlayerObject");
		GameObject showPlayerPrefab = Resources.Load<GameObject>("ScoutEffect_3DPlayer");

		int i=0;
		int groupNum = 0;
		int cnt = 0;
		foreach(string uid in scoutUidList)
		{
			MPlayerAccessor mPlayer = jsonData.GetScoutMPlayerData(uid);
			if(mPlayer == null) { continue; }

			// Random x/z in [-400, 400) for the temporary sprite object, which Create3DCharaObject
			// destroys once its texture has been read.
			Vector3 pos = new Vector3(UnityEngine.Random.Range(-400,400), 0, UnityEngine.Random.Range(-400,400));
			// Started without waiting, so all characters load in parallel; the callback only
			// counts completions.
			StartCoroutine(Create3DCharaObject(_objPlayers[i], playerPrefab, showPlayerPrefab, mPlayer.player_id, pos, ()=>{
				completeCount++;
				Debug.Log("Create3DCharaObject() : complete ( " + completeCount + " / " + scoutUidList.Count + " )");
			}));
			// cnt is the slot within the current group.
			EnterPlayerGroupEffectBase groupSettings = _objGroups[groupNum].GetComponent<EnterPlayerGroupEffectBase>();
			groupSettings.SetParam(cnt, GetPlayerNameByIndex(i), GetEffectLevelByIndex(i));

			// Groups 0–3 take 4 players each and group 4 takes 3. For example, player 13 lands in
			// group 3 slot 1 and player 17 in group 4 slot 1. From player 19 on, all go to group 5
			// with cnt rising past 4.
			cnt++;
			if(groupNum == 0 && cnt == 4){
				groupNum = 1;
				cnt = 0;
			}else if(groupNum == 1 && cnt == 4){
				groupNum = 2;
				cnt=0;
			}else if(groupNum == 2 && cnt == 4){
				groupNum = 3;
				cnt=0;
			}else if(groupNum == 3 && cnt == 4){
				groupNum = 4;
				cnt=0;
			}else if(groupNum == 4 && cnt == 3){
				groupNum = 5;
				cnt=0;
			}

			i++;
		}

		while(completeCount >= scoutUidList.Count){ yield return null; }
	}

	//UI初期化
	protected void InitViewSetting()
	{
		// 演出参加中は、最初と最後に半透明のPanelを表示し、タッチで次に進ませるように。
		_objStartTouchPanel.SetActive(true);
		// The start panel and tap prompt are shown before loading begins, so the tap handler is
		// ready as soon as the panel appears.
		_objTapToScreen.SetActive(true);
		Material mat = _objStartTouchPanel.renderer.material;
		// Resets the dissolve value that StartHexPanelTransition animates upward.
		mat.SetFloat("_CutOff", 0.0f);
		OnClickDelegate cl = _objStartTouchPanel.GetComponent<OnClickDelegate>();
		// The first tap on the start panel starts the whole sequence.
		cl.onClickEvent = OnClickStartEffect;

		foreach(GameObject go in _objGroups){
			EnterPlayerGroupEffectBase groups = go.GetComponent<EnterPlayerGroupEffectBase>();
			if(groups == null) continue;
			// Each group reports a slot index and level; the level picks the label prefab, and
			// levels outside these three spawn nothing.
			groups.onEffectLevelPopupEvent = (int index, EffectLevelEnum effLv)=>{
				switch(effLv){
				case EffectLevelEnum.Good:
					StartCoroutine(StartEffectLevelAnimation(index, _objGood));
					break;
				case EffectLevelEnum.Great:
					StartCoroutine(StartEffectLevelAnimation(index, _objGreat));
					break;
				case EffectLevelEnum.Fantastic:
					StartCoroutine(StartEffectLevelAnimation(index, _objFantastic));
					break;
				}
			};
		}
	}

	// ==== コールバック ====
	[ContextMenu("デバッグ用：アニメーションを最初に戻す")]
	public void OnClickInitEffectDebug(GameObject btn = null)
	{
		// Stops every coroutine on this behaviour, including in-flight character loads and camera
		// work, before replaying from the start.
		this.StopAllCoroutines();
		_objStartTouchPanel.SetActive(true);
		OnClickStartEffect(null);
	}

	// ==== オーバーライド ==== 
	// この演出の開始
	// @Override
	public override IEnumerator ExecScoutEffect ()
	{
		// Without a panel the transition below has nothing to open.
		if(targetEffectPanel == null) {
			Debug.LogError("targetEffectPanel is null.");
			yield break;
		}

		// Runs before activation so the start tap handler and group popup handlers exist when the
		// object becomes active.
		InitViewSetting();
		this.gameObject.SetActive(true);
		// Not awaited: character creation continues during and after the transition, so the user
		// can tap before all characters exist.
		StartCoroutine(InitData());

		GameObject[] openUI = {targetEffectPanel};

		yield return StartCoroutine(SingletonMonoBehaviour<UIControlBase>.instance.startTransition(
			openUI,
			null,
			null,
			true,
			true,
			true,
			false
			));

		// Activation and position are set again after the transition has finished.
		this.gameObject.SetActive(true);
		this.transform.localPosition = Vector3.zero;
		SingletonMonoBehaviour<UIControlBase>.instance.HideLoadingPanel();
		SingletonMonoBehaviour<UIControlBase>.instance.HideClearScreen();

		yield return null;
	}

	public void OnClickStartEffect(GameObject go)
	{
		foreach(GameObject obj in _startHideObjects){
			obj.SetActive(false);
		}

		// エフェクトレベル子画像をすべて削除
		foreach(Transform tf in _objEffectLevelImages.transform)
		{
			// Unity defers Destroy to the end of the frame, so removing children while iterating
			// the transform is allowed here.
			Destroy(tf.gameObject);
		}

		UILabel lblObj = _objScoutCountLabel.GetComponent<UILabel>();
		// StartEffectLevelAnimation parses this text and adds one per label, so it must start from
		// a number.
		lblObj.text = "0";

		// カメラを初期位置に戻す
		_camera3D.transform.localPosition = _startCameraPos.transform.localPosition;
		// Rotation and scale are copied along with position so every replay starts from the same
		// camera pose.
		_camera3D.transform.localRotation = _startCameraPos.transform.localRotation;
		_camera3D.transform.localScale = _startCameraPos.transform.localScale;

		foreach(GameObject go2 in _objGroups)
		{
			EnterPlayerGroupEffectBase effectExec = go2.GetComponent<EnterPlayerGroupEffectBase>();
			// Groups are reset before camera work starts so each OnShowGroup handler starts its
			// group's animation from the ready state.
			effectExec.InitAnimationReady();
		}

		// 開始演出「はじめに」Start
		StartCoroutine(StartHexPanelTransition(this._animStartTouchPanel));

		// カメラワークの開始
		StartCoroutine(StartCameraWorks());

		// 開始のハイスピードエフェクト開始 ＆ 終了
		StartCoroutine(StartHighSpeedEffect(this._animHighSpeedEffect1));
	}

	// ------ カメラワークのコールバック ------
	IEnumerator StartCameraWorks()
	{
		// Runs the settings strictly in order, each waiting for the previous one; count is the
		// setting's position and decides which group handler runs.
		int count = 0;
		foreach(CameraWorkSettings cws in _cameraWorkSettings){
			yield return StartCoroutine(StartCameraWork(cws, this._camera3D.transform, count));
			count++;
		}
	}

	IEnumerator StartCameraWork(CameraWorkSettings cws, Transform tf, int count)
	{
		// The first callback picks a handler by position: even positions move toward group n/2+1
		// and odd ones start that group's animation. For example, position 5 starts OnShowGroup3.
		// Positions past 11 run no handler.
		yield return StartCoroutine(cws.StartAnimation(this._camera3D.transform, ()=>{
			switch(count){
			case 0: StartCoroutine(OnGotoGroup1(cws)); break;
			case 1: StartCoroutine(OnShowGroup1(cws)); break;
			case 2: StartCoroutine(OnGotoGroup2(cws)); break;
			case 3:	StartCoroutine(OnShowGroup2(cws)); break;
			case 4: StartCoroutine(OnGotoGroup3(cws)); break;
			case 5: StartCoroutine(OnShowGroup3(cws)); break;
			case 6: StartCoroutine(OnGotoGroup4(cws)); break;
			case 7: StartCoroutine(OnShowGroup4(cws)); break;
			case 8: StartCoroutine(OnGotoGroup5(cws)); break;
			case 9: StartCoroutine(OnShowGroup5(cws)); break;
			case 10: StartCoroutine(OnGotoGroup6(cws)); break;
			case 11: StartCoroutine(OnShowGroup6(cws)); break;
			}
		}, ()=>{
			return;
		}));
	}

	// ------ 各グループごとのカメラワークのコールバック ------
	// (グループ1)
	public IEnumerator OnGotoGroup1(CameraWorkSettings settings){
		// Hides both left name panels and then the right one; HidePlayerNamePanel never shows a
		// panel.
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		yield return null;
	}

	public IEnumerator OnShowGroup1(CameraWorkSettings settings){
		// The group's animation runs in the background, so the camera sequence continues without
		// waiting for it.
		EnterPlayerGroupEffectBase effectExec = _objGroups[0].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());
		yield return null;
	}

	// (グループ2)
	public IEnumerator OnGotoGroup2(CameraWorkSettings settings){
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		yield return null;
	}
	public IEnumerator OnShowGroup2(CameraWorkSettings settings){
		EnterPlayerGroupEffectBase effectExec = _objGroups[1].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());
		yield return null;
	}

	// (グループ3)
	public IEnumerator OnGotoGroup3(CameraWorkSettings settings){
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		// Particle 1 is shown for exactly its system's duration and then hidden again.
		int index = 1;
		_objHightSpeedParticle[index].gameObject.SetActive(true);
		yield return new WaitForSeconds(_objHightSpeedParticle[index].duration);
		_objHightSpeedParticle[index].gameObject.SetActive(false);
		yield return null;
	}
	public IEnumerator OnShowGroup3(CameraWorkSettings settings){
		EnterPlayerGroupEffectBase effectExec = _objGroups[2].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());
		yield return null;
	}

	// (グループ4)
	public IEnumerator OnGotoGroup4(CameraWorkSettings settings){
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		int index = 2;
		_objHightSpeedParticle[index].gameObject.SetActive(true);
		yield return new WaitForSeconds(_objHightSpeedParticle[index].duration);
		_objHightSpeedParticle[index].gameObject.SetActive(false);
		yield return null;
	}
	public IEnumerator OnShowGroup4(CameraWorkSettings settings){
		EnterPlayerGroupEffectBase effectExec = _objGroups[3].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());
		yield return null;
	}

	// (グループ5)
	public IEnumerator OnGotoGroup5(CameraWorkSettings settings){
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		int index = 3;
		_objHightSpeedParticle[index].gameObject.SetActive(true);
		yield return new WaitForSeconds(_objHightSpeedParticle[index].duration);
		_objHightSpeedParticle[index].gameObject.SetActive(false);
		yield return null;
	}
	public IEnumerator OnShowGroup5(CameraWorkSettings settings){
		EnterPlayerGroupEffectBase effectExec = _objGroups[4].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());
		yield return null;
	}

	// (グループ6)
	public IEnumerator OnGotoGroup6(CameraWorkSettings settings){
		HidePlayerNamePanel(true);
		HidePlayerNamePanel(false);
		StartCoroutine(StartHighSpeedEffect(this._animHighSpeedEffect2));
		yield return null;
	}
	public IEnumerator OnShowGroup6(CameraWorkSettings settings){
		EnterPlayerGroupEffectBase effectExec = _objGroups[5].GetComponent<EnterPlayerGroupEffectBase>();
		StartCoroutine(effectExec.StartAnimation());

		// １６人分のすべて演出完了時に、終了演出有効化
		_objEndTouchPanel.SetActive(true);
		// The end handler is attached only here, after the last group has started, so the end tap
		// cannot fire earlier in the sequence.
		OnClickDelegate click = _objEndTouchPanel.GetComponent<OnClickDelegate>();
		click.onClickEvent = (GameObject obj)=>{OnClickEndEffectButton(obj);};
		yield return null;
	}

	public void OnClickEndEffectButton(GameObject go)
	{
		// エフェクトレベル子画像をすべて削除
		foreach(Transform tf in _objEffectLevelImages.transform)
		{
			// Labels still moving or fading are destroyed so none survive into the next screen.
			Destroy(tf.gameObject);
		}

		// 演出終了の入力待ち受け
		EndEffect();
	}

	// ==== 共通処理 ====
	// プレイヤーの名前パネルのグループごとの表示切替
	void HidePlayerNamePanel(bool isHideLeft)
	{
		// isHideLeft true hides the two left group panels and false hides the right one; the paths
		// are searched under this object.
		GameObject result;
		if(isHideLeft){
			result = GameObjectExt.FindObject(this.gameObject, "frontCamPanel/LeftPlayerGroupPanel");
			result.SetActive(false);
			result = GameObjectExt.FindObject(this.gameObject, "frontCamPanel/LeftPlayerGroupPanel3");
			result.SetActive(false);
		}else{
			result = GameObjectExt.FindObject(this.gameObject, "frontCamPanel/RightPlayerGroupPanel");
			result.SetActive(false);
		}
	}

	// Hight Speed Effect:Start. 
	IEnumerator StartHighSpeedEffect(AnimationInfo anim)
	{
		// The cone stays hidden until the animation's first callback shows it; the last callback
		// hides it again.
		_objHighSpeedEffectCone.SetActive(false);
		Material mat = _objHighSpeedEffectCone.renderer.material;
		Color startCol = Color.white;
		Color endCol = Color.clear;

		yield return StartCoroutine(anim.StartAnimation(
				(float val)=>{
					// Fades the tint from white to clear on all channels; for example, val 0.5
					// gives (0.5, 0.5, 0.5, 0.5).
					float r = Mathf.Lerp(startCol.r, endCol.r, val);
					float g = Mathf.Lerp(startCol.g, endCol.g, val);
					float b = Mathf.Lerp(startCol.b, endCol.b, val);
					float a = Mathf.Lerp(startCol.a, endCol.a, val);
					mat.SetColor("_Color", new Color(r, g, b, a));
				},
				()=>{
					_objHighSpeedEffectCone.SetActive(true);
				}, ()=>{
					_objHighSpeedEffectCone.SetActive(false);
				}));
		yield return null;
	}

	// Hex.Panelの最初の演出:Start
	IEnumerator StartHexPanelTransition(AnimationInfo animationInfo)
	{
		// _CutOff follows the animation value clamped to 0..1. Once the animation ends the panel
		// is deactivated so it no longer takes taps.
		Material mat = _objStartTouchPanel.renderer.material;
		yield return StartCoroutine(animationInfo.StartAnimation((float value)=>{
			mat.SetFloat("_CutOff", Mathf.Clamp01(value));
		}, ()=>{
			_objStartTouchPanel.SetActive(true);
			_objTapToScreen.SetActive(false);		
		}, null));

		_objStartTouchPanel.SetActive(false);
		yield return null;
	}

	// エフェクトレベルの演出
	IEnumerator StartEffectLevelAnimation(int index, GameObject srcObject)
	{
		// A negative index marks an overflowing label. It is reset to 0 only to keep it a valid
		// value; the label scales in and counts, but is not moved.
		bool isLast = false;
		if(index < 0){
			index = 0;
			isLast = true;
		}
		GameObject targetObject = GameObject.Instantiate(srcObject) as GameObject;
		targetObject.transform.parent = this._objEffectLevelImages.transform;
		// Every prefab is placed at the Fantastic label's position and scale, whatever its level.
		targetObject.transform.localPosition = _objFantastic.transform.localPosition;
		targetObject.transform.localScale = _objFantastic.transform.localScale;
		targetObject.SetActive(true);

		// Scale-in multiplies the spawn scale uniformly, e.g. a base of 2 at val 0.5 gives 1 on
		// every axis.
		float baseScale = targetObject.transform.localScale.x;
		yield return StartCoroutine(_animEnterFantastic.StartAnimation((float val)=>{
			var newScale = targetObject.transform.localScale;
			newScale.x = newScale.y = newScale.z = baseScale * val;
			targetObject.transform.localScale = newScale;
		}, ()=>{
			// Runs once per label, so the counter ends equal to the number of popups; text that
			// does not parse counts as 0.
			UILabel lblObj = _objScoutCountLabel.GetComponent<UILabel>();
			int num = StringUtil.ParseInt(lblObj.text, 0);
			lblObj.text = (num+1).ToString();
		}, null
		));

		// 最後の４組はあふれてるので、移動処理は行わない
		if(isLast){
			yield break;
		}

		Vector3 startPos = targetObject.transform.localPosition;
		// The index reported by the group must be within _objFantasticEndPos.
		Vector3 endPos = this._objFantasticEndPos[index].transform.localPosition;

		Vector3 startScale = targetObject.transform.localScale;
		Vector3 endScale = this._objFantasticEndPos[index].transform.localScale;

		yield return StartCoroutine(_animEnterFantastic2.StartAnimation((float val)=>{
			targetObject.transform.localPosition = LerpUtil.LerpVector3(startPos, endPos, val);
			targetObject.transform.localScale = LerpUtil.LerpVector3(startScale, endScale, val);
		}, null, ()=>{}));

		yield return StartCoroutine(_animExitFantastic.StartAnimation((float val)=>{
			// The fade reads a UILabel on the instance, so every label prefab needs one.
			UILabel label = targetObject.GetComponent<UILabel>();
			label.color = LerpUtil.LerpColor(Color.white, Color.clear, val);
		}, null, ()=>{
			// 最後にインスタンスを消す
			GameObject.Destroy(targetObject);
		}));
		yield return null;
	}

	// === ユーティリティメソッド ===
	// indexからプレイヤーの名前を取得
	public string GetPlayerNameByIndex(int index)
	{
		// Reads base.display_name from the master player dictionary, or returns empty when the
		// player has no master data.
		MPlayerAccessor mPlayer = jsonData.GetScoutMPlayerData(scoutUidList[index]);
		if(mPlayer == null) { return string.Empty; }

		return ArrayUtil.GetValueString(
			ArrayUtil.GetValueDictionary((Dictionary<string, object>)mPlayer, "base"), 
			"display_name", string.Empty);
	}

	// indexからプレイヤーのイベントフラグを取得
	public int GetEventFlagByIndex(int index)
	{
		// event_id is treated as a flag; a player with no scout data counts as 0.
		ScoutPlayerAccessor scoutPlayer = jsonData.GetScoutPlayerData(scoutUidList[index]);
		if(scoutPlayer == null){ return 0; }
		return scoutPlayer.event_id;
	}

	public EffectLevelEnum GetEffectLevelByIndex(int index)
	{
		int eventFlag = GetEventFlagByIndex(index);
		MPlayerAccessor mPlayer = jsonData.GetScoutMPlayerData(scoutUidList[index]);
		if(mPlayer == null) {
			return EffectLevelEnum.Good;
		}

		// For example, rare 5 with event_id 2 gives Fantastic, rare 4 without an event gives Good,
		// and an unknown or missing rarity gives Good.
		int rare = ArrayUtil.GetValueInt((Dictionary<string, object>)mPlayer, "rare", 0);

		switch(rare)
		{
		case 1:	case 2:	case 3:
			return EffectLevelEnum.Good;
		case 4:
			return eventFlag > 0 ? EffectLevelEnum.Great : EffectLevelEnum.Good;
		case 5:
			return eventFlag > 0 ? EffectLevelEnum.Fantastic : EffectLevelEnum.Great;
		case 6:
			return EffectLevelEnum.Fantastic;
		}
		return EffectLevelEnum.Good;
	}

	public IEnumerator Create3DCharaObject(GameObject target, GameObject basePrefab, GameObject scout3dPlayerPrefab, int player_id, Vector3 pos, System.Action cbComplete)
	{
		// p is a temporary UI object used only to load the player's images; its atlas textures are
		// copied into a new material on the 3D quad and p is then destroyed.
		GameObject p = GameObject.Instantiate(basePrefab) as GameObject;
		GameObject spritePlayer = GameObjectExt.FindObject(p, "UISprite_PlayerImage");
		GameObject objCharacters = GameObjectExt.FindObject(this.gameObject, "3DMain/Characters");

		// ScoutEffect 用 3DPlayer オブジェクトの生成
		GameObject player3d = GameObject.Instantiate(scout3dPlayerPrefab) as GameObject;
		GameObject objPlayer3D = GameObjectExt.FindObject(player3d, "3DPlayerQuad");

		// The new object is placed under the target's grandparent at the target's local position.
		// The target's existing children are then destroyed, and the object is moved under the
		// target.
		player3d.transform.parent = target.transform.parent.parent;
		player3d.transform.localScale = Vector3.one;
		player3d.transform.localPosition = target.transform.localPosition;

		foreach(Transform child in target.transform){
			if(child.parent != target.transform){
				continue;
			}
			Destroy(child.gameObject);
		}
		player3d.transform.parent = target.transform;

		// Waiting one frame lets the deferred Destroy calls finish before the new child's
		// transform is reset.
		yield return null;

		// 親Objectを変更
		player3d.transform.localScale = Vector3.one;
		player3d.transform.localPosition = Vector3.zero;
		player3d.transform.localRotation.Set(0,0,0,0);

		p.transform.parent = objCharacters.transform;
		p.transform.localPosition = pos;
		p.transform.localScale = Vector3.one;

		// プレイヤーの画像を非同期ロードしてコールバック
		spritePlayer.SetActive(true);
		// The sprite is active only for the replace call; the image may load later, hence the
		// polling below.
		SingletonMonoBehaviour<WidgetControlBase>.instance.playerSpriteReplace(player_id.ToString(), spritePlayer, 1);
		spritePlayer.SetActive(false);

		// ロード完了の完了を確認する必要がある。どこからマテリアルを取得すればいいかわからないが、立ち絵のUISpriteから取得する。
		UISprite nguiPlayer = spritePlayer.FindAndGetComponent<UISprite>("player");
		// Polls once per frame until the "player" sprite's atlas material has a main texture. If
		// that never happens, this loop does not exit and cbComplete is never called.
		while(true){
			yield return null;
			if(nguiPlayer == null){ continue; }
			if(nguiPlayer.atlas == null){ continue; }
			if(nguiPlayer.atlas.spriteMaterial == null){ continue; }
			if(nguiPlayer.atlas.spriteMaterial.mainTexture == null){ continue; }
			break;
		}	

		Material mat = new Material(_playerBillboardShader);
		Texture mainTex = nguiPlayer.atlas.spriteMaterial.mainTexture;
		UISprite sprStand = spritePlayer.FindAndGetComponent<UISprite>("stand");
		UISprite sprSpStand = spritePlayer.FindAndGetComponent<UISprite>("specialStand/sprite");

		mat.SetTexture("_MainTex", mainTex);
		mat.SetTexture("_StandTex", sprStand.atlas.spriteMaterial.mainTexture);
		// Offset, scale and padding are all expressed relative to the "player" texture's size.
		Vector2 offset = GetUvOffset(sprStand, mainTex);
		Vector2 scale = GetUvScale(sprStand, mainTex);
		Vector4 padding = GetPadding(sprStand, mainTex);
		mat.SetTextureOffset("_StandTex", offset);
		mat.SetTextureScale("_StandTex", scale);
		mat.SetVector("_StandPadding", padding);

		// The special stand is optional; without it the _SpStand properties are left unset.
		if(sprSpStand != null){
			mat.SetTexture("_SpStandTex", sprSpStand.atlas.spriteMaterial.mainTexture);
			mat.SetTextureOffset("_SpStandTex", GetUvOffset(sprSpStand, mainTex));
			mat.SetTextureScale("_SpStandTex", GetUvScale(sprSpStand, mainTex));
			mat.SetVector("_SpStandPadding", GetPadding(sprSpStand, mainTex));
		}

		objPlayer3D.renderer.material = mat;
		// p is destroyed only after all textures and sprite data have been read from it.
		GameObject.Destroy(p);

		cbComplete();
		yield return null;
	}

	/**
	 * UISpriteそのものから必要な情報を読み取り、Unity版のパラメータに修正する。
	 */
	Vector2 GetUvScale(UISprite spr, Texture mainTexture)
	{
		// Returns the main texture's size divided by the sprite's atlas texture size; for example,
		// 512×512 over a 1024×2048 atlas gives (0.5, 0.25).
		UIAtlas atlas = spr.atlas;
		UIAtlas.Sprite spriteData = atlas.GetSprite(spr.spriteName);

		Texture returnTexture = spr.atlas.spriteMaterial.mainTexture;
		float w = returnTexture.width;
		float h = returnTexture.height;

		float nw = spriteData.inner.width;
		float nh = spriteData.inner.height;
		nw = mainTexture.width;
		nh = mainTexture.height;
		return new Vector2(nw / w, nh / h);
	}

	/// <summary>
	/// x is the inner rect's centre minus half the main texture width, divided by atlas width. y
	/// flips the top-down rect to bottom-up: atlas height 1024, inner y 100, height 200 gives
	/// 724/1024.
	/// </summary>
	Vector2 GetUvOffset(UISprite spr, Texture mainTexture)
	{
		UIAtlas atlas = spr.atlas;
		UIAtlas.Sprite spriteData = atlas.GetSprite(spr.spriteName);

		Texture returnTexture = spr.atlas.spriteMaterial.mainTexture;
		float w = returnTexture.width;
		float h = returnTexture.height;

		float nw = spriteData.inner.width;
		float nh = spriteData.inner.height;

		float nx;
		float ny = h - spriteData.inner.y - spriteData.inner.height;

		nx = (spriteData.inner.x + spriteData.inner.xMax)*0.5f - mainTexture.width/2;
		nw = mainTexture.width;
		nh = mainTexture.height;

		return new Vector2(nx / w, ny / h);
	}

	/// <summary>
	/// UISpriteそのものから必要な情報を読み取り、Unity版のパラメータに修正する。
	/// Shader用
	/// </summary>
	Vector4 GetPadding(UISprite spr, Texture mainTexture)
	{
		// Each padding fraction times the inner width or height, floored, over the main texture
		// size; for example, inner width 300 and paddingLeft 0.1 give 30/512.
		UIAtlas atlas = spr.atlas;
		UIAtlas.Sprite spriteData = atlas.GetSprite(spr.spriteName);

		Texture returnTexture = spr.atlas.spriteMaterial.mainTexture;
		float w = returnTexture.width;
		float h = returnTexture.height;

		float nw = spriteData.inner.width;
		float nh = spriteData.inner.height;

		float nx = spriteData.inner.x;
		// No.3596 次世代UIとの差異修正
		return new Vector4(
			Mathf.Floor(nw*spriteData.paddingLeft)/mainTexture.width, 
			Mathf.Floor(nh*spriteData.paddingTop)/mainTexture.height, 
			Mathf.Floor(nw*spriteData.paddingRight)/mainTexture.width, 
			Mathf.Floor(nh*spriteData.paddingBottom)/mainTexture.height);
	}
}
