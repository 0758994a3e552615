/*
 * Drives the "other" menu area: it keeps a count badge on the bottom menu, shows a present count
 * on the top window, and opens each sub-panel under UIControl.otherPanel when its button is
 * pressed. Most button handlers follow one sequence: yield until loadControlScript has created the
 * panel, start the button's transitions, find the panel's own controller, hand it the header title
 * and sibling components from this GameObject, then start its rewrite coroutine. Several handlers
 * first yield on a dataControlScript request and continue only when the static
 * dataControlScript.result equals 1. Shared state lives in fields: instanceRewriteInherit is set
 * when the inherit panel opens and is used by the three password inputs, and campaignCode is read
 * and written through its getter, setter and inputReservationID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class otherControlScript : MonoBehaviour
{
	/// <summary>
	/// Cloned under menuBottomPanel as the "otherInfo" badge whenever otherInfoCnt is not zero.
	/// </summary>
	public Transform otherInfoPrefab;
	/// <summary>
	/// Badge on the top window that shows the present count; it is activated or deactivated rather
	/// than created or destroyed.
	/// </summary>
	public GameObject presentInfo;
	/// <summary>
	/// Holds the badge clone made in otherInfoReplace; its child "Label" receives the count through
	/// this reference.
	/// </summary>
	private Transform instancedOtherInfo;
	
	/// <summary>
	/// Ranges from 0 to 3, one for each true condition checked in getOtherInfoCount.
	/// </summary>
	private int otherInfoCnt;
	/// <summary>
	/// Copied from the present list size, then capped at 99 when displayed.
	/// </summary>
	private int presentBoxInfoCnt;
	
	/// <summary>
	/// Starts empty and is shared by setCampaignCode and inputReservationID, which both overwrite
	/// it, and by getCampaignCode.
	/// </summary>
	private string campaignCode = string.Empty;
	
	/// <summary>
	/// Taken from the same GameObject in Awake. Nearly every handler reads otherPanel or
	/// menuBottomPanel from it.
	/// </summary>
	private UIControlScript UIControl;
	/// <summary>
	/// Looked up in Start. optionSave and the option panel depend on it, so they need Start to have
	/// run first.
	/// </summary>
	private audioControlScript audioController;
	
	/// <summary>
	/// Passed by value to the option panel's setAll, so changes made on that side do not flow back
	/// into this field.
	/// </summary>
	private bool optionReady;
	
	private string linkURL;
	
	/// <summary>
	/// Assigned only in onOtherInheritButton. The three input*Pass methods forward to it, so they
	/// need that panel to have been opened first.
	/// </summary>
	private otherControlScript_inherit instanceRewriteInherit;
	
	public Transform tweetEventGridPrefab;
	public Transform tweetEventItemCardPrefab;
	public Transform tweetEventAttentionPrefab;
	
	/// <summary>
	/// Awake runs before any Start, so UIControl is cached before Start or any button handler uses
	/// it.
	/// </summary>
	public void Awake()
	{
		UIControl = GetComponent(typeof(UIControlScript)) as UIControlScript;
	}
	
	/// <summary>
	/// Finds the controller by its exact object name "audioController". GameObject.Find returns
	/// null when no such object exists, and the chained call would then throw.
	/// </summary>
	public void Start()
	{
		audioController = GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript)) as audioControlScript;
	}
	/// <summary>
	/// Counts the attention sources, one for each true condition, then redraws the badge. For
	/// example, a non-empty present list plus isColumnAttention gives 2.
	/// </summary>
	public void getOtherInfoCount()
	{
   		// The count is reset first so repeated calls recount instead of accumulating.
   		otherInfoCnt = 0;
		if(dataControlScript.present.Count != 0)
			otherInfoCnt++;
		if(dataControlScript.isAMAttention)
			otherInfoCnt++;
		if(dataControlScript.isColumnAttention)
			otherInfoCnt++;
		otherInfoReplace();
	}
	
  	/// <summary>
  	/// Creates the bottom-menu badge only when it is missing and writes the count into its label.
  	/// When the count drops to zero, it destroys the badge.
  	/// </summary>
  	public void otherInfoReplace()
	{
		if (otherInfoCnt != 0)
		{
			// The child is looked up by name so that repeated calls reuse one badge instead of
			// stacking clones.
			if(UIControl.menuBottomPanel.transform.Find("otherInfo") == null)
			{
				instancedOtherInfo = Instantiate(otherInfoPrefab) as Transform;
				// Instantiate names the clone with a "(Clone)" suffix. Renaming it is what lets
				// the lookups by "otherInfo" find it later.
				instancedOtherInfo.gameObject.name = "otherInfo";
				// Parenting keeps the world transform, so local position and scale are reassigned
				// afterwards to place the badge relative to the menu panel.
				instancedOtherInfo.transform.parent = UIControl.menuBottomPanel.transform;
				instancedOtherInfo.transform.localPosition = new Vector3(300, -415, -60);						
				instancedOtherInfo.transform.localScale = new Vector3(1, 1, 1);
			}
			
			(instancedOtherInfo.transform.Find("Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text 
            		= otherInfoCnt.ToString();

		}
		else
		{
			// With a count of zero, the badge object is removed entirely. The next non-zero count
			// creates it again.
			if(UIControl.menuBottomPanel.transform.Find("otherInfo") != null)
				Destroy(UIControl.menuBottomPanel.transform.Find("otherInfo").gameObject);
		}
	}
	/// <summary>
	/// Reloads the top data first. Only when result is 1 does it wait for the transition, rebuild
	/// the top window and status through SendMessage, and refresh the present badge.
	/// RequireReceiver makes Unity log an error if no component on this GameObject handles a
	/// message.
	/// </summary>
	public IEnumerator onOtherHeaderBackButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).getOtherTopData());
		if(dataControlScript.result == 1)
		{
			yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
			SendMessage("makeOtherTopWindow", SendMessageOptions.RequireReceiver);
            SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
			getOtherTopInfoCount();	
		}
	}
	/// <summary>
	/// Copies the present list size, which is 0 for an empty list, and starts the coroutine that
	/// displays it.
	/// </summary>
	public void getOtherTopInfoCount()
	{
   		if(dataControlScript.present.Count != 0)
			presentBoxInfoCnt = dataControlScript.present.Count;
		else
			presentBoxInfoCnt = 0;
		
		StartCoroutine(otherTopInfoReplace());
	}
	
   	/// <summary>
   	/// Shows the present badge with the count, or hides it when the count is zero. The hiding path
   	/// waits one frame before deactivating.
   	/// </summary>
   	public IEnumerator otherTopInfoReplace()
	{
		if (presentBoxInfoCnt != 0)
		{
			NGUITools.SetActive(presentInfo.gameObject, true);
			
			// The cap is written back into the field, so a count of 150 displays as "99" and the
			// field then holds 99.
			if(presentBoxInfoCnt >= 100)
				presentBoxInfoCnt = 99;
			(presentInfo.transform.Find("Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text 
                        = presentBoxInfoCnt.ToString();        
		}
		else
		{
			yield return null;
			
			NGUITools.SetActive(presentInfo.gameObject, false);
		}
	}
	
	/// <summary>
	/// Loads the present panel at local position (0,160,0) and wires its
	/// rewritePresentManagerScript to the window panel, its draggable camera, the header title and
	/// the sibling controllers. It then waits for the present list to download before rebuilding
	/// the panel.
	/// </summary>
	public IEnumerator onPresentBoxButton(GameObject button)
	{	
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObject(
                                                        "otherPresentPanel", 
                                                        "otherPresentPanel", 
                                                        UIControl.otherPanel, 
                                                        new Vector3(0, 160, 0), 
                                                        new Vector3(1, 1, 1), 
                                                        "OTHER"));         

        // Transitions are started without yield, so they run alongside the wiring below instead of
        // delaying it.
        StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		
		// The Find calls below only succeed because the load above was awaited and the panel
		// already exists under otherPanel.
		rewritePresentManagerScript rewritePresentManager 
            = (UIControl.otherPanel.transform.Find("otherPresentPanel").
               GetComponent(typeof(rewritePresentManagerScript)) as rewritePresentManagerScript);
		
        rewritePresentManager.setPresentWindowPanel(
            UIControl.otherPanel.transform.Find(
                "otherPresentPanel/otherPresentWindowPanel/presentWindowPanel").transform);
        rewritePresentManager.setPresentWindowCamera(
            (UIControl.otherPanel.transform.Find(
                "otherPresentPanel/otherPresentWindowPanel/presentWindowPanel/Camera").
             gameObject.GetComponent(typeof(UIDraggableCamera)) as UIDraggableCamera));
        (gameObject.GetComponent(typeof(presentBoxControlScript)) as presentBoxControlScript).setOtherPresentPanel(
            UIControl.otherPanel.transform.Find("otherPresentPanel").transform);				
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());
		
        dataControlScript dataControl = gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript;
        
		// GetComponent on this GameObject returns the first otherControlScript on it, so the
		// manager receives a way back to this controller.
		rewritePresentManager.setDataForOtherControlScript(
            	UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").
                    gameObject.GetComponent(typeof(UILabel)) as UILabel,
				(gameObject.GetComponent(typeof(presentBoxControlScript)) as presentBoxControlScript), button,
				UIControl.otherPanel.transform.Find("otherPresentPanel").transform,
				dataControl,
				(gameObject.GetComponent(typeof(windowGeneratorScript)) as windowGeneratorScript),
                (gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript),
                (gameObject.GetComponent(typeof(otherControlScript)) as otherControlScript),
                UIControl.otherPanel.transform.Find("otherPopUpPanel"),
                (gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript));
		
        // The rewrite starts only after the download finishes, so the panel is built from the
        // freshly fetched present list.
        yield return StartCoroutine(dataControl.sendGetPresent(true));
    	StartCoroutine(rewritePresentManager.rewriteOtherPresentPanel());
		}
	
	/// <summary>
	/// Loads the inherit panel with default placement, stores its otherControlScript_inherit for
	/// the password inputs, and starts its rewrite with the button, the header title object, this
	/// controller and UIControl.
	/// </summary>
	public IEnumerator onOtherInheritButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherInheritPanel", 
														"otherInheritPanel", 
														UIControl.otherPanel, 
														"OTHER"
														));
		
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		// This must be assigned before any password input callback fires, because those callbacks
		// use this field without a check.
		instanceRewriteInherit = (UIControl.otherPanel.transform.Find("otherInheritPanel").GetComponent(typeof(otherControlScript_inherit)) as otherControlScript_inherit);
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());

		// The panel's component is fetched a second time here rather than reusing
		// instanceRewriteInherit, but it resolves to the same component.
		StartCoroutine((UIControl.otherPanel.transform.Find("otherInheritPanel").GetComponent(typeof(otherControlScript_inherit)) as otherControlScript_inherit).
			rewriteInherit(
				button, 
				UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject, 
				gameObject.GetComponent(typeof(otherControlScript)) as otherControlScript,
				UIControl
				));
	}
	
	/// <summary>
	/// Forwards text input to the inherit panel's controller. Like the next two methods, it relies
	/// on onOtherInheritButton having run.
	/// </summary>
	public void inputCurrentInheritPass(string pass)
	{
		instanceRewriteInherit.setCurrentInheritPass(pass);
	}
	
	public void inputInheritPass1(string pass)
	{
		instanceRewriteInherit.setInheritPass1(pass);
	}
	
	public void inputInheritPass2(string pass)
	{
		instanceRewriteInherit.setInheritPass2(pass);
	}

	/// <summary>
	/// Fetches the news and waits for the transition, then titles the header and builds the news
	/// list into otherInfoListPanel. Unlike the back-button path, it continues whatever value
	/// dataControlScript.result holds.
	/// </summary>
	public IEnumerator onOtherInfoButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).sendGetNews());
		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
		
		(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("161");
		
		Transform infoPanel = UIControl.otherPanel.transform.Find("otherInfoPanel/otherInfoListPanel").transform;
		StartCoroutine((gameObject.GetComponent(typeof(windowGeneratorScript)) as windowGeneratorScript).makeInfoWindow(
														infoPanel, 
														(infoPanel.transform.Find("Camera").gameObject.GetComponent(
		                                                 typeof(UIDraggableCamera)) as UIDraggableCamera),
                        								true));
	}
	
	/// <summary>
	/// Loads the option panel and hands its controller UIControl, optionReady, the audio
	/// controller, this GameObject and the data controller through setAll. It then starts the
	/// rewrite with the header title and the music settings panel.
	/// </summary>
	public IEnumerator onOtherOptionButton(GameObject button)
	{	
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherOptionPanel", 
														"otherOptionPanel", 
														UIControl.otherPanel, 
														"OTHER"
														));

		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());
		
		otherControlScript_option instanceRewriteOption 
            			= ((UIControl.otherPanel.transform.Find("otherOptionPanel").GetComponent(typeof(otherControlScript_option))) as otherControlScript_option);
		// setAll runs before rewriteOption starts, so the rewrite can use the references it was
		// given.
		instanceRewriteOption.setAll(UIControl, optionReady, audioController, gameObject, 
                    gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript);
		
		StartCoroutine(instanceRewriteOption.rewriteOption(
									UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel")
                                        .gameObject as GameObject, 
									UIControl.otherPanel.transform.Find("otherOptionPanel/musicSettingPanel").transform,
									button)
					  );
	}

	/// <summary>
	/// Loads the debug panel with the "OTHERDEBUG" tag and points the button's transition at that
	/// panel and the header. After the transition it sets the title and asks debugScript to
	/// initialise the panel.
	/// </summary>
	public IEnumerator onOtherDebugButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherDebugPanel", 
														"otherDebugPanel", 
														UIControl.otherPanel, 
														"OTHERDEBUG"
														));
														
		// openUI slots 0 and 1 are overwritten before doTransition, so the transition opens the
		// debug panel and the header instead of whatever the button held before.
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		
		(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] 
			= UIControl.otherPanel.transform.Find("otherDebugPanel").gameObject;
		(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[1] 
			= UIControl.otherPanel.transform.Find("otherHeaderPanel").gameObject;
		
		// The transition is awaited, so the title change and debug initialisation happen after it
		// completes.
		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
		
		(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("936");
        
        (UnityEngine.GameObject.Find("debugController").gameObject.GetComponent(typeof(debugScript)) as debugScript).otherDebugPanelInit();
	}
	
	/// <summary>
	/// Depends on audioController, which is only assigned in Start.
	/// </summary>
	public void optionSave()
	{		
		audioController.saveVolumeSetting();
	}
	
	/// <summary>
	/// Loads the help panel at (0,180,0) and fetches the help data. Only when result is 1 does it
	/// title the header, build the help list and set the list camera's height before waiting for
	/// the transition. On failure, the loaded panel stays without being activated by this method.
	/// </summary>
	public IEnumerator onOtherHelpButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObject(
                                                        "otherHelpPanel", 
                                                        "otherHelpPanel", 
                                                        UIControl.otherPanel, 
                                                        new Vector3(0, 180, 0), 
                                                        new Vector3(1, 1, 1), 
                                                        "OTHER"));         
		
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).sendGetHelp());

		if(dataControlScript.result == 1)
		{			
			StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());
			
			(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("201");
		
			Transform otherHelpListPanel = UIControl.otherPanel.transform.Find("otherHelpPanel/otherHelpListPanel").transform;
			
			(gameObject.GetComponent(typeof(windowGeneratorScript)) as windowGeneratorScript).makeHelpWindow(
													otherHelpListPanel, 
													(otherHelpListPanel.transform.Find("Camera").gameObject.GetComponent(
		                                                 typeof(UIDraggableCamera)) as UIDraggableCamera)
                        							);
			
			// Vector3 is a struct, so the position is copied, its y changed to -245.7 and the
			// whole value assigned back. Assigning to localPosition.y directly would not compile.
			Vector3 cameraPosition = otherHelpListPanel.transform.Find("Camera").localPosition;
			cameraPosition.y = -245.7f;
			otherHelpListPanel.transform.Find("Camera").localPosition = cameraPosition;
								
			// The transition is awaited last, so the list and camera are already in place when it
			// plays.
			yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
		}
	}
	
	/// <summary>
	/// Loads the reservation panel, waits for the transition, titles the header and picks the store
	/// button sprite according to the operating system.
	/// </summary>
	public IEnumerator onOtherReservationButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherReservationPanel", 
														"otherReservationPanel", 
														UIControl.otherPanel, 
														"OTHER"));
														
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		
		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
		
		Transform otherReservationPanel = UIControl.otherPanel.transform.Find("otherReservationPanel").transform;
		
		(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("202");

		
		// A plain substring test on the OS description string: any value containing "Android"
		// takes the first sprite, and every other platform takes the second.
		if(SystemInfo.operatingSystem.Contains("Android"))
			(otherReservationPanel.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(
             	typeof(UISprite)) as UISprite).spriteName = "An_other_friend_app_store_button";
		else
			(otherReservationPanel.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(
             	typeof(UISprite)) as UISprite).spriteName = "other_friend_app_store_button";
		
		(otherReservationPanel.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(
         	typeof(UISprite)) as UISprite).MakePixelPerfect();							
	}

	/// <summary>
	/// Loads the campaign panel at (0,176,0), gives its campaignControlScript UIControl, the data
	/// controller and this controller, then starts its rewrite with the button and the header
	/// title.
	/// </summary>
	public IEnumerator onOtherCampaignButton(GameObject button)
	{	
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObject(
																													"otherCampaignPanel", 
																													"otherCampaignPanel", 
																													UIControl.otherPanel, 
																													new Vector3(0, 176, 0), 
																													new Vector3(1, 1, 1), 
																													"OTHER"
																													));
		
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());
		
		campaignControlScript instanceRewriteCampaign 
            			= ((UIControl.otherPanel.transform.Find(
            "otherCampaignPanel").gameObject.GetComponent(typeof(campaignControlScript))) as campaignControlScript);
		// Passing this controller lets the campaign panel read and write campaignCode through the
		// getter and setter below.
		instanceRewriteCampaign.setAll(UIControl, gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript,
                        gameObject.GetComponent(typeof(otherControlScript)) as otherControlScript);
		
		StartCoroutine(instanceRewriteCampaign.rewriteCampaign(
									button,
									UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel")
                                        .gameObject as GameObject)
                       );
	}
	
	public string getCampaignCode()
	{
		return campaignCode;
	}
	
	/// <summary>
	/// Writes the same field as inputReservationID, so whichever runs last wins.
	/// </summary>
	public void setCampaignCode(string val)
	{
		campaignCode = val;
	}
	
	/// <summary>
	/// Loads the profile edit panel, starts the transitions, and passes the leader's ID to
	/// teamProfileScript.rewriteProfile.
	/// </summary>
	public IEnumerator onOtherProfileEditButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherProfileEditPanel", 
														"otherProfileEditPanel", 
														UIControl.otherPanel, 
														"OTHER"
														));
														
		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());	
		
		Transform otherProfileEditPanel = UIControl.otherPanel.transform.Find("otherProfileEditPanel").transform;

		StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());	

        // The leader entry from the user dictionary is turned into a string before conversion. The
        // "as string" cast yields null if the converter returns a non-string.
        string id = (dataControlScript.playerUniqueIDToID(DataControlBase.user["leader_player_unique_id"].ToString())) as string;
		StartCoroutine((otherProfileEditPanel.gameObject.GetComponent(typeof(teamProfileScript)) as teamProfileScript).rewriteProfile(button, UIControl.otherPanel, id));
	}

	/// <summary>
	/// Loads the same profile edit panel as onOtherProfileEditButton but plays no transitions.
	/// Instead it fills the panel itself: header title, texts and sprites keyed by the leader ID,
	/// and the cup panel from DataControlBase.user.
	/// </summary>
	public IEnumerator otherProfileEditButtonInit()
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherProfileEditPanel", 
														"otherProfileEditPanel", 
														UIControl.otherPanel, 
														"OTHER"
														));
														
		Transform otherProfileEditPanel = UIControl.otherPanel.transform.Find("otherProfileEditPanel").transform;
		
		(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("199");

        // The same leader ID lookup as in onOtherProfileEditButton, reused here to key both the
        // text and the sprite replacement.
        string id = (dataControlScript.playerUniqueIDToID(DataControlBase.user["leader_player_unique_id"].ToString())) as string;
        
		(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
                                                id,
                                                otherProfileEditPanel.gameObject
                                                );
                                                
	    (gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).spriteReplace(
                                                                              id,
                                                                              otherProfileEditPanel.gameObject,
                                                                              1
                                                                              );

        (gameObject.GetComponent(typeof(leagueControlScript)) as leagueControlScript).cupPanelReplace(otherProfileEditPanel.transform.Find("teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel"), DataControlBase.user);
	}
	
	/// <summary>
	/// Loads the invite panel and points the button's transition at it and the header, then fetches
	/// the invited rewards. Only when result is 1 does it activate the window, fill the reward
	/// rows, refresh user info, play the transition and set the platform-specific store button.
	/// </summary>
	public IEnumerator onOtherInviteButton(GameObject button)
	{
		yield return StartCoroutine((gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript).LoadAndCreateObjectParamDefault(
														"otherInvitePanel", 
														"otherInvitePanel", 
														UIControl.otherPanel, 
														"OTHER"
														));
														
 		StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll());
		
		(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] 
			= UIControl.otherPanel.transform.Find("otherInvitePanel").gameObject;
		(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[1] 
			= UIControl.otherPanel.transform.Find("otherHeaderPanel").gameObject;
            
        yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).sendGetInvitedReward());
		
		if(dataControlScript.result == 1)
		{		
			yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).activeWindow());	
			
			// Not awaited, so the reward rows fill while the user info request below runs.
			StartCoroutine(invitedRewardReplace(UIControl.otherPanel.transform.Find("otherInvitePanel/inviteWindowPanel/table").transform));
	 		
	 		// The user info is refreshed before the panel text is set below.
	 		yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).sendGetMyUserinfo());
	 		
	 		Transform otherInvitePanel = UIControl.otherPanel.transform.Find("otherInvitePanel").transform;
	 		
	 		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
	 		
			(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("938");
		 	
	 		// Android gets its own sprite and label word. Both branches then show
	 		// IDWithCopyButtonPrefab and hide IDPrefab.
	 		if(SystemInfo.operatingSystem.Contains("Android"))
	 		{
	 			(otherInvitePanel.transform.Find("inviteWindowPanel/socialLinkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(
	 			typeof(UISprite)) as UISprite).spriteName = "An_other_friend_app_store_button";
	 			(otherInvitePanel.transform.Find("inviteWindowPanel/socialLinkPanel/appStoreButton/appStoreLabel").gameObject.GetComponent(
	 			typeof(UILabel)) as UILabel).text = languageControlScript.getWord("940");
	 			
	 			otherInvitePanel.transform.Find("inviteWindowPanel/IDPrefab").gameObject.SetActive(false);
	 			otherInvitePanel.transform.Find("inviteWindowPanel/IDWithCopyButtonPrefab").gameObject.SetActive(true);
	 		}
	 		else
	 		{
	 			(otherInvitePanel.transform.Find("inviteWindowPanel/socialLinkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(
	 			typeof(UISprite)) as UISprite).spriteName = "other_friend_app_store_button";
	 				(otherInvitePanel.transform.Find("inviteWindowPanel/socialLinkPanel/appStoreButton/appStoreLabel").gameObject.GetComponent(
	 			typeof(UILabel)) as UILabel).text = languageControlScript.getWord("451");
	 			
	 			otherInvitePanel.transform.Find("inviteWindowPanel/IDPrefab").gameObject.SetActive(false);
	 			otherInvitePanel.transform.Find("inviteWindowPanel/IDWithCopyButtonPrefab").gameObject.SetActive(true);
	 		}
	 		
	 		(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
				string.Empty, otherInvitePanel.gameObject
				);
		        					
            			
        	(otherInvitePanel.transform.Find("inviteWindowPanel/socialLinkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();
		}
	}

	/// <summary>
	/// Fills one table row for each invited reward, using the index as the row's child name ("0",
	/// "1", …). So the table needs at least as many rows as dataControlScript.invitedRewards has
	/// entries, or Find returns null.
	/// </summary>
	public IEnumerator invitedRewardReplace(Transform panel)
	{
		// Rows with single-object rewards wait for their sprite coroutine, so those rows complete
		// one after another.
		for(int i = 0; i < dataControlScript.invitedRewards.Count; i++)
		{
			Dictionary<string, object> data = dataControlScript.invitedRewards[i] as Dictionary<string, object>;
			// Entries whose reward_data is neither an object nor a list are skipped,
			// leaving that row as the prefab left it.
			if(data["reward_data"] is Dictionary<string, object>)
			{
				// A single reward fills the name, the clear count and the quantity from the entry,
				// then loads the item sprite and attribute sprite.
				Dictionary<string, object> rewardItem = data["reward_data"] as Dictionary<string, object>;
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					rewardItem["name"].ToString(), panel.Find(i.ToString()+"/rewardPanel/name").gameObject
					);
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					data["capture_num"].ToString(), panel.Find(i.ToString()+"/clearNumPanel/clearNum").gameObject
					);
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					rewardItem["quantity"].ToString(), panel.Find(i.ToString()+"/rewardNumPanel/rewardNum").gameObject
					);
	
				yield return StartCoroutine((gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).SetItemSpriteAndAttribute(rewardItem,
															panel.Find(i.ToString()+"/rewardPanel/rewardItemSprite/rewardItemSprite").gameObject,
															panel.Find(i.ToString()+"/rewardPanel/rewardItemSprite/attributeSprite").gameObject)
							);	
			}
			else if(data["reward_data"] is List<object>)
			{
				// A list reward scales its row to 2 and shows the list size followed by a word.
				// For example, three items give "3" plus getWord("536"). The quantity is cleared,
				// the sprite becomes "attribute_all" and the attribute sprite is hidden.
				List<object> rewardItems = data["reward_data"] as List<object>;
				
				(panel.Find(i.ToString()) as Transform).localScale = new Vector3(2, 2, 2);
				
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					rewardItems.Count.ToString() + languageControlScript.getWord("536"), panel.Find(i.ToString()+"/rewardPanel/name").gameObject
					);
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					data["capture_num"].ToString(), panel.Find(i.ToString()+"/clearNumPanel/clearNum").gameObject
					);
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).setTextInChildren(
					string.Empty, panel.Find(i.ToString()+"/rewardNumPanel/rewardNum").gameObject
					);
					
				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).spriteReplaceParam(
				panel.Find(i.ToString()+"/rewardPanel/rewardItemSprite/rewardItemSprite").gameObject, "attribute_all");

				(gameObject.GetComponent(typeof(widgetControlScript)) as widgetControlScript).hideWidget(
				panel.Find(i.ToString()+"/rewardPanel/rewardItemSprite/attributeSprite").gameObject);
			}
			
		}

	}
	
	/// <summary>
	/// For any button not named "otherBackButton", it refetches the news and starts the banner
	/// download before transitioning. Returning via the back button skips both and reuses existing
	/// data. It then titles the header and builds the event list.
	/// </summary>
	public IEnumerator onOtherEventButton(GameObject button)
	{		
		if(button.name != "otherBackButton")
		{
			yield return StartCoroutine((gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).sendGetNews());
			(gameObject.GetComponent(typeof(gameControlScript)) as gameControlScript).downloadEventBunner();
		}
		// The transition runs after the optional fetch, so the event window below is built from
		// the data just fetched.
		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
				
		(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("123");
		
		Transform eventPanel = UIControl.otherPanel.transform.Find("otherEventPanel/otherEventListPanel").transform;
		StartCoroutine((gameObject.GetComponent(typeof(windowGeneratorScript)) as windowGeneratorScript)
						.makeEventWindow(eventPanel, (eventPanel.transform.Find("Camera").gameObject.GetComponent(
		                                                 typeof(UIDraggableCamera)) as UIDraggableCamera)));
	}	

	/// <summary>
	/// Waits for the transition, then builds the banner list into otherEventBunnerPanel using that
	/// panel's draggable camera.
	/// </summary>
	public IEnumerator onOtherEventBunner(GameObject button)
	{
		yield return StartCoroutine((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition());
		
		Transform eventPanel = UIControl.otherPanel.transform.Find("otherEventBunnerPanel/otherEventListPanel").transform;
		windowGeneratorScript windowGenerator = gameObject.GetComponent(typeof(windowGeneratorScript)) as windowGeneratorScript;

		StartCoroutine(windowGenerator.makeEventBunnerWindow(
														eventPanel, 
														eventPanel.transform.Find("Camera").gameObject.GetComponent(
		                                                 typeof(UIDraggableCamera)) as UIDraggableCamera
                        								));
	}	
		
	
	/// <summary>
	/// Stores the reservation input in campaignCode, the same field the campaign getter and setter
	/// use.
	/// </summary>
	public void inputReservationID(string data)
	{
		campaignCode = data;
	}
	
	/// <summary>
	/// On Android and iPhone builds, it hands invite_id to rImportExportPlugin and shows one popup.
	/// On every other platform, it only shows a different popup.
	/// </summary>
	public void onInviteIDCopyButton(GameObject button)
	{
		if(Application.platform == RuntimePlatform.Android || 
            Application.platform == RuntimePlatform.IPhonePlayer)
		{
			rImportExportPlugin.ExportString(DataControlBase.user["invite_id"].ToString());
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("946")));
		}
		else
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("884")));

	}
	
	/// <summary>
	/// Sends the name held in gameControlScript.teamName. Results 1, -3 and -4 each show a
	/// different popup and then play the transition. Any other result shows nothing and leaves the
	/// screen where it is.
	/// </summary>
	public IEnumerator onNameChangePopUpOKButton(GameObject button)
	{
		yield return StartCoroutine((GetComponent(typeof(dataControlScript)) as dataControlScript).
			sendChangeName(gameControlScript.teamName));
			
		// Each branch waits for its popup coroutine before transitioning, so the transition starts
		// only after the popup coroutine completes.
		if(dataControlScript.result == 1)
			{
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("948")));
            yield return StartCoroutine(
                ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		else if(dataControlScript.result == -3)
		{
			yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("773")));
            yield return StartCoroutine(
                ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
		else if(dataControlScript.result == -4)
		{
			yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("774")));
            yield return StartCoroutine(
                ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
	}

}
