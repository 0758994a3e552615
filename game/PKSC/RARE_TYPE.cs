namespace PKSC {
	/// <summary>
	/// 選手のレアリティ（マスターデータの rare の値）
	/// 1〜6 が N, N+, R, R+, SR, SR+ に対応する（PlayerImgAccessor.GetRareStr と同じ並び）
	/// </summary>
	public enum RARE_TYPE {
		RARE_TYPE_N = 1,
		RARE_TYPE_NPlus = 2,
		RARE_TYPE_R = 3,
		RARE_TYPE_RPlus = 4,
		RARE_TYPE_SR = 5,
		RARE_TYPE_SRPlus = 6,
	}
}
