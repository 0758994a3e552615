/*
 * Runs a moving highlight across two parallel rows of nine sprites: Start resets to position 0 and
 * starts a coroutine that advances the highlight every 0.1 seconds, wrapping after 8, and repaints
 * both rows.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoutStageEffect : MonoBehaviour{
	public GameObject[] firstStage = new GameObject[9];
	public GameObject[] secondStage = new GameObject[9];
	public int currentIndex = 0;
	public Color normalColor = new Color(1f,1f,1f,1f);
	public Color effectColor = new Color(1f,1f,1f,1f);

	public virtual void Start () {
		effectInit();
		StartCoroutine(startEffect());
	}
	
	public virtual void effectInit()
	{
		currentIndex = 0;
		changeEffectColor();
	}
	
	public virtual IEnumerator startEffect()
	{
		float timer = 0;
		while(true){
			if(timer >= 0.1f){	
	
				currentIndex++;
				if(currentIndex > 8) currentIndex = 0;
				changeEffectColor();
				timer = 0;
			}else{
				timer += Time.deltaTime;
			}
			yield return null;
		}
	}
	
	public virtual void changeEffectColor()
	{
		// Both rows get the same color per slot, so only slot currentIndex shows effectColor and
		// the other eight show normalColor.
		for(int i=0; i < 9;i++){
			Color temp;
			if(i == currentIndex)	temp = effectColor;
			else					temp = normalColor;
			firstStage[i].gameObject.GetComponent<UISprite>().color = temp;
			secondStage[i].gameObject.GetComponent<UISprite>().color = temp;
		}		
	}
}
