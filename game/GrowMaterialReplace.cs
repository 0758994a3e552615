/*
 * Init gives the sprite on playerPrefab a glowing look. It clones that sprite's atlas and builds a
 * new material from a glow shader, with fixed glow colours and keywords and the original atlas
 * texture. It puts that material on the clone and points the sprite at the clone.
 * changeGrowMaterial and changeNomalMaterial only yield once.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class growMaterialReplace : MonoBehaviour
{
		public bool isStart;
		public GameObject haveAtlas;
		public GameObject keepAtlas;
		public Transform target;
		public Transform playerPrefab;
		public Material keepMaterial;
	public  growMaterialReplace()
	{

	}
	
	public IEnumerator Init()
	{
		UIAtlas l_atlas;

		// Only the clone gets the new material, so other sprites still using the original atlas
		// keep drawing normally.
		l_atlas= (UIAtlas)GameObject.Instantiate((playerPrefab.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas); 
		Material l_material;
		UIAtlas l_atlas_ = (UIAtlas)(playerPrefab.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas.gameObject.GetComponent(typeof(UIAtlas));
		l_material  = new Material(Shader.Find("Unlit/Transparent Colored(Glow)"));
		l_material.SetColor("_GlowColor", new Color(0.89F, 0.89F, 0.89F, 0.80F));
		l_material.SetColor("_GlowColorMult", new Color(0.486F, 0.5F, 0.26F, 1F));
		l_material.EnableKeyword("GLOWEFFECT_USE_MAINTEX_OFF");
		l_material.EnableKeyword("GLOWEFFECT_USE_GLOWTEX_OFF");
		l_material.EnableKeyword("GLOWEFFECT_USE_GLOWCOLOR");
		l_material.EnableKeyword("GLOWEFFECT_USE_VERTEXCOLOR_OFF");		
		l_material.EnableKeyword("GLOWEFFECT_MULTIPLY_COLOR");
		// The glow material reuses the atlas texture, so the sprite coordinates in the cloned
		// atlas still match.
		l_material.mainTexture = (playerPrefab.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas.spriteMaterial.mainTexture;
		l_atlas.spriteMaterial = l_material;
		(playerPrefab.gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas = l_atlas;
		
		yield return null;
	}
	public IEnumerator changeGrowMaterial ()
	{		
		yield return null;
	}
	public IEnumerator changeNomalMaterial ()
	{
		yield return null;
	}
	public void Main ()
	{
	}
}
