/*
 * Offers six cost options in a popup and reports the chosen one. A tapped button's name is parsed
 * into settingNumber and every button is relit to show it. OK passes the number to
 * settingPlayerCost on the pokeLeaguerSearchPanel of callBackObject, then waits for the button's
 * transition. Init redraws the current choice and Init0 first resets it to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingPopUpPlayerCostSearch : MonoBehaviour
{
	public GameObject callBackObject;
	public GameObject[] buttons = new GameObject[ 6 ];
	public int settingNumber ;
public virtual void  Init (){
		this.buttonReplace();
	}
	
	
	public virtual void  Init0 (){
		this.settingNumber = 0 ;
		this.buttonReplace();
	}
	

	public virtual void  onSettingNumberPlayerCostButton ( GameObject button  ){
		this.settingNumber = System.Convert.ToInt32( (button.gameObject as Object).name.ToString() );
		this.buttonReplace();
	}
	
	public virtual IEnumerator onSettingButtonOK ( GameObject button  ){
		(this.callBackObject.gameObject.GetComponent(typeof(pokeLeaguerSearchPanel)) as pokeLeaguerSearchPanel).settingPlayerCost( this.settingNumber );
		yield return StartCoroutine ( (button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition() );
	}
	

	public virtual void  buttonReplace (){
		
		// type ボタン
		var i  = 0;
		// Highlighting goes by array position, so buttons[i] has to be the option whose name is i,
		// or the wrong button lights up.
		for ( i = 0; i < 6; i++ ){
			if( i == this.settingNumber ){
				(this.buttons[ i ].transform.Find( "window" ).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "pokeriga_rounded_white_base_on" ;
			}else{
				(this.buttons[ i ].transform.Find( "window" ).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "pokeriga_rounded_white_base" ;
			}
		}
	}
	
	public virtual void  Main (){}	
}
