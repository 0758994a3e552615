using UnityEngine;
using System.Collections.Generic;

public partial class editControlScript : EditControlBase
{
	// The players the league card shows for a deck: its three-star player and its good player,
	// by id and with their data (short_name is read).
	public string threeStarPlayerId;
	public string goodPlayerId;
	public Dictionary<string, object> threeStarPlayerData;
	public Dictionary<string, object> goodPlayerData;

	// The title label of an edit popup.
	public GameObject label;
}
