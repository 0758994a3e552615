/*
 * Copies the main texture of the parent sprite's atlas material onto this object's particle
 * material. Setting isSet runs this once, on the next Update, and then clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class particleMaterialReplace : MonoBehaviour {
	public bool isSet;
	
	public virtual void  Start ()
	{
	
	}
	
	public virtual void  Update ()
	{
		if(isSet){
			setParticle();
			isSet  = false;
		}
	
	}
	
	//切り替え開始
	public virtual void setParticle(){

		UIAtlas atlas = ((UISprite)((Component)this.transform.parent).gameObject.GetComponent(typeof(UISprite))).atlas;

		Material cardMater = atlas.spriteMaterial;

		Texture cardTexture = cardMater.mainTexture;

		Renderer mesh = ((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).renderer;
		// Reading renderer.material makes a copy for this renderer only, so other renderers are
		// left unchanged.
		Material mater = mesh.material;
		mater.mainTexture = cardTexture;
		mesh.material = mater;
	}
}
