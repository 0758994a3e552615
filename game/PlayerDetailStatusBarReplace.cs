/*
 * Shows one category of three player stats as coloured bars, with a letter rank and plus mark for
 * their total. key selects the category ("kou", "syu", "gi", "tai", "sin" or "toku"): getColor
 * picks the bar colour, getKeys picks the three stat keys, and setRatio picks a per-position
 * multiplier. setAll runs getColor, setParam, setRank and setRatio in that order, because setParam
 * reads barColor and sets paramSum, which setRank then grades. A unique ID reads
 * DataControlBase.player and its nested "m_player" record; otherwise DataControlBase.m_player
 * supplies both. getPosParam returns paramSum times ratio.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class PlayerDetailStatusBarReplace : MonoBehaviour
{
    /// <summary>
    /// Three stat rows, where row i shows the value under keys[i]; both arrays must keep three
    /// entries to match the loop in setParam.
    /// </summary>
    public GameObject[] paramObjects;
    /// <summary>
    /// Category code read by getColor, getKeys, setRatio and setRank; none of them change it, so it
    /// must be set before setAll.
    /// </summary>
    public string key;
    public string[] keys;
    public Color barColor;
    /// <summary>
    /// Letter from S down to G written by setRank and used to build the sprite name
    /// "evaluation_text_" + rank.
    /// </summary>
    public string rank;
    public bool plusFlg;
    /// <summary>
    /// Sum of the three raw stat values from the last setParam; setRank grades it and getPosParam
    /// scales it.
    /// </summary>
    public float paramSum;
    /// <summary>
    /// Position multiplier from setRatio; it starts at 1 and is reset to 1 at the start of each
    /// setRatio call.
    /// </summary>
    public float ratio;
    /// <summary>
    /// A second rank display that setRank updates alongside the paramCategoryPanel sprite, so it
    /// and rankPanelPlus must be assigned before setRank runs.
    /// </summary>
    public UISprite rankPanelSprite;
    public GameObject rankPanelPlus;

    [SerializeField]
    private bool isPlayerUniqueID;
    [SerializeField]
    private string playerID;

    public PlayerDetailStatusBarReplace()
    {
        // Three-slot arrays sized for the three rows; getKeys fills keys in place rather than
        // replacing the array.
        paramObjects = new GameObject[]{(null), (null), (null)};
        key = string.Empty;
        keys = new string[]{(null), (null), (null)};
        rank = string.Empty;
        ratio = 1;
        playerID = string.Empty;
    }

    public virtual IEnumerator setAll()
    {
        getColor();

        setParam();

        setRank();

        setRatio();

        // All four steps run at once before this single yield, so a caller waiting with yield
        // return StartCoroutine resumes one frame later with everything set.
        yield return null;
    }

    public virtual IEnumerator setAll(string player_id)
    {
        playerID = player_id;
        // Waiting on the inner coroutine means this one finishes only after the refresh has run.
        yield return StartCoroutine_Auto(setAll());
        yield break;
    }

    public virtual IEnumerator setAll(string player_id, bool isUnique)
    {
        // Stores the flag before chaining to setAll(string), which stores the ID and then
        // refreshes.
        isPlayerUniqueID = isUnique;
        yield return StartCoroutine_Auto(setAll(player_id));
        yield break;
    }

    public virtual void setParam()
    {
		Dictionary<string,object> player;
		Dictionary<string,object> m_player;
		if (isPlayerUniqueID)
		{
			object tempObject276 = (DataControlBase.player[playerID]);
			if (!(tempObject276 is Dictionary<string,object>)) tempObject276 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject276, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject276;
			object tempObject277 = (player["m_player"]);
			if (!(tempObject277 is Dictionary<string,object>)) tempObject277 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject277, typeof(Dictionary<string,object>));
			m_player = (Dictionary<string,object>) tempObject277;
		}
		else 
		{
			object tempObject278 = (DataControlBase.m_player[playerID]);
			if (!(tempObject278 is Dictionary<string,object>)) tempObject278 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject278, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject278;
			m_player = player;
		}
        // getKeys is called here, so keys match the current key and position before the loop reads
        // them.
        getKeys();
		// Only "syu" relabels the rows, because its stat set depends on position_id; position "6"
		// and all other positions get different word IDs from languageControlScript, while other
		// keys leave the labels unchanged.
		if (key == "syu")
		{
			string gkPosIds = (m_player)["position_id"].ToString();
			if ("6" == gkPosIds)
			{
				(paramObjects[0].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("592");
				(paramObjects[1].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("591");
				(paramObjects[2].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("590");
			}
			else 
			{
				(paramObjects[0].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("589");
				(paramObjects[1].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("588");
				(paramObjects[2].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("587");
			}
		}
        // Reset so repeated refreshes do not add onto an earlier player's total.
        paramSum = 0;
        // Each row shows the raw value as text and sets the slider to value / 200, so 150 fills
        // 0.75 of the bar, while values above 200 pass a slider value above 1.
        for (int i = 0; i <= 2; i++)
        {
            (paramObjects[i].transform.Find("meterValue").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = (player)[keys[i]].ToString();
            (paramObjects[i].transform.Find("meterPanel/meter").gameObject.GetComponent(typeof(UISprite)) as UISprite).color = barColor;
            (paramObjects[i].transform.Find("meterPanel").gameObject.GetComponent(typeof(UISlider)) as UISlider).sliderValue = UnityScript.Lang.UnityBuiltins.parseFloat((player)[keys[i]].ToString()) / 200;
            // Values are parsed from their string form, so each stat must be numeric text; for
            // example, 150 + 120 + 100 gives paramSum 370.
            paramSum += UnityScript.Lang.UnityBuiltins.parseFloat((player)[keys[i]].ToString());
        }
    }


	public virtual void setRank()
	{
		// Each branch is a descending ladder of half-open bands that set a letter and a plus flag;
		// the first match wins, and sums under 70 fall to G without plus.
		if (key != "sin"){
			// For keys other than "sin", a sum of 370 lands in the 350–400 band, giving A with
			// plus; 450 or more gives S with plus.
			if (paramSum >= 450)
			{
				rank = "S";
				plusFlg = true;
			}
			else if (paramSum >= 400 && paramSum < 450)
			{
				rank = "S";
				plusFlg = false;
			}
			else if (paramSum >= 350 && paramSum < 400)
			{
				rank = "A";
				plusFlg = true;
			}
			else if (paramSum >= 320 && paramSum < 350)
			{
				rank = "A";
				plusFlg = false;
			}
			else if (paramSum >= 290 && paramSum < 320)
			{
				rank = "B";
				plusFlg = true;
			}
			else if (paramSum >= 260 && paramSum < 290)
			{
				rank = "B";
				plusFlg = false;
			}
			else if (paramSum >= 230 && paramSum < 260)
			{
				rank = "C";
				plusFlg = true;
			}
			else if (paramSum >= 210 && paramSum < 230)
			{
				rank = "C";
				plusFlg = false;
			}
			else if (paramSum >= 190 && paramSum < 210)
			{
				rank = "D";
				plusFlg = true;
			}
			else if (paramSum >= 170 && paramSum < 190)
			{
				rank = "D";
				plusFlg = false;
			}
			else if (paramSum >= 150 && paramSum < 170)
			{
				rank = "E";
				plusFlg = true;
			}
			else if (paramSum >= 130 && paramSum < 150)
			{
				rank = "E";
				plusFlg = false;
			}
			else if (paramSum >= 110 && paramSum < 130)
			{
				rank = "F";
				plusFlg = true;
			}
			else if (paramSum >= 90 && paramSum < 110)
			{
				rank = "F";
				plusFlg = false;
			}
			else if (paramSum >= 70 && paramSum < 90)
			{
				rank = "G";
				plusFlg = true;
			}
			else if (paramSum < 70)
			{
				rank = "G";
				plusFlg = false;
			}
		}else{//精神面の特別ランク
			// This ladder sits lower at the top: 370 here gives S without plus, 400 or more gives
			// S with plus, and below 230 the bands match the other ladder.
			if (paramSum >= 400)
			{
				rank = "S";
				plusFlg = true;
			}
			else if (paramSum >= 350 && paramSum < 400)
			{
				rank = "S";
				plusFlg = false;
			}
			else if (paramSum >= 320 && paramSum < 350)
			{
				rank = "A";
				plusFlg = true;
			}
			else if (paramSum >= 290 && paramSum < 320)
			{
				rank = "A";
				plusFlg = false;
			}
			else if (paramSum >= 270 && paramSum < 290)
			{
				rank = "B";
				plusFlg = true;
			}
			else if (paramSum >= 250 && paramSum < 270)
			{
				rank = "B";
				plusFlg = false;
			}
			else if (paramSum >= 230 && paramSum < 250)
			{
				rank = "C";
				plusFlg = true;
			}
			else if (paramSum >= 210 && paramSum < 230)
			{
				rank = "C";
				plusFlg = false;
			}
			else if (paramSum >= 190 && paramSum < 210)
			{
				rank = "D";
				plusFlg = true;
			}
			else if (paramSum >= 170 && paramSum < 190)
			{
				rank = "D";
				plusFlg = false;
			}
			else if (paramSum >= 150 && paramSum < 170)
			{
				rank = "E";
				plusFlg = true;
			}
			else if (paramSum >= 130 && paramSum < 150)
			{
				rank = "E";
				plusFlg = false;
			}
			else if (paramSum >= 110 && paramSum < 130)
			{
				rank = "F";
				plusFlg = true;
			}
			else if (paramSum >= 90 && paramSum < 110)
			{
				rank = "F";
				plusFlg = false;
			}
			else if (paramSum >= 70 && paramSum < 90)
			{
				rank = "G";
				plusFlg = true;
			}
			else if (paramSum < 70)
			{
				rank = "G";
				plusFlg = false;
			}	
		}
		(this.transform.Find("paramCategoryPanel/rank").gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "evaluation_text_" + rank;
		this.transform.Find("paramCategoryPanel/plus").gameObject.SetActive(plusFlg);
		(this.transform.Find("paramCategoryPanel/rank").gameObject.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();

		rankPanelSprite.spriteName = "evaluation_text_" + rank;
		rankPanelPlus.gameObject.SetActive(plusFlg);

		rankPanelSprite.MakePixelPerfect();
		
	}

    public virtual void setRatio()
    {
        // Set before the lookup, so if the lookup throws, ratio is left at 1 rather than at the
        // previous player's multiplier.
        ratio = 1;

		Dictionary<string,object> player;
		Dictionary<string,object> m_player;
		if (isPlayerUniqueID)
		{
			object tempObject279 = (DataControlBase.player[playerID]);
			if (!(tempObject279 is Dictionary<string,object>)) tempObject279 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject279, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject279;
			object tempObject280 = (player["m_player"]);
			if (!(tempObject280 is Dictionary<string,object>)) tempObject280 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject280, typeof(Dictionary<string,object>));
			m_player = (Dictionary<string,object>) tempObject280;
		}
		else 
		{
			object tempObject281 = (DataControlBase.m_player[playerID]);
			if (!(tempObject281 is Dictionary<string,object>)) tempObject281 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject281, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject281;
			m_player = player;
		}
		string posIds = (m_player)["position_id"].ToString();
        string tempVar = key;
        // This local array hides the string field rank, so setRatio never touches the displayed
        // letter.
        float[] rank = null;
        // key must match one of these six codes for rank to hold a table before it is indexed
        // below.
        if (tempVar == "kou")
        {
            rank = new float[]{4, 3, 2, 2, 1.5f, 1};
        }
        else if (tempVar == "syu")
            {
                rank = new float[]{1.5f, 2, 3, 3, 4, 6.5f};
            }
        else if (tempVar == "gi")
                {
                    rank = new float[]{3, 3.5f, 3.5f, 3, 2, 1};
                }
        else if (tempVar == "tai")
            {
                rank = new float[]{2.5f, 2.5f, 2.5f, 3, 3.5f, 3.5f};
            }
        else if (tempVar == "sin")
                {
                    rank = new float[]{1, 1, 1, 1, 1.5f, 1};
                }
        else if (tempVar == "toku")
        {
            rank = new float[]{2, 2, 2, 2, 1.5f, 1};
        }
        // position_id is 1-based and must be 1 to 6 to index the six-entry table; for example, key
        // "kou" with position "2" gives rank[1] = 3, so getPosParam returns 370 * 3 = 1110.
        ratio = rank[UnityScript.Lang.UnityBuiltins.parseInt(posIds) - 1];
    }

    public virtual void getKeys()
    {
		Dictionary<string,object> player;
		Dictionary<string,object> m_player;
		if (isPlayerUniqueID)
		{
			object tempObject282 = (DataControlBase.player[playerID]);
			if (!(tempObject282 is Dictionary<string,object>)) tempObject282 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject282, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject282;
			object tempObject283 = (player["m_player"]);
			if (!(tempObject283 is Dictionary<string,object>)) tempObject283 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject283, typeof(Dictionary<string,object>));
			m_player = (Dictionary<string,object>) tempObject283;
		}
		else 
		{
			object tempObject284 = (DataControlBase.m_player[playerID]);
			if (!(tempObject284 is Dictionary<string,object>)) tempObject284 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject284, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject284;
			m_player = player;
		}
        string tempVar = key;
        // Each code maps to three fixed stat keys in row order; a key matching none of them leaves
        // keys as it was.
        if (tempVar == "kou")
        {
            keys[0] = "param_shoot";
            keys[1] = "param_offtheball";
            keys[2] = "param_heading";
        }
        else if (tempVar == "syu")
			{
				string posId = (m_player)["position_id"].ToString();
				// Position "6" swaps in the param_gk_* keys, matching the labels setParam chooses
				// for that same position.
				if ("6" == posId)
				{
					keys[0] = "param_gk_save";
					keys[1] = "param_gk_run";
					keys[2] = "param_gk_high";
				}
				else 
				{
					keys[0] = "param_passcut";
					keys[1] = "param_mark";
					keys[2] = "param_high";
				}
			}
        else if (tempVar == "gi")
                {
                    keys[0] = "param_pass";
                    keys[1] = "param_cross";
                    keys[2] = "param_dribble";
                }
        else if (tempVar == "tai")
            {
                keys[0] = "param_power";
                keys[1] = "param_speed";
                keys[2] = "param_stamina";
            }
        else if (tempVar == "sin")
                {
                    keys[0] = "param_mind";
                    keys[1] = "param_offense_cons";
                    keys[2] = "param_deffense_cons";
                }
        else if (tempVar == "toku")
        {
            keys[0] = "param_corner_kick";
            keys[1] = "param_free_kick";
            keys[2] = "param_penalty_kick";
        }
    }

    /// <summary>
    /// A key matching none of the six codes leaves barColor at its previous value.
    /// </summary>
    public virtual void getColor()
    {
        string tempVar = key;
        if (tempVar == "kou")
        {
            barColor = PokesakaConstDefine.offensiveBarColor;
        }
        else if (tempVar == "syu")
            {
                barColor = PokesakaConstDefine.defensiveBarColor;
            }
        else if (tempVar == "gi")
                {
                    barColor = PokesakaConstDefine.technicBarColor;
                }
        else if (tempVar == "tai")
            {
                barColor = PokesakaConstDefine.physiqueBarColor;
            }
        else if (tempVar == "sin")
                {
                    barColor = PokesakaConstDefine.mindBarColor;
                }
        else if (tempVar == "toku")
        {
            barColor = PokesakaConstDefine.specialBarColor;
        }
    }


    //変数playerIDのsetterメソッド
    public virtual void setPlayerID(string player_id)
    {
        // Like the other setters here, this only changes state; setAll must run to redraw the bars
        // and rank.
        playerID = player_id;
    }

    //現在のプレーヤーIDを返す
    public virtual string getPlayerID()
    {
        return playerID;
    }


    //変数playerUniqueIDのsetterメソッド
    public virtual void setPlayerUniqueID(string player_id)
    {
        isPlayerUniqueID = true;
        playerID = player_id;
    }

    //変数isUniqueIDのsetterメソッド

    public virtual void setIsUnique(bool isUnique)
    {
        isPlayerUniqueID = isUnique;
    }

    //変数isUniqueIDのgetterメソッド
    public virtual bool getIsUnique()
    {
        return isPlayerUniqueID;
    }


    //ポジション補正込み能力値のgetterメソッド
    public virtual float getPosParam()
    {
        // Meaningful only after setParam and setRatio have run for the current player; for
        // example, 370 * 1.5 gives 555.
        return paramSum * ratio;
    }

    // Use this for initialization
    public virtual void Main()
    {
    }
}
