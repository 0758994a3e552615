// The other menu's part of the main scene (start/Program.cs, Boot.LoadMainScene): what the other
// menu's code, its events and the store read from the scene's and its prefabs' serialized fields.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Boot
{
	// The bottom menu holds its six buttons (their transitions) and no mark of the other menu's
	// news, which the code adds and takes away; the event rows' prefab opens the event's three
	// windows; the stamp rally's panel, and the prefabs of the supporters' friend cards and of a
	// two-answer result card hold their slots.
	static void OtherScene(Transform mainPanel)
	{
		GameObject menu = new GameObject("menuBottomPanel", typeof(Animation), typeof(windowAnimScript));
		menu.transform.parent = mainPanel;
		// Each button opens its screen's top with the status window and the bottom menu (the
		// challenge's top and header, which its tap sets again), as the code's own links to those
		// screens name them; the tops start hidden, as the scene holds them.
		foreach (string[] button in new[] { new[] { "league", "leaguePanel/leagueTopPanel" }, new[] { "challe", "challengePanel/challengeTop1Panel", "challengePanel/challengeTop1Headder" },
			new[] { "edit", "editPanel/editTopPanel" }, new[] { "scout", "scoutPanel/ScoutTopPanel_v4.0" }, new[] { "other", "otherPanel/otherTopPanel" }, new[] { "battle", "userMatchPanel/userMatchTopPanel" } })
		{
			GameObject b = new GameObject("menu_" + button[0] + "Button", typeof(transitionInfos), typeof(transitionButtonScript));
			b.transform.parent = menu.transform;
			Stubs.Engine.Unwritten(b);
			GameObject top = mainPanel.Find(button[1]).gameObject;
			top.SetActive(false);
			b.GetComponent<transitionButtonScript>().openUI = new[] { top, mainPanel.Find("statusPanel").gameObject, menu }.Concat(button.Skip(2).Select(h => mainPanel.Find(h).gameObject)).ToArray();
		}
		mainPanel.Find("challengePanel/challengeTop2Panel").gameObject.SetActive(false);
		Resources.Load<Transform>("eventNoBannerPrefab").gameObject.AddComponent<transitionButtonScript>().openUI = new GameObject[3];
		Fill(mainPanel.Find("otherPanel/stampRallyPanel").GetComponent<stampRallyControl>());
		Fill(Resources.Load<Transform>("supporterPrefabFriendLiset").GetComponent<searchSupporterPopUp>());
		Fill(((GameObject)Resources.Load("questionAnswerPanelPrefab2")).GetComponent<EnqueteResultCardRanking>(), true);
	}

	// The slots a scene or prefab fills (missing art): each empty slot of an array field is its child
	// field/index; with home, an object of a field that the engine left at the scene's root is the
	// child field/value.
	static T Fill<T>(T c, bool home = false) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (home && f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(c))?.transform.parent?.name == "(scene)")
				f.SetValue(c, c.transform.Find(f.Name + "/value").gameObject);
			GameObject[] slots = f.GetValue(c) as GameObject[];
			for (int i = 0; slots != null && i < slots.Length; i++) slots[i] = slots[i] ?? c.transform.Find(f.Name + "/" + (i + 1)).gameObject;
		}
		return c;
	}
}
