/*
 * Colors seven LED sprites: changeColor gives LED i the color colors[indexes[i]], so indexes needs
 * seven valid positions.
 */
using UnityEngine;

[System.Serializable]
public class ScoutEffectLEDLabel : MonoBehaviour{
	public GameObject[] LEDs = new GameObject[7];
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void changeColor(int[] indexes,Color[] colors)
	{
		for(int i=0; i < 7;i++){
			LEDs[i].gameObject.GetComponent<UISprite>().color = colors[indexes[i]];
		}	
	}
}
