/*
 * Destroys its own GameObject once more time has passed than the value given to setTimer. Nothing
 * is counted before that call.
 */
using UnityEngine;
[System.Serializable]
public class autoDestroy : MonoBehaviour
{
	float limit;
	float timer;
	bool isStart = false;
	public  autoDestroy()
	{
	}
	public void Start ()
	{
	}
	public void Update ()
	{
		if(isStart){
			this.timer += Time.deltaTime;
			if(this.timer > this.limit){
				Object.Destroy(base.gameObject);
			}
		}
	}
	public void setTimer (float time)
	{
		limit = time;	
		isStart = true;


	}
	public void Main ()
	{
	}
}
