/*
 * On each frame with exactly one touch that has just begun, spawns a copy of touchEffect under
 * parentPanel at the touch point converted to panel coordinates, naming it and resetting its
 * scale.
 */
using UnityEngine;

[System.Serializable]
public class touchEffectScript : MonoBehaviour
{
	public Camera cam;
	public Transform touchEffect;
	public Transform parentPanel;
	private int count;

	public virtual void  Update (){
		count = Input.touchCount;
		if (count == 1) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began){
				//画面の原点を左下に設定し直して、（640x960）の比率になるように座標を修正
				Vector2 pos;
				pos = new Vector2();
				pos = touch.position;
				// The touch is shifted so the screen centre becomes the origin, then scaled by
				// ratios between the camera's pixel size and a 640 width.
				pos.x = (pos.x - cam.pixelWidth/2)*(640/cam.pixelWidth);
				pos.y = (pos.y - cam.pixelHeight/2)*(cam.pixelHeight/(cam.pixelHeight*(cam.pixelWidth/640)));
				Transform myObject = Instantiate(touchEffect) as Transform; //エフェクトを生成
				myObject.transform.parent = parentPanel.transform;
				myObject.gameObject.name = "touchEffect";
				myObject.transform.localPosition = pos;
				myObject.transform.localScale = new Vector3 (1,1,1);
				
			}
		}
	}
}
