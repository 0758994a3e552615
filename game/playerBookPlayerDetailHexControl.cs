/*
 * Draws a player's six combined stats on a hexagonal radar panel and gives them an overall rank
 * letter with an optional plus mark. setAll drives the flow: it keeps the player dictionary,
 * resets the rank panel, and starts setHexRatio. setHexRatio sums three fields per axis into
 * statusData, stores a position-based weight per axis in statusRatio, and hands each sum divided
 * by 500 to the HexPanel. calucRankParam then reads those two arrays to pick the rank sprite.
 * onHexPanel reuses the stored dictionary to open a detail popup.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class playerBookPlayerDetailHexControl : MonoBehaviour
{
    public Material awakeMaterial;
    public Material normalMaterial;
    public Material normalFrameMaterial;
    public Material awakeFrameMaterial;
    /// <summary>
    /// Per-axis sums, always in the key order kou, syu, gi, tai, sin, toku; setHexRatio fills it
    /// and calucRankParam reads it.
    /// </summary>
    private int[] statusData = new int[6];
    /// <summary>
    /// Weight per axis for the player's position, taken from getRatios in the same order as
    /// statusData.
    /// </summary>
    private float[] statusRatio = new float[6];
    private int[] awakedStatusData = new int[6];
    public GameObject[] hexObjects = new GameObject[6];
    private string rankLabel;
    private bool rankPlus;
    private string awakedRankLabel;
    private bool awakedRankPlus;
    /// <summary>
    /// Kept by setAll so that onHexPanel can later pass the same player data to the popup.
    /// </summary>
    private Dictionary<string, object> mPlayer = new Dictionary<string, object>();
    /// <summary>
    /// setAll only finishes after the fixed delay and the hex deformation from hexMove have both
    /// completed.
    /// </summary>
    public virtual IEnumerator setAll(Dictionary<string, object> m_player)
    {
        mPlayer = m_player;
        // Scale goes back to 1 and any Animation is rewound to time 0, so a repeated call starts
        // the rank panel from its first pose.
        if (transform.Find("rankPanel") != null)
        {
            transform.Find("rankPanel").transform.localScale = new Vector3(1, 1, 1);
            if (this.gameObject.GetComponent("Animation") != null)
                (this.gameObject.GetComponent("Animation") as Animation).animation.Rewind();
        }
        if (this.gameObject.GetComponent("BoxCollider") != null)
            (this.gameObject.GetComponent("BoxCollider") as BoxCollider).enabled = true;
        // setTotalParam can run right after this line. StartCoroutine executes setHexRatio
        // synchronously up to its first yield, and by then the whole loop has already filled
        // statusData and statusRatio.
        StartCoroutine(setHexRatio(m_player));
        setTotalParam();
        (transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>()).setMaterial(normalMaterial);
        (transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>()).setFrameMaterial(normalFrameMaterial);
        // A fixed pause of about 0.714 seconds comes before the hex deformation starts.
        yield return new WaitForSeconds((float)0.71428573);
        yield return StartCoroutine(hexMove());
    }
    /// <summary>
    /// For each axis, three player fields are added together, a position weight is recorded, and
    /// the sum is scaled into a 0–1-style ratio for the hex shape.
    /// </summary>
    public virtual IEnumerator setHexRatio(Dictionary<string, object> m_player)
    {
        // This order sets the index of every per-axis array in the class and the order of
        // hexObjects in parametersReplace.
        string[] keys = new string[]{
		"kou",
		"syu",
		"gi",
		"tai",
		"sin",
		"toku"};
        float[] ratios = new float[6];
        int[] data = new int[6];
        for (int i = 0; i < 6; i++)
        {
            // If no branch below matches, the empty string stays here and goes to parseInt and
            // parseFloat as it is.
            string returnData = String.Empty;
            float returnRatio = 1;
            string statusKey = keys[i];
            if (statusKey == "kou")
            {
                // Each value goes through ToString before parseInt, so the dictionary may hold
                // numbers or strings. A missing key throws rather than counting as zero.
                returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_shoot"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_offtheball"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_heading"]).ToString())).ToString();
                returnRatio = getRatios(keys[i], m_player);
            }
            else
            {
                if (statusKey == "syu")
                {
                    // position_id "6" reads the param_gk_* fields for this axis. Every other
                    // position reads passcut, mark and high.
                    string posID = ((System.Object)m_player["position_id"]).ToString();
                    if (posID == "6")
                        returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_gk_save"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_gk_run"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_gk_high"]).ToString())).ToString(); else
                        returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_passcut"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_mark"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_high"]).ToString())).ToString();
                    returnRatio = getRatios(keys[i], m_player);
                }
                else
                {
                    if (statusKey == "gi")
                    {
                        returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_pass"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_cross"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_dribble"]).ToString())).ToString();
                        returnRatio = getRatios(keys[i], m_player);
                    }
                    else
                    {
                        if (statusKey == "tai")
                        {
                            returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_power"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_speed"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_stamina"]).ToString())).ToString();
                            returnRatio = getRatios(keys[i], m_player);
                        }
                        else
                        {
                            if (statusKey == "toku")
                            {
                                returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_corner_kick"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_free_kick"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_penalty_kick"]).ToString())).ToString();
                                returnRatio = getRatios(keys[i], m_player);
                            }
                            else
                            {
                                if (statusKey == "sin")
                                {
                                    returnData = ((UnityBuiltins.parseInt(((System.Object)m_player["param_mind"]).ToString()) + UnityBuiltins.parseInt(((System.Object)m_player["param_offense_cons"]).ToString())) + UnityBuiltins.parseInt(((System.Object)m_player["param_deffense_cons"]).ToString())).ToString();
                                    returnRatio = getRatios(keys[i], m_player);
                                }
                            }
                        }
                    }
                }
            }
            // The sum was built as a string and is parsed back to an int here, so statusData and
            // the hexObjects labels get the same whole number.
            data[i] = UnityBuiltins.parseInt(returnData);
            statusRatio[i] = returnRatio;
            statusData[i] = data[i];
            // The sum is divided by 500, so 350 gives 0.7. Sums above 500 give ratios above 1, and
            // nothing clamps them.
            ratios[i] = UnityBuiltins.parseFloat(returnData) / 500;
        }
        // The text labels are replaced only after HexPanel.setMovePos has finished, so the numbers
        // change once the shape's target positions are set.
        yield return StartCoroutine((transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>()).setMovePos(ratios));
        parametersReplace(data);
    }
    /// <summary>
    /// Each hex label object must carry a PlayerDetailParamReplace, and index i gets the value for
    /// key index i.
    /// </summary>
    public virtual void parametersReplace(int[] parameters)
    {
        for (int i = 0; i < 6; i++)
            (hexObjects[i].GetComponent<PlayerDetailParamReplace>()).doReplace(parameters[i]);
    }
    public virtual IEnumerator hexMove()
    {
        yield return StartCoroutine((transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>()).DefomeHex());
    }
    public virtual void lineMove()
    {
        // Only indices 1 through 6 of the returned positions are used, so the array needs at least
        // seven entries.
        Vector3[] motePos = (transform.Find("hexPanel/hex").gameObject.GetComponent<HexPanel>()).getMovePos();
        for (int i = 6; i > 0; i--)
        {
            (transform.Find("hexPanel/frameLines/0" + i.ToString() + "/start")).transform.localPosition = motePos[i];
            if (i != 1)
                (transform.Find("hexPanel/frameLines/0" + i.ToString() + "/target")).transform.localPosition = motePos[i - 1]; else
                (transform.Find("hexPanel/frameLines/0" + i.ToString() + "/target")).transform.localPosition = motePos[6];
            // The six line animations are started without waiting on each other, so they play
            // together.
            StartCoroutine((transform.Find("hexPanel/frameLines/0" + i.ToString()).gameObject.GetComponent<PlayerDetailHexLine>()).pushAnim());
        }
    }
    /// <summary>
    /// The weighted total is the sum of each axis value times its position weight. For example, all
    /// six axes at 300 for position 1 give weights 4+1.5+3+2.5+1+2 = 14, a total of 4200, and so
    /// "edit_B" without plus.
    /// </summary>
    public virtual void calucRankParam(int[] data, float[] ratios)
    {
        float total = 0;
        for (int i = 0; i < 6; i++)
        {
            total += data[i] * ratios[i];
        }
        string label = default(string);
        bool plus = default(bool);
        // S+ starts at 5500 and S at 5000. From 5000 down to 3000 each letter and plus step is 250
        // wide. Below 3000 the steps are 500 wide, and everything under 500 is plain G.
        if (total >= 5500)
        {
            label = "S";
            plus = true;
        }
        else
        {
            if (total < 5500 && total >= 5000)
            {
                label = "S";
                plus = false;
            }
            else
            {
                if (total < 5000 && total >= 4750)
                {
                    label = "A";
                    plus = true;
                }
                else
                {
                    if (total < 4750 && total >= 4500)
                    {
                        label = "A";
                        plus = false;
                    }
                    else
                    {
                        if (total < 4500 && total >= 4250)
                        {
                            label = "B";
                            plus = true;
                        }
                        else
                        {
                            if (total < 4250 && total >= 4000)
                            {
                                label = "B";
                                plus = false;
                            }
                            else
                            {
                                if (total < 4000 && total >= 3750)
                                {
                                    label = "C";
                                    plus = true;
                                }
                                else
                                {
                                    if (total < 3750 && total >= 3500)
                                    {
                                        label = "C";
                                        plus = false;
                                    }
                                    else
                                    {
                                        if (total < 3500 && total >= 3250)
                                        {
                                            label = "D";
                                            plus = true;
                                        }
                                        else
                                        {
                                            if (total < 3250 && total >= 3000)
                                            {
                                                label = "D";
                                                plus = false;
                                            }
                                            else
                                            {
                                                if (total < 3000 && total >= 2500)
                                                {
                                                    label = "E";
                                                    plus = true;
                                                }
                                                else
                                                {
                                                    if (total < 2500 && total >= 2000)
                                                    {
                                                        label = "E";
                                                        plus = false;
                                                    }
                                                    else
                                                    {
                                                        if (total < 2000 && total >= 1500)
                                                        {
                                                            label = "F";
                                                            plus = true;
                                                        }
                                                        else
                                                        {
                                                            if (total < 1500 && total >= 1000)
                                                            {
                                                                label = "F";
                                                                plus = false;
                                                            }
                                                            else
                                                            {
                                                                if (total < 1000 && total >= 500)
                                                                {
                                                                    label = "G";
                                                                    plus = true;
                                                                }
                                                                else
                                                                {
                                                                    if (total < 500)
                                                                    {
                                                                        label = "G";
                                                                        plus = false;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The label becomes a sprite name with the "edit_" prefix. The plus sprite adds "plus" on
        // top of this, as in "edit_Bplus".
        rankLabel = (("edit_") + (label));
        rankPlus = plus;
    }
    /// <summary>
    /// The rank is recalculated from the current statusData and statusRatio. The sprites are
    /// updated only when rankPanel/rank exists.
    /// </summary>
    public virtual void setTotalParam()
    {
        calucRankParam(statusData, statusRatio);
        // A Transform used as a bool is false when Find returns nothing, so panels without a rank
        // sprite skip the whole block.
        if (transform.Find("rankPanel/rank"))
        {
            (transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>()).spriteName = rankLabel;
            (transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>()).MakePixelPerfect();
            (transform.Find("rankPanel/plus").gameObject).SetActive(rankPlus);
            (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).spriteName = (rankLabel) + ("plus");
            (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).MakePixelPerfect();
        }
    }
    /// <summary>
    /// This works like setTotalParam, but the plus sprite is always left hidden: when rankPlus is
    /// true it is set up and then turned off again.
    /// </summary>
    public virtual void setTotalParam2()
    {
        calucRankParam(statusData, statusRatio);
        if (transform.Find("rankPanel/rank"))
        {
            (transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>()).spriteName = rankLabel;
            (transform.Find("rankPanel/rank").gameObject.GetComponent<UISprite>()).MakePixelPerfect();
            // Both branches set the same sprite name. The only difference is the final
            // deactivation when the rank has a plus.
            if (!rankPlus)
            {
                (transform.Find("rankPanel/plus").gameObject).SetActive(rankPlus);
                (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).spriteName = (rankLabel) + ("plus");
                (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).MakePixelPerfect();
            }
            else
            {
                (transform.Find("rankPanel/plus").gameObject).SetActive(rankPlus);
                (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).spriteName = (rankLabel) + ("plus");
                (transform.Find("rankPanel/plus").gameObject.GetComponent<UISprite>()).MakePixelPerfect();
                (transform.Find("rankPanel/plus").gameObject).SetActive(false);
            }
        }
    }
    /// <summary>
    /// This shows the plus sprite that setTotalParam2 prepared and hid. It does nothing for ranks
    /// without a plus, so setTotalParam2 must have run first.
    /// </summary>
    public virtual void setTotalParam3()
    {
        if (rankPlus)
            (transform.Find("rankPanel/plus").gameObject).SetActive(rankPlus);
    }
    /// <summary>
    /// Any previous detail popup is replaced with a freshly loaded one. The button's transition is
    /// then run, and the button's own popup is filled with the stored player.
    /// </summary>
    public virtual IEnumerator onHexPanel(GameObject button)
    {
        // The GameObject named gameController supplies UIControlScript, whose otherPanel holds the
        // popup parent. It also supplies loadControlScript, which does the loading.
        GameObject gameController = GameObject.Find("gameController").gameObject;
        // The registry entry under the same key given to LoadAndCreateObject below is cleared
        // before the new object is created.
        loadControlScript.load_Instanced_Objects.Remove("EDITPOPUPPLAYERDETAILIINFO");
        if ((((gameController.gameObject.GetComponent<UIControlScript>()).otherPanel).transform.Find("otherPopUpPanel/playerBookPopUpPlayerDetailiInfo")) != null)
        {
            // Destroy only takes effect at the end of the frame, so the coroutine waits one frame
            // before creating a replacement with the same name.
            GameObject.Destroy(((((gameController.gameObject.GetComponent<UIControlScript>()).otherPanel).transform.Find("otherPopUpPanel/playerBookPopUpPlayerDetailiInfo")).gameObject));
            yield return null;
        }
        // The loaded object is parented under otherPopUpPanel at zero position and rotation, and
        // registered under the key EDITPOPUPPLAYERDETAILIINFO.
        yield return StartCoroutine((gameController.gameObject.GetComponent<loadControlScript>()).LoadAndCreateObject("playerBookPopUpPlayerDetailiInfo", "playerBookPopUpPlayerDetailiInfo", ((((gameController.gameObject.GetComponent<UIControlScript>()).otherPanel).transform.Find("otherPopUpPanel")).transform), new Vector3((float)0, (float)0, (float)0), new Vector3((float)0, (float)0, (float)0), "EDITPOPUPPLAYERDETAILIINFO"));
        // The transitionInfos coroutine is started and not awaited, so it runs alongside the popup
        // setup below.
        StartCoroutine((button.gameObject.GetComponent("transitionInfos") as transitionInfos).SetTransitionAll());
        ((button.gameObject.GetComponent("transitionButtonScript") as transitionButtonScript).openPopUp.gameObject).SetActive(true);
        StartCoroutine(((button.gameObject.GetComponent("transitionButtonScript") as transitionButtonScript).openPopUp.gameObject.GetComponent("playerBookPlayerDetailPopupControl") as playerBookPlayerDetailPopupControl).setAll(mPlayer));
        // onHexPanel ends only when the button's doTransition coroutine has finished.
        yield return StartCoroutine((button.gameObject.GetComponent("transitionButtonScript") as transitionButtonScript).doTransition());
    }
    /// <summary>
    /// This returns the weight for one axis at the player's position. position_id 1–6 selects the
    /// array entry, so id 6 takes the last value, such as 6.5 for "syu".
    /// </summary>
    public virtual float getRatios(string key, Dictionary<string, object> m_player)
    {
        float returnData = 1;
        string posID = ((System.Object)m_player["position_id"]).ToString();
        string ratioKey = key;
        float[] hoge = default(float[]);
        if (ratioKey == "kou")
            hoge = new float[]{
		4,
		3,
		2,
		2,
		(float)1.5,
		1}; else
        {
            if (ratioKey == "syu")
                hoge = new float[]{
		(float)1.5,
		2,
		3,
		3,
		4,
		(float)6.5}; else
            {
                if (ratioKey == "gi")
                    hoge = new float[]{
		3,
		(float)3.5,
		(float)3.5,
		3,
		2,
		1}; else
                {
                    if (ratioKey == "tai")
                        hoge = new float[]{
		(float)2.5,
		(float)2.5,
		(float)2.5,
		3,
		(float)3.5,
		(float)3.5}; else
                    {
                        if (ratioKey == "sin")
                            hoge = new float[]{
		1,
		1,
		1,
		1,
		(float)1.5,
		1}; else
                        {
                            if (ratioKey == "toku")
                                hoge = new float[]{
		2,
		2,
		2,
		2,
		(float)1.5,
		1};
                        }
                    }
                }
            }
        }
        // The id is 1-based. An id outside 1–6 indexes past the array and throws, and a key other
        // than the six handled ones leaves the array null.
        returnData = hoge[UnityBuiltins.parseInt(posID) - 1];
        return returnData;
    }
}
