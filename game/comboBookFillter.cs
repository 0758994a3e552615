/*
 * Drives a combo book filter panel with three exclusive buttons (all, discovered, undiscovered)
 * and a name-search input. A button is marked selected by showing its lightPanel and tinting its
 * icon green, and unselected by hiding the panel and tinting the icon grey. The search text lives
 * in fillterString and is pushed to the bookControlScript on callBackObject whenever it is set or
 * cleared. Update polls that string every frame to switch the cancel button. One animation clip,
 * played forward or in reverse, opens and closes the input.
 */
using UnityEngine;

[System.Serializable]
public class comboBookFillter : MonoBehaviour
{
	public GameObject allFillterButton;

	public GameObject discoverFillterButton;

	public GameObject unDisCoverFillterButton;

	public GameObject inputFieldActiveButton;

	public GameObject inputFieldInActiveButton1;

	public GameObject inputFieldInActiveButton2;

	public GameObject inputFieldFillteredButton;

	public GameObject back;

	public string fillterString;

	public GameObject callBackObject;

	/// <summary>
	/// Starting empty keeps the cancel button disabled until text is entered.
	/// </summary>
	public comboBookFillter()
	{
		fillterString = string.Empty;
	}

	/// <summary>
	/// Resets the panel to the all-selected state with no search text, without notifying the book
	/// control.
	/// </summary>
	public virtual void Init()
	{
		fillterString = string.Empty;
		selected(allFillterButton);
		nonSelected(discoverFillterButton);
		nonSelected(unDisCoverFillterButton);
	}

	/// <summary>
	/// Buttons are matched by GameObject name and checked in the order all, discovered,
	/// undiscovered, so the first matching name wins; a name that matches none leaves every button
	/// unchanged.
	/// </summary>
	public virtual void activeFillterButton(string buttonName)
	{
		if (buttonName == allFillterButton.gameObject.name)
		{
			selected(allFillterButton);
			nonSelected(discoverFillterButton);
			nonSelected(unDisCoverFillterButton);
		}
		else if (buttonName == discoverFillterButton.gameObject.name)
		{
			selected(discoverFillterButton);
			nonSelected(allFillterButton);
			nonSelected(unDisCoverFillterButton);
		}
		else if (buttonName == unDisCoverFillterButton.gameObject.name)
		{
			selected(unDisCoverFillterButton);
			nonSelected(discoverFillterButton);
			nonSelected(allFillterButton);
		}
	}

	/// <summary>
	/// Runs every frame, doing Find and GetComponent each time; the cancel collider is enabled and
	/// the ON sprite shown only while fillterString is non-empty.
	/// </summary>
	public virtual void Update()
	{
		if (fillterString == string.Empty)
		{
			((Collider)((BoxCollider)((Component)((Component)this).transform.Find("animPanel/input/canclPanel")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			((UISprite)((Component)((Component)this).transform.Find("animPanel/input/canclPanel/back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Kensaku Delete Button_OFF";
		}
		else
		{
			((Collider)((BoxCollider)((Component)((Component)this).transform.Find("animPanel/input/canclPanel")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
			((UISprite)((Component)((Component)this).transform.Find("animPanel/input/canclPanel/back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Kensaku Delete Button_ON";
		}
	}

	public virtual void selected(GameObject button)
	{
		((Component)button.transform.Find("lightPanel")).gameObject.SetActive(true);
		((UIWidget)(UISprite)((Component)button.transform.Find("iconPanel/back")).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.55f, 0.86f, 0.14f, 1f);
	}

	public virtual void nonSelected(GameObject button)
	{
		((Component)button.transform.Find("lightPanel")).gameObject.SetActive(false);
		((UIWidget)(UISprite)((Component)button.transform.Find("iconPanel/back")).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.41f, 0.41f, 0.41f, 1f);
	}

	/// <summary>
	/// The text is stored as given and forwarded immediately, so whitespace alone still counts as
	/// non-empty and enables the cancel button.
	/// </summary>
	public virtual void inputFillterComboName(string names)
	{
		fillterString = names;
		((bookControlScript)callBackObject.gameObject.GetComponent(typeof(bookControlScript))).getFillterString(fillterString);
	}

	/// <summary>
	/// Clears the filter, tells the book control, and puts the grey placeholder text back in the
	/// input label.
	/// </summary>
	public virtual void fillterStringInit()
	{
		fillterString = string.Empty;
		((bookControlScript)callBackObject.gameObject.GetComponent(typeof(bookControlScript))).getFillterString(fillterString);
		((UILabel)((Component)((Component)this).transform.Find("animPanel/input/inputLabel")).gameObject.GetComponent(typeof(UILabel))).text = "コンボ名を入れてください";
		((UIWidget)(UILabel)((Component)((Component)this).transform.Find("animPanel/input/inputLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	/// <summary>
	/// Rewinds the clip to time 0 at speed 1 so it plays forward from the start.
	/// </summary>
	public virtual void onNameFilterActive(GameObject button)
	{
		((Component)this).animation[((Object)((Component)this).animation.clip).name].time = 0f;
		((Component)this).animation[((Object)((Component)this).animation.clip).name].speed = 1f;
		((Component)((Animation)((Component)this).gameObject.GetComponent(typeof(Animation)))).animation.Play();
	}

	/// <summary>
	/// Plays the same clip backwards from its end (speed -1), clears the text, and hands the book
	/// control the all button so it applies the unfiltered view.
	/// </summary>
	public virtual void onNameFillterInActive(GameObject button)
	{
		fillterString = string.Empty;
		((Component)this).animation[((Object)((Component)this).animation.clip).name].time = ((Component)this).animation[((Object)((Component)this).animation.clip).name].length;
		((Component)this).animation[((Object)((Component)this).animation.clip).name].speed = -1f;
		((Component)((Animation)((Component)this).gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((bookControlScript)callBackObject.gameObject.GetComponent(typeof(bookControlScript))).onAllComboFillter(allFillterButton);
	}
}
