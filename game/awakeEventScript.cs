/*
 * Plays a four-step awakening sequence, one step per call. The event driver calls awakeEventList
 * with an index. Each branch sets the driver's static next index, shows text or effects, and
 * waits. The coroutine then reports back through eventFinish. The static eventControl and
 * awakeControl references must be assigned before the first call, and step 1 must run before step
 * 2 because it picks the success prefabs that step 2 spawns.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class awakeEventScript : MonoBehaviour
{
	[NonSerialized]
	public static eventControlScript eventControl;

	[NonSerialized]
	public static awakeControlScript awakeControl;

	/// <summary>
	/// Taken from the same GameObject in Awake; awakeEventList needs it for the eventFinish call
	/// that ends every step.
	/// </summary>
	private eventDriverScript eventDriver;

	/// <summary>
	/// Shared with successText: both are chosen in step 1 and spawned in step 2, so step 2 uses
	/// whatever step 1 last stored here.
	/// </summary>
	[NonSerialized]
	public static Transform successEffect;

	[NonSerialized]
	public static Transform successText;

	public virtual void Awake()
	{
		eventDriver = gameObject.GetComponent<eventDriverScript>();
	}

	public virtual IEnumerator awakeEventList(int currentIndex)
	{
		if (currentIndex == 0)
		{
			eventDriverScript.nextIndex = currentIndex + 1;
			awakeControl.awakePanel.transform.Find("BGPanel/awakeSkipButton").gameObject.SetActive(true);
			eventControl.clearText();
			eventControl.makeEffect(awakeControl.awakeStartPrefab, Vector3.zero);
			yield return new WaitForSeconds(2.6f);
		}
		else if (currentIndex == 1)
		{
			eventDriverScript.nextIndex = currentIndex + 1;
			// A flag of 0 selects the normal success prefabs; any other value selects the gSuccess
			// pair.
			if (dataControlScript.awakeSuccessFlag == 0)
			{
				successEffect = awakeControl.successPrefab;
				successText = awakeControl.successEffectPrefab;
			}
			else
			{
				successEffect = awakeControl.gSuccessPrefab;
				successText = awakeControl.gSuccessEffectPrefab;
			}
			eventControl.clearAll();
			StartCoroutine(eventControl.makeText(languageControlScript.getWord("317")));
			eventControl.makeEffect(awakeControl.textFramePrefab, Vector3.zero);
			eventControl.makeEffect(awakeControl.awakeEffect1Prefab, Vector3.zero);
			yield return new WaitForSeconds(2.8f);
		}
		else if (currentIndex == 2)
		{
			eventDriverScript.nextIndex = currentIndex + 1;
			eventControl.clearAll();
			eventControl.makeEffect(successText, Vector3.zero);
			eventControl.makeEffect(successEffect, Vector3.zero);
			yield return new WaitForSeconds(4f);
		}
		else if (currentIndex == 3)
		{
			// Set to 100 rather than to the next step, since no branch handles index 4 or beyond.
			eventDriverScript.nextIndex = 100;
			awakeControl.awakePanel.transform.Find("BGPanel/awakeSkipButton").gameObject.SetActive(false);
			eventControl.clearEffect();
			awakeControl.awakePanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/editPanel/editAwakePanel/editNewAwakePlayerdetailPanel";
			StartCoroutine(awakeControl.awakePanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			// Waits for the panel transition to finish before filling the detail panel, which is
			// found as a sibling of the awake panel.
			yield return StartCoroutine(awakeControl.awakePanel.gameObject.GetComponent<transitionButtonScript>().doTransition());
			StartCoroutine(awakeControl.awakeDetailInit(awakeControl.awakePanel.transform.parent.Find("editNewAwakePlayerdetailPanel"), awakeControl.selectedAwakePlayer[0]));
			awakeControl.botAwakeButtonReplace(awakeControl.awakePanel.transform.parent.Find("editNewAwakePlayerdetailPanel"), awakeControl.selectedAwakePlayer[0]);
		}
		// Reached for every index, including values outside 0 to 3, which skip all branches and
		// leave the next index unchanged.
		eventDriver.eventFinish();
	}
}
