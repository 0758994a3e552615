/*
 * Keeps a player ID and flag, pushes them to an upper and a lower AwakeSelectPanel, and switches
 * each panel window's on and off buttons.
 */
using UnityEngine;

[System.Serializable]
public class AwakePlayerSelectControl : MonoBehaviour
{
	[SerializeField]
	private bool isPlayerUniqueID;
	[SerializeField]
	private string playerID;

	public AwakeSelectPanel awakeSelectPanel1;		//上部のパネル
	public AwakeSelectPanel awakeSelectPanel2;		//下部のパネル

	//コンストラクタ
	public AwakePlayerSelectControl()
	{
		playerID = string.Empty;
	}


	public virtual void setAll()
	{
		awakeSelectPanel1.setAll(playerID, isPlayerUniqueID);
		awakeSelectPanel2.setAll(playerID, isPlayerUniqueID);
	}
	public virtual void setAll(string player_id)
	{
		playerID = player_id;
		setAll();
	}
	/// <summary>
	/// The overloads chain: this stores the flag, the one-argument form stores the ID, and the
	/// parameterless form sends both stored values to both panels.
	/// </summary>
	public virtual void setAll(string player_id, bool isUnique)
	{
		isPlayerUniqueID = isUnique;
		setAll(player_id);
	}

	/// <summary>
	/// Updates one panel only and leaves the stored ID and flag unchanged.
	/// </summary>
	public virtual void set1Panel(string player_id, bool isUnique)
	{
		awakeSelectPanel1.setAll (player_id, isUnique);
	}
	public virtual void set2Panel(string player_id, bool isUnique)
	{
		awakeSelectPanel2.setAll (player_id, isUnique);
	}

	/// <summary>
	/// Shows exactly one of the two buttons; if a path is missing, Find returns null and this
	/// throws.
	/// </summary>
	public virtual void upperPanelOnOff(bool  isActive){
		//表示領域
		((GameObject)transform.Find ("awakeCenterPanel/editAwakeSlectWindowPrefab1/onButton").gameObject).SetActive (isActive);
		//表示窓消す
		((GameObject)transform.Find ("awakeCenterPanel/editAwakeSlectWindowPrefab1/offButton").gameObject).SetActive (!isActive);
	}
	public virtual void lowerPanelOnOff(bool  isActive){
		//表示領域
		((GameObject)transform.Find ("awakeCenterPanel/editAwakeSlectWindowPrefab2/onButton").gameObject).SetActive (isActive);
		//表示窓消す
		((GameObject)transform.Find ("awakeCenterPanel/editAwakeSlectWindowPrefab2/offButton").gameObject).SetActive (!isActive);
	}

}
