/*
 * Mirrors an object horizontally to face the right way: fixDirection reads a direction code for id
 * from DataControlBase.player_img, falling back to DataControlBase.m_player, then sets the sign of
 * the x scale by screen side.
 */
using UnityEngine;

[System.Serializable]
public class playerDirectionScript : MonoBehaviour{
	public bool isRightSide = true;
	public string id;
	public int direction;
	
	public virtual void fixDirection()
	{
		System.Collections.Generic.Dictionary<string,object> dict = null;
		if(id != string.Empty)
		{
			if(DataControlBase.player_img.ContainsKey(id))
				dict				= DataControlBase.player_img[id] as System.Collections.Generic.Dictionary<string, object>;
			
			// m_player is only tried when player_img has no entry with a direction key; if id is
			// empty or nothing matches, direction keeps its previous value.
			if(dict != null && dict.ContainsKey("direction"))
				direction	= int.Parse(dict["direction"].ToString());
			else{
				dict				= null;
				if(DataControlBase.m_player.ContainsKey(id))
					dict				= DataControlBase.m_player[id] as System.Collections.Generic.Dictionary<string, object>;
				
				if(dict != null )
					direction	= int.Parse(dict["direction"].ToString());
			}
		}
		
		
		
		// Only the sign of x changes, so its magnitude is kept; code 1 on the right side or 2 on
		// the left gives negative x.
		if(isRightSide)		// 화면의 오른쪽에 있을경우
		{
			if(direction == 1)	//우향
				transform.localScale	= new Vector3(-1 * Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
			else				//좌향
				transform.localScale	= new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}else{				// 화면의 왼쪽에 있을경우
			if(direction == 2)	// 좌향
				transform.localScale	= new Vector3(-1 * Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
			else				// 우향
				transform.localScale	= new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
	}
}
