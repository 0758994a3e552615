/*
 * Sets the store button sprite and resizes it to the sprite's pixel size, then fills the optional
 * name label with a localized word looked up by key.
 */
using UnityEngine;
[System.Serializable]
public class autoStoreButtonReplace:MonoBehaviour{
public GameObject buttonSprite;
public GameObject buttonName;

/// <summary>
/// Runs again in OnEnable so the button is restored each time it becomes active.
/// </summary>
public virtual void Start(){
((UISprite)buttonSprite.gameObject.GetComponent(typeof(UISprite))).spriteName="GooglePlayButton";
((UISprite)buttonSprite.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
// buttonName may be left unset; buttonSprite must be assigned.
if(buttonName!=null) ((UILabel)buttonName.gameObject.GetComponent(typeof(UILabel))).text=languageControlScript.getWord("1596");
}
public virtual void OnEnable(){
((UISprite)buttonSprite.gameObject.GetComponent(typeof(UISprite))).spriteName="GooglePlayButton";
((UISprite)buttonSprite.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
if(buttonName!=null) ((UILabel)buttonName.gameObject.GetComponent(typeof(UILabel))).text=languageControlScript.getWord("1596");
}
}
