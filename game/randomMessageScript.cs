/*
 * Fills message labels with texts from messageList: getRandomMessage picks distinct random entries
 * for every label, and the inspector flags textCheck and randomTextCheck, handled in Update, cycle
 * or randomize the first label once per set.
 */
using UnityEngine;

[System.Serializable]
public class randomMessageScript : MonoBehaviour{

	public bool autoSet		= true;
	public GameObject[] messageObj = new GameObject[3];
	public string[] messageList;
	public bool textCheck;
	public bool randomTextCheck;
	public int checkIndex;
	
	private string[] messages;
	private int[] randomIndex = new int[3];
	
	public virtual void Awake()
	{
		if(autoSet)	getRandomMessage();
	}
	
	public virtual void getRandomMessage()
	{
		// Used entries in the copy are set to null so later draws skip them; the loop only ends
		// when an unused entry is drawn, so messageList needs at least as many non-null entries as
		// there are labels.
		messages = (string[])messageList.Clone();
		
		for(int count = 0; count < messageObj.Length; count++)
		{
			while(true)
			{
				randomIndex[count] = Random.Range(0,messageList.Length)+1;
				if(messages[randomIndex[count]-1] != null)
				{
					messageObj[count].gameObject.GetComponent<UILabel>().text = messages[randomIndex[count]-1];
					messages[randomIndex[count]-1] = null;
					break;
				}
			}
		}
	}
	
	public virtual void getRandomMessageOne()
	{
		messageObj[0].gameObject.GetComponent<UILabel>().text = messageList[Random.Range(0,messageList.Length)];
		
	}
	
	public virtual void Update()
	{
		if(textCheck && messageList.Length > 0)
		{
			if(checkIndex >= messageList.Length) checkIndex = 0;
			messageObj[0].gameObject.GetComponent<UILabel>().text = messageList[checkIndex];
			checkIndex++;
			textCheck = false;
		}
		if(randomTextCheck && messageList.Length >0)
		{
			getRandomMessageOne();
			randomTextCheck = false;
		}
	}
}
