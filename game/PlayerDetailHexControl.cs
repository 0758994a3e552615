/*
 * Draws a six-axis stat hexagon and a letter rank badge for one player. The setAll coroutine is
 * the entry point. It resets the rank panel, and setHexRatio sums three parameters per axis from
 * the player dictionary, sends each sum divided by 500 to HexPanel, and labels the axes.
 * calucRankParam weights the same sums by position into a rank sprite name. After a short wait the
 * hexagon is deformed, and in awake mode the per-axis gains are counted up and the rank panel
 * animates if the rank changed. statusData, statusRatio and the rank fields are shared state, so
 * setHexRatio must fill them before setTotalParam or setAwakeRankChange read them.
 */
using System;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class PlayerDetailHexControl : MonoBehaviour {

    /// <summary>
    /// When true, playerID is a key into DataControlBase.player, whose entry nests its master
    /// record under "m_player". When false, playerID is a key into DataControlBase.m_player and
    /// that entry serves as both records.
    /// </summary>
    [SerializeField]
    private bool isPlayerUniqueID;
    [SerializeField]
    private string playerID = string.Empty;
    /// <summary>
    /// Selects the awake presentation: awake materials, the rank read from
    /// dataControlScript.awakePlayerData, and the gain count-up.
    /// </summary>
    [SerializeField]
    private bool isAwake;

    public Material awakeMaterial;
    public Material normalMaterial;
    public Material normalFrameMaterial;
    public Material awakeFrameMaterial;

	/// <summary>
	/// The six axis sums in key order kou, syu, gi, tai, sin, toku, as filled by setHexRatio and
	/// ranked by setTotalParam.
	/// </summary>
	private int[] statusData = new int[6];
	/// <summary>
	/// The position weight for each axis from getRatios, multiplied with the sums in
	/// calucRankParam.
	/// </summary>
	private float[] statusRatio = new float[6];
	/// <summary>
	/// Axis sums built from dataControlScript.awakePlayerData by setOldAwakeRank.
	/// </summary>
	private int[] awakedStatusData = new int[6];
    public GameObject[] hexObjects = new GameObject[6];
	/// <summary>
	/// Sprite names of the form "edit_" plus a letter, as set by calucRankParam; the plus sprite
	/// name appends "plus".
	/// </summary>
	private string rankLabel;
	private bool rankPlus;
	private string awakedRankLabel;
	private bool awakedRankPlus;

	/// <summary>
	/// Goes through ToString so that dictionary values stored as numbers or as strings both parse
	/// the same way.
	/// </summary>
	private static int parseInt (object value)
	{
		return UnityBuiltins.parseInt (value.ToString ());
	}

	private static float parseFloat (string value)
	{
		return UnityBuiltins.parseFloat (value);
	}

	public virtual IEnumerator setAll()
	{
        // Sets the rank panel back to unit scale and rewinds its Animation to time zero, so a
        // repeated call starts from the unplayed state.
        if (transform.Find("rankPanel"))
        {
            transform.Find("rankPanel").transform.localScale = new Vector3(1, 1, 1);
            if (gameObject.GetComponent(typeof(Animation)) != null)
                gameObject.GetComponent<Animation>().animation.Rewind();
        }
        if (gameObject.GetComponent(typeof(BoxCollider)) != null)
            gameObject.GetComponent<BoxCollider>().enabled = true;

		// Hides the "addValue" gain labels now; setAwakeCount shows them again after the hexagon
		// has moved.
		if (isAwake)
			setAwakeCountInit();
		// StartCoroutine runs setHexRatio at once up to its first yield, which comes after the
		// loop that fills statusData and statusRatio. The rank call below therefore already sees
		// this player's sums.
		StartCoroutine_Auto (setHexRatio());
		// In awake mode the badge shows the rank computed from awakePlayerData, and
		// setAwakeRankChange later compares it with the rank from statusData.
		if (isAwake)
			setOldAwakeRank();
		else
			setTotalParam ();
		if (isAwake) {
			transform.Find ("hexPanel/hex").gameObject.GetComponent<HexPanel> ().setMaterial (awakeMaterial);
            transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>().setFrameMaterial(awakeFrameMaterial);
		} else {
			transform.Find ("hexPanel/hex").gameObject.GetComponent<HexPanel> ().setMaterial (normalMaterial);
            transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>().setFrameMaterial(normalFrameMaterial);
		}
		// Waits about 0.714 seconds (0.25 × 20 / 7) before the hexagon deformation starts.
		yield return new WaitForSeconds (0.25f*20/7);
		yield return StartCoroutine_Auto( hexMove ());
		if(isAwake) {
			// The gain count-up waits for hexMove to finish, and the rank comparison waits for the
			// count-up coroutine to return.
			yield return StartCoroutine_Auto(setAwakeCount());
			setAwakeRankChange();
		}
	}

	/// <summary>
	/// Stores the ID and then runs the parameterless setAll, so the ID must be set before any sums
	/// are read.
	/// </summary>
	public virtual IEnumerator setAll (string player_id)
	{
		playerID = player_id;
		yield return StartCoroutine_Auto (setAll ());
	}

    /// <summary>
    /// Sets the source flag before delegating, because setHexRatio and getRatios choose their
    /// dictionary by isPlayerUniqueID.
    /// </summary>
    public virtual IEnumerator setAll(string player_id, bool isUnique)
    {
        isPlayerUniqueID = isUnique;
        yield return StartCoroutine_Auto(setAll(player_id));
    }

	/// <summary>
	/// Each axis value is the sum of three named parameters. The result is stored in data and
	/// statusData, scaled to a 0-based fraction of 500 for the hexagon shape, and shown as text on
	/// each axis object.
	/// </summary>
	public virtual IEnumerator setHexRatio ()
	{
		// The key order fixes the index of each axis in every six-element array in this class and
		// in hexObjects.
		string[] keys = { "kou", "syu", "gi", "tai", "sin", "toku" };
		float[] ratios = new float[6];
		int[] data = new int[6];
		Dictionary<string, object> player = null;
		Dictionary<string, object> m_player = null;
		if (isPlayerUniqueID)
        {
            player = (Dictionary<string,object>)DataControlBase.player[playerID];
            m_player = (Dictionary<string,object>)player["m_player"];
        }
		else {
            player = (Dictionary<string,object>)DataControlBase.m_player[playerID];
			m_player = player;
		}
		string awakedPlayer = GameObject.Find ("gameController").gameObject.GetComponent<awakeControlScript> ().selectedAwakePlayer [0];
		for (int i = 0; i < 6; i++) {
			string returnData = string.Empty;
			float returnRatio = 1;
			switch (keys[i])
			{
			case "kou":
				returnData = (parseInt(player ["param_shoot"]) + parseInt(player ["param_offtheball"]) + parseInt(player ["param_heading"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "syu":
                string posID = m_player["position_id"].ToString();
				// position_id "6" switches the syu axis from outfield defending parameters to the
				// goalkeeper parameters.
				if (posID == "6")
					returnData = (parseInt(player ["param_gk_save"]) + parseInt(player ["param_gk_run"]) + parseInt(player ["param_gk_high"])).ToString ();
				else
					returnData = (parseInt(player ["param_passcut"]) + parseInt(player ["param_mark"]) + parseInt(player ["param_high"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "gi":
				returnData = (parseInt(player ["param_pass"]) + parseInt(player ["param_cross"]) + parseInt(player ["param_dribble"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "tai":
				returnData = (parseInt(player ["param_power"]) + parseInt(player ["param_speed"]) + parseInt(player ["param_stamina"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "toku":
				returnData = (parseInt(player ["param_corner_kick"]) + parseInt(player ["param_free_kick"]) + parseInt(player ["param_penalty_kick"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "sin":
                returnData = (parseInt(player ["param_mind"]) + parseInt(player ["param_offense_cons"]) + parseInt(player ["param_deffense_cons"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			}
			data[i] = parseInt(returnData);
			statusRatio[i] = returnRatio;
			statusData[i] = data[i];
			// A sum of 250 gives a ratio of 0.5. Sums above 500 give ratios above 1, since nothing
			// clamps them.
			ratios[i] = parseFloat(returnData) / 500;
		}
		// The axis labels are updated only after HexPanel.setMovePos has completed.
		yield return StartCoroutine_Auto( transform.Find ("hexPanel/hex").gameObject.GetComponent<HexPanel> ().setMovePos (ratios));
		parametersReplace (data);
	}

	/// <summary>
	/// Same per-axis sums as setHexRatio, but taken from dataControlScript.awakePlayerData when
	/// isPlayerUniqueID is set. They go into awakedStatusData and the awaked rank fields, and the
	/// badge sprites are updated from them.
	/// </summary>
	public virtual void setOldAwakeRank ()
	{
		string[] keys = { "kou", "syu", "gi", "tai", "sin", "toku" };
		int[] data = new int[6];
		Dictionary<string, object> player = null;
		Dictionary<string, object> m_player = null;
		if (isPlayerUniqueID)
        {
			player = dataControlScript.awakePlayerData;
			m_player = (Dictionary<string,object>)player["m_player"];
		}

		string awakedPlayer = GameObject.Find ("gameController").gameObject.GetComponent<awakeControlScript> ().selectedAwakePlayer [0];
		for (int i = 0; i < 6; i++) {
			string returnData = string.Empty;
			float returnRatio = 1;
			switch (keys[i])
			{
			case "kou":
				returnData = (parseInt(player ["param_shoot"]) + parseInt(player ["param_offtheball"]) + parseInt(player ["param_heading"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "syu":
                string posID = m_player["position_id"].ToString();
				if (posID == "6")
					returnData = (parseInt(player ["param_gk_save"]) + parseInt(player ["param_gk_run"]) + parseInt(player ["param_gk_high"])).ToString ();
				else
					returnData = (parseInt(player ["param_passcut"]) + parseInt(player ["param_mark"]) + parseInt(player ["param_high"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "gi":
				returnData = (parseInt(player ["param_pass"]) + parseInt(player ["param_cross"]) + parseInt(player ["param_dribble"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "tai":
				returnData = (parseInt(player ["param_power"]) + parseInt(player ["param_speed"]) + parseInt(player ["param_stamina"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "toku":
				returnData = (parseInt(player ["param_corner_kick"]) + parseInt(player ["param_free_kick"]) + parseInt(player ["param_penalty_kick"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			case "sin":
                returnData = (parseInt(player ["param_mind"]) + parseInt(player ["param_offense_cons"]) + parseInt(player ["param_deffense_cons"])).ToString ();
				returnRatio = getRatios (keys[i]);
				break;
			}
			data[i] = parseInt(returnData);
			// getRatios depends only on playerID and its position, so statusRatio ends up with the
			// same weights that setHexRatio wrote.
			statusRatio[i] = returnRatio;
			awakedStatusData [i] = data[i];
		}
		calucRankParam (awakedStatusData, statusRatio, true);
		// The rank sprites change only when the "rankPanel/rank" child exists.
		if (transform.Find ("rankPanel/rank")) {
			transform.Find ("rankPanel/rank").gameObject.GetComponent<UISprite> ().spriteName = awakedRankLabel;
			transform.Find ("rankPanel/rank").gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
			// The plus sprite is shown or hidden from the awaked plus flag, and its sprite name is
			// always "edit_" plus the letter plus "plus".
			transform.Find ("rankPanel/plus").gameObject.SetActive (awakedRankPlus);
            transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().spriteName = awakedRankLabel + "plus";
            transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().MakePixelPerfect ();
		}
	}

	/// <summary>
	/// Reads parameters by index 0–5, so both the array and hexObjects need six entries in axis key
	/// order.
	/// </summary>
	public virtual void parametersReplace (int[] parameters)
	{
		for (int i = 0; i < 6; i ++)
			hexObjects[i].GetComponent<PlayerDetailParamReplace>().doReplace(parameters[i]);
	}

	public virtual IEnumerator hexMove ()
	{
		yield return StartCoroutine_Auto( transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>().DefomeHex());
	}

	/// <summary>
	/// Only the axis objects that have an "addValue" child are affected.
	/// </summary>
	public virtual void setAwakeCountInit ()
	{
		for (int i = 0; i < 6; i ++)
			if (hexObjects[i].transform.Find ("addValue"))
				hexObjects[i].transform.Find ("addValue").gameObject.SetActive (false);
	}

	/// <summary>
	/// Each axis gain is new sum minus old sum. The old sum comes from
	/// dataControlScript.awakePlayerData, and the new one from DataControlBase.player under the
	/// first selectedAwakePlayer ID. A new kou sum of 320 against an old one of 290 shows +30.
	/// </summary>
	public virtual IEnumerator setAwakeCount ()
	{
		string[] keys = { "kou", "syu", "gi", "tai", "sin", "toku" };
		int[] data = new int[6];
		Dictionary<string, object> player = dataControlScript.awakePlayerData;
		Dictionary<string, object> m_player = (Dictionary<string,object>)player["m_player"];
		string awakedPlayerID = GameObject.Find("gameController").gameObject.GetComponent<awakeControlScript>().selectedAwakePlayer[0];
		Dictionary<string, object> awakedPlayer = (Dictionary<string,object>)DataControlBase.player[awakedPlayerID];

        for (int i = 0; i < 6; i++)
        {
            string returnData = string.Empty;
            switch (keys[i])
            {
            case "kou":
                int oldParam = parseInt(player ["param_shoot"]) + parseInt(player ["param_offtheball"]) + parseInt(player ["param_heading"]);
                int newParam = parseInt(awakedPlayer ["param_shoot"]) + parseInt(awakedPlayer ["param_offtheball"]) + parseInt(awakedPlayer ["param_heading"]);
                returnData = (newParam - oldParam).ToString ();
                break;
            case "syu":
                // The goalkeeper check uses position_id from the m_player of awakePlayerData, not
                // from the player selected for the new values.
                string posID = m_player["position_id"].ToString();
                if (posID == "6")
                {
                    oldParam = parseInt(player ["param_gk_save"]) + parseInt(player ["param_gk_run"]) + parseInt(player ["param_gk_high"]);
                    newParam = parseInt(awakedPlayer ["param_gk_save"]) + parseInt(awakedPlayer ["param_gk_run"]) + parseInt(awakedPlayer ["param_gk_high"]);
                    returnData = (newParam - oldParam).ToString ();
                } else
                {
                    oldParam = parseInt(player ["param_passcut"]) + parseInt(player ["param_mark"]) + parseInt(player ["param_high"]);
                    newParam = parseInt(awakedPlayer ["param_passcut"]) + parseInt(awakedPlayer ["param_mark"]) + parseInt(awakedPlayer ["param_high"]);
                    returnData = (newParam - oldParam).ToString ();
                }
                break;
            case "gi":
                oldParam = parseInt(player ["param_pass"]) + parseInt(player ["param_cross"]) + parseInt(player ["param_dribble"]);
                newParam = parseInt(awakedPlayer ["param_pass"]) + parseInt(awakedPlayer ["param_cross"]) + parseInt(awakedPlayer ["param_dribble"]);
                returnData = (newParam - oldParam).ToString ();
                break;
            case "tai":
                oldParam = parseInt(player ["param_power"]) + parseInt(player ["param_speed"]) + parseInt(player ["param_stamina"]);
                newParam = parseInt(awakedPlayer ["param_power"]) + parseInt(awakedPlayer ["param_speed"]) + parseInt(awakedPlayer ["param_stamina"]);
                returnData = (newParam - oldParam).ToString ();
                break;
            case "toku":
                oldParam = parseInt(player ["param_corner_kick"]) + parseInt(player ["param_free_kick"]) + parseInt(player ["param_penalty_kick"]);
                newParam = parseInt(awakedPlayer ["param_corner_kick"]) + parseInt(awakedPlayer ["param_free_kick"]) + parseInt(awakedPlayer ["param_penalty_kick"]);
                returnData = (newParam - oldParam).ToString ();
                break;
            case "sin":
                oldParam = parseInt(player ["param_mind"]) + parseInt(player ["param_offense_cons"]) + parseInt(player ["param_deffense_cons"]);
                newParam = parseInt(awakedPlayer ["param_mind"]) + parseInt(awakedPlayer ["param_offense_cons"]) + parseInt(awakedPlayer ["param_deffense_cons"]);
                returnData = (newParam - oldParam).ToString ();
                break;
            }
            data[i] = parseInt(returnData);
        }
		for (int i = 0; i < 6; i ++)
		{
			if (hexObjects[i].transform.Find ("addValue")) {
				hexObjects[i].transform.Find ("addValue").gameObject.SetActive (true);
				// The count-ups start together and are not awaited. The yield below lets the
				// coroutine return after one frame while they run on.
				StartCoroutine_Auto (hexObjects[i].transform.Find ("addValue").gameObject.GetComponent<AwakeCountUp> ().doCountUp (data[i])); 
			}
		}
		yield return null;
	}

	public virtual void lineMove ()
	{
		Vector3[] movePos = transform.Find ("hexPanel/hex").gameObject.GetComponent<HexPanel> ().getMovePos ();
		for (int i = 6; i > 0 ; i --) {
			transform.Find ("hexPanel/frameLines/0"+i.ToString()+"/start").transform.localPosition = movePos[i];
			if (i != 1)
				transform.Find ("hexPanel/frameLines/0"+i.ToString()+"/target").transform.localPosition = movePos[i-1];
			else
				transform.Find ("hexPanel/frameLines/0"+i.ToString()+"/target").transform.localPosition = movePos[6];
			StartCoroutine_Auto (transform.Find ("hexPanel/frameLines/0" + i.ToString ()).gameObject.GetComponent<PlayerDetailHexLine> ().pushAnim ());
		}
	}

	/// <summary>
	/// Total is the sum of axis value × position weight. For example, six axis sums of 300 at
	/// position_id 1 with weights 4, 1.5, 3, 2.5, 1, 2 (sum 14) give 4200. That falls in [4000,
	/// 4250), so the rank is B with no plus and the label is "edit_B".
	/// </summary>
	public virtual void calucRankParam (int[] data, float[] ratios, bool awaked)
	{
		float total = 0;
		for (int i = 0; i < 6; i ++) {
			total += data[i] * ratios[i];
		}
		string rank;
		bool plus; 
        // The bands are 500 wide below 3000 and between 5000 and 5500, and 250 wide from 3000 to
        // 5000. Each letter has a plus half above a plain half.
        if (total >= 5500)
        {
            rank = "S";
            plus = true;
        }else if (total < 5500 && total >= 5000)
        {
            rank = "S";
            plus = false;
        }else if (total < 5000 && total >= 4750)
        {
            rank = "A";
            plus = true;
        }else if (total < 4750 && total >= 4500)
        {
            rank = "A";
            plus = false;
        }
		else if (total < 4500 && total >= 4250)
        {
            rank = "B";
            plus = true;
        }else if (total < 4250 && total >= 4000)
        {
            rank = "B";
            plus = false;
        }else if (total < 4000 && total >= 3750)
        {
            rank = "C";
            plus = true;
        }else if (total < 3750 && total >= 3500)
        {
            rank = "C";
            plus = false;
        }else if (total < 3500 && total >= 3250)
        {
            rank = "D";
            plus = true;
        }else if (total < 3250 && total >= 3000)
        {
            rank = "D";
            plus = false;
        }else if (total < 3000 && total >= 2500)
        {
            rank = "E";
            plus = true;
        }else if (total < 2500 && total >= 2000)
        {
            rank = "E";
            plus = false;
        }else if (total < 2000 && total >= 1500)
        {
            rank = "F";
            plus = true;
        }else if (total < 1500 && total >= 1000)
        {
            rank = "F";
            plus = false;
        }else if (total < 1000 && total >= 500)
        {
            rank = "G";
            plus = true;
        }else if (total < 500)
        {
            rank = "G";
            plus = false;
        }
        else
        {
            rank = "";
            plus = false;
        }
        // The awaked flag decides which pair of fields gets the result. Base and awaked ranks are
        // kept side by side so setAwakeRankChange can compare them.
        if (!awaked)
        {
            rankLabel = "edit_" + rank;
            rankPlus = plus;
        }
        else
        {
            awakedRankLabel = "edit_" + rank;
            awakedRankPlus = plus;
        }
    }

	/// <summary>
	/// Computes the base rank from statusData, so setHexRatio must have run first.
	/// </summary>
	public virtual void setTotalParam ()
	{
		calucRankParam (statusData, statusRatio, false);
		if (transform.Find ("rankPanel/rank")) {
			transform.Find ("rankPanel/rank").gameObject.GetComponent<UISprite> ().spriteName = rankLabel;
			transform.Find ("rankPanel/rank").gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
			transform.Find ("rankPanel/plus").gameObject.SetActive (rankPlus);
			transform.Find ("rankPanel/plus").gameObject.GetComponent<UISprite> ().spriteName = rankLabel + "plus";
			transform.Find ("rankPanel/plus").gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
		}
	}

    /// <summary>
    /// Same as setTotalParam except that the plus sprite always ends inactive. When rankPlus is
    /// true, the sprite is activated and given its name and size, then hidden again. setTotalParam3
    /// can show it later.
    /// </summary>
    public virtual void setTotalParam2()
    {
        calucRankParam(statusData, statusRatio, false);
        if (transform.Find("rankPanel/rank"))
        {
            transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>().spriteName = rankLabel;
            transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>().MakePixelPerfect();

            if (!rankPlus)
            {
                transform.Find("rankPanel/plus").gameObject.SetActive(rankPlus);
                transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().spriteName = rankLabel + "plus";
                transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().MakePixelPerfect();
            }else
            {
                transform.Find("rankPanel/plus").gameObject.SetActive(rankPlus);
                transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().spriteName = rankLabel + "plus";
                transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>().MakePixelPerfect();
                transform.Find("rankPanel/plus").gameObject.SetActive(false);
            }
                
        }
    }

    /// <summary>
    /// Only ever turns the plus sprite on, never off, and only when the base rank has a plus.
    /// </summary>
    public virtual void setTotalParam3()
    {
        if(rankPlus)
        transform.Find("rankPanel/plus").gameObject.SetActive(rankPlus);
    }

    /// <summary>
    /// Runs only on the object named "hexGraphPanel". It recomputes the base rank from statusData
    /// and plays the attached Animation when the letter or the plus flag differs from the awaked
    /// rank.
    /// </summary>
    public virtual void setAwakeRankChange ()
	{
		if (gameObject.name == "hexGraphPanel") {
			calucRankParam (statusData, statusRatio, false);
			if (rankLabel != awakedRankLabel || rankPlus != awakedRankPlus)
				gameObject.GetComponent (typeof(Animation)).animation.Play ();
		}
	}

    /// <summary>
    /// Replaces the player detail popup. The registration key is dropped from
    /// loadControlScript.load_Instanced_Objects, and any existing instance is destroyed with a
    /// one-frame yield, because Unity's Destroy takes effect only at the end of the frame.
    /// </summary>
    public virtual IEnumerator onHexPanel(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;
        loadControlScript.load_Instanced_Objects.Remove("EDITPOPUPPLAYERDETAILIINFO");
        if (gameController.gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpPlayerDetailiInfo"))
        {
            Destroy(gameController.gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpPlayerDetailiInfo").gameObject);
            yield return null;
        }
        // The fresh popup is created under "editPopUpPanel" at zero position and rotation and
        // registered again under the same key.
        yield return StartCoroutine_Auto(gameController.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("editPopUpPlayerDetailiInfo", "editPopUpPlayerDetailiInfo", gameController.gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel").transform, new Vector3(0, 0, 0), new Vector3(0, 0, 0), "EDITPOPUPPLAYERDETAILIINFO"));
        StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
        button.gameObject.GetComponent<transitionButtonScript>().openPopUp.gameObject.SetActive(true);
        // The popup receives the current playerID, source flag and awake flag, so it reads the
        // same player data as this hexagon.
        button.gameObject.GetComponent<transitionButtonScript>().openPopUp.gameObject.GetComponent<PlayerDetailPopupControl>().setAll(playerID, isPlayerUniqueID, isAwake);
        yield return StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
    }

    public virtual void setPlayerID(string player_id) { playerID = player_id; }

    public virtual string getPlayerID() { return playerID; }

    /// <summary>
    /// Unlike setPlayerID, this also forces the lookup into DataControlBase.player.
    /// </summary>
    public virtual void setPlayerUniqueID(string player_id) { isPlayerUniqueID = true; playerID = player_id; }

    public virtual void setIsUnique(bool isUnique) { isPlayerUniqueID = isUnique; }

    public virtual bool getIsUnique() { return isPlayerUniqueID; }

    public virtual void setIsAwake(bool flg) { isAwake = flg; }

    /// <summary>
    /// Returns the weight for one axis key. The weight array for that key is indexed by position_id
    /// − 1, so position_id must be 1 to 6. For example, key "syu" with position_id 6 gives 6.5.
    /// </summary>
    public virtual float getRatios (string key)
    {
        float ratio = 1;
        Dictionary<string, object> player;
        Dictionary<string, object> m_player;
        if (isPlayerUniqueID)
        {
            player = (Dictionary<string,object>)DataControlBase.player[playerID];
            m_player = (Dictionary<string,object>)player["m_player"];
        }
        else
        {
            player = (Dictionary<string,object>)DataControlBase.m_player[playerID];
            m_player = player;
        }
        string posID = m_player["position_id"].ToString();
        float[] ratioes = null;
        switch (key)
        {
        case "kou":
            ratioes = new float[]{4,3,2,2,1.5f,1};
            break;
        case "syu":
            ratioes = new float[]{1.5f,2,3,3,4,6.5f};
            break;
        case "gi":
            ratioes = new float[]{3,3.5f,3.5f,3,2,1};
            break;
        case "tai":
            ratioes = new float[]{2.5f,2.5f,2.5f,3,3.5f,3.5f};
            break;
        case "sin":
            ratioes = new float[]{1,1,1,1,1.5f,1};
            break;
        case "toku":
            ratioes = new float[]{2,2,2,2,1.5f,1};
            break;
        }
        // A key outside the six cases leaves ratioes null, and the method returns the chosen
        // weight directly. The initial value 1 of ratio is never the result.
        return ratio = ratioes[parseInt(posID) - 1];
    }

    public virtual void Main ()
    {
    }
}
