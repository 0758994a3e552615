/*
 * Builds the supporter friend list popup: Init stores the controller, sets the popup camera y,
 * shows the empty message when dataControlScript.supporterFriendList is empty, then instantiates
 * one prefab per entry under the grid and lets UIGrid lay them out.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class supporterFriendList : MonoBehaviour{
	public GameObject gameController;

	public GameObject friendListMessage1;
	public GameObject friendListMessage2;
	public GameObject grid;
	public GameObject popCamera;
	public GameObject nonFriend;
	
	public virtual void Init(GameObject gameControllerInstance)
	{
		
		gameController = gameControllerInstance;
		
		float popY		= -13;
		popCamera.transform.localPosition = new Vector3(
				popCamera.transform.localPosition.x,
				popY,
				popCamera.transform.localPosition.z
				);
		List<object> suppoterList	= dataControlScript.supporterFriendList;
		
		if(suppoterList.Count == 0)	nonFriend.gameObject.SetActive(true);
		else						nonFriend.gameObject.SetActive(false);
		
		Transform m_prefb = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("supporterPrefabFriendLiset");
		
		int card_index = 0;
		// Each entry must be a Dictionary<string,object>; items are named 000, 001 and so on and
		// get unit scale and zero position before their searchSupporterPopUp is set up with the
		// entry.
		foreach(Dictionary<string,object> card in suppoterList)
		{
			Transform pr = (Transform)UnityEngine.Object.Instantiate(m_prefb);
			pr.gameObject.name = card_index.ToString("000");
			pr.transform.parent = grid.transform;
			pr.transform.localPosition = new Vector3(0, 0, 0);
			pr.transform.localScale = new Vector3(1, 1, 1);
			pr.gameObject.GetComponent<searchSupporterPopUp>().Init(gameController, card);
			card_index++;
		}
		grid.gameObject.GetComponent<UIGrid>().Reposition();
	} // Init
}
