/*
 * Lets the player pick one of six cost options: tapping a button stores the number parsed from
 * that button's name, and the highlight is redrawn. The OK handler passes the stored number to the
 * pokeLeaguerHoldSettingPanel on callBackObject, then runs the OK button's transition coroutine.
 * Call Init once buttons is filled so the starting value shows as selected.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class SettingPopUpPlayerCost : MonoBehaviour
{
    public GameObject callBackObject;
    public GameObject[] buttons = new GameObject[6];
    public int settingNumber;

    public virtual void Init()
    {
        buttonReplace();
    }

    public virtual void onSettingNumberPlayerCostButton(GameObject button)
    {
        settingNumber = UnityBuiltins.parseInt(button.gameObject.name.ToString());
        buttonReplace();
    }

    public virtual IEnumerator onSettingButtonOK(GameObject button)
    {
        ((pokeLeaguerHoldSettingPanel) callBackObject.gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel))).settingPlayerCost(settingNumber);
        yield return StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    public virtual void buttonReplace()
    {
        // The highlight goes by array position. With settingNumber 3, the entry at index 3 gets
        // the "on" sprite, so a button named "3" only lights up if it sits at index 3.
        for (int i = 0; i < 6; i++)
        {
            if (i == settingNumber)
                ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base_on";
            else ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base";
        }
    }

    public virtual void Main()
    {
    }
}
