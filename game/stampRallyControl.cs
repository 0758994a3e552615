/*
 * Fills a stamp-rally screen from the collected-player data in dataControlScript.stampRallyData.
 * SetAll is the entry point. It starts a banner-replacement coroutine, then uses the number of
 * collected entries to light the stamp slots. It uses the entry keys to mark each player row as
 * collected or not. Rows are matched to the data by GameObject name, and their highlight state is
 * reset through stampRallySelectEffect.
 */
using UnityEngine;
using System.Collections.Generic;

public class stampRallyControl : MonoBehaviour {

	/// <summary>
	/// Each item's GameObject name must parse as an integer, which is the collected count needed to
	/// show that slot's stamp.
	/// </summary>
	public GameObject[] items = new GameObject[7];
	public GameObject stampRally;

	public void SetAll(GameObject gameController){
		Dictionary<string,object> stampRallyPlayerData = dataControlScript.stampRallyData;
		Dictionary<string,object> bannerData = new Dictionary<string,object>();
		bannerData["image_num"] = "199";
		// Banner image "199" is swapped in by the windowGeneratorScript on the passed controller
		// as a coroutine, while the stamp and player updates below apply at once.
		StartCoroutine(((windowGeneratorScript)gameController.gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(500,250,bannerData,(UISprite)transform.Find("draggablePanel/grid/bannerPanel/animPanel/banner").gameObject.GetComponent(typeof(UISprite)),true));
		itemGetStampReplace(stampRallyPlayerData.Count);
		stampRallyPlayerReplace(stampRallyPlayerData);
	}

	public virtual void  itemGetStampReplace( int getPlayerCount ){
		// The loop always visits seven entries, so items needs seven non-null elements, and
		// Int32.Parse throws if a name is not numeric.
		for(int i=0;i<7;i++){
			int itemCnt = (System.Int32.Parse(items[i].gameObject.name.ToString()));
			// Example: with 3 collected players, items named 1 to 3 show GetStamp over back2, and
			// items named 4 and above show the plain back.
			if (itemCnt <= getPlayerCount){
				((Transform)items[i].transform.Find("animPanel/GetStamp")).gameObject.SetActive(true);
				((Transform)items[i].transform.Find("animPanel/back")).gameObject.SetActive(false);
				((Transform)items[i].transform.Find("animPanel/back2")).gameObject.SetActive(true);
			} else {
				((Transform)items[i].transform.Find("animPanel/GetStamp")).gameObject.SetActive(false);
				((Transform)items[i].transform.Find("animPanel/back")).gameObject.SetActive(true);
				((Transform)items[i].transform.Find("animPanel/back2")).gameObject.SetActive(false);
			}
		}
	}

	public virtual void  stampRallyPlayerReplace( Dictionary<string,object> stampRallyPlayerData  ){
		GameObject[] players = ((stampRallyPlayers)stampRally.gameObject.GetComponent(typeof(stampRallyPlayers))).players;
		foreach (GameObject player in players) {
			string playerID = (player.gameObject.name.ToString());
			// A row counts as collected only when its GameObject name equals a key in the data.
			if (stampRallyPlayerData.ContainsKey(playerID)) {
				((Transform)player.transform.Find("player")).gameObject.SetActive(true);
				((spriteReplaceScript)((Transform)player.transform.Find("player")).gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
				((stampRallySelectEffect)((Transform)player.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).gotFlg = true;
				((stampRallySelectEffect)((Transform)player.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).nonSelected();
				((Transform)player.transform.Find("stamp")).gameObject.SetActive(true);
			} else {
				((Transform)player.transform.Find("player")).gameObject.SetActive(false);
				((stampRallySelectEffect)((Transform)player.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).gotFlg = false;
				((stampRallySelectEffect)((Transform)player.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).nonSelected();
				((Transform)player.transform.Find("stamp")).gameObject.SetActive(false);
			}
		}
	}

}
