using UnityEngine;

public partial class UIControlScript : UIControlBase {

	// The grid prefab of the schedule and manager lists.
	public Transform playerListGrid;

	// The info sets the league and manager windows copy from: the current league (own team),
	// the opposing team, the opponent's manager, and the manager list entry.
	public GameObject currentLeagueInfoSetObj;
	public GameObject currentOpposingInfoSetObj;
	public GameObject currentOpponentManagerInfoSetObj;
	public Transform currentManagerListInfo;

	// The formation mark sprite shown for the current formation.
	public GameObject formationMarkObj;

	// The manager panel, the manager list panel and the result panel the windows read from.
	public GameObject managerData;
	public GameObject managerListData;
	public GameObject resultData;

	// The formation dot panels last shown: the opponent's and the player's own.
	public GameObject formationDotObj;
	public GameObject myFormationDotObj;

	// The stop warning popups of the scout detail; each holds a "TextBoxLabel".
	public GameObject questStopPanel;
	public GameObject questStopPanel2;
}
