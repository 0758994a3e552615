// The book's part of the main scene (start/Program.cs, Boot.LoadMainScene): what the book's and the
// player detail's code reads from the scene's and its prefabs' serialized fields.
using UnityEngine;

public static partial class Boot
{
	// The book top's buttons and the combo list's cancel button hold four window slots that the book
	// fills; the detail charts hold their six corners; the hexagon popup's prefab holds its chart's
	// corners and its six status bars, each with its key and three meters.
	static void BookScene(Transform mainPanel)
	{
		Transform book = mainPanel.Find("otherPanel/otherBookPanel");
		foreach (string button in new[] { "bookTopPanel/animPanel/playerComboBookButton", "bookTopPanel/animPanel/teamComboBookButton", "bookTopPanel/animPanel/BookButton01",
			"bookTopPanel/animPanel/BookButton02", "bookTopPanel/animPanel/BookButton03", "bookTopPanel/animPanel/BookButton04", "comboBookListHeaderPanel/animPanel/cancelButton" })
			book.Find(button).GetComponent<transitionButtonScript>().openUI = new GameObject[4];
		Transform bookHex = book.Find("playerBookPlayerDetailPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab/hexGraphPanel");
		Corners(bookHex, bookHex.GetComponent<playerBookPlayerDetailHexControl>().hexObjects);
		Transform editHex = mainPanel.Find("editPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab/hexGraphPanel");
		Corners(editHex, editHex.GetComponent<PlayerDetailHexControl>().hexObjects);
		Transform info = ((GameObject)Resources.Load("editPopUpPlayerDetailiInfo", typeof(GameObject))).transform.Find("infoPanel");
		Corners(info.Find("popUpHexGraphPanel"), info.Find("popUpHexGraphPanel").GetComponent<PlayerDetailHexControl>().hexObjects);
		string[] keys = { "kou", "syu", "gi", "tai", "sin", "toku" };
		for (int i = 0; i < 6; i++)
		{
			PlayerDetailStatusBarReplace bar = info.Find("statuses/" + keys[i]).GetComponent<PlayerDetailStatusBarReplace>();
			bar.key = keys[i];
			for (int k = 0; k < 3; k++) bar.paramObjects[k] = bar.transform.Find("meter" + k).gameObject;
			info.Find("statuses").GetComponent<PlayerDetailStatusReplace>().statuses[i] = bar.gameObject;
		}
	}

	static void Corners(Transform hexPanel, GameObject[] hexObjects) { for (int i = 0; i < 6; i++) hexObjects[i] = hexPanel.Find("param" + i).gameObject; }
}
