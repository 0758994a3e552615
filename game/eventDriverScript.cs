using UnityEngine;
using System.Collections;

[System.Serializable]
public class eventDriverScript : MonoBehaviour{
	/// <summary>
	/// When true, a finished event moves on by itself to the event at nextIndex.
	/// </summary>
	public bool autoNext = true;

	[System.NonSerialized]
	static public string eventScriptName;
	[System.NonSerialized]
	static public string eventFunctionName;
	[System.NonSerialized]
	static public int eventlistCount;
	[System.NonSerialized]
	static public int currentIndex; 
	[System.NonSerialized]
	static public int nextIndex;
	/// <summary>
	/// This flag is per instance, so each event object waits on its own flag.
	/// </summary>
	private bool isEventPlaying = false; 
	[System.NonSerialized]
	static public GameObject currentEventObject; 

	public virtual  void eventStart ( string  scriptName ,   string  functionName ,   int  listCount ,   int  index  ){
		eventScriptName = scriptName; //イベントのスクリプト名
		eventFunctionName = functionName; //疑似コンストラクタの代わりの関数実行
		eventlistCount = listCount; //最大要素数
		print(languageControlScript.getWord("994")); //"イベント全体のスタート"
		currentIndex = index;      //開始地点
		print(languageControlScript.getWord("1087")+eventlistCount);//"イベント全体の長さ:
		makeNewEvent();
	}

	public virtual  IEnumerator  doEvent (){
		isEventPlaying = true; //eventFinish()が呼ばれるまでは次のイベントに移らない
		gameObject.SendMessage(eventFunctionName,currentIndex); //例：event01のdoEvent関数実行

		// The wait ends only when eventFinish is called on this same instance.
		while(isEventPlaying){ //処理中の間はwhileして待つ
			yield return null;
		}

		if(autoNext) goToNextEvent(); //自動で次のイベント？

		yield break;
	}

	public virtual  void eventFinish (){
		isEventPlaying = false;//これにより次に移行
	}

	public virtual  void goToNextEvent (){
		// The target comes from the static nextIndex, so it must be set before eventFinish ends
		// the wait.
		currentIndex = nextIndex;//作られたid(オブジェクト名とおなじ)

		//最後のイベントの場合は終了
		if(currentIndex >=  eventlistCount){
			eventEnd(); //終了処理
		}else {
			makeNewEvent(); //新イベント入れ込み
		} 
	}

	public virtual  void gotoEndEvent (){
		// With eventlistCount 0 this gives -1.
		currentIndex = eventlistCount-1;//最後の要素
		remakeEvent();
	}

	public virtual  void backToPreviousEvent (){
		// At index 0 the index stays put, so going back rebuilds event0.
		if(currentIndex >0){
			currentIndex --; //一個前へ
		}

		remakeEvent(); //今できてるイベントを破壊し、一個前のイベントを起動させる
	}

	public virtual  IEnumerator  skipToNextEvent (){
		// This waits one frame before the index changes.
		yield return null ;

		//最後のイベントの場合は終了
		if(nextIndex >=  eventlistCount){
			eventEnd(); //終了処理
		}else {
			currentIndex = nextIndex;
			remakeEvent(); //今できてるイベントを破壊し、新しいイベントを起動させる
		}
	}

	public virtual  void makeNewEvent (){
		var tmp = new GameObject("event"+currentIndex); //event01を作成
		tmp.gameObject.AddComponent(typeof(eventDriverScript));
		// The script is added by name, so eventScriptName must match a script class.
		tmp.gameObject.AddComponent(eventScriptName); //文字列でスクリプトを追加

		tmp.transform.parent = this.transform; //自分の下にぶら下げる
		tmp.gameObject.SendMessage("doEvent"); //例:event01
		currentEventObject = tmp.gameObject; //保存
	}

	public virtual  void remakeEvent (){
		//今できてるイベントを破壊し、新しいイベントを起動させる。
		//gotoEndEvent()で最後の要素へ移動した時やbackToPreviousEvent()で一個前へ戻った時に使われる。
		if (currentEventObject == null) {
			return;
		}
		var tmp = currentEventObject;
		makeNewEvent();
		// makeNewEvent hangs the new event under this driver, so it is moved under the old event's
		// parent before the old one is destroyed.
		currentEventObject.transform.parent = tmp.transform.parent;
		Destroy(tmp.gameObject); //今できてるイベントを破壊
	}

	public virtual  void eventEnd (){
		//最後のイベントの場合は終了
		if(currentEventObject != null){
			// Example: with eventlistCount 5, index 5 becomes 4, the last valid index.
			if(currentIndex >= eventlistCount){
				currentIndex --;
			}
		}
	}

	public virtual  void Main (){}

}
