namespace PKSC {
	/// <summary>
	/// スカウトの種類（値は scout_id）
	/// 1 は SP で引く通常スカウト。その他はチケットとスカウトの対応
	/// （ScoutSceneManagerJS.GetScoutEventKeyByItemID の "scoutN" と ItemId）から：
	/// 2 上級(AdvancedTiket)、4 ブラック、5 ブロンズ、6 シルバー、7 ゴールド
	/// </summary>
	public enum SCOUT_TYPE {
		SCOUT_TYPE_NORMAL = 1,
		SCOUT_TYPE_EVENT = 2,
		SCOUT_TYPE_BLACK = 4,
		SCOUT_TYPE_BRONZE = 5,
		SCOUT_TYPE_SILVER = 6,
		SCOUT_TYPE_GOLD = 7,
	}
}
