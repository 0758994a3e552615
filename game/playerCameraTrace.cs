/*
 * Copies the target's local position onto this object every frame, so it follows with no offset or
 * smoothing.
 */
using UnityEngine;

	[System.Serializable]
	public class playerCameraTrace : MonoBehaviour
	{	
		public Transform target;
		public  playerCameraTrace()
		{
		}
		public void Start ()
		{
		}
		public void Update ()
		{
			this.transform.localPosition =  target.transform.localPosition;
		}
		public void Main ()
		{
		}
	}
