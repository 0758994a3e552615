/*
 * Base for scout effects: subclasses override ExecScoutEffect, and EndEffect invokes
 * completeCallBack only when one is set.
 */
using UnityEngine;
using System.Collections;

public class ScoutEffectExecBase : MonoBehaviour {
	public GameObject targetEffectPanel = null;
	public System.Action completeCallBack;

	// ガチャ演出の表示(継承先で実装)
	public virtual IEnumerator ExecScoutEffect()
	{
		yield return null;
	}

	// ガチャ演出終了処理
	protected void EndEffect()
	{
		if(completeCallBack != null)
		{
			completeCallBack.Invoke();
		}
	}
}
