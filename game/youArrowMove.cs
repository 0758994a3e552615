/// <summary>
/// Slides an arrow along x from -291 to moveX - 291 over timeLImit seconds once setTargetM starts
/// it. posInit puts it back at -291.
/// </summary>
[System.Serializable]
public class youArrowMove : UnityEngine.MonoBehaviour {
	public bool move = false;
	
	public float targetX = 0;
	
	public float timer = 0;
	
	public float moveX = 0;
	
	public float timeLImit = 1;
	
	public void Update() {
		if(move) {
			timer += UnityEngine.Time.deltaTime;
			
			// Progress is linear: with moveX 200 and timeLImit 1, half a second gives 100 - 291 =
			// -191.
			var currentX = moveX * (timer/timeLImit) - 291;
			
			var newPos = transform.localPosition;
			newPos.x = currentX;
			transform.localPosition = newPos;
			
			if(timer > timeLImit) {
				move = false;
				
				// Snaps to the exact end, because the last frame's timer can overshoot timeLImit.
				var finalX = moveX - 291;
			
				var newPos2 = transform.localPosition;
				newPos2.x = finalX;
				transform.localPosition = newPos2;
			}
		}
	}
	
	public void posInit() {
		int moveX = -291;
			
		var newPos2 = transform.localPosition;
		newPos2.x = moveX;
		transform.localPosition = newPos2;
	}
	
	public void setTargetM(float target) {
		move = false;
		
		this.targetX = target;
		
		timer = 0;
		
		moveX = this.targetX;
		move = true;
	}
}
