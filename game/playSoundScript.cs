/*
 * Plays sound effect SEIndex through the audio controller found in Start, so playSelectedSE needs
 * Start to have run first.
 */
using UnityEngine;

[System.Serializable]
public class playSoundScript : MonoBehaviour {
	
	public  int 				SEIndex;
	private audioControlScript 	audioController;
	
	void Start () {
		audioController = (audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript));
	}
	
	public void playSelectedSE () {
		audioController.PlaySE(SEIndex);
	}
}
