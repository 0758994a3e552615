/*
 * Drives the combo line highlight: ids gathered through setComboIds form a comma list, and the
 * effect coroutine steps through it once a second, lighting lines whose own id list holds the
 * current id and blanking the others. allPushAnim starts this by playing every grouped line's push
 * animation and launching effect, which chains a new run after each pass. With a single id the
 * same lines instead blink on and off on alternate passes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// コンボライン演出全般担当
/// 
/// [ a,b,c ]
///  a - コンボライン一つ分の配列
///  b - 線の本数
///   c - 線を光らせるインスタンス達
/// 
/// lineObjects - 光らせる対象
/// 
/// currentComboId - 現在演出しているコンボライン
/// /////////////////////////////////////////////////////////
///
/// </summary>
[System.Serializable]
public class comboLineControlScript : MonoBehaviour {

	public List<List<Transform>> comboLineList;
	public List<Transform> lineObjects;

	/// <summary>
	/// Index into the split comboIds of the id shown on the next pass; it wraps to 0 after the last
	/// entry.
	/// </summary>
	public int callCount =0;

    public string comboIds = "";

	/// <summary>
	/// Flips between 0 and 1 on each pass and is consulted only when the index has not changed, to
	/// alternate lighting and blanking.
	/// </summary>
	public int comboOnesSwich = 0;
	public string currentComboId = "";
	/// <summary>
	/// Index shown on the previous pass; -1 makes the first pass always count as a change.
	/// </summary>
	public int oldCount = -1;

	public bool onEffectFlg = false;

	public bool firstCall = false;


	public virtual void  Awake (){
		comboLineList = new List<List<Transform>>();
		lineObjects = new List<Transform>();
	}


	//アニメスタート
	public virtual void  allPushAnim (){

		if (comboLineList.Count != 0) {
			List < Transform > comboLineGroup;
			int i;
			foreach( List < Transform > lineGroup in comboLineList) {
				comboLineGroup = lineGroup;
				for (i = 0; i < comboLineGroup.Count; i++) {
					((editComboLineScript)comboLineGroup[i].gameObject.GetComponent(typeof(editComboLineScript))).pushAnim();
				}
				
			}
			StartCoroutine( effect() );
			onEffectFlg = true;
		}
	}


	public virtual IEnumerator  effect (){
			string[] splitData = comboIds.ToString().Split(","[0]);


			currentComboId = splitData[callCount];

			// Example: comboIds "5" leaves callCount at 0 after every pass, so from the second
			// pass on the else branch runs, alternating absOffEffect and onEffect each second.
			if (oldCount != callCount) {
				offEffect();
				yield return null;
				onEffect();
			}else {
				if (oldCount == callCount && comboOnesSwich == 0) onEffect();
				else if (oldCount == callCount && comboOnesSwich == 1) absOffEffect();
			}


			comboOnesSwich = comboOnesSwich +1 ;
			if (comboOnesSwich >= 2) comboOnesSwich = 0;

		
				oldCount = callCount;
				callCount = callCount+1;


			if(callCount >= splitData.Length) callCount = 0;
			yield return null;
			// Waits a frame plus one second, then starts a fresh run, so the cycle has no stop
			// condition of its own.
			yield return new WaitForSeconds(1);

			StartCoroutine( effect() );
	}


	public virtual void  onEffect (){
		foreach( Transform comboLineObj in lineObjects ){

			string comboIdList = "," + comboLineObj.gameObject.GetComponent< editComboLineScript >().comboIds;

			object current = "," + currentComboId + ",";

			// Wrapping the id in commas keeps id 1 from matching an entry such as 12.
			if (comboIdList.IndexOf( ((string)current) ) != -1)
            {


					Transform line = comboLineObj.transform.Find("linePivot/line").transform;
					((UISprite)line.gameObject.GetComponent(typeof(UISprite))).color = ( ( editComboLineScript )comboLineObj.gameObject.GetComponent(typeof( editComboLineScript ))).keepColor;

                    // Deactivating and then reactivating the particles object restarts its effect.
                    line.transform.parent.Find("particles").gameObject.SetActive(false);

                    line.transform.parent.Find("particles").gameObject.SetActive(true);

			}

		}
	}
	
	public virtual void  offEffect (){
		foreach( Transform comboLineObj in lineObjects ){
			string comboIdList = "," + comboLineObj.gameObject.GetComponent<editComboLineScript>().comboIds;

			string currentComboIds = "," + currentComboId + ",";

			if ( comboIdList.IndexOf(currentComboIds) == -1 ){

					Transform line = comboLineObj.transform.Find("linePivot/line").transform;
				((UISprite)line.gameObject.GetComponent(typeof(UISprite))).color = new Color(0,0,0,0);
			}

		}
	}

	public virtual void  absOffEffect (){
        foreach( Transform comboLineObj in lineObjects ){


					Transform line = comboLineObj.transform.Find("linePivot/line").transform;
				((UISprite)line.gameObject.GetComponent(typeof(UISprite))).color = new Color(0,0,0,0);


		}
	}
	

	//各パネルの持っているコンボラインidsのセット
	//重複のないように
	public virtual void  setComboIds ( string id  ){
		string str = "," + id + ",";
		string strSub = "," + comboIds + ",";
		// Example: comboIds "2,5" with id "5" finds ",5," in ",2,5," and stays unchanged; id "7"
		// gives "2,5,7".
		if (strSub.IndexOf(str) == -1) {
            if (comboIds != string.Empty)
            {
                comboIds += "," + id;
             
            }
            else
            {
            comboIds = id;

            }
		}
	}

	//リストのクリア
    public virtual void allListClear()
    {
        // Only the grouped line lists are emptied; lineObjects and comboIds keep their contents.
        foreach( List < Transform > comboLineGroup in comboLineList) {
            comboLineGroup.Clear();
        }
        comboLineList.Clear();
    }

}
