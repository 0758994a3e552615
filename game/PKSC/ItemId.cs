/*
 * Integer ids for ticket items; the values skip 3 and 5 through 10, so the ids are not contiguous.
 */
namespace PKSC {
	public static class ItemId {
		public const int AdvancedTiket = 2;
		public const int SpecialTiket = 4;

		public const int SilverTiket = 11;
		public const int BronzeTiket = 12;
		public const int BlackTiket = 13;
		public const int GoldTiket = 14;
		public const int CityTiket = 15;
	}
}
