/*
 * Fills the popup's label with the given item count wrapped in an NGUI colour tag.
 */
using UnityEngine;

[System.Serializable]
public class AwakeOneResetPopup : MonoBehaviour
{
    public UILabel	replaceLabel;
	public UIButtonMessage OKButton;
	

	public virtual void  Init (int itemCount){
        replaceLabel.text = "現在  [ffa800]" + itemCount + "[-]個";
    }

}
