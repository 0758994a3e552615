// The friend league's part of the main scene (start/Program.cs, Boot.LoadMainScene): the league's
// panels and popups that the code opens by path, and what it reads from their serialized fields.
using UnityEngine;

public static partial class Boot
{
	// The league's opening, graph, result, search and member panels and its hold and join popups;
	// the opening's six players, the graphs' names, side names and highlights (four and six), the
	// member list's six cards; the six setting popups' buttons, named by the value each sets, each with its window.
	static void PokeLeaguerScene(Transform mainPanel)
	{
		Transform league = mainPanel.Find("userMatchPanel/pokeLeaguerPanel"), popUps = mainPanel.Find("userMatchPanel/userMatchPopUpPanel");
		foreach (string p in "pokeLeaguerResultPanel pokeLeaguerSearchPanel".Split(' ')) league.Find(p);
		foreach (string p in "pokeLeaguerPopUpHoldCheck pokeLeaguerPopUpParticipating".Split(' ')) popUps.Find(p);
		Fill(league.Find("pokeLeaguerOpening").GetComponent<pokeLeaguerOpControl>());
		Fill(league.Find("pokeLeaguer4Graph").GetComponent<Player4Graph>());
		Fill(league.Find("pokeLeaguer6Graph").GetComponent<Player6Graph>());
		Fill(league.Find("pokeLeaguerMemberPanel").GetComponent<pokeLeaguerMemberPanel>());
		Buttons(popUps.Find("userMatchPopUpSetPLCostLimit").GetComponent<SettingPopUpPlayerCost>(), "0 1 2 3 4 5");
		Buttons(popUps.Find("userMatchPopUpSetPLPlayerPowerLimit").GetComponent<SettingPopUpPlayerPower>(), "0 2 3 5 6 7");
		Buttons(popUps.Find("userMatchPopUpSetPLPlayerRareLimit").GetComponent<SettingPopUpPlayerRare>(), "0 1 3 5 7 8");
		Buttons(popUps.Find("userMatchPopUpSearchPLCostLimit").GetComponent<SettingPopUpPlayerCostSearch>(), "0 1 2 3 4 5");
		Buttons(popUps.Find("userMatchPopUpSearchPLPlayerPowerLimit").GetComponent<SettingPopUpPlayerPowerSearch>(), "0 2 3 5 6 7");
		Buttons(popUps.Find("userMatchPopUpSearchPLPlayerRareLimit").GetComponent<SettingPopUpPlayerRareSearch>(), "0 1 3 5 7 8");
	}

	static void Buttons(Component popUp, string values)
	{
		GameObject[] buttons = (GameObject[])popUp.GetType().GetField("buttons").GetValue(popUp);
		string[] names = values.Split(' ');
		for (int i = 0; i < buttons.Length; i++) buttons[i] = popUp.transform.Find(names[i]).gameObject;
	}
}
