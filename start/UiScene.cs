// The main UI's part of the main scene (start/Program.cs, Boot.LoadMainScene): the debug prefab
// and the common pop-ups that the data layer and the UI find by name.
using UnityEngine;

public static partial class Boot
{
	// The debug prefab (gameControlScript uses it in debug mode, the other menu's debug panel always)
	// and the login bonus pop-ups, hidden as the scene holds them.
	static void UiScene(Transform mainPanel)
	{
		new GameObject("debugController").AddComponent<debugScript>();
		foreach (string popUp in new[] { "popUpComeBacktLoginBonus", "popUpLoginBonus", "popUpEventLoginBonus" })
			mainPanel.Find("commonPanel/commonPopUpPanel/" + popUp).gameObject.SetActive(false);
	}
}
