/*
 * Turns link markup of the form [[text][target]] in a label into colored text with a clickable
 * underline under the link text. setLink rewrites the label line by line. It measures text width
 * through a hidden duplicate label, positions and sizes a sibling underline sprite, and points the
 * underline's button message at a handler chosen from the target's prefix. The target is kept in
 * linkURL, which onLinkButton opens in the system browser and onLinkButtonWebView passes to the
 * first object tagged webView found in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class addLinkToLabelScript:MonoBehaviour{
string linkURL=string.Empty;
GameObject webViewObj;
public string webViewURL=string.Empty;

public virtual void Awake(){
var objs=GameObject.FindGameObjectsWithTag("webView");
if(objs.Length>0) webViewObj=objs[0]; else webViewObj=null;
}
public virtual void setLink(){
var label=(UILabel)gameObject.GetComponent(typeof(UILabel));
// Both markers must appear somewhere in the text, otherwise the label is left unchanged.
if(label.text.IndexOf("[[")!=-1) { if(label.text.IndexOf("]]")!=-1) {
var texts=label.text.Split(char.Parse("\n"));
var linenum=0;
var text=string.Empty;
UILabel textLabel;
foreach(var line in texts) {
if(line.IndexOf("[[")!=-1) {
// Reuses a sibling named dummyLabel for measuring, or clones this object once, names it dummyLabel
// and hides it so that later calls find it.
if(transform.parent.Find("dummyLabel")) textLabel=(UILabel)transform.parent.Find("dummyLabel").gameObject.GetComponent(typeof(UILabel)); else {
var temp=Instantiate(gameObject.transform) as Transform;
temp.transform.parent=transform.parent;
temp.transform.localScale=transform.localScale;
temp.transform.localPosition=transform.localPosition;
temp.gameObject.name="dummyLabel";
textLabel=(UILabel)temp.gameObject.GetComponent(typeof(UILabel));
textLabel.gameObject.SetActive(false);
}
var underline=((UISprite)transform.parent.Find("underLine").gameObject.GetComponent(typeof(UISprite))).transform;
underline.gameObject.SetActive(true);
var tmptmp=line.Substring(0,line.IndexOf("[["));
float currentPosX;
if(tmptmp==string.Empty) currentPosX=0; else {
textLabel.text=tmptmp;
// Width is local x scale times relative size. An empty prefix skips measuring, so the underline
// starts at the label's left edge.
currentPosX=textLabel.transform.localScale.x*textLabel.relativeSize.x;
}
var tmpPos=underline.transform.localPosition;
tmpPos.x=textLabel.transform.localPosition.x+currentPosX;
underline.transform.localPosition=tmpPos;
tmpPos=underline.transform.localPosition;
tmpPos.y=transform.localPosition.y-20-(transform.localScale.y-7)*linenum;
underline.transform.localPosition=tmpPos;
text+=tmptmp;
// The visible link text lies between "[[" and "][", and its measured width becomes the underline's
// x scale.
tmptmp=line.Substring(line.IndexOf("[[")+2,line.IndexOf("][")-line.IndexOf("[[")-2);
textLabel.text=tmptmp;
currentPosX=textLabel.transform.localScale.x*textLabel.relativeSize.x;
var underlineScale=underline.transform.localScale;
underlineScale.x=currentPosX;
underline.transform.localScale=underlineScale;
// The link text is wrapped in color markup, and the target between "][" and "]]" is stored. A
// later link line overwrites both linkURL and the single underline.
text+="[22bbff]"+tmptmp+"[-]";linkURL=line.Substring(line.IndexOf("][")+2,line.IndexOf("]]")-line.IndexOf("][")-2);
// The prefix picks the handler: web-view, invite and plain web targets go to this object's
// handlers. Any other target is used as a method name sent to gameController.
if(linkURL.IndexOf("webview:http")!=-1) {
webViewURL=linkURL.Replace("webview:",string.Empty);
linkURL=webViewURL;
if(webViewObj!=null) {
Debug.Log(webViewURL);
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName="onLinkButtonWebView";
} else {
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName="onLinkButton";
}
} else if(linkURL.IndexOf("externalWebInvite:http")!=-1) {
var invite_url=linkURL.Replace("externalWebInvite:",string.Empty);
// Appends the user's invite_id and the os id as query parameters.
linkURL=invite_url+"?invite_id="+((Dictionary<string,object>)DataControlBase.user)["invite_id"].ToString()+"&os_id="+dataControlScript.os_id;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName="onLinkButton";
} else if(linkURL.IndexOf("SendInvite")!=-1) {
// Builds the invite address from the server URL that gameController's data script reports.
var url=((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).getServerURL();
linkURL=url+"EventInvite/InviteUserTop?invite_id="+((Dictionary<string,object>)DataControlBase.user)["invite_id"].ToString()+"&os_id="+dataControlScript.os_id;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName="onLinkButton";
} else if(linkURL.IndexOf("http")!=-1) {
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName="onLinkButton";
} else {
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).target=GameObject.Find("gameController").gameObject;
((UIButtonMessage)underline.gameObject.GetComponent(typeof(UIButtonMessage))).functionName=linkURL;
}
var bCollider=(BoxCollider)underline.gameObject.GetComponent(typeof(BoxCollider));
// The collider is 1 unit wide locally, so the underline's x scale stretches it across the link
// width.
bCollider.center=new Vector3(0.5f,4,-8);
bCollider.size=new Vector3(1,14,0);
// Text after "]]" is kept unchanged.
text+=line.Substring(line.IndexOf("]]")+2,line.Length-(line.IndexOf("]]")+2));
} else text+=line;
// linenum counts every line, including those without links, so the underline height tracks the
// line the link is on.
text+="\n";linenum++;
}
label.text=text;
}}
}
public virtual void onLinkButton(){
Application.OpenURL(linkURL);
}
public virtual void onLinkButtonWebView(){
webViewObj.gameObject.SendMessage("OpenWebView",linkURL);
}
}
