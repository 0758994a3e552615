/*
 * Lets the player choose one of six power options and sends the choice back. A tapped button's
 * name is parsed into settingNumber and the buttons are relit. OK passes the number to
 * settingPlayerPower on callBackObject's pokeLeaguerSearchPanel before waiting for the button's
 * transition. Init0 resets the choice to 0 and Init keeps it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingPopUpPlayerPowerSearch : MonoBehaviour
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
	

	public virtual void  onSettingNumberPlayerPowerButton ( GameObject button  ){
		this.settingNumber = System.Convert.ToInt32( (button.gameObject as Object).name.ToString() );
		this.buttonReplace();
	}
	
	public virtual IEnumerator onSettingButtonOK ( GameObject button  ){
		(this.callBackObject.gameObject.GetComponent(typeof(pokeLeaguerSearchPanel)) as pokeLeaguerSearchPanel).settingPlayerPower( this.settingNumber );
		yield return StartCoroutine ( (button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition() );
	}
	

	public virtual void  buttonReplace (){
		
		// type ボタン
		var i  = 0;
		for ( i = 0; i < 6; i++ ){
			// Matches by button name rather than index, so the array may be in any order. For
			// example, a button named "3" at index 0 lights up when settingNumber is 3.
			if( (this.buttons[ i ].gameObject as Object).name == this.settingNumber.ToString() ){
				(this.buttons[ i ].transform.Find( "window" ).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "pokeriga_rounded_white_base_on" ;
			}else{
				(this.buttons[ i ].transform.Find( "window" ).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "pokeriga_rounded_white_base" ;
			}
		}
	}
	
	public virtual void  Main (){}	
}
