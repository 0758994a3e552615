using System.Collections.Generic;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// The master data entry id of table (masterAllData[table][id]), or null where the master data
	/// holds no such table or entry.
	/// </summary>
	public virtual object replaceMasterData(string table, string id)
	{
		if (!masterAllData.ContainsKey(table)) return null;
		Dictionary<string, object> tableData = masterAllData[table] as Dictionary<string, object>;
		if (tableData == null || !tableData.ContainsKey(id)) return null;
		return tableData[id];
	}

	/// <summary>
	/// The value key of master data entry id of table, or an empty string where there is none.
	/// </summary>
	public virtual object replaceMasterData(string table, string id, string key)
	{
		Dictionary<string, object> entry = replaceMasterData(table, id) as Dictionary<string, object>;
		if (entry == null || !entry.ContainsKey(key) || entry[key] == null) return string.Empty;
		return entry[key];
	}
}
