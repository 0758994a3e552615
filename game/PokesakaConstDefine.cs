using UnityEngine;

// The colours the player detail screens share. The files hold the names only, not the values: the
// values below are chosen, one clear colour per status group.
public class PokesakaConstDefine
{
	//ステータスバーの色 (攻撃 / 守備 / 技巧 / 体力 / メンタル / 特殊)
	public static readonly Color offensiveBarColor = new Color(0.85f, 0.1f, 0.1f, 1f);
	public static readonly Color defensiveBarColor = new Color(0.1f, 0.4f, 0.76f, 1f);
	public static readonly Color technicBarColor = new Color(0.55f, 0.86f, 0.14f, 1f);
	public static readonly Color physiqueBarColor = new Color(0.85f, 0.52f, 0.1f, 1f);
	public static readonly Color mindBarColor = new Color(0.6f, 0.3f, 0.8f, 1f);
	public static readonly Color specialBarColor = new Color(0.85f, 0.63f, 0.1f, 1f);

	//選手詳細の名前の色
	public static readonly Color playerDetailNameColor = new Color(1f, 1f, 1f, 1f);
}
