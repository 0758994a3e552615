/*
 * Every frame writes the r, g, b and a fields into the attached UISprite's color, so changes to
 * them show on the next frame.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable()]
public class spriteColorReplace : MonoBehaviour
{
    public float r = 1F;
    public float g = 1F;
    public float b = 1F;
    public float a = 1F;
    public virtual void Update()
    {
        ((UISprite)gameObject.GetComponent(typeof(UISprite))).color = new Color(r, g, b, a);
    }
    
    public virtual void Main()
    {
    }
}
