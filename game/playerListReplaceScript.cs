/*
 * Shows or hides a card's control panel by moving it: changeCardActive places the panel at the
 * origin or far off, and cardReplace asks the shared gameController's windowGeneratorScript to
 * build the card contents when active.
 */
using UnityEngine;

[System.Serializable]
public class playerListReplaceScript : MonoBehaviour{
	[System.NonSerialized]
	public static GameObject gameController;

	private bool cardActiveSelf = false;
	
	private Transform activeControlPanel;
	public Transform dragCam;
	
	
	
	public virtual void Awake()
	{
		// gameController is static, so the first instance's lookup is shared by all instances.
		if(gameController == null) gameController = GameObject.Find("gameController").gameObject;
		activeControlPanel = this.transform.Find("activeControlPanel").transform;
	}
	
	public virtual void listCardReplace(int id, bool active)
	{
		changeCardActive(active);
		cardReplace(id, active);
	}
	
	public virtual void cardReplace(int id, bool active)
	{
		if(active == true)
		{
			gameController.gameObject.GetComponent<windowGeneratorScript>().makePlayerListWindowOne(activeControlPanel, id);
		}
	}
	
	public virtual void changeCardActive(bool active)
	{
		if(active == true)
		{
			activeControlPanel.localPosition	        = new Vector3(0,0,0);
			cardActiveSelf = true;
		}
		else
		{
			// When hidden, y is the card's own y negated minus 201, e.g. card y 100 gives -301,
			// and z is 20000.
			activeControlPanel.localPosition= new Vector3(0,this.transform.localPosition.y*-1-201,20000);
			cardActiveSelf = false;
		}
		
	}
}
