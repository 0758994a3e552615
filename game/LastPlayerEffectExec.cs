/*
 * Runs the entrance effect for the last group of players: each entry in _animPlayerAnimations gets
 * its own coroutine that, after that entry's delay, shows its root and starts three shared
 * AnimationInfoExt animations. Their per-value callbacks fade in the player image, grow the hex
 * prism and type out the name next to the player's head on screen, while other callbacks show the
 * player, play particles, raise the level event and set up the prism material. SetParam fills in
 * the name and level those callbacks read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using ObdaFen;

// 最後に出場した選手演出管理クラス
public class LastPlayerEffectExec : EnterPlayerGroupEffectBase
{
    [Header("==== 各種オブジェクト ====")]
    public GameObject	_objPlayerNamePanel;					// 選手名パネル
    public Camera		_mainCamera;							// メインカメラ

    [Header("==== 選手ごとの設定 ====")]
    public EnterPlayerEffectAnimationInfo[]	_animPlayerAnimations;	// 選手アニメ情報

    [Header("==== 汎用アニメーション設定 ====")]
    public AnimationInfoExt	_animHexGround				= new AnimationInfoExt();		// 地面アニメ
    public AnimationInfoExt	_animPlayer					= new AnimationInfoExt();		// 選手アニメ
    public AnimationInfoExt	_animHexPrism				= new AnimationInfoExt();		// 柱アニメ
    public AnimationInfoExt _animPlayerNameLabel		= new AnimationInfoExt();		// 選手名表示ラベル
    public AnimationInfoExt _animPlayerNameUnderline	= new AnimationInfoExt();		// 選手名表示アンダーライン

    // パラメータセット
    public override void SetParam(int index, string playerName, EffectLevelEnum effectLevel)
	{
		 // index picks the entry, and the same position later picks the playerN node under the
		 // name panel; an index outside the array throws.
		 _animPlayerAnimations[index].playerName = playerName;
		 _animPlayerAnimations[index].effectLevel = effectLevel;
	}

    // アニメーションのセットアップ
    public override void InitAnimationReady()
    {
        foreach (var animationInfo in _animPlayerAnimations)
        {
            animationInfo.InitObject();				// オブジェクト初期化
            // Player and prism start hidden; a player animation callback shows the player and
            // HexPrismInit shows the prism.
            animationInfo.objPlayer.SetActive(false);
            animationInfo.objHexPrism.SetActive(false);
        }
    }

    // アニメーション開始
    public override IEnumerator	StartAnimation()
    {
        if (_objPlayerNamePanel != null) { _objPlayerNamePanel.SetActive(true); }

        int i = 0;
        foreach (var animPlayer in _animPlayerAnimations)
        {
            // Entries run side by side, staggered only by their own delay; i is the 0-based
            // position used in the name label paths.
            StartCoroutine(StartEnterPlayerEffect(animPlayer, i++));				// 選手登場演出
         }
        // Yields one frame and ends without waiting for the per-player coroutines, so a caller
        // awaiting this resumes while the effects still run.
        yield return null;
    }

    // 選手登場演出
    private IEnumerator	StartEnterPlayerEffect(EnterPlayerEffectAnimationInfo ai, int index)
    {
        yield return new WaitForSeconds(ai.delay);						// 開始遅延

        ai.objPlayerRoot.SetActive(true);

        // The same _animPlayer, _animHexPrism and _animPlayerNameLabel objects are started once
        // per entry, each call tied to this entry through its lambdas.
        StartCoroutine(_animPlayer.StartAnimation((val) => 											// 選手アニメ
            {
                PlayerImageAnimation(val, ai);
            },(val) =>
			{

			},()=>
            {
                // Reveals the player, plays both particle systems and reports the level with -1 as
                // the first argument.
                ai.objPlayer.SetActive(true);
                ai.objHexFlashParticle.Play();
                ai.objLastEnterPlayerParticle.Play();

                // エフェクト演出
                if (onEffectLevelPopupEvent != null)
                {
                    onEffectLevelPopupEvent(-1, ai.effectLevel);
                }
            }));

        StartCoroutine(_animHexPrism.StartAnimation((val) =>										// 柱アニメ
            {
                HexPrismAnimation(val, ai);
            }, (val) =>
			{

			}, () =>
			{
                HexPrismInit(ai);
            }));

        StartCoroutine(_animPlayerNameLabel.StartAnimation((val) =>									// 選手名アニメ
            { 
                PlayerNameAnimation(val, ai, index);
            }, (val) =>
            { 

            }, () =>
            {
				_objPlayerNamePanel.SetActive(true);
            },()=>
            { 

            }));

        yield return null;
    }
      
    // 地面アニメーション.
    private void HexGroundAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
	{
        // Reading renderer.material gives this renderer its own material copy, so the fade touches
        // only this ground object.
        Material	mat = animInfo.objHexGround.renderer.material;

        mat.SetColor("_Color1", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
        mat.SetColor("_Color2", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
    }

    // 地面アニメーション終了.
    private void HexGroundExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
	{
        Material	mat = animInfo.objHexGround.renderer.material;

        mat.SetColor("_Color1", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
        mat.SetColor("_Color2", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
    // 選手登場演出初期化
    private void EnterPlayerEffectInit(EnterPlayerEffectAnimationInfo animInfo)
    {

    }

    // 選手イメージアニメーション
    private void PlayerImageAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
	{
        Material	mat = animInfo.objPlayer.renderer.material;
        
        mat.SetColor("_Color", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
    }

    // 選手イメージアニメーション終了
    private void PlayerImageExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
	{
        Material	mat = animInfo.objPlayer.renderer.material;
        
        mat.SetColor("_Color", new Color(1f, 1f, 1f, Mathf.Clamp01(value)));
	}
	
    // 柱アニメーション初期化
    private void HexPrismInit(EnterPlayerEffectAnimationInfo animInfo)
    {
        animInfo.objHexPrism.SetActive(true);
        Material    mat = null;

        foreach (Transform trans in animInfo.objHexPrism.transform)
        {
            if (mat == null)
            {
                // One copy of the first child's material is made and assigned to every child, so
                // all children share one instance and one color change reaches them all.
                mat = new Material(trans.renderer.material);
            }

            trans.renderer.material = mat;
        }
        mat.SetColor("_Color2", new Color(1f, 1f, 1f, 0.4f));
    }

    // 柱アニメーション
    private void HexPrismAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
    {
        var scale		= animInfo.objHexPrism.transform.localScale;
        // Height is value times 0.4, e.g. value 0.5 gives y scale 0.2 and value 1 gives 0.4.
        scale.y			= value * 0.4f;
        animInfo.objHexPrism.transform.localScale = scale;

        GameObject objPrism = animInfo.objHexPrism.FindObject("Cylinder");
        // sharedMaterial changes that material for every renderer using it instead of making a
        // per-renderer copy.
        var		mat = objPrism.renderer.sharedMaterial;
        mat.SetColor("_Color2", new Color(1f, 1f, 1f, 0.4f));
    }

    // 柱アニメーション終了
    private void HexPrismExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo)
	{
        var scale = animInfo.objHexPrism.transform.localScale;
        // Height starts at 0.8 and grows with value, while the _Color2 alpha falls from 0.4 at
        // value 0 to 0 at value 1.
        scale.y = 0.8f + value;
        animInfo.objHexPrism.transform.localScale = scale;
        
        GameObject objPrism = animInfo.objHexPrism.FindObject("Cylinder");
        var		mat = objPrism.renderer.sharedMaterial;
        mat.SetColor("_Color2", new Color(1f, 1f, 1f, (1f - value) * 0.4f));
	}

    // 選手名表示アニメーション
    private void PlayerNameAnimation(float value, EnterPlayerEffectAnimationInfo animInfo, int index)
	{
        GameObject	objHeadPos	= animInfo.objPlayerHeadPos;
        // For index 0 this looks up player1/PlayerNameLabel and player1/Line under the name panel.
        UILabel		objLabel	= _objPlayerNamePanel.FindAndGetComponent<UILabel>("player" + (index + 1) + "/PlayerNameLabel");
        UITexture	objLine		= _objPlayerNamePanel.FindAndGetComponent<UITexture>("player" + (index + 1) + "/Line");

		if (objLine == null){
        Debug.Log("uitextureない");
			return;
		}
		
        Material	lineMat		= objLine.material;
       	Vector3		pos			= _mainCamera.WorldToScreenPoint(objHeadPos.transform.position);

		// WorldToScreenPoint returns pixels; dividing by the camera size turns x and y into
		// fractions of the screen, 0..1 while the head is visible.
		pos.x /= _mainCamera.pixelWidth;
		pos.y /= _mainCamera.pixelHeight;
		float w, h;

		// The virtual UI size keeps width 640 in portrait and height 960 in landscape, scaling the
		// other side by the aspect ratio; e.g. 1920x1080 gives w about 1706.7 and h 960.
		if (_mainCamera.pixelHeight > _mainCamera.pixelWidth)
		{
			w = 640f;
	        h = ((float)_mainCamera.pixelHeight / (float)_mainCamera.pixelWidth) * 640f;
		}
	    else
		{
			w = ((float)_mainCamera.pixelWidth / (float)_mainCamera.pixelHeight) * 960f;
			h = 960f;
		}


		// Moves the origin to the screen centre: with w 1706.7 and h 960, a head at pixel (1440,
		// 810) becomes (0.75, 0.75) and then (426.7, 240).
		float screenX = ((pos.x - 0.5f) * w);
        float screenY = ((pos.y - 0.5f) * h);
        
        var		localPos			= objLabel.transform.parent.localPosition;
        // The label's parent node is moved, so everything under it follows the head; z is kept.
        objLabel.transform.parent.localPosition = new Vector3(screenX, screenY, localPos.z);

        // One more character appears per 0.125 of value, e.g. value 0.5 shows 4 characters, capped
        // at the name length so Substring stays in range.
        int	 num	= (int)(value / 0.125f);
			num	= Mathf.Min(num, animInfo.playerName.Length);
        objLabel.text = animInfo.playerName.Substring(0, num);

        // _CutOff goes from 1 at value 0 to 0 at value 1, held in range by Clamp01.
        lineMat.SetFloat("_CutOff", 1f - Mathf.Clamp01(value));
	}

    // 選手名表示アニメーション(終了)
    private void PlayerNameExitAnimation(float value, EnterPlayerEffectAnimationInfo animInfo, int index)
	{
        GameObject	objHeadPos	= animInfo.objPlayerHeadPos;
        // Unlike PlayerNameAnimation, these node names carry the index suffix too, e.g.
        // player1/PlayerNameLabel1 and player1/Line1 for index 0.
        UILabel		objLabel	= _objPlayerNamePanel.FindAndGetComponent<UILabel>("player" + (index + 1) + "/PlayerNameLabel" + (index + 1));
        UITexture	objLine		= _objPlayerNamePanel.FindAndGetComponent<UITexture>("player" + (index + 1) + "/Line" + (index + 1));

		if (objLine == null){
			Debug.Log("uitextureない");
			return;
		}

        Material	lineMat		= objLine.material;
        Vector3		pos			= _mainCamera.WorldToScreenPoint(objHeadPos.transform.position);

		pos.x /= _mainCamera.pixelWidth;
		pos.y /= _mainCamera.pixelHeight;
        
		float w, h;

		if (_mainCamera.pixelHeight > _mainCamera.pixelWidth)
		{
			w = 640f;
	        h = ((float)_mainCamera.pixelHeight / (float)_mainCamera.pixelWidth) * 640f;
		}
	    else
		{
			w = ((float)_mainCamera.pixelWidth / (float)_mainCamera.pixelHeight) * 960f;
			h = 960f;
		}


		// Same screen mapping and typing rate as PlayerNameAnimation, so a change to one has to be
		// repeated in the other.
		float screenX = ((pos.x - 0.5f) * w);
        float screenY = ((pos.y - 0.5f) * h);

        var		localPos			= objLabel.transform.parent.localPosition;
        objLabel.transform.parent.localPosition = new Vector3(screenX, screenY, localPos.z);

		int	 num	= (int)(value / 0.125f);
			num	= Mathf.Min(num, animInfo.playerName.Length);
        objLabel.text = animInfo.playerName.Substring(0, num);

        lineMat.SetFloat("_CutOff", 1f - Mathf.Clamp01(value));
    }

}
