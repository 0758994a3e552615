/*
 * Draws a number of up to three digits with three digit sprites, each named "combo_book_" plus its
 * digit and scaled per glyph by size. setNum splits the number into hundreds, tens and ones and
 * fills thirdDigit, secondDigit and firstDigit; setNum2 fills only the tens and ones slots.
 * Leading zeros are drawn in dim grey, while the ones digit is always white so that zero still
 * reads as "0". The RUN context menu item applies the num field set in the inspector.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class threeDigitReplaceScript : MonoBehaviour
{
    /// <summary>
    /// firstDigit holds the ones, secondDigit the tens and thirdDigit the hundreds.
    /// </summary>
    public Transform firstDigit;
    public Transform secondDigit;
    public Transform thirdDigit;
    /// <summary>
    /// Multiplies every glyph's base size; left at zero, every set call scales the digits down to
    /// nothing.
    /// </summary>
    public float size;
    public int num;
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    [ContextMenu("RUN")]
    public virtual void setInspector()
    {
        setNum(num);
    }
    
    public virtual void setNum(int num)
    {
        // Splits by integer division: 305 gives hundreds 3, tens 0 and ones 5, and 42 gives 0, 4
        // and 2. Numbers of 1000 or more give a two-digit hundreds value, so 1234 gives
        // "combo_book_12", and negative input gives negative digits.
        int num2 = num / 100;
        int num3 = num % 100;
        int num4 = num3 / 10;
        num3 %= 10;
        int num5 = num3;
        if (num2 != 0)
        {
            ((UISprite)thirdDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)thirdDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_book_", num2.ToString());
            // Glyph 1 is narrower and taller at 22 by 33 units, glyph 4 is 38 by 32, and all other
            // digits use 42 by 32, each multiplied by size.
            if (num2 == 1)
            {
                thirdDigit.transform.localScale = new Vector3(22 * size, 33 * size, 1);
            }
            else
            {
                if (num2 == 4)
                {
                    thirdDigit.transform.localScale = new Vector3(38 * size, 32 * size, 1);
                }
                else
                {
                    thirdDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
                }
            }
        }
        else
        {
            // A zero hundreds digit is always a leading zero, so it gets the default width and is
            // drawn in dark grey.
            thirdDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
            ((UISprite)thirdDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(0.2F, 0.2F, 0.2F, 1);
            ((UISprite)thirdDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_book_0";
        }
        if (num4 != 0)
        {
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_book_", num4.ToString());
            if (num4 == 1)
            {
                secondDigit.transform.localScale = new Vector3(22 * size, 33 * size, 1);
            }
            else
            {
                if (num4 == 4)
                {
                    secondDigit.transform.localScale = new Vector3(38 * size, 32 * size, 1);
                }
                else
                {
                    secondDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
                }
            }
        }
        else
        {
            secondDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
            // A zero tens digit is dimmed only when the hundreds digit is also zero, so 305 shows
            // a white middle "0" and 7 shows grey, grey, then white.
            if (num2 == 0)
            {
                ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(0.2F, 0.2F, 0.2F, 1);
            }
            else
            {
                ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            }
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_book_0";
        }
        if (num5 != 0)
        {
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_book_", num5.ToString());
            if (num5 == 1)
            {
                firstDigit.transform.localScale = new Vector3(22 * size, 33 * size, 1);
            }
            else
            {
                if (num5 == 4)
                {
                    firstDigit.transform.localScale = new Vector3(38 * size, 32 * size, 1);
                }
                else
                {
                    firstDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
                }
            }
        }
        else
        {
            // The ones digit stays white even at zero, so 0 renders as two dim zeros followed by a
            // white "0".
            firstDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_book_0";
        }
    }
    
    /// <summary>
    /// Works like setNum for the tens and ones and leaves thirdDigit as it was. The hundreds value
    /// is still computed so that 105 keeps its middle zero white while 5 gets a grey tens zero.
    /// </summary>
    public virtual void setNum2(int num)
    {
        int num2 = num / 100;
        int num3 = num % 100;
        int num4 = num3 / 10;
        num3 %= 10;
        int num5 = num3;
        if (num4 != 0)
        {
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_book_", num4.ToString());
            if (num4 == 1)
            {
                secondDigit.transform.localScale = new Vector3(22 * size, 33 * size, 1);
            }
            else
            {
                if (num4 == 4)
                {
                    secondDigit.transform.localScale = new Vector3(38 * size, 32 * size, 1);
                }
                else
                {
                    secondDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
                }
            }
        }
        else
        {
            secondDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
            if (num2 == 0)
            {
                ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(0.2F, 0.2F, 0.2F, 1);
            }
            else
            {
                ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            }
            ((UISprite)secondDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_book_0";
        }
        if (num5 != 0)
        {
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_book_", num5.ToString());
            if (num5 == 1)
            {
                firstDigit.transform.localScale = new Vector3(22 * size, 33 * size, 1);
            }
            else
            {
                if (num5 == 4)
                {
                    firstDigit.transform.localScale = new Vector3(38 * size, 32 * size, 1);
                }
                else
                {
                    firstDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
                }
            }
        }
        else
        {
            firstDigit.transform.localScale = new Vector3(42 * size, 32 * size, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
            ((UISprite)firstDigit.gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_book_0";
        }
    }
    
    public virtual void Main()
    {
    }
}
