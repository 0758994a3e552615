/*
 * Drives a color chase over rows of seven LEDs: Awake finds child rows named 001, 002 and so on,
 * and the LEDStart coroutine rotates a shared index array every 0.05 seconds and sends it to each
 * row.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LEDControl : MonoBehaviour{
	public TextAsset LEDData;
	public GameObject[] ledLines;
	public int linesSize;
	public Color[] ledColors = new Color[7];
	private int[] indexes = {0,1,2,3,4,5,6};
	
	public virtual void Awake()
	{
		ledLines = new GameObject[linesSize];
		for(int i = 1; i <= linesSize;i++){
			ledLines[i-1] = this.transform.Find(i.ToString("000")).gameObject;
		}
	}
	
	[ContextMenu ("RUN")]
	public virtual IEnumerator LEDStart()
	{
		float timer = 0;
		while(true){
			if(timer >= 0.05f){
				indexesInc();
				timer = 0;
				foreach(GameObject led in ledLines){
					led.gameObject.GetComponent<ScoutEffectLEDLabel>().changeColor(indexes,ledColors);
				}
			}else{
				timer += Time.deltaTime;
			}
			yield return null;
		}
	}
	
	public virtual void indexesInc()
	{
		// Rotates right by one, e.g. {0,1,2,3,4,5,6} becomes {6,0,1,2,3,4,5}.
		int last = indexes[6];
		for(int index = 6; index > 0; index--)
		{
			indexes[index] = indexes[index-1];
		}
		indexes[0] = last;
	}	
}
