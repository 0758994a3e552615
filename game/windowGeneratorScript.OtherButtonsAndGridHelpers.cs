/*
 * Creates the buttons shown in the other-top window grid, rebuilds scrollable grids, and sizes
 * panel clipping. createOtherButton matches an id string against a chain of cases. Each matching
 * case gets a prefab in one of three ways: from Resources, from the caller's button_prefab, or
 * through loadControlScript. It then parents the new instance under otherTopWindowGrid and names
 * it "otherTopButtonPrefab" plus the priority. The grid helpers swap any existing child named
 * "grid" for a fresh copy. The clipping helpers derive a clip height from cell height and window
 * count, gated by PlayerPrefs keys. The two card and window makers only hand back enumerators from
 * generator objects that receive this instance.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class windowGeneratorScript : MonoBehaviour
{
	/// <summary>
	/// Returns true only when a button was instantiated. It returns false when the id matches no
	/// case, or when that case's extra condition (specialFlag, the "ttrEnd" key or the duplicate
	/// check) fails. Every created button is named "otherTopButtonPrefab" + priority, so the
	/// priority string decides the object's name under the grid. Callers passing the same priority
	/// twice get two siblings with one name, except for id "21", which checks first.
	/// </summary>
	public virtual bool createOtherButton(string id, string priority, GameObject button_prefab, float animation_delay)
	{
		// Logs the id and priority joined into one string, for example "id::6::priority::3",
		// before any case is tested.
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("id::", id), "::priority::"), priority));
		// Ids are compared as strings, so "06" or " 6" match no case and end in the final return
		// false.
		if (id == "6")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab6");
			button = Object.Instantiate(prefab) as GameObject;
			// With priority "3" the name becomes "otherTopButtonPrefab3"; the id "21" branch looks
			// up exactly this form to avoid building a second copy.
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			// Assigning transform.parent keeps the world placement, so the local position and
			// scale are reset on the next two lines to put the button at the grid's origin with
			// unit scale.
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "7")
		{
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab7");
			GameObject button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		// The flag is turned into a string and compared with "1". Any other value makes id "8"
		// match nothing further down, so the method returns false.
		if (id == "8" && dataControlScript.specialFlag.ToString() == "1")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab8b");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "9")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab9");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "10")
		{
			GameObject button;
			// Ids and prefab suffixes are not paired by number: id "10" loads the suffix-5 prefab,
			// "14" loads "2e", "15" loads "4" and "23" loads "1".
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab5");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "14")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab2e");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			// Both branches set the info child explicitly, so the badge's visibility follows
			// isColumnAttention whatever state the prefab was saved in.
			if (dataControlScript.isColumnAttention)
			{
				button.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(value: true);
			}
			else
			{
				button.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(value: false);
			}
			return true;
		}
		if (id == "15")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab4");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "21")
		{
			// Needs the "ttrEnd" key and no child already named "otherTopButtonPrefab"+priority.
			// If either check fails, the else-if below is skipped, the remaining ids cannot match
			// "21", and the method returns false.
			if (PlayerPrefs.HasKey("ttrEnd") && otherTopWindowGrid.transform.Find(RuntimeServices.op_Addition("otherTopButtonPrefab", priority)) == null)
			{
				GameObject button;
				// Uses the caller's button_prefab instead of a Resources prefab. It then rewrites
				// the button's transitionInfos so a press opens the bingo event panel and the
				// bottom menu, waits for a response, and closes the status window. The handler
				// name and the localized label come from word "1659".
				GameObject instance = (GameObject)Object.Instantiate(button_prefab);
				button = instance as GameObject;
				button.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
				button.transform.parent = otherTopWindowGrid.transform;
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/bingoEventPanel";
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((UIButtonMessage)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onRookieBingoEventButton";
				((UILabel)button.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1659");
				// Position and scale are reset only after the components are configured. This
				// still follows the parenting step, which is the order that matters.
				button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
				button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
				((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
				return true;
			}
		}
		else if (id == "22" && dataControlScript.specialFlag.ToString() == "1")
		{
			// Like id "8", this case also requires specialFlag to read "1"; otherwise "22" falls
			// through and the method returns false.
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab2g");
			GameObject button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "23")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab1");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "24")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab2");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "25")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab2b");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			// Stores the new instance in the achievementButton field, so other code in this class
			// can reach the button after creation. Calling again with "25" replaces the reference.
			achievementButton = button;
			return true;
		}
		if (id == "26")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab2c");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			// Same pattern as id "25": presentButton keeps the latest instance created for id
			// "26".
			presentButton = button;
			return true;
		}
		if (id == "100" && dataControlScript.specialFlag.ToString() == "1")
		{
			// The prefab comes from the loadControlScript on this same GameObject and is handled
			// as a Transform. Because of that, button.transform on the following lines is the
			// instance itself.
			Transform prefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("otherSupporterEventButton");
			Transform button = Object.Instantiate(prefab) as Transform;
			button.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			((UIButtonMessage)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onSupporterEventButton";
			((UILabel)button.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1445");
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "101")
		{
			GameObject button;
			// Uses the caller's button_prefab and points the transition at the campaign event
			// panel and the bottom menu. Unlike ids "21" and "102", it does not set
			// useWaitForResponse or closeStatusWindow, so those keep the prefab's values.
			GameObject instance = (GameObject)Object.Instantiate(button_prefab);
			button = instance as GameObject;
			button.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			transitionButtonScript transitionButtonScript = (transitionButtonScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionButtonScript));
			((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
			((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeligaCampaignEventPanel";
			((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
			((UIButtonMessage)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onPokeLeaguerCampaignBanner";
			((UILabel)button.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1293");
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		if (id == "102")
		{
			// Gated only on "ttrEnd". Unlike id "21", it does not check for an existing child of
			// the same name, so repeated calls with one priority add duplicates.
			if (PlayerPrefs.HasKey("ttrEnd"))
			{
				GameObject button;
				GameObject instance = (GameObject)Object.Instantiate(button_prefab);
				button = instance as GameObject;
				button.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
				button.transform.parent = otherTopWindowGrid.transform;
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/bingoEventPanel";
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((UIButtonMessage)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onBingoEventButton";
				((UILabel)button.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1658");
				button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
				button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
				((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
				return true;
			}
		}
		else if (id == "104" && dataControlScript.specialFlag.ToString() == "1")
		{
			// The animation delay here is fixed at 0.08 and the animation_delay argument is
			// ignored. It is set before position and scale, which does not affect the result.
			Transform prefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("friendInviteLinkButton");
			Transform button = Object.Instantiate(prefab) as Transform;
			button.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.08f;
			((UIButtonMessage)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onOhterFriendInviteLinkButton";
			((UILabel)button.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1593");
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			return true;
		}
		if (id == "105")
		{
			GameObject button;
			GameObject prefab = (GameObject)Resources.Load("otherTopButtonPrefab3b");
			button = Object.Instantiate(prefab) as GameObject;
			button.gameObject.name = RuntimeServices.op_Addition("otherTopButtonPrefab", priority);
			button.transform.parent = otherTopWindowGrid.transform;
			button.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			button.transform.localScale = new Vector3((float)1, (float)1, (float)1);
			((windowAnimScript)button.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animation_delay;
			return true;
		}
		// Reached for unknown ids and for gated cases whose condition failed; no object is created
		// on this path.
		return false;
	}

	/// <summary>
	/// Rebuilds the grid under parentPanel. If one exists it is destroyed, and the draggable camera
	/// receives "resetCamera"; RequireReceiver makes Unity log an error if nothing handles it.
	/// Object.Destroy takes effect at the end of the frame. So until then two children named "grid"
	/// exist, and Find("grid") in the same frame can still return the old one.
	/// </summary>
	public virtual Transform checkAndMakeGridWithDragCamera(Transform gridPrefab, Transform parentPanel, Vector3 offset, UIDraggableCamera camera)
	{
		if (parentPanel.transform.Find("grid") != null)
		{
			Object.Destroy(parentPanel.transform.Find("grid").gameObject);
			camera.SendMessage("resetCamera", SendMessageOptions.RequireReceiver);
		}
		// The new copy is renamed "grid" so the next call to either grid helper finds and replaces
		// it.
		Transform transform = Object.Instantiate(gridPrefab) as Transform;
		transform.gameObject.name = "grid";
		transform.transform.parent = parentPanel.transform;
		transform.transform.localPosition = offset;
		transform.transform.localScale = new Vector3((float)1, (float)1, (float)1);
		return transform;
	}

	/// <summary>
	/// Same replacement as checkAndMakeGridWithDragCamera, but the offset applies to the y axis
	/// only and no camera is reset. Example: offset 40 puts the grid at (0, 40, 0) in the panel.
	/// </summary>
	public virtual Transform checkAndMakeGrid(Transform gridPrefab, Transform parentPanel, float offset)
	{
		if (parentPanel.transform.Find("grid") != null)
		{
			Object.Destroy(parentPanel.transform.Find("grid").gameObject);
		}
		Transform transform = Object.Instantiate(gridPrefab) as Transform;
		transform.gameObject.name = "grid";
		transform.transform.parent = parentPanel.transform;
		transform.transform.localPosition = new Vector3(0f, offset, 0f);
		transform.transform.localScale = new Vector3((float)1, (float)1, (float)1);
		return transform;
	}

	public virtual void panelClippingAdjust(Transform panel, Transform grid, int windowNum)
	{
		// Clip height is twice the content height minus 560. Example: cellHeight 100 and 6 windows
		// give 100*6*2-560 = 640. That exceeds 560, so with "ttrScout" set, vertical dragging is
		// enabled (scale.y 1) and the clip height becomes 640.
		float height = ((UIGrid)grid.GetComponent(typeof(UIGrid))).cellHeight * (float)windowNum * 2f - 560f;
		// Both the size test and the "ttrScout" key are required. With 4 windows at cellHeight 100
		// the height is 240, so the else branch turns vertical dragging off.
		if (height > 560f && PlayerPrefs.HasKey("ttrScout"))
		{
			((UIDraggablePanel)panel.GetComponent(typeof(UIDraggablePanel))).scale.y = 1f;
			// clipRange is a Vector4 struct, so it is copied, its w (height) changed, and the copy
			// assigned back; changing the property's value in place would not reach the panel.
			Vector4 clipRange = ((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.w = height;
			((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
		}
		else
		{
			((UIDraggablePanel)panel.GetComponent(typeof(UIDraggablePanel))).scale.y = 0f;
			// Here the clip height is set from the same formula even below the threshold, and it
			// can go negative. Example: cellHeight 100 with 2 windows gives 400-560 = -160. With
			// neither key set, the clip range is left as it was.
			if (PlayerPrefs.HasKey("ttrChallenge") && !PlayerPrefs.HasKey("ttrScout"))
			{
				Vector4 clipRange2 = ((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange2.w = height;
				((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange = clipRange2;
			}
		}
	}

	public virtual void panelClippingAdjust2(Transform panel, Transform grid, int windowNum)
	{
		// Same scheme as panelClippingAdjust with 432 as both the subtracted margin and the
		// threshold. Example: cellHeight 90 and 5 windows give 900-432 = 468, which enables
		// dragging when "ttrScout" is set.
		float height = ((UIGrid)grid.GetComponent(typeof(UIGrid))).cellHeight * (float)windowNum * 2f - 432f;
		if (height > 432f && PlayerPrefs.HasKey("ttrScout"))
		{
			((UIDraggablePanel)panel.GetComponent(typeof(UIDraggablePanel))).scale.y = 1f;
			Vector4 clipRange = ((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.w = height;
			((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
			// The range is read back after the height write, and its y centre is moved to -60 in a
			// second copy-and-assign. So both changes persist, and y is overwritten on every call
			// that takes this branch.
			Vector4 clipRange2 = ((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange;
			clipRange2.y = -60f;
			((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange = clipRange2;
		}
		else
		{
			((UIDraggablePanel)panel.GetComponent(typeof(UIDraggablePanel))).scale.y = 0f;
			// Same below-threshold rule as in panelClippingAdjust. Only the height changes, and
			// the y centre is left at whatever it was.
			if (PlayerPrefs.HasKey("ttrChallenge") && !PlayerPrefs.HasKey("ttrScout"))
			{
				Vector4 clipRange3 = ((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange3.w = height;
				((UIPanel)panel.GetComponent(typeof(UIPanel))).clipRange = clipRange3;
			}
		}
	}

	/// <summary>
	/// Returns the enumerator of a MakeCPWindowGenerator built from the arguments and this
	/// instance. The window-building steps live in that generator type, not here.
	/// </summary>
	public virtual IEnumerator makeCPWindow(int currentListIndex, int scheduleNum, bool remake)
	{
		return new MakeCPWindowGenerator(currentListIndex, scheduleNum, remake, this).GetEnumerator();
	}

	/// <summary>
	/// Like makeCPWindow, this forwards the list index, the window to fill and the schedule number,
	/// together with this instance, to a MakeCPCardGenerator and returns its enumerator.
	/// </summary>
	public virtual IEnumerator makeCPCard(int currentListIndex, Transform instancedWindow, int scheduleNum)
	{
		return new MakeCPCardGenerator(currentListIndex, instancedWindow, scheduleNum, this).GetEnumerator();
	}
}
