/*
 * Drives a left or right page arrow for a scroll panel whose pages are 640 units wide. Each frame
 * it reads the panel's x position and shows the dimmed look when there is no further page in this
 * arrow's direction, and the bright look otherwise. A click springs the panel one page over, but
 * only when it rests exactly on a page boundary. The GameObject's name picks the direction. The
 * panel is found by going three parents up and then down to "playersPanel/bottomScrollPanel".
 */
using UnityEngine;

public class bottomArrowButtonScript : MonoBehaviour {
	/// <summary>
	/// Colour of the "sprite" child's UISprite as captured in Start.
	/// </summary>
	public Color keepColor;
	// Use this for initialization
	void Start () {
		keepColor=((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color;
	}

	/// <summary>
	/// Gives the left arrow the dimmed look used when no earlier page exists. Any other name gets
	/// the bright colour, offset and scale but keeps its current sprite name.
	/// </summary>
	public void init (){
		if(this.gameObject.name=="leftArrowButton"){
			((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).spriteName="manager_page_arrow";
			((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(0.8f,0.8f,0.8f,1);
			this.transform.Find("sprite").transform.localPosition=new Vector3(0,0,0);
			this.transform.Find("sprite").transform.localScale=new Vector3(16,24,1);
		}else{
			((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(1,1,1,1);
			this.transform.Find("sprite").transform.localPosition=new Vector3(2,-2,0);
			this.transform.Find("sprite").transform.localScale=new Vector3(21,29,1);
		}
	}

	// Update is called once per frame
	void Update () {
		// The same lookup as in onLRArrowButton, so both methods see the same panel and grid.
		Transform scrollPanel=this.gameObject.transform.parent.parent.parent.transform.Find("playersPanel/bottomScrollPanel").transform;
		int childNum = scrollPanel.Find("grid").transform.childCount;

		// Pages move left as x decreases, so max is the x of the last page: 4 grid children give
		// (4-1)*-640 = -1920, and an empty grid gives 640.
		float max = (childNum-1)*-640;
		float min = 0;
		int thisPos = (int)scrollPanel.transform.localPosition.x;

		// The left arrow is dim at or to the right of page 0 (x >= 0), where nothing lies before
		// it.
		if(this.gameObject.name=="leftArrowButton"){
			if(min<=thisPos){
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).spriteName="manager_page_arrow";
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(0.8f,0.8f,0.8f,1);
				this.transform.Find("sprite").transform.localPosition=new Vector3(0,0,0);
				this.transform.Find("sprite").transform.localScale=new Vector3(16,24,1);
			}else {
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).spriteName="lighting_panel_arrow";
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(1,1,1,1);
				this.transform.Find("sprite").transform.localPosition=new Vector3(2,-2,0);
				this.transform.Find("sprite").transform.localScale=new Vector3(21,29,1);
			}
		}
		if(this.gameObject.name=="rightArrowButton"){
			// The right arrow is dim at or beyond the last page's x.
			if(thisPos <= max){
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).spriteName="manager_page_arrow";
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(0.8f,0.8f,0.8f,1);
				this.transform.Find("sprite").transform.localPosition=new Vector3(0,0,0);
				this.transform.Find("sprite").transform.localScale=new Vector3(16,24,1);
			}else {
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).spriteName="lighting_panel_arrow";
				((UISprite)this.transform.Find("sprite").gameObject.GetComponent(typeof(UISprite))).color=new Color(1,1,1,1);
				this.transform.Find("sprite").transform.localPosition=new Vector3(2,-2,0);
				this.transform.Find("sprite").transform.localScale=new Vector3(21,29,1);
			}
		}
	}

	public void onLRArrowButton () {
		Transform scrollPanel=this.gameObject.transform.parent.parent.parent.transform.Find("playersPanel/bottomScrollPanel").transform;
		int childNum = scrollPanel.Find("grid").transform.childCount;

		float max = (childNum-1)*-640;
		float min = 0;
		int thisPos = (int)scrollPanel.transform.localPosition.x;
		float moveTo = 0;

		// The check only passes on an exact page boundary, so clicks during a spring move are
		// ignored; for example -637 % 640 is -637.
		if(thisPos % 640 == 0){
			if(this.gameObject.name=="rightArrowButton"){
				if(thisPos > max){
					// The spring only starts when the panel already has a SpringPanel component.
					if(scrollPanel.gameObject.GetComponent(typeof(SpringPanel))){
						// thisPos is a multiple of 640 here, so the integer division is exact:
						// -640 gives -1280, which is the next page to the right. The y value is
						// always -1000.
						moveTo = (thisPos - 640) / 640 * 640;
						SpringPanel.Begin(scrollPanel.gameObject, new Vector3(moveTo, -1000, 0), 8f);
					}
				}
			} else {
				if(thisPos < min){
					if(scrollPanel.gameObject.GetComponent(typeof(SpringPanel))){
						// Moving one page back: for example -1280 gives -640.
						moveTo = (thisPos + 640) / 640 * 640;
						SpringPanel.Begin(scrollPanel.gameObject, new Vector3(moveTo, -1000, 0), 8f);
					}
				}
			}
		}

	}
}
