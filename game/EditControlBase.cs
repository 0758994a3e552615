/*
 * A singleton base whose button coroutine yields one frame and does nothing unless a subclass
 * overrides it.
 */
using UnityEngine;
using System.Collections;

public class EditControlBase : SingletonMonoBehaviour<EditControlBase>
{
	public virtual IEnumerator onPlayerNewListButton(GameObject button)
	{
        yield return null;
	}
}
