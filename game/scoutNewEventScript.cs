/*
 * Plays the scout presentation as numbered steps, one coroutine call per step. Each step drives
 * effects, text, curtains and panels through the static eventControl and scoutControl references,
 * waits with WaitForSeconds, and then reports completion to the cached eventDriverScript. Every
 * handled step writes eventDriverScript.nextIndex to choose what follows: 0 goes to 1; 1 goes to
 * 10 then 11 on the awake path, and both paths reach 2; 2 branches to 3 or 20; 20 goes to 21.
 * Static arrays carry text and prefab choices from earlier steps to later ones.
 */
using UnityEngine; 
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class scoutNewEventScript : MonoBehaviour  {
	[System.NonSerialized]
	public static string[] scoutText = new string[2];  
	[System.NonSerialized]
	public static  Transform[] scoutEffect = new  Transform[2]; 
	[System.NonSerialized]
	public static eventControlScript eventControl;  //通用的演出关联脚本
	[System.NonSerialized]
	public static scoutControlScript scoutControl;  //招募专用的演出关联脚本
	private eventDriverScript eventDriver;	//演出驱动脚本
	/// <summary>
	/// Read only by step 0 when it shows or hides the spotlight panel; step 3 hides the panel
	/// regardless of this flag.
	/// </summary>
	[System.NonSerialized]
	public static bool spotLightFlg; //false表示隐藏探照灯
	public virtual void Awake()  {
		// Cached once so that every step can call eventFinish on the same driver at the end of
		// scoutEventList.
		eventDriver = (eventDriverScript)gameObject.GetComponent(typeof(eventDriverScript));
	}	
	//演出内容  currentIndex演出序列；			
	public virtual System.Collections.IEnumerator scoutEventList( int currentIndex)  {
		switch (currentIndex)
		{
		case 0:
		{
			//——————  start  ——————
			//通用设定
			scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(false);//关闭跳过动画按钮
			eventDriverScript.nextIndex = currentIndex + 1; 
			eventControl.clearText(); 	//清空一下文本
		
			//文章设定
			Dictionary<string,object> playerObj =  (DataControlBase.player[dataControlScript.scoutPlayer[ 0]] as Dictionary<string,object>);
			Dictionary<string,object> mPlayerObj = (playerObj["m_player"] as Dictionary<string,object>);
			// Scout ID "1" opens with word 1112 and any other ID opens with word 1116. The rarity
			// branch is the same in both cases: rare 5 gives 1113, rare 3 gives 1114, and rare 2
			// gives 1115.
			if (scoutControl.currentScoutID == "1" )
			{
				scoutText[0] = languageControlScript.getWord("1112");
				if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 4) //4星及以上
				{
					scoutText[1] = languageControlScript.getWord("1113");
				}
				else if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) == 3) //3星
				{
					scoutText[1] = languageControlScript.getWord("1114");
				}
				else //2，1星
				{
					scoutText[1] = languageControlScript.getWord("1115");
				}
				scoutEffect[0] = scoutControl.scoutEffect1Prefab ;
			}
			else
			{
				scoutText[0] = languageControlScript.getWord("1116");
				if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 4) //4星及以上
				{
					scoutText[1] = languageControlScript.getWord("1113");
				}
				else if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) == 3) //3星
				{
					scoutText[1] = languageControlScript.getWord("1114");
				}
				else //2，1星
				{
					scoutText[1] = languageControlScript.getWord("1115");
				}
				scoutEffect[0] = scoutControl.scoutEffect1Prefab ;
			}
						
			//演出资产读取
			((UISprite)scoutControl.scoutEffectPlayer.transform.Find("adjustPanel/player").gameObject.GetComponent(typeof(UISprite))).color = new Color(1,1,1,1);
			((UISprite)scoutControl.scoutEffectPlayer.transform.Find("adjustPanel/stand").gameObject.GetComponent(typeof(UISprite))).color = new Color(1,1,1,1);
			//演出开始
			StartCoroutine(eventControl.makeText(scoutText[0]));
			// The text coroutine runs alongside this one, so the 2 second wait only paces the show
			// and does not wait for the text to finish.
			yield return new WaitForSeconds(2);
			//演出暂停
		
			//演出再开始（注意需要标记nextIndex）  	
			Debug.Log("open1");
			scoutControl.spotLightPanel.gameObject.SetActive(spotLightFlg);
			
			
			
			yield return new WaitForSeconds(1);
			// The curtain starts opening, and the LED panel and middle object appear 1.5 seconds
			// later.
			StartCoroutine(((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
			yield return new WaitForSeconds(1.5f);

			((Transform)eventControlScript.effectPanel.transform.parent.Find("BackLED01")).gameObject.SetActive(true);
			// BackLED01 is looked up under the parent of effectPanel and activated before its
			// LEDStart coroutine is started here.
			StartCoroutine(((LEDControl)((Transform)eventControlScript.effectPanel.transform.parent.Find("BackLED01")).gameObject.GetComponent(typeof(LEDControl))).LEDStart());
			((Transform)eventControlScript.effectPanel.transform.parent.Find("middle")).gameObject.SetActive(true);
		}
			break;
		//普通招募第二幕
		//全屏文字效果加特殊演出
		case 1:
			//——————  resume  ——————

			//演出暂停不会自动重开，必须标记nextIndex和resume；
			//跳转演出序列：特殊改觉演出
			if (scoutControl.awakeFlag )
			{
				// Step 10 goes to 11 and step 11 goes to 2, so the awake show rejoins the normal
				// path.
				eventDriverScript.nextIndex = 10 ;
			}
			else
			{
				//跳转演出序列： 默認跳轉至下一場景				
				eventDriverScript.nextIndex = 2 ;
			}
			
			Debug.Log("open2");
			((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).stopAnimAtEnd();
			// Spawns the effect that step 0 stored in slot 0, passing 19 through unchanged.
			eventControl.makeNewScoutEffect(scoutEffect[0], Vector3.zero, 19);
			

			StartCoroutine(eventControl.makeText(scoutText[1]));
			yield return new WaitForSeconds(4);
			//演出暂停	
			break;
		//判断是否弹出细节画面	
		case 2:
			// A scoutEvent value of 0 goes straight to the detail screen in step 3; any other
			// value enters the event path at step 20.
			if (dataControlScript.scoutEvent == 0 )
			{
				eventDriverScript.nextIndex = 3 ;
			}
			else
			{
				eventDriverScript.nextIndex = 20 ;
			}	
			break;
		//如果有招募出人物切换到详细人物画面
		case 3:
			//——————  resume  ——————
			scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(false);
			scoutControl.spotLightPanel.gameObject.SetActive(false);
			//效果层替换画面
			//一次再抽
			if (dataControlScript.scoutPlayer[1] == null){
				StartCoroutine(scoutControl.playerDetailPanelReplace(scoutControl.scoutEffectPanel, scoutControl.playerDetail0Panel,0));
				// No case here handles 100, so running that index ends through default without any
				// presentation.
				eventDriverScript.nextIndex = 100 ; 
			}
			//还能继续抽（抽出了人物不继续让抽）
			else if (scoutControl.spScoutSuccessFlag == false){
				StartCoroutine(scoutControl.playerDetailPanelReplace(scoutControl.scoutEffectPanel, scoutControl.playerDetail0Panel,0));
				eventDriverScript.nextIndex = 100 ; 
			}
			//一人サポート招募 
			else
			{
				StartCoroutine(scoutControl.playerDetailPanelReplace(scoutControl.scoutEffectPanel, scoutControl.playerDetail1Panel,0));
				eventDriverScript.nextIndex = 100 ; 
			}
			break;	
			
		case 10:
			//—————————  改觉  —————————
			//跳转演出下一序列
			eventDriverScript.nextIndex = currentIndex + 1 ;
			// Clears the old effects, shows the awake start effect, and after 2 seconds spawns the
			// second effect. Its sprite is replaced using the ID derived from the first scouted
			// player's unique ID.
			eventControl.clearEffect();
			eventControl.makeEffect(scoutControl.awakeStartPrefab, new Vector3(0,0,-200));
			yield return new WaitForSeconds(2);
			var awakeEffect  = eventControl.makeEffect(scoutControl.scoutAwakeEffect1Prefab, new Vector3(0,0,-200));
			((widgetControlScript)scoutControl.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace((string)dataControlScript.playerUniqueIDToID(dataControlScript.scoutPlayer[0]), awakeEffect.gameObject, 1);
			
			yield return new WaitForSeconds(4);
			//演出暂停 =》 awakeControlScript 成功或失败
			break;
			

		case 11:
			//跳转演出下一序列
		
			eventDriverScript.nextIndex = 2 ;
			// A value of 0 selects the successPrefab pair and any other value selects the gSuccess
			// pair. Slot 0 is spawned at z -200 and slot 1 at the origin.
			if (dataControlScript.awakeSuccessFlag == 0)
			{
				scoutEffect[0] = ((awakeControlScript)scoutControl.gameObject.GetComponent(typeof(awakeControlScript))).successPrefab ;
				scoutEffect[1] = scoutControl.scoutAwakeEffect2Prefab ;
			}
			else
			{
				scoutEffect[0] = ((awakeControlScript)scoutControl.gameObject.GetComponent(typeof(awakeControlScript))).gSuccessPrefab ;
				scoutEffect[1] = scoutControl.scoutAwakeEffect2gsPrefab ;
			}
			eventControl.clearEffect();
			eventControl.makeEffect(scoutEffect[0], new Vector3(0,0,-200));
			eventControl.makeEffect(scoutEffect[1],Vector3.zero);
			
			yield return new WaitForSeconds(4.6f);
			break;	
		//如果没招募出人物,进入变形方法画面
		case 20:
			//——————  resume  ——————
			//跳转演出下一序列
			eventDriverScript.nextIndex = currentIndex + 1 ;
			eventControl.clearEffect(); eventControl.clearText();
			// The background and text prefabs are placed at different z depths, -80 and -200.
			eventControl.makeEffect(scoutControl.scoutEventBGPrefab, new Vector3(0,0,-80));
			
			
			eventControl.makeEffect(scoutControl.scoutEventTextPrefab, new Vector3(0,0,-200));
			yield return new WaitForSeconds(3.2f);
			//让屏帘关闭
			StartCoroutine(((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).endAnim());
			//演出暂时暂停
			yield return new WaitForSeconds(1.4f);

			break;
		case 21:

			//效果和文字清空动作  不电视背景文字清空
			//演出再开始（注意需要标记nextIndex）  						
			scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(false);
			eventControl.clearEffect();
			((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).stopAnimAtStart();
			eventDriverScript.nextIndex = 100 ;
			// After word 1117 and a 2 second wait, the selection window is stored in
			// selecMethodWindow so that step 23 can animate it out later.
			StartCoroutine(eventControl.makeText(languageControlScript.getWord("1117")));
			yield return new WaitForSeconds(2);
			scoutControl.selecMethodWindow = eventControl.makeEffect(scoutControl.selectMethodPrefab, new Vector3(0,0,0));
			break;
		case 22:
			eventDriverScript.nextIndex = 3 ;
			// Steps 22 and 24 mirror each other. 22 uses the success prefabs and word 1118, 24
			// uses the failed prefabs and word 1119. Both spawn the second scouted player and
			// return to step 3.
			eventControl.clearAll();
			//进入变形成功演出
			eventControl.makePlayer(scoutControl.scoutPlayerPrefab, Vector3.zero, dataControlScript.scoutPlayer[1]);
			StartCoroutine(((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
			yield return new WaitForSeconds(0.8f);
			Transform msWindowObj = eventControl.makeEffect(scoutControl.eventWindowPrefab, new Vector3(0,0,0));
			eventControl.makeEffect(scoutControl.eventSuccessPrefab, new Vector3(0,0,-200));
			eventControl.makeEffect(scoutControl.eventSuccessBGPrefab, new Vector3(0,0,0));
			// The text label is found inside the window instance just created, not in the prefab.
			eventControl.makeTextAnywhere(((Transform)msWindowObj.transform.Find("adjustPanel/textLabel")).gameObject, languageControlScript.getWord("1118"));

			yield return new WaitForSeconds(4);
			//演出暂停 =》 返回详细画面
			break;

		case 23:
			//演出再开始（注意需要标记nextIndex）  		
			eventDriverScript.nextIndex = 100 ;
			// Depends on step 21 having set selecMethodWindow. The new message window is kept in
			// selectMessageWindow, and clearScreen is hidden after 1 second.
			StartCoroutine(((effectAnimScript)scoutControl.selecMethodWindow.gameObject.GetComponent(typeof(effectAnimScript))).endAnim());
			scoutControl.selectMessageWindow = eventControl.makeEffect(scoutControl.selectMessagePrefab, new Vector3(0,0,0));
			yield return new WaitForSeconds(1);
			((UIControlScript)scoutControl.gameObject.GetComponent(typeof(UIControlScript))).clearScreen.gameObject.SetActive(false);
			//演出暂时暂停
			break;
	
		case 24:
			eventDriverScript.nextIndex = 3 ;
			eventControl.clearAll();
			//进入变形失败演出
			eventControl.makePlayer(scoutControl.scoutPlayerPrefab, Vector3.zero, dataControlScript.scoutPlayer[1]);
			StartCoroutine(((effectAnimScript)scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
			yield return new WaitForSeconds(0.8f);
			msWindowObj = eventControl.makeEffect(scoutControl.eventWindowPrefab, new Vector3(0,0,0));
			eventControl.makeEffect(scoutControl.eventFailedPrefab, new Vector3(0,0,-200));
			eventControl.makeEffect(scoutControl.eventFailedBGPrefab, new Vector3(0,0,0));
			eventControl.makeTextAnywhere(((Transform)msWindowObj.transform.Find("adjustPanel/textLabel")).gameObject, languageControlScript.getWord("1119"));

			yield return new WaitForSeconds(4);
			//演出暂停 =》 返回详细画面
			break;
		// Unhandled indices do nothing and leave nextIndex as it was, so only eventFinish runs.
		default:
		
			break;
		
		}
		eventDriver.eventFinish();
	
	} 

	public virtual  void Main ()  {
	
	} 
	public scoutNewEventScript () {
	}
}
