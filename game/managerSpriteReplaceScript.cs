/*
 * Asks the game controller's widget script to swap this object's manager sprite by manager_id.
 * This happens on enable when autoActive is set, and every frame while success is true.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class managerSpriteReplaceScript : MonoBehaviour
{
	public int manager_id;

	public bool autoActive;

	public bool withStand;

	public bool success;

	private GameObject gameController;

	public managerSpriteReplaceScript()
	{
		autoActive = true;
		withStand = true;
	}

	public virtual void Awake()
	{
		// Cached in Awake so that OnEnable, which Unity calls after it, can already use it.
		gameController = GameObject.Find("gameController");
	}

	public virtual void OnEnable()
	{
		if (autoActive)
		{
			characterReplace();
		}
	}

	public virtual void Update()
	{
		if (success)
		{
			characterReplace();
		}
	}

	public virtual void characterReplace()
	{
		((widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplace(manager_id.ToString(), gameObject);
	}

	public void Main()
	{
	}
}
