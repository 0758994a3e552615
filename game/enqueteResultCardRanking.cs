/*
 * Shows the result card for one survey question. init takes a ranking dictionary and a type
 * string, fills the question number and text, picks which of three question headers to show, and
 * writes the headline count and answer title. The headline entry is the first list entry, or for
 * type "2" the entry matching the first correct answer number. It then fills up to
 * rankObjects.Length ranking rows through replaceOne, which sets each row's answer-type animation
 * by comparing the row's answer with the user's choice and with the correct-answer set in
 * correct_answer. arrowChange and repos only move display objects and do not read the ranking
 * data.
 */
using UnityEngine;

[System.Serializable]
public class EnqueteResultCardRanking : MonoBehaviour
{
    /// <summary>
    /// The three question-number labels all get the same text; only their parents' visibility
    /// differs, and init activates exactly one of those parents.
    /// </summary>
    public GameObject questionNum;
    public GameObject questionNum2;
    public GameObject questionNum3;
    public GameObject rankOneTitle;
    public GameObject rankOneCount;
    /// <summary>
    /// Row panels, two by default; any panel beyond the number of ranking entries is hidden by
    /// init.
    /// </summary>
    public GameObject[] rankObjects;
    /// <summary>
    /// Holds the number of ranking entries, not an index; init compares each row position against
    /// it.
    /// </summary>
    public int maxRankingIndex;
    public System.Collections.Generic.Dictionary<string,object> ranking_data;
    public System.Collections.Generic.List<object> ranking_list;
    /// <summary>
    /// The answer number the user chose, kept as text and compared as a string with each entry's
    /// answer_no.
    /// </summary>
    public string mySelectNo;
    /// <summary>
    /// The row panel holding the user's answer. replaceOne sets it only when that answer is correct
    /// for type "2", or on any match for other types, and leaves it unset otherwise.
    /// </summary>
    public GameObject mySelectRank;
    /// <summary>
    /// Type code passed to init. A type other than "1" or "2" takes the non-"1" header logic but
    /// the non-"2" headline and row logic.
    /// </summary>
    public string enquete_type;
    /// <summary>
    /// Used as a set of correct answer numbers: each key maps to itself, so only ContainsKey
    /// matters.
    /// </summary>
    public System.Collections.Generic.Dictionary<string,object> correct_answer;
    public GameObject arrow;
    
    public EnqueteResultCardRanking() {
        this.rankObjects = new UnityEngine.GameObject[2];
        this.ranking_data = new global::System.Collections.Generic.Dictionary<string,object>();
        this.ranking_list = new global::System.Collections.Generic.List<object>();
        this.mySelectNo = global::System.String.Empty;
        this.enquete_type = global::System.String.Empty;
        this.correct_answer = new global::System.Collections.Generic.Dictionary<string,object>();
    }
    
    /// <summary>
    /// rankingData must contain choice_ranking_list, question_no, question_text and
    /// user_choice_answer_no. Headline entries need cnt and answer_title, and shown rows also need
    /// answer_no and rank.
    /// </summary>
    public virtual void init(System.Collections.Generic.Dictionary<string,object> rankingData, string enqueteType) {
        this.ranking_data = rankingData;
        object rankingListObj = this.ranking_data["choice_ranking_list"];
        if (!(rankingListObj is global::System.Collections.Generic.List<object>))  rankingListObj = global::Boo.Lang.Runtime.RuntimeServices.Coerce(rankingListObj, typeof(global::System.Collections.Generic.List<object>));
        this.ranking_list = (global::System.Collections.Generic.List<object>)rankingListObj;
        this.maxRankingIndex = this.ranking_list.Count;
        this.enquete_type = enqueteType;
        string correct_answer_key = null;
        // Correct answers are read only for type "2" and only when the key exists; otherwise
        // correct_answer_key stays null.
        if ((((this.enquete_type == "2") && this.ranking_data.ContainsKey("correct_answer_nos")))) {
            correct_answer_key = global::System.String.Empty;
            string correct_answer_str = this.ranking_data["correct_answer_nos"].ToString();
            // Numbers are comma-separated: "3,5" gives correct_answer_key "3" and the set {3, 5}.
            // Only the first number chooses the headline entry.
            string[] correct_answer_strs = correct_answer_str.Split(new char[]{char.Parse(",")});
            global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("コレクトstr", correct_answer_str));
            correct_answer_key = correct_answer_strs[0];
            int index = 0;
            string[] keys = correct_answer_strs;
            for (int count = keys.Length; index < count; ++index) {
                string key = keys[index];
                this.correct_answer[key] = key;
            }
        }
        this.questionNum.gameObject.GetComponent<global::UILabel>().text = this.ranking_data["question_no"].ToString();
        this.questionNum2.gameObject.GetComponent<global::UILabel>().text = this.ranking_data["question_no"].ToString();
        this.questionNum3.gameObject.GetComponent<global::UILabel>().text = this.ranking_data["question_no"].ToString();
        this.rankOneTitle.gameObject.GetComponent<global::UILabel>().text = this.ranking_data["question_text"].ToString();
        this.mySelectNo = this.ranking_data["user_choice_answer_no"].ToString();
        System.Collections.Generic.Dictionary<string,object> rankOneData = default(System.Collections.Generic.Dictionary<string,object>);
        // For type "2" the headline is the first entry whose answer_no equals the first correct
        // number. rankOneData is read without a check below, so such an entry must exist.
        if ((this.enquete_type == "2")) {
            global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("コレクトKey", correct_answer_key));
            global::System.Collections.IEnumerator enumerator = global::UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.ranking_list);
            while (enumerator.MoveNext()) {
                object current = enumerator.Current;
                if (!(current is global::System.Collections.Generic.Dictionary<string,object>))  current = global::Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(global::System.Collections.Generic.Dictionary<string,object>));
                System.Collections.Generic.Dictionary<string,object> ranking_obj = (global::System.Collections.Generic.Dictionary<string,object>)current;
                if ((global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ranking_obj["answer_no"].ToString(), correct_answer_key))) {
                    rankOneData = ranking_obj;
                    global::UnityScript.Lang.UnityRuntimeServices.Update(enumerator, ranking_obj);
                    break;
                }
            }
        }
        else {
            // Other types headline entry 0, so the list must not be empty.
            object firstRankingObj = this.ranking_list[0];
            if (!(firstRankingObj is global::System.Collections.Generic.Dictionary<string,object>))  firstRankingObj = global::Boo.Lang.Runtime.RuntimeServices.Coerce(firstRankingObj, typeof(global::System.Collections.Generic.Dictionary<string,object>));
            rankOneData = (global::System.Collections.Generic.Dictionary<string,object>)firstRankingObj;
        }
        // Type "1" shows the first header. Any other type shows the second header when the user's
        // choice is in the correct set and the third otherwise, so an empty correct set leads to
        // the third.
        if ((this.enquete_type == "1")) {
            ((global::UnityEngine.Component)this.questionNum.transform.parent).gameObject.SetActive(true);
            ((global::UnityEngine.Component)this.questionNum2.transform.parent).gameObject.SetActive(false);
            ((global::UnityEngine.Component)this.questionNum3.transform.parent).gameObject.SetActive(false);
        }
        else {
            ((global::UnityEngine.Component)this.questionNum.transform.parent).gameObject.SetActive(false);
            if ((this.correct_answer.ContainsKey(this.mySelectNo))) {
                ((global::UnityEngine.Component)this.questionNum2.transform.parent).gameObject.SetActive(true);
                ((global::UnityEngine.Component)this.questionNum3.transform.parent).gameObject.SetActive(false);
            }
            else {
                ((global::UnityEngine.Component)this.questionNum2.transform.parent).gameObject.SetActive(false);
                ((global::UnityEngine.Component)this.questionNum3.transform.parent).gameObject.SetActive(true);
            }
        }
        // The headline count is padded like the row counts; its title label is the sibling named
        // answer_cout_title under the count's parent.
        this.rankOneCount.gameObject.GetComponent<global::UILabel>().text = this.fiveDigitString(rankOneData["cnt"].ToString());
        this.rankOneCount.transform.parent.Find("answer_cout_title").gameObject.GetComponent<global::UILabel>().text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition("[FFD800]", rankOneData["answer_title"].ToString());
        // Row i shows list entry i while i is below the entry count. With two panels and one
        // entry, panel 0 is filled and panel 1 is hidden.
        for (int i = 0; (i < global::UnityScript.Lang.Extensions.get_length(((global::System.Array)this.rankObjects))); ++i) {
            if ((i < this.maxRankingIndex)) {
                this.rankObjects[i].gameObject.SetActive(true);
                object rankingObj = this.ranking_list[i];
                if (!(rankingObj is global::System.Collections.Generic.Dictionary<string,object>))  rankingObj = global::Boo.Lang.Runtime.RuntimeServices.Coerce(rankingObj, typeof(global::System.Collections.Generic.Dictionary<string,object>));
                this.replaceOne((global::System.Collections.Generic.Dictionary<string,object>)rankingObj, this.rankObjects[i].gameObject);
            }
            else {
                this.rankObjects[i].gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Left-pads a count with zeros to five characters and wraps only the padding in an NGUI color
    /// tag closed by [-], so the digits keep the label's own color. "42" gets three zeros and
    /// becomes the tag, "000", "[-]", "42". Five or more characters add no zeros, but the tag and
    /// [-] are still prepended.
    /// </summary>
    public virtual string fiveDigitString(string digit) {
        string fiveString = digit;
        int length = global::UnityScript.Lang.Extensions.get_length(fiveString);
        string numDigit = global::System.String.Empty;
        for (; (length < 5); ++length) {
            numDigit = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(numDigit, "0");
        }
        fiveString = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("[5d5d5d]", numDigit), "[-]"), digit);
        return fiveString;
    }
    
    /// <summary>
    /// Fills one row and picks its RankAnimReplace answer type. For type "2", the user's correct
    /// answer gives 3, another correct answer gives 2, and the user's wrong answer gives 1; any
    /// other answer sets the animation's start flag false and hides "you". For other types, the
    /// user's answer gives 1 and every other row hides "you". numberOne is shown in every case.
    /// </summary>
    public virtual void replaceOne(System.Collections.Generic.Dictionary<string,object> ranking_obj, UnityEngine.GameObject rankPanel) {
        rankPanel.transform.Find("answer_count").gameObject.GetComponent<global::UILabel>().text = this.fiveDigitString(ranking_obj["cnt"].ToString());
        rankPanel.transform.Find("answer_title").gameObject.GetComponent<global::UILabel>().text = ranking_obj["answer_title"].ToString();
        rankPanel.transform.Find("numberOne").gameObject.GetComponent<global::UILabel>().text = ranking_obj["rank"].ToString();
        if ((this.enquete_type == "2")) {
            if ((this.correct_answer.ContainsKey(ranking_obj["answer_no"].ToString()))) {
                if ((this.mySelectNo == ranking_obj["answer_no"].ToString())) {
                    this.mySelectRank = rankPanel.gameObject;
                    rankPanel.gameObject.GetComponent<RankAnimReplace>().SetAnswerType(3);
                    rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
                }
                else {
                    rankPanel.gameObject.GetComponent<RankAnimReplace>().SetAnswerType(2);
                    rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
                }
            }
            else {
                if ((this.mySelectNo == ranking_obj["answer_no"].ToString())) {
                    rankPanel.gameObject.GetComponent<RankAnimReplace>().SetAnswerType(1);
                    rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
                }
                else {
                    rankPanel.gameObject.GetComponent<RankAnimReplace>().start = false;
                    rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
                    rankPanel.transform.Find("you").gameObject.SetActive(false);
                }
            }
        }
        else {
            if ((this.mySelectNo == ranking_obj["answer_no"].ToString())) {
                this.mySelectRank = rankPanel.gameObject;
                rankPanel.gameObject.GetComponent<RankAnimReplace>().SetAnswerType(1);
                rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
            }
            else {
                rankPanel.transform.Find("numberOne").gameObject.SetActive(true);
                rankPanel.transform.Find("you").gameObject.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Flips the arrow's z rotation between 0 and 180, keeping x and y. Only an angle of exactly 0
    /// turns to 180; any other value, including 180, goes back to 0.
    /// </summary>
    public virtual void arrowChange() {
        if ((this.arrow.transform.eulerAngles.z == 0)) {
            int angle = 180;
            UnityEngine.Vector3 angleVec = this.arrow.transform.eulerAngles;
            float angleZ = angle;
            angleVec.z = angleZ;
            UnityEngine.Vector3 newAngles = angleVec;
            this.arrow.transform.eulerAngles = newAngles;
        }
        else {
            int angle = 0;
            UnityEngine.Vector3 angleVec = this.arrow.transform.eulerAngles;
            float angleZ = angle;
            angleVec.z = angleZ;
            UnityEngine.Vector3 newAngles = angleVec;
            this.arrow.transform.eulerAngles = newAngles;
        }
    }
    
    /// <summary>
    /// Listed as "reposition" in the component's Inspector context menu. For each row it moves
    /// numberOne and you to x -119 and you to z -7, keeping the other coordinates. The second read
    /// of you picks up the x just written, so both changes stick.
    /// </summary>
    [UnityEngine.ContextMenu("reposition")]
    public virtual void repos() {
        for (int i = 0; (i < global::UnityScript.Lang.Extensions.get_length(((global::System.Array)this.rankObjects))); ++i) {
            int x = -119;
            UnityEngine.Vector3 posVec = this.rankObjects[i].transform.Find("numberOne").transform.localPosition;
            float posX = x;
            posVec.x = posX;
            UnityEngine.Vector3 newPos = posVec;
            this.rankObjects[i].transform.Find("numberOne").transform.localPosition = newPos;
            int x1 = -119;
            UnityEngine.Vector3 posVec1 = this.rankObjects[i].transform.Find("you").transform.localPosition;
            float posX1 = x1;
            posVec1.x = posX1;
            UnityEngine.Vector3 newPos1 = posVec1;
            this.rankObjects[i].transform.Find("you").transform.localPosition = newPos1;
            int z = -7;
            UnityEngine.Vector3 posVec2 = this.rankObjects[i].transform.Find("you").transform.localPosition;
            float posZ2 = z;
            posVec2.z = posZ2;
            UnityEngine.Vector3 newPos2 = posVec2;
            this.rankObjects[i].transform.Find("you").transform.localPosition = newPos2;
        }
    }
    
    public virtual void Main() {
    }
    
}
