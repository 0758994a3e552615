/*
 * Shows stored text on a UILabel and animates it with a TypewriterEffect component attached at run
 * time. setData stores the label object and text, and doMakeText then triggers the display.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class highlightPlayerChangeEffect1 : UnityEngine.MonoBehaviour
{
    public string text;
    public UnityEngine.GameObject textObj;

    public highlightPlayerChangeEffect1()
    {
        this.text = string.Empty;
    }

    public virtual void makeTextAnywhereAnytime()
    {
        // The object is deactivated while the label text is set and the effect component is added,
        // and activated again afterwards.
        this.textObj.SetActive(false);

        ((UILabel)this.textObj.gameObject.GetComponent(typeof(UILabel))).text = this.text;
        this.textObj.AddComponent("TypewriterEffect");
        this.textObj.SetActive(true);

        // Sets the effect speed to 120 characters per second times the time scale, converted with
        // parseInt, and loops until GetComponent returns the added TypewriterEffect.
        while (true)
        {
            ((TypewriterEffect)this.textObj.gameObject
                .GetComponent(typeof(TypewriterEffect)))
                .charsPerSecond = 120 * UnityBuiltins.parseInt(UnityEngine.Time.timeScale);

            if (((TypewriterEffect)this.textObj.gameObject
                .GetComponent(typeof(TypewriterEffect))) != null)
            {
                break;
            }
        }
    }

    public virtual void setData(UnityEngine.GameObject l_obj, string l_text)
    {
        this.text = l_text;
        this.textObj = l_obj;
    }

    public virtual void doMakeText()
    {
        this.makeTextAnywhereAnytime();
    }

    public virtual void Main()
    {
    }
}
