/*
 * Same six-button chooser as the cost popup, for player power. A tap parses the button's name into
 * settingNumber and redraws the highlight. OK hands the number to
 * pokeLeaguerHoldSettingPanel.settingPlayerPower and then waits on the OK button's transition.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class SettingPopUpPlayerPower : MonoBehaviour
{
    public GameObject callBackObject;
    public GameObject[] buttons = new GameObject[6];
    public int settingNumber;

    public virtual void Init()
    {
        buttonReplace();
    }

    public virtual void onSettingNumberPlayerPowerButton(GameObject button)
    {
        settingNumber = UnityBuiltins.parseInt(button.gameObject.name.ToString());
        buttonReplace();
    }

    public virtual IEnumerator onSettingButtonOK(GameObject button)
    {
        ((pokeLeaguerHoldSettingPanel) callBackObject.gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel))).settingPlayerPower(settingNumber);
        // The panel is updated before the transition starts, so the new value is already stored
        // while the popup animates away.
        yield return StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    public virtual void buttonReplace()
    {
        for (int i = 0; i < 6; i++)
        {
            // The highlight goes by name, not position. With settingNumber 2, whichever entry is
            // named "2" gets the "on" sprite, so array order doesn't matter. All six slots must
            // still be assigned, and each needs a "window" child with a UISprite.
            if ((buttons[i].gameObject.name).Equals(settingNumber.ToString()))
                ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base_on";
            else ((UISprite) buttons[i].transform.Find("window").gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_rounded_white_base";
        }
    }

    public virtual void Main()
    {
    }
}
