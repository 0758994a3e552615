/*
 * Loads a localization CSV once into a static lookup that all instances share, then returns words
 * by ID. Awake copies the inspector's language index into the static field before parsing, since
 * that index picks the column, and keeps the object across scene loads. Lookups return an empty
 * string when nothing is loaded or the ID is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public partial class languageControlScript : LanguageControlBase
{
	[System.NonSerialized]
	public static int languageIndex;

	[System.NonSerialized]
	public static Dictionary<string,object> csvDict;

	[System.NonSerialized]
	public static bool isLoaded;

	public TextAsset localizeCSV;

	[UnityEngine.SerializeField]
	public int setLanguageIndex;

	[System.NonSerialized]
	public static string separator = ",";

	[System.NonSerialized]
	public static string[] languageList = new string[]{ "Japan", "TWHK"};
	
	[System.NonSerialized]
	public static string LocalizePrefabsPath = "/Prefabs/LocalizePrefabs/";

	public virtual void Awake()
	{
		languageIndex = setLanguageIndex;
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
		loadLocalizeCSV();
	}

	
	public static string getWord ( string wordID )
	{
		if( RuntimeServices.EqualityOperator(languageControlScript.csvDict, null) )
		{
			return string.Empty;
		}
		if( !languageControlScript.csvDict.ContainsKey(wordID) )
		{
			return string.Empty;
		}
		return languageControlScript.csvDict[(string) wordID].ToString();
	}

	
	public static void getWord ( int wordID )
	{
		languageControlScript.getWord(wordID.ToString());
	}

	

	public override string GetWord(string wordID)
	{
		return languageControlScript.getWord(wordID);
	}

	public virtual void loadLocalizeCSV()
	{
		if(!languageControlScript.isLoaded && this.localizeCSV != null)
		{
			languageControlScript.csvDict = new Dictionary<string, object>();
			// Splits on both '\r' and '\n', so any line ending style works; the empty entries
			// between "\r\n" pairs are dropped.
			string[] lines = this.localizeCSV.text.Split(new char[2]{'\r', '\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < lines.Length; i++)
			{
				string[] items = lines[i].Split(new char[1]{(",")[0]});
				// Column 0 holds the ID and column 2 plus the language index holds the text, so
				// with index 1 a row needs at least four fields; shorter rows are skipped.
				if(items.Length <= 2 + languageIndex)
				{
					continue;
				}
				// For duplicate IDs, the last row's text wins.
				languageControlScript.csvDict[items[0]] = items[2 + languageIndex];
			}
			languageControlScript.isLoaded = true;
		}
	}
}
