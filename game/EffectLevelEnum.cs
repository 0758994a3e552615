/// <summary>
/// スカウト演出で、選手登場時に表示する評価の段階
/// （MultiplePayingScoutEffectExecCS.GetEffectLevelByIndex がレア度とイベントフラグから決める）
/// </summary>
public enum EffectLevelEnum
{
	Good,
	Great,
	Fantastic,
}
