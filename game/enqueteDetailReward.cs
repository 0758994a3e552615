/*
 * Builds a list of reward rows from a reward dictionary. init finds the scene object named
 * gameController, sets the heading from the "title" entry, then clones the "enqueteEventItem"
 * prefab once per "item_list" entry under grid. listItemReplace fills each clone: it picks one of
 * three sub-layouts from item_type and item_id, writes the labels and sprites, and toggles the
 * collected stamp. Created rows are kept in itemObjList, and once every row exists the grid's
 * UITable is flagged to lay them out.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnqueteDetailReward : MonoBehaviour
{
    /// <summary>
    /// Parent of the reward rows; it must carry a UITable, because init flags that component for
    /// repositioning after adding rows.
    /// </summary>
    public GameObject grid;
    public GameObject title;
    /// <summary>
    /// Every row created by init, appended in creation order.
    /// </summary>
    public List<GameObject> itemObjList;
    /// <summary>
    /// Found by name in init; listItemReplace reads widgetControlScript from it, so init has to run
    /// before any row is filled.
    /// </summary>
    public GameObject gameController;


    /// <summary>
    /// Gives itemObjList a list up front so init can append to it.
    /// </summary>
    public EnqueteDetailReward() {
        this.itemObjList = new global::System.Collections.Generic.List<UnityEngine.GameObject>();
    }

    /// <summary>
    /// rewardObj must hold "item_list", a list of item dictionaries, and "title"; a missing key
    /// throws KeyNotFoundException through the dictionary indexer.
    /// </summary>
    public virtual void init(System.Collections.Generic.Dictionary<string, System.Object> rewardObj) {
        this.gameController = global::UnityEngine.GameObject.Find("gameController").gameObject;
        global::System.Collections.Generic.List<System.Object> list = rewardObj["item_list"] as global::System.Collections.Generic.List<System.Object>;
        ((global::UILabel)this.title.gameObject.GetComponent(typeof(global::UILabel))).text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition("[00172d]", rewardObj["title"].ToString());
        // Loaded once and then cloned per item, so every row starts from the same prefab state.
        global::UnityEngine.Transform transform = ((global::loadControlScript)this.gameController.gameObject.GetComponent(typeof(global::loadControlScript))).LoadTPrefab("enqueteEventItem");
        // Row counter starting at 1; it is used only to name the clones.
        int num = 1;
        global::System.Collections.IEnumerator enumerator = global::UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext()) {
            object current = enumerator.Current;
            // Entries that are not already typed as dictionaries are converted before the cast
            // below.
            if (!(current is global::System.Collections.Generic.Dictionary<string, System.Object>)) current = global::Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(global::System.Collections.Generic.Dictionary<string, System.Object>));
            System.Collections.Generic.Dictionary<string, System.Object> itemObj = (global::System.Collections.Generic.Dictionary<string, System.Object>)current;
            global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("itemList:::", (object)num));
            global::UnityEngine.Transform transform2 = (global::UnityEngine.Transform)global::UnityEngine.Object.Instantiate(transform);
            // The four-digit, zero-padded name keeps name order equal to list order: row 9 becomes
            // "0009" and row 12 becomes "0012", which also sorts after it as text.
            transform2.gameObject.name = num.ToString("0000");
            // Local position and scale are reset after reparenting, because assigning
            // transform.parent keeps the world placement and would leave the clone offset or
            // scaled relative to grid.
            transform2.transform.parent = this.grid.transform;
            transform2.transform.localPosition = new global::UnityEngine.Vector3((float)0, (float)0, (float)0);
            transform2.transform.localScale = new global::UnityEngine.Vector3((float)1, (float)1, (float)1);
            // Passing false keeps the collected stamp hidden on every row built here.
            this.listItemReplace(transform2.gameObject, itemObj, false);
            global::UnityScript.Lang.UnityRuntimeServices.Update(enumerator, itemObj);
            this.itemObjList.Add(transform2.gameObject);
            num++;
        }
        ((global::UITable)this.grid.gameObject.GetComponent(typeof(global::UITable))).repositionNow = true;
    }

    /// <summary>
    /// Returns the layout chosen: 2 for item_type "2" (descPanel1), 1 for descPanel2/item2, 0 for
    /// descPanel2/item1. The keys item_type, item_id, title and item_count are required, and
    /// description is also required for type "2". With getFLg true the row shows GetStamp and back2
    /// and hides back; false does the reverse.
    /// </summary>
    public virtual int listItemReplace(UnityEngine.GameObject target, System.Collections.Generic.Dictionary<string, System.Object> itemObj, bool getFLg) {
        global::UnityEngine.Transform transform = null;
        int num = 0;
        if ((itemObj["item_type"].ToString() != "2")) {
            target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
            target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
            // item2 is picked when item_id is 11 to 14 regardless of type, when item_type is 4 or
            // 5, or for type 1 with id 1. For example, type "3" with id "12" gives item2 and
            // returns 1, while type "1" with id "2" gives item1 and returns 0.
            if (((((((itemObj["item_id"].ToString() == "11") || (itemObj["item_id"].ToString() == "12")) || (itemObj["item_id"].ToString() == "13")) || (itemObj["item_id"].ToString() == "14")) || (itemObj["item_type"].ToString() == "4")) || (itemObj["item_type"].ToString() == "5")) || ((itemObj["item_type"].ToString() == "1") && (itemObj["item_id"].ToString() == "1"))) {
                target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
                target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
                transform = target.transform.Find("animPanel/descPanel2/item2").transform;
                num = 1;
            }
            else {
                target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
                target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
                transform = target.transform.Find("animPanel/descPanel2/item1").transform;
                num = 0;
            }
        }
        else {
            target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
            target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
            transform = target.transform.Find("animPanel/descPanel1").transform;
            num = 2;
        }
        // This repeats the test above, so descPanel1 rows take the character branch and both
        // descPanel2 layouts take the item-sprite branch.
        if ((itemObj["item_type"].ToString() == "2")) {
            ((global::UILabel)transform.transform.Find("name").gameObject.GetComponent(typeof(global::UILabel))).text = itemObj["title"].ToString();
            // The description is split at spaces and used only when that yields exactly two parts.
            // "abc def" puts abc in title and def in desc, while "a b c", or text without a space,
            // leaves both labels as the prefab had them.
            string[] texts = itemObj["description"].ToString().Split(new char[]{char.Parse(" ")});
            if ((global::UnityScript.Lang.Extensions.get_length(texts) == 2)) {
                ((global::UILabel)transform.transform.Find("title").gameObject.GetComponent(typeof(global::UILabel))).text = texts[0];
                ((global::UILabel)transform.transform.Find("desc").gameObject.GetComponent(typeof(global::UILabel))).text = texts[1];
            }
            ((global::spriteReplaceScript)transform.transform.Find("characterPanel").gameObject.GetComponent(typeof(global::spriteReplaceScript))).player_id = global::UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_id"].ToString());
            ((global::spriteReplaceScript)transform.transform.Find("characterPanel").gameObject.GetComponent(typeof(global::spriteReplaceScript))).characterReplace();
        }
        else {
            ((global::UILabel)transform.transform.Find("name").gameObject.GetComponent(typeof(global::UILabel))).text = itemObj["title"].ToString();
            ((global::UISprite)transform.transform.Find("item").gameObject.GetComponent(typeof(global::UISprite))).spriteName = ((global::widgetControlScript)this.gameController.gameObject.GetComponent(typeof(global::widgetControlScript))).getItemSpriteName(global::UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_type"].ToString()), global::UnityScript.Lang.UnityBuiltins.parseInt(itemObj["item_id"].ToString()));
            ((global::UISprite)transform.transform.Find("item").gameObject.GetComponent(typeof(global::UISprite))).MakePixelPerfect();
        }
        // Type 4 rows hide the count and its x mark; the count label below is still written but
        // stays hidden.
        if ((itemObj["item_type"].ToString() == "4")) {
            transform.transform.Find("count").gameObject.SetActive(false);
            transform.transform.Find("x").gameObject.SetActive(false);
        }
        ((global::UILabel)transform.transform.Find("count").gameObject.GetComponent(typeof(global::UILabel))).text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition("[ffc600]", itemObj["item_count"].ToString());
        // flg only mirrors getFLg.
        bool flg = default(bool);
        if (getFLg) {
            flg = true;
        }
        else {
            flg = false;
        }
        if (flg) {
            transform.transform.Find("GetStamp").gameObject.SetActive(true);
            transform.transform.Find("back2").gameObject.SetActive(true);
            transform.transform.Find("back").gameObject.SetActive(false);
        }
        else {
            transform.transform.Find("GetStamp").gameObject.SetActive(false);
            transform.transform.Find("back2").gameObject.SetActive(false);
            transform.transform.Find("back").gameObject.SetActive(true);
        }
        return num;
    }

    public virtual void Main() {
    }

}
