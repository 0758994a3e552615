/*
 * Moves this object to where trailTarget was delay seconds earlier. It samples once per wait, so
 * it trails the target in steps.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class trail : MonoBehaviour
{
	public Transform trailTarget;
	public float delay;
	float timer;
	public IEnumerator Start()
	{
		while(true){
			Vector3 v = trailTarget.transform.localPosition;
			yield return new WaitForSeconds(delay);
			transform.localPosition = v;
		}
	}
	public void Update ()
	{
		
	}
	public  trail()
	{
		
	}
	public void Main ()
	{
	}
}
