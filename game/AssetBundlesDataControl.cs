/// <summary>
/// Tells which asset bundles the app carries in its own files (a local link) instead of
/// downloading them. This build carries none, so every asset comes from the server.
/// </summary>
public static class AssetBundlesDataControl {
	/// <summary>
	/// True when the asset of this kind and id is carried by the app for this OS, so it is not
	/// downloaded.
	/// </summary>
	public static bool isLocalPath(string osId, string assetType, string assetId) {
		return false;
	}

	/// <summary>
	/// True when the asset set has no local link, so its bundle is to be downloaded into the
	/// cache.
	/// </summary>
	public static bool isLocalAssets(string assetsId) {
		return true;
	}
}
