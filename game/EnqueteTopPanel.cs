/*
 * Fills a scrolling grid with one card per entry of the shared enquete data, alternating two card
 * prefabs. Init resets the panel's position and clip area, instantiates and initialises every card
 * in one pass, then yields once, so all work happens on the coroutine's first step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

[System.Serializable]
public class EnqueteTopPanel : MonoBehaviour
{
	public GameObject gameController;
	public dataControlScript dataControl;

	public virtual System.Collections.IEnumerator Init (GameObject gameControllInstance)
	{
		//各格納
		gameController = gameControllInstance;
		dataControl = (dataControlScript)gameControllInstance.gameObject.GetComponent (typeof(dataControlScript));

		//座標修正
		//ドラッガブルパネルを初期化 X:0, Y:0
		transform.Find ("draggablePanel").transform.localPosition = new Vector3 (0, 0, 0);
		//スクロールビュー表示域X:640, Y:742
		((UIPanel)transform.Find ("draggablePanel").gameObject.GetComponent (typeof(UIPanel))).clipRange = new Vector4 (0, -14, 640, 742);
		//グリッドの位置
		transform.Find ("draggablePanel/grid").transform.localPosition = new Vector3 (0, 212, 0); 


		//調査データ一覧を作成
		Dictionary<string,object> enqueteTopData = dataControlScript.enqueteTopData;
		//調査カードを作成
		GameObject oddPrefab = ((loadControlScript)gameController.gameObject.GetComponent (typeof(loadControlScript))).LoadPrefab ("enqueteTopCardOdd");
		GameObject evenPrefab = ((loadControlScript)gameController.gameObject.GetComponent (typeof(loadControlScript))).LoadPrefab ("enqueteTopCardEven");
		//連番
		int count = 1;
		//表示するインスタンス
		GameObject instancedTopCard;
		//重複不能のIDが格納された配列enqueteTopData を列挙
		foreach (string key in enqueteTopData.Keys) {
			//IDを基にenqueteTopDataから個別の辞書データを呼び出す
			Dictionary<string, object> enqueteObj = (Dictionary<string,object>)enqueteTopData [key];

			// Count starts at 1, so the first, third and later odd cards use the odd prefab.
			if (count % 2 == 0) {
				//偶数の場合はEven側のPrefabを複製して
				instancedTopCard = (GameObject)Instantiate (evenPrefab);
			} else {
				//奇数の場合はOdd側のPrefabを複製して
				instancedTopCard = (GameObject)Instantiate (oddPrefab);
			}

			//表示順で分類する
			instancedTopCard.gameObject.name = count.ToString ("00000");
			//親であるGridのインスタンスの子オブジェクトにする（表示位置調整）
			instancedTopCard.transform.parent = this.transform.Find ("draggablePanel/grid").transform;
			//スケールの調整（通常1だが稀に別情報がとびこみ表示が壊れる、このPrefabの仕様？）
			instancedTopCard.transform.localScale = new Vector3 (1, 1, 1);
			//インスタンスに対してデータを流し込んで 表示可能状態にする
			((EnqueteTopCard)instancedTopCard.gameObject.GetComponent (typeof(EnqueteTopCard))).Init (enqueteObj);
			//レコード数の更新
			count++;
		}

		yield return null;
	}
}
