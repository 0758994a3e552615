/*
 * Replays the scoutButtonLightAnim clip at random intervals of minTime to maxTime seconds, which
 * are 5 to 8 by default. It skips a turn while the clip is still playing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class randamAnimPlayScript : MonoBehaviour
{
	public float minTime;

	public float maxTime;

	public virtual IEnumerator Start()
	{
		while (true)
		{
			float rand = UnityEngine.Random.Range(minTime, maxTime);
			yield return new WaitForSeconds(rand);
			if (!animation.IsPlaying("scoutButtonLightAnim"))
			{
				// Rewind resets the clip so each replay starts from its beginning.
				animation.Rewind();
				animation.Play("scoutButtonLightAnim");
				yield return null;
			}
			yield return null;
		}
	}

	public randamAnimPlayScript()
	{
		minTime = 5;
		maxTime = 8;
	}
}
