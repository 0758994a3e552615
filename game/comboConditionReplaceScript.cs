/*
 * Cycles a five-digit panel through the comma-separated numbers in its parameter, switching every
 * two seconds, and sets the digit tint, description and icon position by list position.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

[Serializable]
public class comboConditionReplaceScript : MonoBehaviour {
	private string param;
	private float timer;
	private int index;
	
	public virtual void  Start (){
		timer = 0;
	}
	
	public virtual void  Update (){
		timer += Time.deltaTime;
		// Nothing runs until setParamStr supplies a string, and each switch resets timer, giving
		// one step per two seconds.
		if (param != null && !(timer <= 2)) { replaceComboCondition(); }
	}
	
	public virtual void  setParamStr ( string p  ){
		param = p;
		// Shows the first entry at once instead of after two seconds.
		replaceComboCondition();
	}
	
	private void  replaceComboCondition (){
		var list = param.Split((char.Parse(",")));
		((fiveDigitReplaceScript)((GameObject)gameObject.transform.Find("fiveDigitPanel").gameObject).GetComponent(typeof(fiveDigitReplaceScript))).setNum(System.Int32.Parse(list[index]));
		var colorList = new Color[2];
		colorList[0] = new Color(1f,1f,1f, 1f);
		colorList[1] = new Color(1f,0.8f,0, 1f);
		foreach(Transform child in gameObject.transform.Find("fiveDigitPanel")){
			// Dark gray digits are left as they are; the rest turn white for entry 0 and gold for
			// entry 1.
			if (((UISprite)((GameObject)child.gameObject).GetComponent(typeof(UISprite))).color != new Color(0.2f,0.2f,0.2f)){
				(((UISprite)((GameObject)child.gameObject).GetComponent(typeof(UISprite)))).color = colorList[index];
			}
		}
		
		switch(index){
			case 1:
				(gameObject.transform.Find("descPanel/icon").transform).transform.localPosition = new Vector3(70,8,-1);
				((UILabel)((GameObject)gameObject.transform.Find("descPanel/descLabel").gameObject).GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1473");
				break;
			case 0:
				(gameObject.transform.Find("descPanel/icon").transform).transform.localPosition = new Vector3(80,8,-1);
				((UILabel)((GameObject)gameObject.transform.Find("descPanel/descLabel").gameObject).GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1598");
				break;
		}
		
		
		// Advances and wraps; e.g. "120,300" alternates 120 in white and 300 in gold.
		index++;
		if (index >= list.Length){index = 0;}
		timer = 0;
		

	}
	
	public virtual void  Main (){
	}
}
