// The start's part of the main scene for the team edit (edit setting, replace list, coaches,
// awakening): the content under mainPanel and in the prefabs that the code looks up by name or
// reads from a serialized field, as the scene and the prefabs hold it; the rest stays unwritten.
using UnityEngine;

public static partial class Boot
{
	static void EditScene(Transform mainPanel)
	{
		editControlScript edit = GameObject.Find("gameController").GetComponent<editControlScript>();
		Transform editPanel = mainPanel.Find("editPanel");
		// The pitch cards of the edit setting, the bench pages and the replace list's cards carry
		// the unique-id labels the code fills.
		for (int i = 1; i <= 11; i++) editPanel.Find("editFormationPanel/editSettingPanel/editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + i + "/playerUniqueID").GetComponent<labelReplaceScript>();
		edit.newBottomPlayers = Prefab("newBottomPlayers", bench =>
		{
			foreach (string page in new[] { "current", "next", "back" })
				for (int i = 1; i <= 5; i++) bench.Find("grid/" + page + "/0" + i + "/playerUniqueID").GetComponent<labelReplaceScript>();
		}).gameObject;
		Prefab("editPlayerReplaceListPrefab", card => card.Find("playerUniqueID").GetComponent<labelReplaceScript>());
		// The line group prefab: the holder of the combo lines' animation.
		edit.comboLineGroupParentPrefab = new GameObject("comboLineGroupParentPrefab", typeof(comboLineControlScript)).transform;
		// The coach cards' grid (the code looks for the cards in it by name).
		new GameObject("grid", typeof(UIGrid), typeof(UICenterOnChild)).transform.parent = editPanel.Find("editManagerPanel/editManagerTopPanel/botWindowPanel/leagueCenterCardPanel");
		// The awakening effect panel opens one panel.
		editPanel.Find("editAwakePanel/editAwakeEffectPanel").GetComponent<transitionInfos>().openUI = new string[1];
	}
}
