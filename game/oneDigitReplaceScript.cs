/*
 * Shows a single digit sprite and resizes it per digit; setNum picks the sprite named combo_book_
 * plus the number, and setNum2 does the same while also resetting the sprite color to opaque
 * white.
 */
using UnityEngine;

[System.Serializable]
public class oneDigitReplaceScript : MonoBehaviour{
	public Transform firstDigit;
	public float size;
	public int num; // for test
	
	public virtual void Start () {}
	
	public virtual void Update () {}
	
	/// <summary>
	/// Lets the inspector value num be applied from the component's context menu.
	/// </summary>
	[ContextMenu ("RUN")]
	public virtual void setInspector() { setNum(num); }
	
	public virtual void setNum(int a)
	{
		// Scale is a per-digit base size times size: 1 is 22x33, 4 is 38x32, and all others,
		// including 0, are 42x32; with size 0.5 a 1 becomes 11x16.5.
		int digit1 = a;
		if( digit1 != 0 )
		{
			firstDigit.gameObject.GetComponent<UISprite>().spriteName = "combo_book_" + digit1;
			if(digit1 == 1){
				firstDigit.transform.localScale = new Vector3(22*size, 33*size, 1);
			}else if(digit1 == 4){
				firstDigit.transform.localScale = new Vector3(38*size, 32*size, 1);
			}else{
				firstDigit.transform.localScale = new Vector3(42*size, 32*size, 1);
			}
			
		}else{
				firstDigit.transform.localScale = new Vector3(42*size, 32*size, 1);
			firstDigit.gameObject.GetComponent<UISprite>().spriteName = "combo_book_0";
		}
	}

	public virtual void setNum2(int a)
	{
		int digit1 = a;
		if( digit1 != 0 )
		{
			firstDigit.gameObject.GetComponent<UISprite>().color = new Color(1,1,1,1);
			firstDigit.gameObject.GetComponent<UISprite>().spriteName = "combo_book_" + digit1;
			if(digit1 == 1){
				firstDigit.transform.localScale = new Vector3(22*size, 33*size, 1);
			}else if(digit1 == 4){
				firstDigit.transform.localScale = new Vector3(38*size, 32*size, 1);
			}else{
				firstDigit.transform.localScale = new Vector3(42*size, 32*size, 1);
			}
		}else{
				firstDigit.transform.localScale = new Vector3(42*size, 32*size, 1);
			firstDigit.gameObject.GetComponent<UISprite>().color = new Color(1,1,1,1);
				firstDigit.gameObject.GetComponent<UISprite>().spriteName = "combo_book_0";
		}
	}
}
