/// <summary>
/// Spawns fading afterimages of a sibling named "player". Start loads an atlas prefab from
/// Resources, instantiates it as a child, waits for isStart, then runs startAfterImage. That
/// coroutine gives the atlas a new material using the player's atlas texture. Then, every rate
/// seconds while the player is active, it clones the player under this object with
/// afterImageSlideScript attached, so each clone slides by moveX and fades by decAlpha on its own.
/// </summary>
[System.Serializable]
public class afterimageScript : UnityEngine.MonoBehaviour {
	/*start signal*/
	public bool isStart = false;

	/*after images texture*/
	private UnityEngine.Transform haveAtlas = null;
	
	/*distance between images*/
	public float moveX = -0.5f;
	
	/*rate of decrease alpha*/
	public float decAlpha = 0.01f;
	
	/*frequency of apearing afterimage*/
	public float rate = 0.2f;

	public System.Collections.IEnumerator Start() {
		/*load and prepare prefab of altas*/
		var prefab = (UnityEngine.Transform)(UnityEngine.Resources.Load("afterImageAtlas", typeof(UnityEngine.Transform)));
		
		haveAtlas = UnityEngine.Object.Instantiate(prefab) as UnityEngine.Transform;
		haveAtlas.transform.parent = transform;
		
		/*start after image*/
		while(!isStart)  yield return null;
		
		yield return StartCoroutine(startAfterImage());
	}
	
	public void Update() {
		
	}
	
	/*afterimage method*/
	public System.Collections.IEnumerator startAfterImage() {
		// Requires this object's parent to have a child named "player" that carries a UISprite.
		var target = transform.parent.transform.Find("player").transform;
			
		gameObject.layer = target.gameObject.layer;
		
		transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
		var fixedPos = transform.localPosition.z + 1;		
		var newPos = transform.localPosition;
		newPos.z = fixedPos;
		transform.localPosition = newPos;

		transform.localScale = new UnityEngine.Vector3(1, 1, 1);
		
		/*texture setting*/
		UIAtlas atlas = ((UISprite)(target.gameObject.GetComponent(typeof(UISprite)))).atlas;
		var l_material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
		var atlasMaterial = atlas.spriteMaterial;
		l_material.mainTexture = atlasMaterial.mainTexture;

		((UIAtlas)(haveAtlas.gameObject.GetComponent(typeof(UIAtlas)))).spriteMaterial = l_material;

		while(target.gameObject.activeSelf){
						
			UnityEngine.Transform instancedAfterImage = UnityEngine.Object.Instantiate(target) as UnityEngine.Transform;
			(instancedAfterImage.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas = ((UIAtlas)(haveAtlas.gameObject.GetComponent(typeof(UIAtlas))));
			
			// This object sits at its parent's origin with unit scale and shares the player's
			// parent, so copying the player's local position and scale puts the clone's x and y
			// over the player.
			instancedAfterImage.transform.parent = transform;
			instancedAfterImage.transform.localPosition = target.transform.localPosition;
			instancedAfterImage.transform.localScale = target.localScale;
			instancedAfterImage.gameObject.AddComponent(typeof(afterImageSlideScript));
			(instancedAfterImage.gameObject.GetComponent(typeof(afterImageSlideScript)) as afterImageSlideScript).startSlide(moveX, decAlpha);
			instancedAfterImage.gameObject.layer = gameObject.layer;
			
			// With the default rate of 0.2, about five afterimages spawn per second; the extra
			// null yield adds one frame to each interval.
			yield return new UnityEngine.WaitForSeconds(rate);
			
			yield return null;
		}
	}
}
