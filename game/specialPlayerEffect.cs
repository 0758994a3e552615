/*
 * Start loads an atlas prefab from Resources and parents it here. It then polls isStart once per
 * frame. When isStart is set, one effect runs to completion and the flag is cleared. createEffect
 * spawns an animation object under this transform, with a copy of playerPrefab inside it. The copy
 * uses the loaded atlas with the target's texture and takes the target's position and scale. It is
 * then handed to animationScale and animationAlpha, and the animation object is destroyed after
 * 1.2 seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class specialPlayerEffect : MonoBehaviour
{
	public bool isStart = false;
	private Transform haveAtlas;
	public float rate;
	public Transform target;
	public Transform effectAnim;
	public Transform playerPrefab;
	public  specialPlayerEffect()
	{
	}
	public IEnumerator Start ()
	{
		// This one atlas is shared by every effect. createEffect overwrites its texture each time,
		// which also affects effects still on screen.
		Transform originalEffectGameObject = (Transform)Resources.Load("specialPlayerEffectAtlas",typeof(Transform));
		haveAtlas = (Transform)Instantiate(originalEffectGameObject);
		haveAtlas.transform.parent = this.transform;
		while(true){
			if(isStart){
				yield return StartCoroutine(createEffect());
				// The flag is cleared after the effect ends, so setting it again while an effect
				// plays has no lasting result.
				isStart = false;
			}
			else{
				yield return null;
			}
			yield return null;
		}
	}
	public IEnumerator createEffect ()
	{
		float f;
		Vector3 position = (this.transform.localPosition);
		// Each effect moves this object another 0.5 along z, so the moves add up: after three
		// effects it sits 1.5 from where it started.
		f = position.z + 0.5F;
		position.z = f;
		this.transform.localPosition = position;
		this.transform.localScale = new Vector3(1, 1, 1);
		UIAtlas atlas = ((target.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas as UIAtlas);
    	Material newMat;  
    	newMat = new Material(Shader.Find("Glow Effect/Glow Additive"));
		Material mat = atlas.spriteMaterial;
		newMat.mainTexture = mat.mainTexture;
		
		
		(haveAtlas.gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).spriteMaterial.mainTexture = mat.mainTexture;
		
		
		Transform  instancedEffectAnim = Instantiate(effectAnim) as Transform;
		instancedEffectAnim.transform.parent = this.transform;
		instancedEffectAnim.transform.localPosition = new Vector3(0,0,0);
		instancedEffectAnim.transform.localScale = new Vector3(1,1,1);
		
		
		Transform  instancedEffect = Instantiate(playerPrefab) as Transform;
		
			(instancedEffect.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas  = (UIAtlas)haveAtlas.gameObject.GetComponent(typeof(UIAtlas));
			(instancedEffect.gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName  = "0001_01";
			
			instancedEffect.transform.parent = instancedEffectAnim.transform;
			
			instancedEffect.transform.localPosition = target.transform.localPosition;
			instancedEffect.transform.localScale = target.transform.localScale;
			
		yield return null;
		
		instancedEffect.gameObject.layer = 16;
		instancedEffectAnim.gameObject.layer = 16;
		(instancedEffect.gameObject.GetComponent(typeof(UISprite)) as UISprite).pivot  = UIWidget.Pivot.Center;

		// setTarget captures the copy's current scale and colour, so it has to run after the
		// position and scale are copied from the target.
		yield return StartCoroutine((instancedEffectAnim.gameObject.GetComponent(typeof(animationScale)) as animationScale).setTarget(instancedEffect.transform));
		yield return StartCoroutine((instancedEffectAnim.gameObject.GetComponent(typeof(animationAlpha)) as animationAlpha).setTarget(instancedEffect.transform));
		(instancedEffectAnim.gameObject.GetComponent(typeof(autoDestroy)) as autoDestroy).setTimer(1.2f);
		(instancedEffectAnim.gameObject.GetComponent(typeof(Animation)) as Animation).animation.Play();
		yield return null;
	}
	public void Main ()
	{
	}
}
