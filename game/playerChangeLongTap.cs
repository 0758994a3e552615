/*
 * Turns a press held for more than 0.7 seconds into opening the player change popup on the edit
 * screen. OnTapStart starts the timing and OnTapEnd cancels it. While the tap flag is set, Update
 * adds frame time, and past the limit it starts OnInfoPanel and notifies editControlScript.
 * OnInfoPanel closes any tutorial window and old popup, loads a fresh popup, records the
 * transition, adds a note to its info label and opens it. It then shows a second tutorial once per
 * device.
 */
using UnityEngine; // Added by script
using System;
using System.Collections;

[Serializable]
public class playerChangeLongTap : MonoBehaviour
{
    [SerializeField]
	private float seconds = 0;
    [SerializeField]	
    private Boolean tapFlg = false;
    /// <summary>
    /// Set by a name lookup in Start, so Start must have run before a long tap completes in Update.
    /// </summary>
    private GameObject gameController;

    public playerChangeLongTap()
    {
    }

    public virtual void Start()
    {
        this.gameController = GameObject.Find("gameController").gameObject;
    }

    public virtual void Update()
    {
        if (this.tapFlg)
        {
            this.seconds += Time.deltaTime;
            // The test is strictly greater than 0.7. At a steady 0.016 s per frame, the 44th frame
            // brings seconds to 0.704 and fires.
            if (!(this.seconds <= 0.7f))
            {
                this.StartCoroutine_Auto(this.OnInfoPanel(this.gameObject));
                ((editControlScript)this.gameController.GetComponent(typeof(editControlScript))).firePlayerChangeLongTapEvent();
                // Clearing the flag makes a long press fire once even if the finger stays down.
                // Only a new OnTapStart arms it again.
                this.tapFlg = false;
                this.seconds = 0;
            }
        }
    }

    public virtual void OnTapStart()
    {
        Debug.Log("startTap!!");
        this.tapFlg = true;
    }

    public virtual void OnTapEnd()
    {
        // Releasing before the limit discards the time held, so the next press starts from 0.
        this.tapFlg = false;
        this.seconds = 0;
    }

    public virtual IEnumerator OnInfoPanel(GameObject button)
    {
    	GameObject gameController = GameObject.Find("gameController").gameObject;
		// Drops any earlier entry under the key that the load below is given.
		loadControlScript.load_Instanced_Objects.Remove("PLAYERCHANGEPOPUP");
		//poupupが開いていた場合は最優先で閉じる処理を行う
		if (((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange")) {
			yield return StartCoroutine(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).tutorialWindowOff(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange").gameObject));
		}
		if (((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp")) {
            // Destroy only takes effect at the end of the frame, so the yield waits that out.
            // Without it, the old popup would still be found under the same path as the new one.
            UnityEngine.Object.Destroy(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp").gameObject);
			yield return null;
		}
		yield return StartCoroutine(((loadControlScript)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("playerChangePopUp", "playerChangePopUp", ((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel").transform, new Vector3(0, 0, 0), new Vector3(0, 0, 0), "PLAYERCHANGEPOPUP"));
		//遷移情報の作成
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = ("mainPanel/editPanel/editPopUpPanel/playerChangePopUp");
		// This coroutine is not awaited. The deck setting read next is wrapped in commas so that
		// each check matches a whole entry: "1,5" becomes ",1,5," and matches ",1,", while "11"
		// becomes ",11," and matches nothing. Any of 1, 2 or 3 appends the note naming friend
		// matches and challenges; otherwise the friend-match-only note is appended.
		this.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		
		//表記の表示非表示
		String player_change_target_decks = "," + dataControlScript.maintenance_detail["player_change_target_decks"].ToString() + ",";

		//フレンド戦とチャレンジのみ
		if ((player_change_target_decks.IndexOf(",1,") != -1) || (player_change_target_decks.IndexOf(",2,") != -1) || (player_change_target_decks.IndexOf(",3,") != -1)) {
			((UILabel)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp/info/addComboPanel/infoLabel").gameObject.GetComponent(typeof(UILabel))).text = ((UILabel)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp/info/addComboPanel/infoLabel").gameObject.GetComponent(typeof(UILabel))).text + "\n交代はフレンド戦とチャレンジだけ発生します。";
		} else {
			((UILabel)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp/info/addComboPanel/infoLabel").gameObject.GetComponent(typeof(UILabel))).text = ((UILabel)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).editPanel.transform.Find("editPopUpPanel/playerChangePopUp/info/addComboPanel/infoLabel").gameObject.GetComponent(typeof(UILabel))).text + "\n交代はフレンド戦だけ発生します。";
		}

		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.SetActive(true);
		// The popup is made active before the transition runs, and the coroutine waits for the
		// transition to finish before it checks the tutorial keys.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		if (PlayerPrefs.HasKey("ttrEdit") && !PlayerPrefs.HasKey("ttrEdit_PlayerChange2")) {
			yield return StartCoroutine(((loadControlScript)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialEditPlayerChange2", "dev_tutorialEditPlayerChange2", ((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIALEDITPLAYERCHANGE"));
			this.StartCoroutine_Auto(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).tutorialWindowOnPoupUp(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange2").gameObject, 1f, 0.88f, 0));
		
			// Written only after the tutorial has started. So the second tutorial appears once per
			// device, and only for players who already have the ttrEdit key.
			PlayerPrefs.SetInt("ttrEdit_PlayerChange2", 1);
		}
	}

    public virtual void Main()
    {
    }
}
