/*
 * Base class with no-op virtual hooks. Callers set each player's parameters, call
 * InitAnimationReady, then run StartAnimation as a coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// スカウトの、選手登場時の演出各アニメーション定義
/// （基底）
/// </summary>
public class EnterPlayerGroupEffectBase : MonoBehaviour 
{
	/// <summary>
	/// Raised with a player index and level.
	/// </summary>
	public Action<int, EffectLevelEnum> onEffectLevelPopupEvent = null;
	
	
	public virtual void		InitAnimationReady() {}

	public virtual IEnumerator		StartAnimation() { yield return null; }

	public virtual void		SetParam(int index, string playerName, EffectLevelEnum effectLevel) {}

}
