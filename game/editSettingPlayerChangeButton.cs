/*
 * Animates an edit-screen icon by swapping its UISprite between two sprite names about once per
 * second. Init picks the icon set and shows the first frame. Update then alternates the frames and
 * toggles currentSpriteIndex between 0 and 1.
 */
using UnityEngine; // Added by script
using System;

[Serializable]
public class editSettingPlayerChangeButton : MonoBehaviour
{
    public string iconName;
    public int currentSpriteIndex;
    public float timer;

    public editSettingPlayerChangeButton()
    {
        iconName = "BL";
    }

    public virtual void Init(string setName)
    {
        this.iconName = setName;
        this.currentSpriteIndex = 0;
        ((UISprite)((Component)this.transform.Find("icon")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Icon_" + this.iconName;
    }

    public virtual void Update()
    {
        this.timer += Time.deltaTime;
        // Fires once timer reaches 1 second, and resetting to 0 drops any overshoot. With iconName
        // "BL" the sprite goes Edit_Icon_BL, Edit_Icon_BL2, Edit_Icon_BL in roughly one-second
        // steps.
        if (!(this.timer < 1)) {
            this.timer = 0;
            if (this.currentSpriteIndex == 0) {
                this.currentSpriteIndex = 1;
                ((UISprite)((Component)this.transform.Find("icon")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Icon_" + this.iconName + "2";
            }
            else {
                this.currentSpriteIndex = 0;
                ((UISprite)((Component)this.transform.Find("icon")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Icon_" + this.iconName;
            }
        }
    }

    public virtual void Main()
    {
    }
}
