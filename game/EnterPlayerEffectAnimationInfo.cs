/*
 * Holds one player's entrance settings (name, start delay, effect level) and the objects inside
 * that player's spawned effect prefab. InitObject fills the hidden fields by path lookup under
 * objPlayerRoot. It has to run after the prefab clone exists and before the animation code reads
 * those fields.
 */
using UnityEngine;
using ObdaFen;

/// <summary>
/// 1人の選手に対するアニメーションのパラメーターや対象情報
/// </summary>
[System.Serializable]
public class EnterPlayerEffectAnimationInfo {
	public string 		playerName;		// 選手名（スクリプトから取得して記憶しておく）
	/// <summary>
	/// Seconds to wait before this player's effect starts, which staggers the players. It is fed to
	/// WaitForSeconds.
	/// </summary>
	[Range(0f, 2f)]
	public float 		delay;
	
	/// <summary>
	/// Parent the effect prefab is cloned under; it stays inactive until this player's delay has
	/// passed.
	/// </summary>
	public GameObject 	objPlayerRoot;
	
	// ----- プレハブからの委譲〜 ------
	[HideInInspector]
	public GameObject objPlayer;
	
	[HideInInspector]
	public GameObject objPlayerHeadPos;
	
	[HideInInspector]
	public GameObject objHexPrism;
	
	[HideInInspector]
	public GameObject objHexGround;
	
	[HideInInspector]
	public ParticleSystem objHexFlashParticle;
	[HideInInspector]
	public ParticleSystem objEnterPlayerParticle;
	[HideInInspector]
	public ParticleSystem objLastEnterPlayerParticle;
	// ----- プレハブからの委譲 〜 ------
	
	public EffectLevelEnum		effectLevel = EffectLevelEnum.Good;

	/// <summary>
	/// プレハブからの情報を初期化する（プレハブ生成後には必ず呼ぶ）
	/// 
	/// ※本当はプレハブごと生成時に、プレハブにスクリプトを持たせて何がしかやりたかったんだけど、なんか反映されないので、とりあえずスクリプト側からプレハブの情報を撮りに行ってます
	/// </summary>
	public void InitObject() {
		// The lookups assume the prefab was instantiated directly under objPlayerRoot and kept
		// Unity's default "(Clone)" name suffix.
		string enterEffectName = "ScoutEffect_3DPlayer(Clone)";
		
		objPlayer = objPlayerRoot.FindObject(enterEffectName + "/3DPlayerQuad");
		objPlayerHeadPos = objPlayerRoot.FindObject(enterEffectName + "/HeadPoint");
		objHexPrism = objPlayerRoot.FindObject(enterEffectName + "/HexagonalPrism");
		objHexGround = objPlayerRoot.FindObject(enterEffectName + "/HexGround");
		objHexFlashParticle = objPlayerRoot.FindAndGetComponent<ParticleSystem>(enterEffectName + "/HexGroundFlashParticle");
		objEnterPlayerParticle = objPlayerRoot.FindAndGetComponent<ParticleSystem>(enterEffectName + "/EnterPlayerParticle");
		// Unlike the others, this particle is looked up from objPlayerRoot's parent rather than
		// from inside the clone.
		objLastEnterPlayerParticle = objPlayerRoot.transform.parent.FindAndGetComponent<ParticleSystem>("particle2");
	}
	
	
}
