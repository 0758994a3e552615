/*
 * Plays background music and sound effects through two child AudioSources, with both volumes saved
 * in PlayerPrefs. Awake finds the sources, sets the first music clip, loads the saved volumes or
 * the defaults, and keeps the object alive across scene loads. Music changes run as a coroutine
 * that fades out, swaps the clip and fades back in to the stored volume.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class audioControlScript : MonoBehaviour
{
	public AudioClip[] BGMSource;
	public AudioClip[] SESource;
	public float BGMDefaultVolume = 0.4f;
	public float SEDefaultVolume = 0.8f;
	private AudioSource BGM;
	private AudioSource SE;
	private float currentBGMVolume;
	private float currentSEVolume;

	public void Awake ()
	{
		// Needs child objects named "BGM" and "SE" that each carry an AudioSource.
		BGM = transform.Find ("BGM").gameObject.GetComponent (typeof(AudioSource)) as AudioSource;
		SE = transform.Find ("SE").gameObject.GetComponent (typeof(AudioSource)) as AudioSource;
		BGM.clip = BGMSource [0];
		getVolumeSettingFromCache ();
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Mode 0 returns the music volume and 1 the effects volume; any other value returns 0.
	/// </summary>
	public float getVolume (int mode)
	{
		switch (mode) {
		case 0:
			return currentBGMVolume;
		case 1:
			return currentSEVolume;
		default:
			return 0;
		}
	}

	public void getVolumeSettingFromCache ()
	{
		if (PlayerPrefs.HasKey ("BGMVolume")) {
			changeBGMVolume (PlayerPrefs.GetFloat ("BGMVolume"));
		} else {
			changeBGMVolume (BGMDefaultVolume);
		}
		if (PlayerPrefs.HasKey ("SEVolume")) {
			changeSEVolume (PlayerPrefs.GetFloat ("SEVolume"));
		} else {
			changeSEVolume (SEDefaultVolume);
		}
	}

	public void saveVolumeSetting ()
	{
		PlayerPrefs.SetFloat ("BGMVolume", currentBGMVolume);
		PlayerPrefs.SetFloat ("SEVolume", currentSEVolume);
	}

	public void changeBGMVolume (float value)
	{
		currentBGMVolume = value;
		BGM.volume = currentBGMVolume;
	}

	public void changeSEVolume (float value)
	{
		currentSEVolume = value;
		SE.volume = currentSEVolume;
	}

	public IEnumerator changeBGM (int nextBGMIndex, float fadeTime)
	{
		// The fade is skipped when the requested clip is already playing, so repeated calls don't
		// restart it.
		if (!BGM.isPlaying || BGM.clip != BGMSource [nextBGMIndex]) {
			yield return StartCoroutine (BGMFeadOut (fadeTime));
			BGM.clip = BGMSource [nextBGMIndex];
			BGM.Play ();
			yield return StartCoroutine (BGMFeadIn (fadeTime));
		}
	}

	public IEnumerator BGMFeadOut (float fadeTime)
	{
		// The current level is captured here to set the fade-out rate; the stored target in
		// currentBGMVolume is left for the fade-in to climb back to, and BGM.volume itself ends at zero.
		var startVolume = BGM.volume;
		var loop = true;
		while (loop) {
			// For example, a start volume of 0.4 with a fadeTime of 2 drops 0.2 per second and
			// reaches zero in about 2 seconds.
			BGM.volume -= Time.deltaTime / fadeTime * startVolume;
			if (!(BGM.volume > 0)) {
				loop = false;
			}
			yield return null;
		}
		BGM.volume = 0;
	}

	public IEnumerator BGMFeadIn (float fadeTime)
	{
		var loop = true;
		while (loop) {
			BGM.volume += Time.deltaTime / fadeTime * currentBGMVolume;
			if (!(BGM.volume < currentBGMVolume)) {
				loop = false;
			}
			yield return null;
		}
		// The last step can overshoot, so the volume is set to the exact target.
		BGM.volume = currentBGMVolume;
	}

	public void pauseBGM ()
	{
		BGM.Pause ();
	}

	public void playBGM ()
	{
		BGM.Play ();
	}

	public void PlaySE (int SEIndex)
	{
		// PlayOneShot lets effects overlap without cutting each other off.
		SE.PlayOneShot (SESource [SEIndex]);
	}

}
