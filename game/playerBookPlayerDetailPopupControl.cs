/*
 * setAll is a coroutine that fills a player detail popup. It resets the info camera position, then
 * passes the player dictionary to the top panel, the hex graph, the status block and the
 * description label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class playerBookPlayerDetailPopupControl : MonoBehaviour
{
	public virtual IEnumerator setAll(Dictionary<string,object> m_player){
		
		transform.Find ("infoPanel/Camera").transform.localPosition = new Vector3 (0f,-13f,0f);
		//  topPanel
		((playerBookPlayerDetailTopPanelReplace)
		transform.Find("infoPanel/topPanel").gameObject.GetComponent(typeof(playerBookPlayerDetailTopPanelReplace))).setAll(m_player);
		//  hexグラフ   プレイヤーパラメータをセットする
		
		StartCoroutine(
		((playerBookPlayerDetailHexControl)
		transform.Find ("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(playerBookPlayerDetailHexControl)))
		.setAll(m_player));
		//  パラメータ
		((playerBookPlayerDetailStatusReplace)
		transform.Find("infoPanel/statuses").gameObject.GetComponent(typeof(playerBookPlayerDetailStatusReplace))).setAll(m_player);
		//  解説
		((UILabel)transform.Find ("infoPanel/DescriptionPanel/description").gameObject.GetComponent (typeof(UILabel))).text =
			m_player ["description"].ToString();
		// The hex animation starts only after this wait, by which time the graph's own setAll
		// coroutine has already been started with the player's values.
		yield return new WaitForSeconds(0.71428573f);
		StartCoroutine(
		((playerBookPlayerDetailHexControl)
		transform.Find ("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(playerBookPlayerDetailHexControl)))
		.hexMove());
		
	}
}
