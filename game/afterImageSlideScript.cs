/// <summary>
/// Slides one afterimage sprite along x and fades it every frame, then destroys the object once its
/// alpha reaches zero. Nothing moves until startSlide supplies the step and fade rate.
/// </summary>
[System.Serializable]
public class afterImageSlideScript : UnityEngine.MonoBehaviour {
	/*move satatus*/
	private bool isStart = false;
	
	/*slide speed*/
	private float moveX = -0.5f;
	
	/*decrease alpha speed*/
	private float decAlpha = 0.01f;
	
	public System.Collections.IEnumerator Start() {
		while(!isStart) yield return null;
		
		while(isStart) {
			
			var fixedPos = transform.localPosition.x + moveX;
			var newPos = transform.localPosition;
			newPos.x = fixedPos;
			transform.localPosition = newPos;
			var fixedAlpha = (GetComponent(typeof(UISprite)) as UISprite).color.a - decAlpha;
			var p = (GetComponent(typeof(UISprite)) as UISprite).color;
			p.a = fixedAlpha;
			(GetComponent(typeof(UISprite)) as UISprite).color = p;
			
			// Checks the alpha after the write, so the last step may go below zero and still
			// destroy the object. With the default 0.01 step from full alpha, this takes about 100
			// frames.
			if((GetComponent(typeof(UISprite)) as UISprite).color.a <= 0)
				Destroy(this.gameObject);
						
			yield return null;
		}
	}
	
	public void Update() {
		
	}
	
	public void startSlide(float x, float alpha) {
		/*start to move*/
		isStart = true;
		
		moveX = x;
		
		decAlpha = alpha;
	}
}
