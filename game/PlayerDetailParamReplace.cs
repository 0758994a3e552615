/*
 * Shows an integer on the child "value" label. doReplace(int) stores the value first, so parameter
 * keeps the last value shown.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class PlayerDetailParamReplace : MonoBehaviour
{
	public int parameter;

	public PlayerDetailParamReplace()
	{
	}

	public virtual void doReplace()
	{
		((UILabel)((Component)((Component)transform.Find("value")).gameObject.GetComponent(typeof(UILabel)))).text = parameter.ToString();
	}

	public virtual void doReplace(int param)
	{
		parameter = param;
		doReplace();
	}

	public virtual void Main()
	{
	}
}
