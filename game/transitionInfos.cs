/*
 * Copies this object's inspector settings onto the transitionButtonScript on the same object.
 * Names in openUI, openPopUp and closePopUp are looked up under the scene object named "Anchor"
 * and stored as GameObject references, while the four flags are copied as they are.
 * SetTransitionAll is a coroutine that performs every copy before its first yield and then
 * finishes one frame later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable()]
public partial class transitionInfos : MonoBehaviour
{
    public string[] openUI;
    public string openPopUp;
    public string closePopUp;
    public bool closeStatusWindow;
    public bool closeBotMenu;
    public bool useWaitForResponse;
    public bool keepBlackScreen;
    public virtual IEnumerator SetTransitionAll()
    {
        setTransitionOpenUI();
        setTransitionOpenPopUp();
        setTransitionClosePopUp();
        setTransitionCloseStatusWindow();
        setTransitionCloseBotMenu();
        setTransitionUseWaitForResponse();
        setTransitionKeepBlackScreen();
        yield return null;
    }
    
    public virtual void setTransitionOpenUI()
    {
        ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[((Array)openUI).Length];
        // If no active object is named "Anchor", GameObject.Find returns null and reading
        // .gameObject throws.
        GameObject anchorObj = GameObject.Find("Anchor").gameObject;
        for (int i = 0; i < ((Array)openUI).Length; i++)
        {
            string s = openUI[i];
            // Transform.Find matches a direct child name or a slash-separated path below Anchor,
            // not a search of the whole hierarchy.
            if (s != string.Empty && (bool)anchorObj.transform.Find(s))
            {
                ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).openUI[i] = ((Component)anchorObj.transform.Find(s)).gameObject;
            }
        }
    }
    
    public virtual void setTransitionOpenPopUp()
    {
        GameObject anchorObj = GameObject.Find("Anchor").gameObject;
        // An empty or unmatched name leaves the button's existing openPopUp reference unchanged
        // rather than clearing it.
        if (openPopUp != string.Empty && (bool)anchorObj.transform.Find(openPopUp))
        {
            ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)anchorObj.transform.Find(openPopUp)).gameObject;
        }
    }
    
    public virtual void setTransitionClosePopUp()
    {
        GameObject anchorObj = GameObject.Find("Anchor").gameObject;
        if (closePopUp != string.Empty && (bool)anchorObj.transform.Find(closePopUp))
        {
            ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).closePopUp = ((Component)anchorObj.transform.Find(closePopUp)).gameObject;
        }
    }
    
    public virtual void setTransitionCloseStatusWindow()
    {
        ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = closeStatusWindow;
    }
    
    public virtual void setTransitionCloseBotMenu()
    {
        ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = closeBotMenu;
    }
    
    public virtual void setTransitionUseWaitForResponse()
    {
        ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).useWaitForResponse = useWaitForResponse;
    }
    
    public virtual void setTransitionKeepBlackScreen()
    {
        ((transitionButtonScript)gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = keepBlackScreen;
    }
    
    public virtual void Main()
    {
    }
}
