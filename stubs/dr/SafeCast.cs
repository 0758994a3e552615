// Stand-in for the outside helper namespace dr: its SafeCast extension, which the player-book
// scripts call on the result of GetComponent(typeof(T)).
namespace dr
{
	public static class CastExtensions
	{
		/// <summary>The object as a T, or null when it is not one.</summary>
		public static T SafeCast<T>(this object obj) where T : class { return obj as T; }
	}
}
