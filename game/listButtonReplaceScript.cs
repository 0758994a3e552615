/*
 * Highlights the selected button in a list: the matching child keeps a full-brightness sprite and
 * every other child is dimmed to grey.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class listButtonReplaceScript : MonoBehaviour
{
	public GameObject[] child;

	public string targetObjName;

	public listButtonReplaceScript()
	{
		targetObjName = string.Empty;
	}

	public virtual void setCurrent(GameObject button)
	{
		int index = 0;
		GameObject[] children = child;
		int length = children.Length;
		while (index < length)
		{
			// Matching is by object name, so every child that shares the button's name lights up;
			// each child needs a sprite under targetObjName.
			if (children[index].name.ToString() == button.name.ToString())
			{
				((UIWidget)(UISprite)children[index].transform.Find(targetObjName).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
			}
			else
			{
				((UIWidget)(UISprite)children[index].transform.Find(targetObjName).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.5f, 0.5f, 0.5f, 1f);
			}
			index++;
		}
	}

	public void Main()
	{
	}
}
