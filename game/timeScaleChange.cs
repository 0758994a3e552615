/*
 * Highlight handlers for a speed-up button. A press asks the gameController's eventControlScript
 * to toggleGameQuick with 2 and a release asks it with 1. Both then refresh the "info/timeScale"
 * object under the button's parent.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class timeScaleChange : MonoBehaviour
{
    public GameObject gameController;
    public virtual void Awake()
    {
        gameController = GameObject.Find("gameController").gameObject;
    }
    
    public virtual void onHighlightQuickButton2(GameObject button)
    {
        ((eventControlScript)gameController.GetComponent(typeof(eventControlScript))).toggleGameQuick(2F);
        timeScaleTextReplace2(((Component)button.transform.parent.Find("info/timeScale")).gameObject);
    }
    
    public virtual void onReleaseHighlightQuickButton2(GameObject button)
    {
        ((eventControlScript)gameController.GetComponent(typeof(eventControlScript))).toggleGameQuick(1F);
        timeScaleTextReplace2(((Component)button.transform.parent.Find("info/timeScale")).gameObject);
    }
    
    public virtual void timeScaleTextReplace2(GameObject timeScaleText)
    {
        // Reads Time.timeScale after toggleGameQuick returns, so it shows whatever scale that call
        // left. At 1 or below the indicator is hidden; at 2 the label reads "2" followed by the
        // word languageControlScript returns for "825".
        if (!(Time.timeScale > 1F))
        {
            timeScaleText.SetActive(false);
        }
        else
        {
            timeScaleText.SetActive(true);
            ((UILabel)((Component)timeScaleText.transform.Find("timeScale")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(UnityBuiltins.parseInt(Time.timeScale).ToString(), languageControlScript.getWord("825"));
        }
    }
    
    public virtual void Main()
    {
    }
}
