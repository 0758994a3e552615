using UnityEngine;

public partial class languageControlScript : LanguageControlBase
{
	/// <summary>
	/// Replaces a language code with its text from the localize table, as getWord looks words up.
	/// A code the table does not hold is passed through unchanged.
	/// </summary>
	public static string replaceLanguageCode ( string languageCode )
	{
		if( languageControlScript.csvDict != null && languageControlScript.csvDict.ContainsKey(languageCode) )
		{
			return languageControlScript.csvDict[languageCode].ToString();
		}
		return languageCode;
	}
}
