/*
 * Drives every player's entrance effect for the scout sequence. Callers fill in names and levels
 * with SetParam and call InitAnimationReady to resolve and hide each player's prefab objects. They
 * then run StartAnimation, which starts one coroutine per player. Each coroutine waits for that
 * player's delay, shows the player's root, and starts four AnimationInfoExt animations in
 * parallel. Their callbacks fade the hex ground and player image, scale and fade the hex prism,
 * and place and type out the name label over the head. The effect level popup event fires from the
 * player image animation.
 */
using UnityEngine;
using System.Collections;
using ObdaFen;

/// <summary>
/// スカウトの、選手登場時の演出各アニメーション定義
/// （実体）
/// </summary>
public class EnterPlayerGroupEffectExec : EnterPlayerGroupEffectBase 
{
	//----------------------------
	// インスペクタで調整するパラメーターエリア
	//----------------------------
	[Header("==== 各種オブジェクト ====")]
	public GameObject				_objPlayerNamePanel;
	/// <summary>
	/// Used to project each player's head to the screen and to choose portrait or landscape label
	/// sizing.
	/// </summary>
	public Camera					_mainCamera;
	/// <summary>
	/// An array position is the index passed to SetParam and to the callbacks, and it selects the
	/// "playerN" label, with N = index+1.
	/// </summary>
	[Header("==== 選手ごとの設定 ====")]
	public EnterPlayerEffectAnimationInfo[]		_animPlayerAnimations;		// 1選手ごとの設定情報
	/// <summary>
	/// Every player's coroutine reuses these same AnimationInfoExt instances, each player passing
	/// its own callbacks.
	/// </summary>
	[Header("==== 汎用アニメーション設定 ====")]
	public AnimationInfoExt			_animHexGround = new AnimationInfoExt();
	public AnimationInfoExt			_animPlayer = new AnimationInfoExt();
	public AnimationInfoExt			_animHexPrism = new AnimationInfoExt();
	public AnimationInfoExt			_animPlayerNameLabel = new AnimationInfoExt();
	public AnimationInfoExt			_animPlayerNameUnderline = new AnimationInfoExt();

	//===============================================
	// public 関数
	//===============================================
	public override void SetParam(int index, string playerName, EffectLevelEnum effectLevel) {
		// index must be a valid position in _animPlayerAnimations.
		_animPlayerAnimations[index].playerName = playerName;
		_animPlayerAnimations[index].effectLevel = effectLevel;
	}
	
	/// <summary>
	/// 準備に必要なオブジェクトを初期化/取得しておく
	/// </summary>
	public override void InitAnimationReady() {
		// InitObject has to come first, because it assigns the objPlayer and objHexPrism fields
		// that are hidden next.
		foreach (EnterPlayerEffectAnimationInfo info in _animPlayerAnimations) {
			info.InitObject();
			info.objPlayer.SetActive(false);
			info.objHexPrism.SetActive(false);
		}
	}

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	/// <returns></returns>
	public override IEnumerator StartAnimation() {
		
		if (_objPlayerNamePanel != null) {
			_objPlayerNamePanel.SetActive(true);		// 選手名ラベル親の表示
		}
		
		// 各選手のアニメーションを開始
		int index = 0;
		// The coroutines are started but not awaited, so StartAnimation finishes after one frame
		// while the per-player effects keep running. The postfix ++ hands out indices 0, 1, 2 and
		// so on.
		foreach (EnterPlayerEffectAnimationInfo info in _animPlayerAnimations) {
			StartCoroutine(StartEnterPlayerEffect(info, index++));
		}

		yield return null;
	}
	
	//===============================================
	// private 関数
	//===============================================
	private IEnumerator StartEnterPlayerEffect(EnterPlayerEffectAnimationInfo ai, int index) {
		
		// A player's root stays hidden until its own delay has elapsed.
		yield return new WaitForSeconds(ai.delay);			// 遅延させる
		
		ai.objPlayerRoot.SetActive(true);					// 選手ごとのルートの表示ON
		
		// 各アニメーション開始
		StartCoroutine(
			_animHexGround.StartAnimation(
				val => HexGroundAnimation(val, ai),
				val => HexGroundExitAnimation(val, ai),
				() => ai.objHexFlashParticle.Play(),
				null
			)
		);
		
		// The lambda captures cnt, so the enter particle plays only on the first call of the exit
		// callback, although that callback runs repeatedly.
		int cnt = 0;
		StartCoroutine(
			_animPlayer.StartAnimation(
				val => PlayerImageAnimation(val, ai),
				val => {
					if ((cnt++) == 0) {
						ai.objEnterPlayerParticle.Play();
					}
					PlayerImageExitAnimation(val, ai);
				},
				() => {
					ai.objPlayer.SetActive(true);
					// The popup receives this player's array index and the level stored by
					// SetParam.
					if (onEffectLevelPopupEvent != null) {
						onEffectLevelPopupEvent(index, ai.effectLevel);
					}
				},
				null
			)
		);
		
		StartCoroutine(
			_animHexPrism.StartAnimation(
				val => HexPrismAnimation(val, ai),
				val => HexPrismExitAnimation(val, ai),
				() => HexPrismInit(ai),
				null
			)
		);
		
		// No-op callbacks are passed in the last two positions.
		StartCoroutine(
			_animPlayerNameLabel.StartAnimation(
				val => PlayerNameAnimation(val, ai, index),
				val => PlayerNameExitAnimation(val, ai, index),
				() => {},
				() => {}
			)
		);
		
		yield return null;
	}
	
	/// <summary>
	/// HexGroundのアニメーション
	/// </summary>
	/// <param name="value"></param>
	/// <param name="animInfo"></param>
	private void HexGroundAnimation(float value, EnterPlayerEffectAnimationInfo animInfo) {
		// Reading renderer.material gives this renderer its own material instance, so the alpha
		// change affects only this player's ground.
		Material mat = animInfo.objHexGround.renderer.material;
		mat.SetColor("_Color1", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
		mat.SetColor("_Color2", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
	/// <summary>
	/// Same alpha formula as the enter callback; the direction in which value moves comes from
	/// AnimationInfoExt.
	/// </summary>
	private void HexGroundExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo) {
		Material mat = animInfo.objHexGround.renderer.material;
		mat.SetColor("_Color1", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
		mat.SetColor("_Color2", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
	private void EnterPlayerEffectInit(EnterPlayerEffectAnimationInfo animInfo) {
		
	}
	
	private void PlayerImageAnimation(float value, EnterPlayerEffectAnimationInfo animInfo) {
		Material mat = animInfo.objPlayer.renderer.material;
		mat.SetColor("_Color", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
	private void PlayerImageExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo) {
		Material mat = animInfo.objPlayer.renderer.material;
		mat.SetColor("_Color", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
	/// <summary>
	/// Copies the first child's material once and assigns that single copy to every child, so later
	/// changes to it reach all of them. The prism needs at least one child, otherwise mat stays
	/// null.
	/// </summary>
	private void HexPrismInit(EnterPlayerEffectAnimationInfo animInfo) {
		animInfo.objHexPrism.SetActive(true);
		Material mat = null;
		foreach (Transform t in animInfo.objHexPrism.transform) {
			if (mat == null) {
				mat = new Material(t.renderer.material);
			}
			t.renderer.material = mat;
		}
		//マテリアルインスタンスは、下部マテリアルを使いまわしている
		mat.SetColor("_Color2", new Color(1f, 1f, 1f, 0.4f));
	}
	
	private void HexPrismAnimation(float value, EnterPlayerEffectAnimationInfo animInfo) {
		Vector3 s = animInfo.objHexPrism.transform.localScale;
		// Height grows with value; at value 1 the y scale is 0.4.
		s.y = value * 0.4f;
		animInfo.objHexPrism.transform.localScale = s;
		
		// If Cylinder is one of the children reassigned in HexPrismInit, sharedMaterial here is
		// that shared copy, so HexPrismInit must run first.
		Material mat = animInfo.objHexPrism.FindObject("Cylinder").renderer.sharedMaterial;
		mat.SetColor("_Color2", new Color(1f, 1f, 1f, 0.4f));		// 透明度が変わったらここも変わる
	}

	private void HexPrismExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)  {
		Vector3 s = animInfo.objHexPrism.transform.localScale;
		// The exit starts from 0.8 and grows: value 0 gives 0.8 and value 1 gives 1.8. Alpha fades
		// at the same time, for example value 0.5 gives 0.2.
		s.y = 0.8f + value;
		animInfo.objHexPrism.transform.localScale = s;
		
		Material mat = animInfo.objHexPrism.FindObject("Cylinder").renderer.sharedMaterial;
		mat.SetColor("_Color2", new Color(1f, 1f, 1f, (1f - value) * 0.4f));		// 透明度が変わったらここも変わる
	}
	
	private void PlayerNameAnimation(float value, EnterPlayerEffectAnimationInfo animInfo, int index) {

		GameObject obj = animInfo.objPlayerHeadPos;
		// The path is built from index+1, so index 0 reads "player1/PlayerNameLabel1" and
		// "player1/Line1".
		UILabel label = _objPlayerNamePanel.FindAndGetComponent<UILabel>("player" + (index + 1) + "/PlayerNameLabel" + (index + 1));
		UITexture teekakari = _objPlayerNamePanel.FindAndGetComponent<UITexture>("player" + (index + 1) + "/Line" + (index + 1));
		if (teekakari == null) {
			Debug.Log("uitextureない");
			return;
		}
		
		Material mat = teekakari.material;

		//3Dの頭の位置を2D座標に変換する
		Vector3 v = _mainCamera.WorldToScreenPoint(obj.transform.position);
		// Converts pixels to a 0–1 fraction of the screen.
		v.x /= _mainCamera.pixelWidth;
		v.y /= _mainCamera.pixelHeight;
		
		float widthSize, heightSize;
		// The UI space is 640 wide in portrait and 960 high in landscape, with the other side
		// scaled by the aspect. For example, landscape 1024x768 gives 1280x960.
		if (_mainCamera.pixelHeight > _mainCamera.pixelWidth) {
			// iPhone等、縦長である時
			widthSize = 640;
			heightSize = (_mainCamera.pixelHeight / _mainCamera.pixelWidth) * 640f;
		} else {
			// 横長である時 → iPad
			widthSize = ((float)_mainCamera.pixelWidth / _mainCamera.pixelHeight) * 960f;
			heightSize = 960;
		}
		
		// Offset from the screen center in UI units; v.x 0.75 with a width of 1280 gives 320.
		float posX = (v.x - 0.5f) * widthSize;
		float posY = (v.y - 0.5f) * heightSize;
		
		// 選手名ラベルを頭の上に移動
		label.transform.parent.localPosition = new Vector3(posX, posY, label.transform.parent.localPosition.z);
		
		// ラベルテキストの表示制御
		int count = (int)(value / 0.125f);
		count = Mathf.Min(count, animInfo.playerName.Length);
		label.text = animInfo.playerName.Substring(0, count);
		
		// 亀下のアニメーション
		mat.SetFloat("_CutOff", 1f - Mathf.Clamp01(value));
	}
	
	/// <summary>
	/// Repeats the enter placement, typing and cutoff with the exit animation's values.
	/// </summary>
	private void PlayerNameExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo, int index) {
		
		GameObject obj = animInfo.objPlayerHeadPos;
		UILabel label = _objPlayerNamePanel.FindAndGetComponent<UILabel>("player" + (index + 1) + "/PlayerNameLabel" + (index + 1));
		UITexture teekakari = _objPlayerNamePanel.FindAndGetComponent<UITexture>("player" + (index + 1) + "/Line" + (index + 1));
		if (teekakari == null) {
			Debug.Log("uitextureない");
			return;
		}
		
		Material mat = teekakari.material;

		//3Dの頭の位置を2D座標に変換する
		Vector3 v = _mainCamera.WorldToScreenPoint(obj.transform.position);
		v.x /= _mainCamera.pixelWidth;
		v.y /= _mainCamera.pixelHeight;
		
		float widthSize, heightSize;
		if (_mainCamera.pixelHeight > _mainCamera.pixelWidth) {
			// iPhone等、縦長である時
			widthSize = 640;
			heightSize = (_mainCamera.pixelHeight / _mainCamera.pixelWidth) * 640f;
		} else {
			// 横長である時 → iPad
			widthSize = ((float)_mainCamera.pixelWidth / _mainCamera.pixelHeight) * 960f;
			heightSize = 960;
		}
		
		float posX = (v.x - 0.5f) * widthSize;
		float posY = (v.y - 0.5f) * heightSize;
		
		// 選手名ラベルを頭の上に移動
		label.transform.parent.localPosition = new Vector3(posX, posY, label.transform.parent.localPosition.z);
		
		// ラベルテキストの表示制御
		int count = (int)(value / 0.125f);
		count = Mathf.Min(count, animInfo.playerName.Length);
		label.text = animInfo.playerName.Substring(0, count);
		
		// 亀下のアニメーション
		mat.SetFloat("_CutOff", 1f - Mathf.Clamp01(value));
	}
	
}
