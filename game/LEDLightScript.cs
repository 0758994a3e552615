/*
 * Colors each object in objectList through collorSet in turn, holding each color for changeTime
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class LEDLightScript : MonoBehaviour
{
	public Color[] collorSet;

	public GameObject[] objectList;

	public float changeTime= 1f;

	private bool loop= true;

	public virtual void Update()
	{
		if (loop)
		{
			loop = false;
			StartCoroutine_Auto(changeCol());
		}
	}

	public virtual void OnEnable()
	{
		loop = true;
	}

	/// <summary>
	/// Needs at least one color. Objects are colored one after another, not together. The run
	/// happens once per enable, because Update restarts it only after OnEnable resets loop.
	/// </summary>
	public virtual global::System.Collections.IEnumerator changeCol()
	{
		int j = 0;
		while (j < objectList.Length)
		{
			yield return null;
			objectList[j].GetComponent<Renderer>().material.color = collorSet[0];
			int i;
			for (i = 1; i < collorSet.Length; i++)
			{
				yield return new WaitForSeconds(changeTime);
				objectList[j].GetComponent<Renderer>().material.color = collorSet[i];
			}
			j++;
		}
	}

	public virtual void Main()
	{
	}
}
