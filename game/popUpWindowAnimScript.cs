/*
 * Plays the in or out clip from its first frame at animSpeed times normal speed, for example 1.4
 * times.
 */
using UnityEngine;

public class popUpWindowAnimScript : MonoBehaviour
{
	public float animSpeed = 1.4f;
	public string animIn = "popUpWindowInAnim";
	public string animOut = "popUpWindowOutAnim";
	
	public void startAnim ()
	{
		animation [animIn].time = 0;
		animation.Play (animIn);
		animation [animIn].speed = 0;
		animation [animIn].speed = 1 * animSpeed;
	}

	public void endAnim ()
	{
		animation [animOut].time = 0;
		animation [animOut].speed = 1 * animSpeed;
		animation.Play (animOut);
	}
}
