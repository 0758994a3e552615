/*
 * Fills up to six member profile slots from a list of member dictionaries, each showing the team
 * name, win, draw and loss counts, a player card and rows of cup icons. Init and Init2 reset the
 * scrolling view and enable dragging only when there are more than three members. They then run
 * memberProfReplace for each shown member, which calls cupPanelReplace and makeCup. Init and Init2
 * set gameController, which memberProfReplace and makeCup rely on, so one of them must run first.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class pokeLeaguerMemberPanel : MonoBehaviour
{
	// メンバーのプロフリスト
	public GameObject[] memberProfs = new GameObject[ 6 ];
	public GameObject gameController;
/// <summary>
/// This is the version for a clipped UIPanel list: it scrolls the list back to the top and re-lays
/// the grid after slots are shown or hidden.
/// </summary>
public virtual void  Init ( List<object> memberList  ){
		this.gameController = (GameObject.Find( "gameController" ) as GameObject);
		var memberCount= memberList.Count;
		var i  = 0;
		Dictionary<string,object> memberData= null;
		
		
		
		
		// Setting y to 0 makes the list open at its start rather than where it was last dragged.
		var newPosition  = transform.Find( "list" ).transform.localPosition;
		newPosition.y = 0;
		transform.Find( "list" ).transform.localPosition = newPosition;
		
		(transform.Find( "list" ).gameObject.GetComponent(typeof(UIPanel)) as UIPanel).clipRange = new Vector4( 0, (-10), 592, 752 );
		// Up to three members are treated as fitting without scrolling. From four members on,
		// dragging is turned on.
		if( memberCount <= 3 ){
			(transform.Find( "list" ).gameObject.GetComponent(typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = false;
		}else{
			(transform.Find( "list" ).gameObject.GetComponent(typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = true;
		}
		// Slots past the member count are hidden, and members after the sixth are never shown.
		for ( i  = 0; i < 6; i++ ){
			if( i < memberCount ){
				var __item= memberList[ i ];
				memberData = (((__item as Dictionary<string,object>)is Dictionary<string,object> || __item is Dictionary<string,object>)?(Dictionary<string,object>)__item : (Dictionary<string,object>)Boo.Lang.Runtime.RuntimeServices.Coerce( __item, typeof(Dictionary<string,object>) ));
				this.memberProfs[ i ].gameObject.SetActive( true );
				this.memberProfReplace( memberData, this.memberProfs[ i ].gameObject );
			}else{
				this.memberProfs[ i ].gameObject.SetActive( false );
			}
		}
		
		(transform.Find( "list/grid" ).gameObject.GetComponent(typeof(UIGrid)) as UIGrid).Reposition();
	}
	
	/// <summary>
	/// This is the version for a camera-scrolled list: it moves the list camera to y = -13 and
	/// toggles UIDragCamera on the window instead of UIDraggablePanel. It does not reposition a
	/// grid.
	/// </summary>
	public virtual void  Init2 ( List<object> memberList  ){
		this.gameController = (GameObject.Find( "gameController" ) as GameObject);
		var memberCount= memberList.Count;
		var i  = 0;
		Dictionary<string,object> memberData= null;
		
		
		
		
		var newPosition  = transform.Find( "list/Camera" ).transform.localPosition;
		newPosition.y = (-13);
		transform.Find( "list/Camera" ).transform.localPosition = newPosition;
		if( memberCount <= 3 ){
			(transform.Find( "windowPanel/window" ).gameObject.GetComponent(typeof(UIDragCamera)) as UIDragCamera).enabled = false;
		}else{
			(transform.Find( "windowPanel/window" ).gameObject.GetComponent(typeof(UIDragCamera)) as UIDragCamera).enabled = true;
		}
		for ( i  = 0; i < 6; i++ ){
			if( i < memberCount ){
				var __item= memberList[ i ];
				memberData = (((__item as Dictionary<string,object>)is Dictionary<string,object> || __item is Dictionary<string,object>)?(Dictionary<string,object>)__item : (Dictionary<string,object>)Boo.Lang.Runtime.RuntimeServices.Coerce( __item, typeof(Dictionary<string,object>) ));
				this.memberProfs[ i ].gameObject.SetActive( true );
				this.memberProfReplace( memberData, this.memberProfs[ i ].gameObject );
			}else{
				this.memberProfs[ i ].gameObject.SetActive( false );
			}
		}
		
	}
	
	/// <summary>
	/// Requires the keys team_name, win_cnt, draw_cnt, lose_cnt, player_id, league_vict_cnt and
	/// tour_vict_cnt. If one is missing, the dictionary indexer throws KeyNotFoundException.
	/// </summary>
	public virtual void  memberProfReplace ( Dictionary<string,object> memberData , GameObject memberProf  ){
		(memberProf.transform.Find( "animPanel/InfoPanel/leagueLabel1" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = memberData[ "team_name" ].ToString();
		(memberProf.transform.Find( "animPanel/InfoPanel/kachiLabel" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = memberData[ "win_cnt" ].ToString() ;
		(memberProf.transform.Find( "animPanel/InfoPanel/wakeLabel" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = memberData[ "draw_cnt" ].ToString() ;
		(memberProf.transform.Find( "animPanel/InfoPanel/makeLabel" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = memberData[ "lose_cnt" ].ToString() ;
		this.cupPanelReplace( memberProf.transform.Find( "animPanel/InfoPanel/cupPanel" ).transform, memberData );
		
		(this.gameController.gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).playerSpriteReplace( memberData[ "player_id" ].ToString(), memberProf.transform.Find( "animPanel/playerListCardPrefab" ).gameObject, 1 );
		// player_name is optional. Without it the leader name label is cleared, so a previous
		// member's name does not stay on the card.
		if( memberData.ContainsKey( "player_name" ) ){
			(memberProf.transform.Find( "animPanel/playerListCardPrefab/labelLeaderName" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = (string)Boo.Lang.Runtime.RuntimeServices.Coerce( memberData[ "player_name" ], typeof(string) );
		}else{
			(memberProf.transform.Find( "animPanel/playerListCardPrefab/labelLeaderName" ).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = string.Empty ;
		}
	}
	

	public virtual void  cupPanelReplace ( Transform cupPanel , Dictionary<string,object> memberData  ){
		var cups = cupPanel.gameObject.GetComponentsInChildren(typeof(UISprite));
		
		// Existing cup sprites are destroyed first, so repeated calls replace the icons instead of
		// adding to them. They are collected before any new cup is made, so the new cups are not
		// caught here.
		foreach ( UISprite item in cups ){
			Destroy( item.gameObject );
		}
		var mode = 0;
		var cupCountAll  = 0;
		Transform parentLocalTransform= null;
		
		var oneCount = 0;
		var fiveCount = 0;
		var tenCount = 0;
		var fiftyCount = 0;
		var moveX = 0;
		var i = 0;
		Transform cupObj= null;
			
		
		// Pass 0 draws league wins under leagueCupPanel and pass 1 draws tournament wins under
		// worldCupPanel. moveX restarts at 0 for each pass.
		for ( mode = 0; mode < 2; mode++){
			if( mode == 0 ){
				cupCountAll = System.Convert.ToInt32( memberData[ "league_vict_cnt" ].ToString() );
				parentLocalTransform = (cupPanel.transform.Find( "leagueCupPanel" ) as Transform).transform ;
			}else{
				cupCountAll = System.Convert.ToInt32( memberData[ "tour_vict_cnt" ].ToString() );
				parentLocalTransform = (cupPanel.transform.Find( "worldCupPanel" ) as Transform).transform ;
			}
			// Splits the count into 50, 10, 5 and 1 cups with integer division, so Mathf.Floor
			// changes nothing. For 67: 67/50 = 1, (67 % 50)/10 = 1, (67 % 10)/5 = 1 and 67 % 5 =
			// 2, which gives five icons at x 0, 36, 72, 108 and 144.
			fiftyCount = System.Convert.ToInt32( Mathf.Floor( ( cupCountAll / 50) ) );
			tenCount = System.Convert.ToInt32( Mathf.Floor( ( ( cupCountAll % 50 ) / 10) ) );
			fiveCount = System.Convert.ToInt32( Mathf.Floor( ( ( cupCountAll % 10 ) / 5) ) );
			oneCount = System.Convert.ToInt32( Mathf.Floor( ( cupCountAll % 5 ) ) );
			moveX = 0;
			for ( i = 0; i < fiftyCount; i++ ){
				this.makeCup( parentLocalTransform, "cup_50_icon" , (moveX) );
				moveX += 36;
			}
			for ( i = 0; i < tenCount; i++ ){
				this.makeCup( parentLocalTransform, "cup_10_icon" , (moveX) );
				moveX += 36;
			}
			for ( i = 0; i < fiveCount; i++ ){
				this.makeCup( parentLocalTransform, "cup_05_icon" , (moveX) );
				moveX += 36;
			}
			for ( i = 0; i < oneCount; i++ ){
				// Only one-cup icons get this tint, and the others keep the prefab's sprite color.
				cupObj = this.makeCup( parentLocalTransform, "cup_01_icon" , (moveX) );
				((cupObj.gameObject.GetComponent(typeof(UISprite)) as UISprite) as UIWidget).color = new Color( 0.12f, 0.4f, 0.64f );
				moveX += 36;
			}
		}
	}
	

	/// <summary>
	/// Clones leagueControlScript.cupPrefab from gameController and names the clone after its
	/// sprite. It places the clone at posX along the parent's local x axis at unit scale, then
	/// sizes it to the sprite with MakePixelPerfect.
	/// </summary>
	public virtual Transform  makeCup ( Transform cupPanel , string spriteName , float posX  ){
		var cupObj= (Instantiate( (this.gameController.gameObject.GetComponent(typeof(leagueControlScript)) as leagueControlScript).cupPrefab ) as Transform);
		cupObj.gameObject.name = spriteName;
		cupObj.transform.parent = cupPanel.transform ;
		cupObj.transform.localPosition = new Vector3( posX, 0, 0 );
		cupObj.transform.localScale = new Vector3( 1f, 1f, 1f );
		(cupObj.gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = spriteName ;
		(cupObj.gameObject.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();
		return cupObj as Transform;
	}
	

	/// <summary>
	/// Starts the three transition coroutines without waiting for any of them, so they run
	/// concurrently from this frame.
	/// </summary>
	public virtual void  onBackFriendMatchTop ( GameObject button  ){
		StartCoroutine ( (button.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll() );
		StartCoroutine ( (button.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow() );
		StartCoroutine ( (button.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition() );
	}
	
	public virtual void  Main (){}	

}
