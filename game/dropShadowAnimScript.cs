/*
 * Scales a shadow from the reference object's height compared with the height it had one frame
 * after start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dropShadowAnimScript : MonoBehaviour {
	
	public Transform referenceObject;
	private float tempPos;
	private float currentPos;//今のsoccerPieceの座標
	
	public IEnumerator Start() {
		yield return null;
		tempPos = referenceObject.localPosition.y;
	}
	
	public void Update() {
		currentPos = referenceObject.localPosition.y;
		
		//ドロップシャドウの大きさ変更
		//point:0以下は計算しない
		if (currentPos > 0 && tempPos > 0) {
			// For example, start 100 and now 150 give scale 0.5; heights of zero or below are
			// skipped, keeping the division defined.
			float tempScale = Mathf.Abs(currentPos / tempPos - 1);
			transform.localScale = new Vector3(tempScale,tempScale,transform.localScale.z); ;
		}//endif
		
	}//end update
	
}//end class
