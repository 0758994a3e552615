/*
 * Keeps six on/off filter flags (n, np, r, rp, sr, srp) and a have-player flag, and repaints their
 * buttons to match, plus a sort choice that highlights one of three buttons (team, cost, combo).
 * Init must run first: it stores the controller object that the toggle handlers later write into
 * and resets every flag and button. Each on* handler flips one flag, copies it onto the
 * controller's bookControlScript field of the same name, then calls the matching *ButtonReplace so
 * the button shows the new state. activeFillterButton is separate from the flags and only changes
 * which sort button is lit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerBookFillterButton : MonoBehaviour
{
	/// <summary>
	/// Filter flags, all true after construction and after Init; true means the button is shown lit
	/// and green.
	/// </summary>
	public bool nFlg;
	public bool npFlg;
	public bool rFlg;
	public bool rpFlg;
	public bool srFlg;
	public bool srpFlg;

	/// <summary>
	/// Starts false in Init; within this class it is only assigned there.
	/// </summary>
	public bool havePlayerFlg;

	public GameObject haveButton;
	public GameObject nButton;
	public GameObject npButton;
	public GameObject rButton;
	public GameObject rpButton;
	public GameObject srButton;
	public GameObject srpButton;

	/// <summary>
	/// Set by Init; every on* handler reads bookControlScript from it, so calling a handler before
	/// Init fails on null.
	/// </summary>
	public GameObject callBackObject;

	public GameObject team;
	public GameObject cost;
	public GameObject combo;


	/// <summary>
	/// 0 means no sort button lit, 1 team, 2 cost, 3 combo.
	/// </summary>
	public int sortType;

	public PlayerBookFillterButton() : base()
	{
		this.nFlg = true;
		this.npFlg = true;
		this.rFlg = true;
		this.rpFlg = true;
		this.srFlg = true;
		this.srpFlg = true;
	}


	/// <summary>
	/// Resets all filters to on and the have-player flag to off, then repaints every button so the
	/// visuals match the fresh state, and clears all three sort highlights.
	/// </summary>
	public virtual void Init(GameObject gameController)
	{
		this.callBackObject = gameController;
		this.nFlg = true;
		this.npFlg = true;
		this.rFlg = true;
		this.rpFlg = true;
		this.srFlg = true;
		this.srpFlg = true;
		this.havePlayerFlg = false;

		this.nButtonReplace();
		this.npButtonReplace();
		this.rButtonReplace();
		this.rpButtonReplace();
		this.srButtonReplace();
		this.srpButtonReplace();
		this.havePlayerButtonReplace();

		this.nonSelected(this.team);
		this.nonSelected(this.cost);
		this.nonSelected(this.combo);
	}

	/// <summary>
	/// Lights only the button for the given sort and dims the other two; e.g. 2 lights cost and
	/// dims team and combo. A value outside 0..3 is still stored but leaves the highlights as they
	/// were.
	/// </summary>
	public virtual void activeFillterButton(int sort_type)
	{
		this.sortType = sort_type;

		if(this.sortType == 0)
		{
			this.nonSelected(this.team);
			this.nonSelected(this.cost);
			this.nonSelected(this.combo);
		}
		else if(this.sortType == 1)
		{
			this.selected(this.team);
			this.nonSelected(this.cost);
			this.nonSelected(this.combo);
		}
		else if(this.sortType == 2)
		{
			this.nonSelected(this.team);
			this.selected(this.cost);
			this.nonSelected(this.combo);
		}
		else if(this.sortType == 3)
		{
			this.nonSelected(this.team);
			this.nonSelected(this.cost);
			this.selected(this.combo);
		}
	}

	/// <summary>
	/// Expects children named "lightPanel" and "iconPanel/back" (with a UISprite); a missing child
	/// throws. Shows the light and tints the icon frame green.
	/// </summary>
	public virtual void selected(GameObject button)
	{
		button.transform.Find("lightPanel").gameObject.SetActive(true);

		UISprite iconFrame = ((UISprite)button.transform.Find("iconPanel/back").gameObject.GetComponent(typeof(UISprite)));
		iconFrame.color = new Color(0.55f,0.86f,0.14f,1.0f);
	}

	/// <summary>
	/// Reverse of selected: hides the light and sets the icon frame back to white.
	/// </summary>
	public virtual void nonSelected(GameObject button)
	{
		button.transform.Find("lightPanel").gameObject.SetActive(false);

		UISprite iconFrame = ((UISprite)button.transform.Find("iconPanel/back").gameObject.GetComponent(typeof(UISprite)));
		iconFrame.color = new Color(1.0f,1.0f,1.0f,1.0f);
	}


	
	
	/// <summary>
	/// Flips the flag, pushes the new value to the controller's bookControlScript, then repaints;
	/// the other on* handlers follow the same three steps for their own flag.
	/// </summary>
	public virtual void onN()
	{
		if(this.nFlg)    this.nFlg = false;
		else    this.nFlg = true;	
				
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).nFlg = this.nFlg;
		
		this.nButtonReplace();
	}


	public virtual void onNP()
	{		
		if(this.npFlg)    this.npFlg = false;
		else    this.npFlg = true;		
		
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).npFlg = this.npFlg;
		
		this.npButtonReplace();
	}


	public virtual void onR()
	{
		if(this.rFlg)    this.rFlg = false;
		else    this.rFlg = true;		
		
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).rFlg = this.rFlg;
		
		this.rButtonReplace();
	}


	public virtual void onRP()
	{		
		if(this.rpFlg)    this.rpFlg = false;
		else    this.rpFlg = true;		
		
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).rpFlg = this.rpFlg;
		
		this.rpButtonReplace();
	}

	public virtual void onSR()
	{
		if(this.srFlg)    this.srFlg = false;
		else    this.srFlg = true;		
		
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).srFlg = this.srFlg;
		
		this.srButtonReplace();
	}


	public virtual void onSRP()
	{		
		if(this.srpFlg)    this.srpFlg = false;
		else    this.srpFlg = true;		
		
		((bookControlScript)this.callBackObject.gameObject.GetComponent(typeof(bookControlScript))).srpFlg = this.srpFlg;
		
		this.srpButtonReplace();
	}
	
	
	/// <summary>
	/// The "light" child's visibility mirrors the flag, and the "label" sprite is green when on and
	/// white when off. The five *ButtonReplace methods below do the same for their own button and
	/// flag.
	/// </summary>
	public virtual void nButtonReplace()
	{
		this.nButton.transform.Find("light").gameObject.SetActive(this.nFlg);

		if(this.nFlg)
		{
			(((UISprite)this.nButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.nButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}


	public virtual void npButtonReplace()
	{
		this.npButton.transform.Find("light").gameObject.SetActive(this.npFlg);

		if(this.npFlg)
		{
			(((UISprite)this.npButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.npButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}


	public virtual void rButtonReplace()
	{
		this.rButton.transform.Find("light").gameObject.SetActive(this.rFlg);

		if(this.rFlg)
		{
			(((UISprite)this.rButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.rButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}

	public virtual void rpButtonReplace()
	{
		this.rpButton.transform.Find("light").gameObject.SetActive(this.rpFlg);

		if(this.rpFlg)
		{
			(((UISprite)this.rpButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.rpButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}

	public virtual void srButtonReplace()
	{
		this.srButton.transform.Find("light").gameObject.SetActive(this.srFlg);

		if(this.srFlg)
		{
			(((UISprite)this.srButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.srButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}

	public virtual void srpButtonReplace()
	{
		this.srpButton.transform.Find("light").gameObject.SetActive(this.srpFlg);

		if(this.srpFlg)
		{
			(((UISprite)this.srpButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else
		{
			(((UISprite)this.srpButton.transform.Find("label").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}

	/// <summary>
	/// Same pattern, but tints the "iconPanel/back" sprite instead of a label.
	/// </summary>
	public virtual void havePlayerButtonReplace()
	{
		this.haveButton.transform.Find("light").gameObject.SetActive(this.havePlayerFlg);

		if(this.havePlayerFlg){
			((UISprite)this.haveButton.transform.Find("iconPanel/back").gameObject.GetComponent(typeof(UISprite))).color = new Color(0.55f,0.86f,0.14f,1.0f);
		}
		else{
			((UISprite)this.haveButton.transform.Find("iconPanel/back").gameObject.GetComponent(typeof(UISprite))).color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}
}
