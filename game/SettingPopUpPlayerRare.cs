/*
 * Six-button chooser for player rarity, built like the power popup. A button's name becomes
 * settingNumber, buttonReplace lights the matching button, and OK forwards the value to
 * pokeLeaguerHoldSettingPanel.settingPlayerRare before running the transition.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class SettingPopUpPlayerRare : MonoBehaviour
{
    public GameObject callBackObject;
    public GameObject[] buttons = new GameObject[6];
    public int settingNumber;

    public virtual void Init()
    {
        buttonReplace();
    }

    public virtual void onSettingNumberPlayerRareButton(GameObject button)
    {
        // The button's object name is its value. A button named "4" sets settingNumber to 4, so
        // renaming a button changes what it selects.
        settingNumber = UnityBuiltins.parseInt(button.gameObject.name.ToString());
        buttonReplace();
    }

    public virtual IEnumerator onSettingButtonOK(GameObject button)
    {
        ((pokeLeaguerHoldSettingPanel) callBackObject.gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel))).settingPlayerRare(settingNumber);
        yield return StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    public virtual void buttonReplace()
    {
        for (int i = 0; i < 6; i++)
        {
            // The match compares the name to the number's string form. A name such as "04" never
            // matches 4, so no button would be lit.
            if ((buttons[i].gameObject.name).Equals(settingNumber.ToString()))
                ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base_on";
            else ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base";
        }
    }

    public virtual void Main()
    {
    }
}
