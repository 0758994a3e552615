/*
 * Switches a friend list between its follow and follower tabs. Init and onFolowTab put the same
 * follow-tab state in place, and onFolowerTab sets its mirror image. Each one changes which of
 * tabButton1 and tabButton2 is active, makes the selected label white and the other grey, sets the
 * back panel sprite, and flips the two label colliders.
 */
using UnityEngine; // Added by script
using System;

[Serializable]
public class frendMatchTabButton : MonoBehaviour
{
    public GameObject tabButton1;
    public GameObject tabButton2;
    public GameObject folowLabel;
    public GameObject folowerLabel;
    /// <summary>
    /// Its UISprite shows FriendTab_follow or FriendTab_follower to match the selected tab.
    /// </summary>
    public GameObject tabBackPanel;

    public frendMatchTabButton()
    {
    }

    /// <summary>
    /// Should run before any tab is tapped, because the colliders start in whatever state the scene
    /// left them. It leaves the follow label untappable and the follower label tappable.
    /// </summary>
    public virtual void Init()
    {
        this.tabButton2.gameObject.SetActive(false);
        this.tabButton1.gameObject.SetActive(true);
        ((UIWidget)(UILabel)this.folowLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(1, 1, 1, 1);
        ((UIWidget)(UILabel)this.folowerLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(0.764f, 0.764f, 0.764f, 1);
        ((UISprite)this.tabBackPanel.gameObject.GetComponent(typeof(UISprite))).spriteName = "FriendTab_follow";
        ((Collider)(BoxCollider)this.folowLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
        ((Collider)(BoxCollider)this.folowerLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
    }

    public virtual void onFolowTab(GameObject button)
    {
        this.tabButton2.gameObject.SetActive(false);
        this.tabButton1.gameObject.SetActive(true);
        ((UIWidget)(UILabel)this.folowLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(1, 1, 1, 1);
        ((UIWidget)(UILabel)this.folowerLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(0.764f, 0.764f, 0.764f, 1);
        ((UISprite)this.tabBackPanel.gameObject.GetComponent(typeof(UISprite))).spriteName = "FriendTab_follow";
        ((Collider)(BoxCollider)this.folowLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
        ((Collider)(BoxCollider)this.folowerLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
    }

    /// <summary>
    /// The selected tab's label gets its BoxCollider disabled, so only the other label can take a
    /// tap, and 0.764 grey marks the unselected label. Both are the reverse of onFolowTab.
    /// </summary>
    public virtual void onFolowerTab(GameObject button)
    {
        this.tabButton1.gameObject.SetActive(false);
        this.tabButton2.gameObject.SetActive(true);
        ((UIWidget)(UILabel)this.folowLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(0.764f, 0.764f, 0.764f, 1);
        ((UIWidget)(UILabel)this.folowerLabel.gameObject.GetComponent(typeof(UILabel))).color = new Color(1, 1, 1, 1);
        ((UISprite)this.tabBackPanel.gameObject.GetComponent(typeof(UISprite))).spriteName = "FriendTab_follower";
        ((Collider)(BoxCollider)this.folowLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
        ((Collider)(BoxCollider)this.folowerLabel.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
    }

    public virtual void Main()
    {
    }
}
