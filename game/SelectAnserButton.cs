/*
 * Lays out up to twelve answer buttons for one survey question, marks the answer already on
 * record, and reports a pressed answer to the EnqueteAnswerPanel on questionPanel. Init reads the
 * question's answer list and decides whether the buttons respond. It pre-registers any stored
 * answer, then picks how many of the three button groups to show and the scroll limits in
 * minPosition and maxPosition. It then fills each button through buttonsReplace, which records
 * answer numbers and titles in keepDict for OnSelectButton to look up later. Update and the arrow
 * handlers compare the draggable panel's x position against fixed thresholds and maxPosition to
 * show the arrows and spring the panel to the pages at 0, -640 or -1280.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class SelectAnserButton : MonoBehaviour
{
	/// <summary>
	/// Must carry an EnqueteAnswerPanel component; Init and OnSelectButton fetch it from here every
	/// time they register an answer.
	/// </summary>
	public GameObject questionPanel;
	/// <summary>
	/// Init fills these slots in answer order and changeFill indexes 0 through 11, so the array
	/// must hold twelve assigned buttons and a question can have at most twelve answers. Each
	/// button's name must equal its answer_no, because OnSelectButton uses the name as the keepDict
	/// key.
	/// </summary>
	public GameObject[] buttons = new GameObject[12];	//ボタンの数だけ要素を作る答えの個数を動的に
	/// <summary>
	/// Group 0 is always shown, group 1 from five answers and group 2 from nine, matching the four,
	/// eight and twelve button ranges.
	/// </summary>
	public GameObject[] buttonsGroup = new GameObject[3];
	/// <summary>
	/// Holds the name of the last pressed button, which OnSelectButton then treats as the chosen
	/// answer number.
	/// </summary>
	public string selectNum				= string.Empty;	//条件分岐あり
	public string enqueteType			= string.Empty;	//アンケートのタイプ
	/// <summary>
	/// isChoice and choiceNo describe the answer already stored for the question; Init resets them
	/// and sets them only when user_choice_answer_no has a non-empty value.
	/// </summary>
	public bool isChoice				= false;
	public string choiceNo				= string.Empty;
	
	/// <summary>
	/// Maps answer_no to answer_title, both as strings; Init replaces it and buttonsReplace adds
	/// one entry per shown answer.
	/// </summary>
	public Dictionary<string,object> keepDict = new Dictionary<string, object>();
	
	/// <summary>
	/// Decides in Init whether each button's UIButtonMessage and UIButtonSound are enabled.
	/// </summary>
	public bool canChange				= true;
	public bool voteFlg					= false;
	
	//カメラの可動領域（逆方向：行き過ぎる回数×最大値（x640））
	public float minPosition			= 0;
	/// <summary>
	/// Update and arrowRight match the exact values -640 and -1280; any other value leaves the
	/// arrows untouched each frame.
	/// </summary>
	public float maxPosition			= -1280;
	
	public GameObject arrowButtons;
	public GameObject draggablePanel;
	
	/// <summary>
	/// questionData must hold "choice_answer" as a List&lt;object&gt; of dictionaries with
	/// answer_no, answer_title and answer_text. "question_no" must be a string whenever a stored
	/// answer exists.
	/// </summary>
	public virtual void Init( Dictionary<string,object> questionData , string enqueteType , bool vote_flg , bool voteDateOver)
	{
		List<object> answers	= (List<object>)questionData["choice_answer"];
		int aLength				= answers.Count;
		
		//voteFlgが変化することがあるので、値をコピーさせています
		this.voteFlg			= vote_flg;
		
		// && binds tighter than ||, so this reads (enqueteType == "2" && voteFlg) || voteDateOver,
		// using the parameter rather than the field. Example: type "1", already voted, date not
		// over gives canChange true.
		if(enqueteType == "2" && voteFlg || voteDateOver){
			canChange			= false;
		}else{
			canChange			= true;
		}
		
		// Clearing these first keeps a reused component from carrying the previous question's
		// choice and titles into this one.
		keepDict				= new Dictionary<string, object>();
		isChoice				= false;
		choiceNo				= string.Empty;
		// All three checks must pass: the key is present, its value is non-null and its string
		// form is non-empty.
		if(questionData.ContainsKey("user_choice_answer_no") 
		&& questionData["user_choice_answer_no"] != null 
		&& questionData["user_choice_answer_no"].ToString() != string.Empty){
			isChoice			= true;
			choiceNo			= questionData["user_choice_answer_no"].ToString();
			
			Dictionary<string,object> choiceAnswer;
			// If no answer_no matches choiceNo, t stays "" and is still passed on; if several
			// match, the last one wins.
			string t = ""; //chioceとおなじタイトル
			foreach(object e in answers){
				choiceAnswer		= e as Dictionary<string,object>;
				
				if(choiceAnswer["answer_no"].ToString() == choiceNo){
					t = choiceAnswer["answer_title"].ToString();
				}
			}
			
			//事前回答登録
			EnqueteAnswerPanel answerPanelScript = (EnqueteAnswerPanel)questionPanel.gameObject.GetComponent(typeof(EnqueteAnswerPanel));
			// The panel receives the question number, the stored answer number and the matching
			// title, or "" if none matched.
			answerPanelScript.answerPreRegi( (string)questionData["question_no"] , choiceNo, t , false );	//登録のみに
		}
		
		//参考：アンケートの最低値・最大値グループの tegのリスト
		//[1,2,3,4][1,2,3,4,5,6,7,8][1,2,3,4,5,6,7,8,9,10,11,12]
		
		//緑矢印と白背景の位置を見える範囲のみ制御//
		//①答え:4以下
		//②答え:5~8
		//③答え:9以上
		if(0 < aLength && aLength <= 4){	
			
			//①4以下の場合．スクロールを停止＋		
			transform.Find("offset/draggablePanel").gameObject.GetComponent<UIDraggablePanel>().enabled = false;
			
			//2段目以降を非アクティブ
			buttonsGroup[0].gameObject.SetActive(true);
			
			// Hidden groups are also reparented directly under this object, and no branch of Init
			// sets their parent back.
			buttonsGroup[1].gameObject.SetActive(false);
			buttonsGroup[1].transform.parent = this.transform;
			
			buttonsGroup[2].gameObject.SetActive(false);
			buttonsGroup[2].transform.parent = this.transform;
			
			//スワイプを不可能に
			minPosition			= 0;
			// Equal limits make the arrow block below hide arrowButtons. With zero answers no
			// branch runs, so the limits and group states from the previous call stay.
			maxPosition			= 0;
			
		}else if(5 <= aLength && aLength <= 8){
			
			//②8以下の場合．ボタンのポジションを調節
			
			buttonsGroup[0].gameObject.SetActive(true);
			buttonsGroup[1].gameObject.SetActive(true);
			buttonsGroup[2].gameObject.SetActive(false);
			buttonsGroup[2].transform.parent = this.transform;
			
			//スワイプ制御
			minPosition			= 0;
			// Two pages of 640 units each, so the panel can scroll from 0 to -640.
			maxPosition			= -640;
			
		}else if(8 < aLength){
			
			//③9以上の場合
			buttonsGroup[0].gameObject.SetActive(true);
			buttonsGroup[1].gameObject.SetActive(true);
			// minPosition is not set in this branch; it keeps its earlier value, which is 0 unless
			// something outside Init changed it.
			buttonsGroup[2].gameObject.SetActive(true);
			
			//スワイプ制御
			maxPosition			= -1280;
			
		}
		
		//矢印ボタンを初期位置に戻す	
		Vector3 arrowPos	= arrowButtons.transform.localPosition;
		// Resetting the container's x keeps the arrows in place even if it was moved for an
		// earlier question.
		arrowPos.x			= 0;
		arrowButtons.transform.localPosition	= arrowPos;
		
		//矢印ボタンの分岐
		if(minPosition == maxPosition){
			arrowButtons.gameObject.SetActive(false);
		}else{
			arrowButtons.gameObject.SetActive(true);
		}
		
		//矢印ボタンにリンク先を教える
		(arrowButtons.transform.Find("left/left").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).target = gameObject;
		(arrowButtons.transform.Find("right/right").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).target = gameObject;
		
		//以下ボタン群の処理！
		
		int j		= 0;
		// j counts the filled buttons, so after the loop it marks the first unused slot.
		Dictionary<string,object> answer;
		
		foreach(object e in answers){
			answer				= e as Dictionary<string,object>;
			
			//ボタンの各情報追加
			if(canChange == false){
				
				(buttons[j].gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).enabled = false;
				(buttons[j].gameObject.GetComponent(typeof(UIButtonSound)) as UIButtonSound).enabled = false;
			}else{
				(buttons[j].gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).enabled = true;
				(buttons[j].gameObject.GetComponent(typeof(UIButtonSound)) as UIButtonSound).enabled = true;
			}
			// Used slots are activated explicitly because the clean-up loop below may have hidden
			// them during an earlier Init.
			buttons[j].gameObject.SetActive(true);
			
			//タイトルラベルと回答番号ラベルに値を入れる．画像の切り替え
			buttonsReplace(buttons[j], answer);
			// With thirteen or more answers, j would run past the twelve-slot array.
			j++;
		}
		
		//余ったボタンは消す
		for(int a = j ; a < 12 ; a++){
			// Starts at the first unused slot; with twelve answers the loop does not run.
			buttons[a].gameObject.SetActive(false);
		}
	}
	
	//タイトルラベルと回答番号ラベルに値を入れる．画像の切り替え
	public virtual void buttonsReplace(GameObject buttonObj, Dictionary<string,object> answer)
	{	
		// This entry is what OnSelectButton reads when the button with this answer_no name is
		// pressed.
		keepDict[answer["answer_no"].ToString()] = answer["answer_title"].ToString();
		
		// The scene must contain an object named gameController with a widgetControlScript; it is
		// looked up on every call.
		widgetControlScript widgetScript	= (widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof( widgetControlScript ));
		// Missing keys give -1, which sends the button to the error branch at the end of the type
		// chain.
		int answer_img_id					= ObdaFen.ArrayUtil.GetValueInt(answer, "answer_img_id", -1);
		int answer_img_type					= ObdaFen.ArrayUtil.GetValueInt(answer, "answer_img_type", -1);
		
		// Type 0 shows only text, type 1 a player, type 2 a manager and type 3 a flag. Any other
		// value falls back to the text-only layout.
		if(answer_img_type == 0){
			//		 数値描き
			( buttonObj.transform.Find( "itemPanel" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "textOnly" ) ).gameObject.SetActive( true );
			( buttonObj.transform.Find( "titleLabel" ) ).gameObject.SetActive( false );
			
			( ( buttonObj.transform.Find( "textOnly/titleLabel2" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel).text = answer["answer_title"].ToString();
			
			( ( buttonObj.transform.Find( "textOnly/text" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel).text = answer["answer_text"].ToString();
			
		}else if(answer_img_type == 1){
			//		 プレイヤー紹介
			
			( buttonObj.transform.Find( "itemPanel" ) ).gameObject.SetActive( true );
			( buttonObj.transform.Find( "textOnly" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "titleLabel" ) ).gameObject.SetActive( true );
			( ( buttonObj.transform.Find( "titleLabel" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel).text = answer["answer_title"].ToString();
			// The player picture is drawn into the existing characterPanel, which is why itemPanel
			// is activated first.
			widgetScript.playerSpriteReplace(answer_img_id.ToString(), ( buttonObj.transform.Find( "itemPanel/type1/characterPanel" ) ).gameObject, 1);
			
		}else if(answer_img_type == 2){
			//		 監督紹介
			( buttonObj.transform.Find( "itemPanel" ) ).gameObject.SetActive( true );
			( buttonObj.transform.Find( "textOnly" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "titleLabel" ) ).gameObject.SetActive( true );
			( ( buttonObj.transform.Find( "titleLabel" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel ).text = answer["answer_title"].ToString();
			( buttonObj.transform.Find( "itemPanel/type1/characterPanel/player" ) ).gameObject.name = "manager";
			( buttonObj.transform.Find( "itemPanel/type1/characterPanel/stand" ) ).gameObject.SetActive( false );
			// For managers, the shadow is lowered to y -2 and narrowed to an x scale of 68, and
			// the stand sprite is hidden.
			Transform shadow = buttonObj.transform.Find( "itemPanel/type1/characterPanel/shadow" );
			shadow.localPosition	= new Vector3( shadow.localPosition.x , -2 , shadow.localPosition.z );
			shadow.localScale		= new Vector3( 68 , shadow.localScale.y , shadow.localScale.z );
			// The player child was renamed to "manager" just above, so later lookups of
			// ".../player" on this button no longer find it.
			widgetScript.managerSpriteReplace(answer_img_id.ToString(), ( buttonObj.transform.Find( "itemPanel/type1/characterPanel" ) ).gameObject);
			
		}else if(answer_img_type == 3){
			//		 国旗紹介	
			
			( buttonObj.transform.Find( "itemPanel" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "textOnly" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "titleLabel" ) ).gameObject.SetActive( true );
			( ( buttonObj.transform.Find( "titleLabel" ) ).gameObject.GetComponent( typeof( UILabel ) ) as UILabel ).text = answer["answer_title"].ToString();
			
			//旗用のパネルを作る．
			GameObject flagPanel							= new GameObject();
			flagPanel.name									= "flagPanel";
			flagPanel.transform.parent 						= buttonObj.transform;
			flagPanel.transform.localScale 					= new Vector3(1,1,1);
			flagPanel.transform.localPosition				= new Vector3(0,0,-5);
			
			// The flag is cloned from the player object, so it starts with that object's UISprite,
			// which the lookup just below relies on.
			GameObject flagSprite							= (GameObject)Instantiate((GameObject)buttonObj.transform.Find("itemPanel/type1/characterPanel/player").gameObject);
			flagSprite.name									= "flagSprite";
			flagSprite.transform.parent 					= flagPanel.transform;
			
			// Finds the freshly parented clone by path, so the name and parent set above must come
			// before this line.
			UISprite flagSpriteObj							= (UISprite)((UISprite)buttonObj.transform.Find("flagPanel/flagSprite").GetComponent(typeof(UISprite)));
			// The flag sprite is filled by a coroutine on this component, so it may still be blank
			// when the rest of this method finishes.
			StartCoroutine(widgetScript.NationalFlagSpriteReplace(answer_img_id ,flagSpriteObj));
			
			// Puts the flag at the maru marker's world x and y while keeping the flag's own depth.
			flagSpriteObj.transform.position				= new Vector3( buttonObj.transform.Find( "selected/maru" ).position.x , buttonObj.transform.Find( "selected/maru" ).position.y , flagSpriteObj.transform.position.z );	//同じ場所に
			flagSpriteObj.transform.localScale 				= new Vector3(160 , 120 , 1);
			
			Transform target									= buttonObj.transform.Find("flagPanel/flagSprite");
			// target is the new flag and walker is the button's maru marker; both get fixed local
			// offsets based on the button's name.
			Transform walker									= buttonObj.transform.Find("selected/maru");	//マルに合わせる
			
			// Button names "1" to "12" choose the corner. Example: button "6" puts the flag at y
			// -14 and the maru at x 1. Any other name keeps the positions set above.
			switch( buttonObj.name.ToString() ) {
				// マルが左上位置であるもの
				case "1" : 
				case "5" : 
				case "9" : 
					target.localPosition							= new Vector3( 0 , -14 , target.localPosition.z );
					
					walker.localPosition							= new Vector3( -1 , 3 , walker.localPosition.z );
					break;
					
					// マルが右上位置であるもの
				case "2" : 
				case "6" : 
				case "10" : 
					target.localPosition							= new Vector3( 0 , -14 , target.localPosition.z );
					
					walker.localPosition							= new Vector3( 1 , 3 , walker.localPosition.z );
					break;
					
					// マルが左下位置であるもの						
				case "3" : 
				case "7" : 
				case "11" : 
					
					target.localPosition							= new Vector3( 0 , 9 , target.localPosition.z );
					
					walker.localPosition							= new Vector3( -1 , 3 , walker.localPosition.z );
					break;
					
					// マルが右下位置であるもの
				case "4" : 
				case "8" : 
				case "12" : 
					target.localPosition							= new Vector3( 0 , 9 , target.localPosition.z );
					
					walker.localPosition							= new Vector3( 1 , 3 , walker.localPosition.z );
					break;
			}
		}
		else{
			//      -1番
			if(answer_img_type == -1){
				// -1 means answer_img_type was missing, as set by the default above; it is logged,
				// but the button still gets the text-only layout. Other unknown types take that
				// layout without a log.
				Debug.LogError("[Error] type is invalid.");
			}
			
			//数値描き？
			( buttonObj.transform.Find( "itemPanel" ) ).gameObject.SetActive( false );
			( buttonObj.transform.Find( "textOnly" ) ).gameObject.SetActive( true );
			( buttonObj.transform.Find( "titleLabel" ) ).gameObject.SetActive( false );
			
			( ( buttonObj.transform.Find( "textOnly/titleLabel2" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel ).text = answer["answer_title"].ToString();
			
			( ( buttonObj.transform.Find( "textOnly/text" ) ).gameObject.GetComponent( typeof( UILabel )) as UILabel ).text = answer["answer_text"].ToString();
			
		}
		
		//アンサーが選択されていたら
		if(isChoice && choiceNo != string.Empty && choiceNo == answer["answer_no"].ToString()) {
			//		 答えの番号が事前回答済みの番号と一致したら緑にして下にテキストを表示…
			( ( buttonObj.transform.Find( "selected/maru" ).gameObject.GetComponent(typeof( UISprite )) ) as UISprite ).fillAmount	= 1;
			( buttonObj.transform.Find( "selected" ) ).gameObject.SetActive( true );
			( buttonObj.transform.Find( "conerPanel/conerLabel" ).gameObject.GetComponent( typeof( UILabel ) ) as UILabel ).color	= new Color( 0.19f , 0.75f , 0.92f ,0.85f );	
			
			// On the pre-chosen button, the shadow is made fully transparent, and the maru is
			// shown filled with the corner label tinted.
			UISprite shadowSprite	= buttonObj.transform.Find("itemPanel/type1/characterPanel/shadow").gameObject.GetComponent(typeof(UISprite)) as UISprite;
			Color shadowColor		= shadowSprite.color;
			shadowColor.a			= 0;
			shadowSprite.color		= shadowColor;
			
		}else{
			
			// Buttons that are not chosen get a fully opaque shadow, a faint corner label and a
			// hidden selected marker.
			UISprite shadowSprite	= buttonObj.transform.Find("itemPanel/type1/characterPanel/shadow").gameObject.GetComponent(typeof(UISprite)) as UISprite;
			Color shadowColor		= shadowSprite.color;
			shadowColor.a			= 1;
			shadowSprite.color		= shadowColor;
			
			//コーナーラベルのテキスト色
			( buttonObj.transform.Find( "conerPanel/conerLabel" ).gameObject.GetComponent( typeof( UILabel ) ) as UILabel ).color = new Color( 1,1,1,0.35f );
			( buttonObj.transform.Find( "selected" ) ).gameObject.SetActive( false );
			
			(buttonObj.transform.Find("itemPanel/type1/characterPanel/shadow")).gameObject.SetActive(true);
		}
	}
	
	//アンサーボタンが選択されたら実行
	public virtual void OnSelectButton(GameObject button)
	{
		//前回選択した答えを非表示にし，選択された答えを表示する．
		
		//いずれかが選択されていなかったら
		if(!(button.transform.Find( "selected" )).gameObject.activeInHierarchy){
			
			//緑色にしたい答え以外を白にする
			( ( button.transform.Find( "selected/maru" ).gameObject.GetComponent( typeof ( UISprite ) ) ) as UISprite ).fillAmount = 0;
			( button.gameObject.GetComponent( typeof ( UnityEngine.Animation ) ) as UnityEngine.Animation ).animation.Play( "selectedAnim" );
			
			// Only reached when the pressed button's selected child is not active, so pressing the
			// highlighted answer again does nothing. The loop goes over all twelve slots,
			// including hidden ones.
			for(int i = 0 ; i < buttons.Length ; i++){
				
				// Buttons are matched by name, so two buttons with the same name would both be
				// spared from the reset.
				if (buttons[i].name.ToString() != button.gameObject.name.ToString()) {
					
					(buttons[i].gameObject.GetComponent(typeof(UnityEngine.Animation)) as UnityEngine.Animation).animation.Stop();
					(buttons[i].gameObject.GetComponent(typeof(UnityEngine.Animation)) as UnityEngine.Animation).animation["selectedAnim"].time	= 0;
					(buttons[i].transform.Find("selected")).gameObject.SetActive(false);
					
					(buttons[i].transform.Find("itemPanel/type1/characterPanel/shadow")).gameObject.SetActive(true);
					(buttons[i].transform.Find("itemPanel/type1/characterPanel/shadow").gameObject.GetComponent(typeof(UISprite)) as UISprite).color = new Color(1,1,1,1);
					( ( buttons[i].transform.Find( "conerPanel/conerLabel" ).gameObject.GetComponent( typeof( UILabel ) ) ) as UILabel ).color = new Color( 1 ,1 ,1 , 0.37f );
				}
				
			}
			
			//アンサーの番号が入る
			string child										= button.gameObject.name.ToString();
			
			// The button name becomes the answer number and must be a key in keepDict, or the
			// lookups below throw.
			selectNum									= child;
			//選択された
			
			//過去のNoを取得して今回のNoと比較し、同じ場合と違う場合で処理をかえる
			
			if(choiceNo != selectNum){
				//今回と過去はちがう答えを選びました.そしてここで返します．
				//回答を事前にセットしておく。ただ登録はここではしない、チェック時の関数で登録する。
				EnqueteAnswerPanel answerPanelScript = (EnqueteAnswerPanel)questionPanel.gameObject.GetComponent(typeof(EnqueteAnswerPanel));
				// true is passed when the pick differs from the answer loaded in Init. choiceNo is
				// not updated here, so every later press is still compared with that stored
				// answer.
				answerPanelScript.answerRegi( selectNum , (string)keepDict[selectNum] ,true );
			}else{
				//今回と過去は同じ答えを選びました
				EnqueteAnswerPanel answerPanelScript = (EnqueteAnswerPanel)questionPanel.gameObject.GetComponent(typeof(EnqueteAnswerPanel));
				answerPanelScript.answerRegi( selectNum , (string)keepDict[selectNum] ,false );
			}			
		}
	}

	//任意のsriteObjの情報を変更
	[ContextMenu("corner")]
	public virtual void changeFill()
	{
	
	// Runs from the inspector's context menu. It sets every maru's local y to 3 and needs all
	// twelve slots assigned.
	for(int i = 0 ; i < 12 ; i++){
		Transform maru	= buttons[i].transform.Find("selected/maru").transform;
		Vector3 maruPos	= maru.localPosition;
		maruPos.y		= 3;
		maru.localPosition	= maruPos;
	}
	

	// Each group of four gets the same corner offsets: x is about ±107 and y is -52 for the first
	// pair or 56 for the second.
	buttons[0].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , -52 , 0);
	buttons[1].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-107 , -52 , 0);
	buttons[2].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , 56 , 0);
	buttons[3].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-106 , 56 , 0);

	buttons[4].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , -52 , 0);
	buttons[5].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-107 , -52 , 0);
	buttons[6].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , 56 , 0);
	buttons[7].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-106 , 56 , 0);

	buttons[8].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , -52 , 0);
	buttons[9].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-107 , -52 , 0);
	buttons[10].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(107 , 56 , 0);
	buttons[11].transform.Find("conerPanel/coner").transform.localPosition		=	new Vector3(-106 , 56 , 0);

	// All corner sprites are set to 70 by 70, with z scale 0.
	buttons[0].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[1].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[2].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[3].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);

	buttons[4].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[5].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[6].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[7].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);

	buttons[8].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[9].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[10].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);
	buttons[11].transform.Find("conerPanel/coner").transform.localScale		=	new Vector3(70 , 70 , 0);


	}//function end
	
	/// <summary>
	/// Runs every frame. -320 is the midpoint between the 0 and -640 pages, and -960 is the
	/// midpoint between -640 and -1280.
	/// </summary>
	public virtual void Update()
	{
		
		//カメラの位置により、出現する矢印を制御
		
		//A．答え数が5~8.min=0,max=-640
		if(maxPosition == -640){
			//左矢印
			if(!(draggablePanel.transform.localPosition.x > -320)){
				// The left arrow appears once x is at or below -320. Example: with two pages, x
				// -500 shows left and hides right.
				arrowButtons.transform.Find("left").gameObject.SetActive(true);
			}else{
				arrowButtons.transform.Find("left").gameObject.SetActive(false);
			}
			
			//右矢印
			if(!(draggablePanel.transform.localPosition.x < -320)){
				// The right arrow shows while x is at or above -320, so at exactly -320 both
				// arrows are visible.
				arrowButtons.transform.Find("right").gameObject.SetActive(true);
			}else{
				arrowButtons.transform.Find("right").gameObject.SetActive(false);
			}

			//B．答え数が9~12.min=0,max=-1280
		}else if(maxPosition == -1280){
			//左矢印
			if(!(draggablePanel.transform.localPosition.x > -320)){
				// With three pages the left arrow follows the same -320 rule, so it is visible on
				// the middle and last pages.
				arrowButtons.transform.Find("left").gameObject.SetActive(true);
				
			}else{
				arrowButtons.transform.Find("left").gameObject.SetActive(false);
			}
			
			//右矢印
			if(!(draggablePanel.transform.localPosition.x < -960)){
				// Example: x -700 keeps right visible because it is not below -960; x -1100 hides
				// it.
				arrowButtons.transform.Find("right").gameObject.SetActive(true);
			}else{
				arrowButtons.transform.Find("right").gameObject.SetActive(false);
			}
		}
	}
	
	//矢印ボタンを表示する
	public virtual void ArrowButtonActive()
	{
		//矢印ボタンの分岐
		if(minPosition == maxPosition){
			// Uses the limits Init stored, so arrows come back only when the question has more
			// than one page.
			arrowButtons.gameObject.SetActive(false);
		}else{
			arrowButtons.gameObject.SetActive(true);
		}
	}
	
	//矢印ボタンを非表示する
	public virtual void ArrowButtonInActive()
	{
		//矢印ボタンの分岐
		arrowButtons.gameObject.SetActive(false);
	}
	
	//移動先のGOBをアクティブにする	左：A
	public virtual void arrowLeft()
	{
		//右端じゃない＆中心じゃない
		if(!(draggablePanel.transform.localPosition.x < -960) && !(draggablePanel.transform.localPosition.x > -320)){
			
			// A SpringPanel with strength 8 is added only if the panel lacks one, so repeated
			// presses reuse the same component.
			if(!draggablePanel.gameObject.GetComponent(typeof(SpringPanel))){
				draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
				((SpringPanel)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength	= 8;
				//ここにスピードコンポーネントを追加
			}
			
			//先にsptringpanelを追加して、トリガーを引く
			SpringPanel.Begin(draggablePanel.gameObject ,  new Vector3(0 , 0 , 0) , 8);
			
		}else if(!(draggablePanel.transform.localPosition.x > -960) && !(draggablePanel.transform.localPosition.x < -1600)){
			
			if(!draggablePanel.gameObject.GetComponent(typeof(SpringPanel))){
				draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
				((SpringPanel)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength	= 8;
				//ここにスピードコンポーネントを追加
			}
			
			SpringPanel.Begin(draggablePanel.gameObject ,  new Vector3(-640 , 0 , 0) , 8);
		}
		
	}	
	
	//移動先のGOBをアクティブにする	右：A
	public virtual void arrowRight()
	{
		
		//A．答え数が5~8.min=0,max=-640
		if(maxPosition == -640){
			
			//右端じゃない＆中心じゃない
			if(!(draggablePanel.transform.localPosition.x < -320) && !(draggablePanel.transform.localPosition.x > 320)){
				
				// For two pages, any x from -320 to 320 springs to -640; from the second page
				// nothing happens.
				if(!draggablePanel.gameObject.GetComponent(typeof(SpringPanel))){
					draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
					((SpringPanel)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength	= 8;
					//ここにスピードコンポーネントを追加
				}
				SpringPanel.Begin(draggablePanel.gameObject ,  new Vector3(-640 , 0 , 0) , 8);
				
			}
			
			//B．答え数が9~12.min=0,max=-1280
		}else if(maxPosition == -1280){
			
			//右端じゃない＆中心じゃない
			if(!(draggablePanel.transform.localPosition.x < -320) && !(draggablePanel.transform.localPosition.x > 320)){
				
				if(!draggablePanel.gameObject.GetComponent(typeof(SpringPanel))){
					draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
					((SpringPanel)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength	= 8;
					//ここにスピードコンポーネントを追加
				}
				// Example: x -100 on three pages springs to the middle page at -640.
				SpringPanel.Begin(draggablePanel.gameObject ,  new Vector3(-640 , 0 , 0) , 8);
				
			}else if(!(draggablePanel.transform.localPosition.x < -960) && !(draggablePanel.transform.localPosition.x > -320)){
				if(!draggablePanel.gameObject.GetComponent(typeof(SpringPanel))){
					draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
					((SpringPanel)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength	= 8;
					//ここにスピードコンポーネントを追加
				}
				SpringPanel.Begin(draggablePanel.gameObject ,  new Vector3(-1280 , 0 , 0) , 8);
			}
		}
	}
	
	/// <summary>
	/// Empty; nothing calls it.
	/// </summary>
	public virtual void Main()
	{
	}//function end
}//class end
