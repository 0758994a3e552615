/*
 * Offers two ways to change this object's renderer: tint its current material, or swap in a new
 * glow-shader material that has fixed glow colours and keywords and keeps the old main texture.
 */
using UnityEngine;
[System.Serializable]
public class ballMaterialChange : MonoBehaviour
{
	public  ballMaterialChange()
	{
	}
	public void Start ()
	{
	}
	public void Update ()
	{
	}
	public void materialColorChange (Color c)
	{
		// renderer.material returns this renderer's own material instance, so the tint does not
		// reach other objects sharing the material.
		renderer.material.color = c;
	}
	public void materialChange ()
	{
		Material material = new Material(Shader.Find("Glow Effect/Glow"));
		material.SetColor("_GlowColor", new Color(0.89F, 0.89F, 0.89F, 0.80F));
		material.SetColor("_GlowColorMult", new Color(0.486F, 0.5F, 0.26F, 1F));
		material.EnableKeyword("GLOWEFFECT_USE_MAINTEX_OFF");
		material.EnableKeyword("GLOWEFFECT_USE_GLOWTEX_OFF");
		material.EnableKeyword("GLOWEFFECT_USE_GLOWCOLOR");
		material.EnableKeyword("GLOWEFFECT_USE_VERTEXCOLOR_OFF");		
		material.EnableKeyword("GLOWEFFECT_MULTIPLY_COLOR");
		// The texture has to be read before the next line replaces the material.
		material.mainTexture = renderer.material.mainTexture;
		renderer.material = material;
	}
	public void Main ()
	{
	}
}
