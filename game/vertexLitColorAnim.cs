/*
 * Every frame, writes the r, g, b and a fields into this renderer's material as its _Emission
 * colour, so animating the fields animates the emission.
 */
using UnityEngine;
[System.Serializable]
public class vertexLitColorAnim : MonoBehaviour
{
	public float r;
	public float g;
	public float b;
	public float a;
	Material m;
	public vertexLitColorAnim()
	{
		
	}
	public void Start ()
	{
		m = this.renderer.material;
	}
	public void Update ()
	{
		m.SetColor("_Emission",new Color(r,g,b,a));
	}
	public void Main ()
	{
	}
}
