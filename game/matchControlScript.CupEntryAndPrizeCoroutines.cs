/*
 * Builds the cup-match screens through coroutine state machines. One machine fills the prize panel
 * with a card for each rank key. Others enter a cup, cancel an entry, quit the prize view and load
 * a cup's detail panels. Each generator keeps its constructor arguments and hands them to a new
 * Enumerator, whose MoveNext switches on _state and returns Yield or YieldDefault with the next
 * state; Unity waits on a yielded Coroutine, WaitForSeconds or null before the next call. State 1
 * ends a run, and the default branch is the first step. Entry and cancel share currentCupPanelName
 * and targetCup_id on matchControlScript, and each swaps the target of the card's entry button so
 * that clicks alternate between entering and cancelling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using ObdaFen;
using UnityEngine;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
    [Serializable]
    internal sealed partial class DrawCupPrizeListGenerator : GenericGenerator<object>
    {
        /// <summary>
        /// Key into dataControlScript.cupPrizes that selects the rank table to draw.
        /// </summary>
        internal string cup_id;

        /// <summary>
        /// Its userMatch panel holds the prize grid, and its prefabs supply the cards and rows.
        /// </summary>
        internal matchControlScript owner;

        public DrawCupPrizeListGenerator(string cup_id, matchControlScript self_)
        {
            this.cup_id = cup_id;
            owner = self_;
        }

        /// <summary>
        /// Each call returns a new Enumerator that starts at its first step with the stored cup id
        /// and owner.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return new Enumerator(cup_id, owner);
        }

        [Serializable]
        internal sealed partial class Enumerator : GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// Parent of every prize card. Its UITable is repositioned only once all cards exist.
            /// </summary>
            internal Transform grid;

            internal int unusedInt;

            internal float unusedFloat;

            /// <summary>
            /// Maps each rank key to a list of prize dictionaries, coerced from the cupPrizes
            /// entry.
            /// </summary>
            internal Dictionary<string, object> prizeTable;

            /// <summary>
            /// Current rank key, which is also the name given to its card GameObject.
            /// </summary>
            internal string rankKey;

            /// <summary>
            /// Prizes of the current rank in list order. Each prize becomes one row.
            /// </summary>
            internal List<object> prizeList;

            /// <summary>
            /// Card for the current rank, instantiated from prizeCardPrefab.
            /// </summary>
            internal Transform prizeCard;

            /// <summary>
            /// Row parent inside the current card. It is sorted and repositioned after all its rows
            /// are added.
            /// </summary>
            internal Transform itemGrid;

            /// <summary>
            /// Zero-based row counter within the current card. It names each row and decides
            /// whether the row shows its top bar.
            /// </summary>
            internal int rowIndex;

            /// <summary>
            /// Running sum of row heights for the current card, later written to the y scale of the
            /// card's window.
            /// </summary>
            internal int height;

            /// <summary>
            /// Current prize. Fields read from it are rank, get_item_type, get_item_id,
            /// get_item_count, title and description.
            /// </summary>
            internal Dictionary<string, object> prize;

            /// <summary>
            /// Row built for the current prize: prizeType2 for item type 2, prizeType1 for any
            /// other type.
            /// </summary>
            internal Transform prizeRow;

            internal string[] descParts;

            /// <summary>
            /// Read with -1 as the default when the key is absent, so a missing type matches none
            /// of the layout cases below.
            /// </summary>
            internal int itemType;

            internal int itemId;

            /// <summary>
            /// item_form of the prize, used only when laying out type 6 rows.
            /// </summary>
            internal Dictionary<string, object> itemForm;

            /// <summary>
            /// Marker returned by DrawFormationUI, used to place the formation dots and size the
            /// sprite on type 6 rows.
            /// </summary>
            internal GameObject positionMarker;

            /// <summary>
            /// Walks the prizes of the current rank. A new one is made for each card.
            /// </summary>
            internal IEnumerator prizeEnumerator;

            /// <summary>
            /// Walks the rank keys across MoveNext calls, so each resume builds one more card.
            /// </summary>
            internal IEnumerator keyEnumerator;

            internal float nameY;

            /// <summary>
            /// Unity returns localPosition and localScale by value, so these copies are read,
            /// changed in y and assigned back.
            /// </summary>
            internal Vector3 namePosition;

            internal float xLabelY;

            internal Vector3 xLabelPosition;

            internal float countY;

            internal Vector3 countPosition;

            internal int windowScaleY;

            internal Vector3 windowScale;

            internal string cup_id;

            internal matchControlScript owner;

            public Enumerator(string cup_id, matchControlScript self_)
            {
                this.cup_id = cup_id;
                owner = self_;
            }

            /// <summary>
            /// Builds one card per call. The first call finds the grid and starts the key walk, and
            /// each state 2 call resumes it. Example with keys A and B: call 1 builds A and yields
            /// 2; call 2 builds B and yields 2; call 3 finds no key, repositions and yields 3; call
            /// 4 returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    case 3:
                        // Moves to state 1, so any later call also returns false.
                        YieldDefault(1);
                        return false;
                    default:
                        // Runs once per enumeration. If the grid path is missing under userMatch,
                        // Find returns null and reading .transform throws.
                        grid = ((Component)owner.userMatch).transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").transform;
                        unusedInt = -1;
                        unusedFloat = 0f;
                        // Coerce converts the stored object for this cup into the rank table type.
                        prizeTable = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.cupPrizes[cup_id], typeof(Dictionary<string, object>));
                        keyEnumerator = UnityRuntimeServices.GetEnumerator(prizeTable.Keys);
                        break;
                }
                // Once the keys run out, all cards are laid out in one pass, after every card has
                // been parented.
                if (!keyEnumerator.MoveNext())
                {
                    ((UITable)grid.gameObject.GetComponent(typeof(UITable))).Reposition();
                    return YieldDefault(3);
                }
                rankKey = (string)RuntimeServices.Coerce(keyEnumerator.Current, typeof(string));
                prizeList = (List<object>)RuntimeServices.Coerce(prizeTable[rankKey], typeof(List<object>));
                UnityRuntimeServices.Update(keyEnumerator, rankKey);
                // One card per rank, named after its key.
                prizeCard = (Transform)UnityEngine.Object.Instantiate(owner.prizeCardPrefab);
                prizeCard.gameObject.name = rankKey;
                UnityRuntimeServices.Update(keyEnumerator, rankKey);
                // Assigning parent keeps the world scale, so localScale is reset to 1 afterwards
                // to keep the prefab size inside the grid.
                prizeCard.transform.parent = grid.transform;
                prizeCard.transform.localScale = new Vector3(1f, 1f, 1f);
                itemGrid = prizeCard.transform.Find("animPanel/items/grid").transform;
                // The row counter and the height sum restart for every card.
                rowIndex = 0;
                height = 0;
                prizeEnumerator = UnityRuntimeServices.GetEnumerator(prizeList);
                // Each prize adds one row. The card title is rewritten for every prize, so the
                // rank of the last prize in the list decides it.
                while (prizeEnumerator.MoveNext())
                {
                    prize = (Dictionary<string, object>)RuntimeServices.Coerce(prizeEnumerator.Current, typeof(Dictionary<string, object>));
                    // Ranks parsed as 4 or lower put looked-up words before and after the number.
                    // Rank 99 gets a word of its own. Any other rank reads BEST plus the number,
                    // for example 8 gives BEST8.
                    if (UnityBuiltins.parseInt(prize["rank"].ToString()) <= 4)
                    {
                        ((UILabel)prizeCard.transform.Find("animPanel/titlePanel/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + prize["rank"].ToString() + languageControlScript.getWord("788");
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                    }
                    else if (UnityBuiltins.parseInt(prize["rank"].ToString()) == 99)
                    {
                        ((UILabel)prizeCard.transform.Find("animPanel/titlePanel/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("904");
                    }
                    else
                    {
                        ((UILabel)prizeCard.transform.Find("animPanel/titlePanel/label").gameObject.GetComponent(typeof(UILabel))).text = "BEST" + prize["rank"].ToString();
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                    }
                    // Item type 2 gets the character row. Every other type gets the item row.
                    if (prize["get_item_type"].ToString() == "2")
                    {
                        prizeRow = (Transform)UnityEngine.Object.Instantiate(owner.prizeType2);
                        prizeRow.gameObject.name = rowIndex.ToString();
                        prizeRow.transform.parent = itemGrid.transform;
                        prizeRow.transform.localScale = new Vector3(1f, 1f, 1f);
                        ((UILabel)prizeRow.transform.Find("name").gameObject.GetComponent(typeof(UILabel))).text = prize["title"].ToString();
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        // The description is split on single spaces. The title and desc labels are
                        // filled only when exactly two parts result: "A B" fills both, while "A"
                        // or "A B C" leaves both with their prefab text.
                        descParts = prize["description"].ToString().Split(char.Parse(" "));
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        if (Extensions.get_length((global::System.Array)descParts) == 2)
                        {
                            ((UILabel)prizeRow.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = descParts[0];
                            ((UILabel)prizeRow.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = descParts[1];
                        }
                        ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).playerSpriteReplace(prize["get_item_id"].ToString(), prizeRow.transform.Find("characterPanel").gameObject, 1);
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        // Character rows add 168 to the card height.
                        height += 168;
                    }
                    else
                    {
                        // Item row. Its name and sprite come from widgetControlScript lookups by
                        // type and id.
                        prizeRow = (Transform)UnityEngine.Object.Instantiate(owner.prizeType1);
                        prizeRow.gameObject.name = rowIndex.ToString();
                        prizeRow.transform.parent = itemGrid.transform;
                        prizeRow.transform.localScale = new Vector3(1f, 1f, 1f);
                        UILabel uILabel = (UILabel)prizeRow.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
                        // getItemName returns an object, which is coerced to string before it is
                        // shown.
                        object obj = ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).getItemName(UnityBuiltins.parseInt(prize["get_item_type"].ToString()), UnityBuiltins.parseInt(prize["get_item_id"].ToString()));
                        obj = RuntimeServices.Coerce(obj, typeof(string));
                        uILabel.text = (string)obj;
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        ((UISprite)prizeRow.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(prize["get_item_type"].ToString()), UnityBuiltins.parseInt(prize["get_item_id"].ToString()));
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        // Type and id are read again as ints, with -1 defaults, for the layout
                        // choices below.
                        itemType = ArrayUtil.GetValueInt(prize, "get_item_type", -1);
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        itemId = ArrayUtil.GetValueInt(prize, "get_item_id", -1);
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        itemForm = ArrayUtil.GetValueDictionary(prize, "item_form");
                        UnityRuntimeServices.Update(prizeEnumerator, prize);
                        // Type 6 draws a formation: the item sprite is moved and scaled, dots are
                        // placed from the item_form position strings, the sprite is sized to the
                        // dots, and the name becomes form_name. Absent form strings are passed as
                        // empty strings.
                        if (itemType == 6)
                        {
                            prizeRow.transform.Find("item").transform.localPosition = new Vector3(-223f, 15f, 0f);
                            prizeRow.transform.Find("item").transform.localScale = new Vector3(88f, 129f, 1f);
                            positionMarker = DrawFormationUI.AddPositionMarker(prizeRow.transform.Find("item").gameObject, "formationDotPrefab");
                            DrawFormationUI.UpdateFormationDots(ArrayUtil.GetValueString(itemForm, "key_position_players", string.Empty), ArrayUtil.GetValueString(itemForm, "pos_x_players", string.Empty), ArrayUtil.GetValueString(itemForm, "pos_y_players", string.Empty), prizeRow.transform.Find("item").gameObject, positionMarker);
                            DrawFormationUI.SizeToFit((UISprite)prizeRow.transform.Find("item").GetComponent(typeof(UISprite)), positionMarker);
                            ((UILabel)prizeRow.transform.Find("name").GetComponent(typeof(UILabel))).text = ArrayUtil.GetValueString(itemForm, "form_name", string.Empty);
                        }
                        else
                        {
                            ((UISprite)prizeRow.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                        }
                        // Type 6 adds 160 and lifts the name, x and count labels to y 7. Types 4
                        // and 5, and ids 11 to 14 of any type except 6, add 136. All others add
                        // 126. Example: a character row, a type 6 row and a plain item row give
                        // 168 + 160 + 126 = 454.
                        if (itemType == 6)
                        {
                            height += 160;
                            nameY = 7f;
                            // The same read, change y and write back step runs for each of the
                            // three labels.
                            namePosition = prizeRow.transform.Find("name").localPosition;
                            namePosition.y = nameY;
                            prizeRow.transform.Find("name").localPosition = namePosition;
                            xLabelY = 7f;
                            xLabelPosition = prizeRow.transform.Find("x").localPosition;
                            xLabelPosition.y = xLabelY;
                            prizeRow.transform.Find("x").localPosition = xLabelPosition;
                            countY = 7f;
                            countPosition = prizeRow.transform.Find("count").localPosition;
                            countPosition.y = countY;
                            prizeRow.transform.Find("count").localPosition = countPosition;
                        }
                        else if (itemType == 4 || itemType == 5 || itemId == 11 || itemId == 12 || itemId == 13 || itemId == 14)
                        {
                            height += 136;
                        }
                        else
                        {
                            height += 126;
                        }
                    }
                    ((UILabel)prizeRow.transform.Find("count").gameObject.GetComponent(typeof(UILabel))).text = "[ffc600]" + prize["get_item_count"].ToString();
                    UnityRuntimeServices.Update(prizeEnumerator, prize);
                    // The first row of a card hides its top bar, and every later row shows it.
                    if (rowIndex > 0)
                    {
                        prizeRow.transform.Find("topbar").gameObject.SetActive(true);
                    }
                    else
                    {
                        prizeRow.transform.Find("topbar").gameObject.SetActive(false);
                    }
                    // Counts only the rows of this card, so the next card starts again at 0.
                    rowIndex++;
                }
                // The window height becomes the summed row heights. A rank with an empty prize
                // list ends with a y scale of 0.
                windowScaleY = height;
                windowScale = prizeCard.transform.Find("animPanel/window").transform.localScale;
                windowScale.y = windowScaleY;
                prizeCard.transform.Find("animPanel/window").transform.localScale = windowScale;
                ((UITable)itemGrid.gameObject.GetComponent(typeof(UITable))).sorted = true;
                ((UITable)itemGrid.gameObject.GetComponent(typeof(UITable))).Reposition();
                // Yields null once per card, which spreads card building over frames. State 2
                // resumes at the next key.
                return YieldDefault(2);
            }
        }
    }

    /// <summary>
    /// Shows the info popup for word 905 and finishes once the popup coroutine has ended.
    /// </summary>
    [Serializable]
    internal sealed class WaitAndCallPopUpGenerator : GenericGenerator<Coroutine>
    {
        internal matchControlScript self;

        public WaitAndCallPopUpGenerator(matchControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal matchControlScript self;

            public Enumerator(matchControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Moves to state 1, so later calls keep returning false.
                        YieldDefault(1);
                        return false;
                    default:
                        // Starts the popup coroutine on the owner and yields it, so the next call
                        // comes only after the popup coroutine ends.
                        return Yield(2, self.StartCoroutine_Auto(self.UIControl.openInfoPopUp(languageControlScript.getWord("905"))));
                }
            }
        }
    }

    /// <summary>
    /// Leaving the prize view: turn popUpBlocker on, play the button transition, wait one second,
    /// destroy the prize grid, wait a frame, then turn the blocker off.
    /// </summary>
    [Serializable]
    internal sealed class CupMatchQuitGenerator : GenericGenerator<YieldInstruction>
    {
        /// <summary>
        /// Button whose transitionButtonScript plays the transition.
        /// </summary>
        internal GameObject button;

        internal matchControlScript self;

        public CupMatchQuitGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal GameObject button;

            internal matchControlScript self;

            public Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The transition has finished. One more second passes before the grid is
                        // removed.
                        return Yield(3, new WaitForSeconds(1f));
                    case 3:
                        // The bool cast uses Unity's null check, so a missing grid is skipped and
                        // does not throw.
                        if ((bool)((Component)self.userMatch).transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid"))
                        {
                            // Destroy takes effect at the end of the frame, so the blocker is
                            // turned off one frame later, in state 4.
                            UnityEngine.Object.Destroy(((Component)self.userMatch).transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").gameObject);
                        }
                        return YieldDefault(4);
                    case 4:
                        self.popUpBlocker.gameObject.SetActive(false);
                        YieldDefault(1);
                        return false;
                    default:
                        // The blocker turns on before the transition starts and stays on through
                        // every wait until state 4.
                        self.popUpBlocker.gameObject.SetActive(true);
                        return Yield(2, self.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Entering a cup from its card: send the entry request and, if it succeeds, switch the card to
    /// its matching look and point its button at the cancel handler.
    /// </summary>
    [Serializable]
    internal sealed class CupMatchYesGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self;

        public CupMatchYesGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// Card root, three parents above the clicked button. It is kept across states for the
            /// visual changes.
            /// </summary>
            internal Transform tempTrans;

            internal string panelName;

            internal string[] nameParts;

            /// <summary>
            /// Cup id taken from the card name and passed to sendCupMatchEntry.
            /// </summary>
            internal string cupId;

            internal GameObject button;

            internal matchControlScript self;

            public Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Any result other than 1 ends the run and leaves the card unchanged.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // The card switches to its matching look: back2 replaces back, the label
                        // text, ribbon and backgrounds change, and the label shadow is removed.
                        tempTrans.transform.Find("animPanel/titlePanel/entryButton/back").gameObject.SetActive(false);
                        tempTrans.transform.Find("animPanel/titlePanel/entryButton/back2").gameObject.SetActive(true);
                        ((UILabel)tempTrans.transform.Find("animPanel/titlePanel/entryButton/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("900");
                        ((UISprite)tempTrans.transform.Find("animPanel/titlePanel/libon").gameObject.GetComponent(typeof(UISprite))).spriteName = "ribbon_matching";
                        ((UILabel)tempTrans.transform.Find("animPanel/titlePanel/entryButton/label").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.None;
                        ((UISprite)tempTrans.transform.Find("animPanel/descPanel/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "battle_blue_base";
                        ((UISprite)tempTrans.transform.Find("animPanel/titlePanel/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "battle_blue_titlebase";
                        // Until this transition ends, the button message still names the old
                        // handler.
                        return Yield(3, self.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    // After the transition, the entry button's message targets
                    // onCupMatchEntryCancelInit, so the next click starts cancelling.
                    case 3:
                        ((UIButtonMessage)tempTrans.transform.Find("animPanel/titlePanel/entryButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onCupMatchEntryCancelInit";
                        YieldDefault(1);
                        return false;
                    default:
                        // The button must sit exactly three levels below the card. The cup id is
                        // the part after the first underscore of the card name, so a card named
                        // cup_12 gives 12. A name with no underscore throws
                        // IndexOutOfRangeException.
                        tempTrans = ((Component)button.transform.parent.parent.parent).transform;
                        panelName = tempTrans.gameObject.name;
                        // Stored on the owner so that CupMatchEntryCancelNoGenerator can find the
                        // same card later.
                        self.currentCupPanelName = tempTrans.gameObject.name;
                        nameParts = panelName.Split(char.Parse("_"));
                        cupId = nameParts[1];
                        // sendCupMatchEntry runs to completion before state 2 reads
                        // dataControlScript.result.
                        return Yield(2, self.StartCoroutine_Auto(((dataControlScript)self.gameObject.GetComponent(typeof(dataControlScript))).sendCupMatchEntry(cupId)));
                }
            }
        }
    }

    /// <summary>
    /// Checks the entry deadline of the card's cup. Past the deadline it shows a popup; before it,
    /// it plays the back2 transition. No request is sent here.
    /// </summary>
    [Serializable]
    internal sealed class CupMatchEntryCancelGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self;

        public CupMatchEntryCancelGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Transform tempTrans;

            internal string panelName;

            internal string[] nameParts;

            /// <summary>
            /// cupInfo entry for targetCup_id. Only entry_end_date is read from it.
            /// </summary>
            internal Dictionary<string, object> cupInfo;

            internal DateTime endDate;

            internal DateTime dateNow;

            internal GameObject button;

            internal matchControlScript self;

            public Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                    // Both outcomes end the run once their coroutine has finished.
                    case 3:
                        YieldDefault(1);
                        return false;
                    default:
                        tempTrans = ((Component)button.transform.parent.parent.parent).transform;
                        panelName = tempTrans.gameObject.name;
                        self.currentCupPanelName = tempTrans.gameObject.name;
                        nameParts = panelName.Split(char.Parse("_"));
                        // Kept on the owner because CupMatchEntryCancelNoGenerator later sends the
                        // cancel for this id.
                        self.targetCup_id = nameParts[1];
                        cupInfo = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.cupInfo[self.targetCup_id], typeof(Dictionary<string, object>));
                        // Both dates come from scheduleControl, so its parsing and its clock
                        // decide the comparison below.
                        endDate = self.scheduleControl.strToDate(cupInfo["entry_end_date"].ToString());
                        dateNow = self.scheduleControl.getDateNow();
                        // At or after the end date the cancel is refused: the popup for word 906
                        // is shown and the run ends through state 2. An end of 12:00 with the time
                        // now at exactly 12:00 is already refused.
                        if (dateNow >= endDate)
                        {
                            return Yield(2, self.StartCoroutine_Auto(self.UIControl.openInfoPopUp(languageControlScript.getWord("906"))));
                        }
                        // Before the end date, the transition on the button's back2 child plays
                        // and state 3 then ends the run.
                        return Yield(3, self.StartCoroutine_Auto(((transitionButtonScript)button.transform.Find("back2").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Sends the cancel for targetCup_id. On success it returns the card to its accepting look and
    /// points its button back at onCupMatchEntry, the reverse of CupMatchYesGenerator.
    /// </summary>
    [Serializable]
    internal sealed class CupMatchEntryCancelNoGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self;

        public CupMatchEntryCancelNoGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// Card being restored. It is found in state 2 and used again in state 3.
            /// </summary>
            internal Transform tempTrans;

            internal GameObject button;

            internal matchControlScript self;

            public Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // A failed cancel leaves the card as it was and ends the run.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // The card is found by currentCupPanelName, which is set when its entry or
                        // cancel button was pressed. If the card is missing, .transform on null
                        // throws here.
                        tempTrans = ((Component)self.userMatch).transform.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid/" + self.currentCupPanelName).transform;
                        tempTrans.transform.Find("animPanel/titlePanel/entryButton/back").gameObject.SetActive(true);
                        tempTrans.transform.Find("animPanel/titlePanel/entryButton/back2").gameObject.SetActive(false);
                        ((UILabel)tempTrans.transform.Find("animPanel/titlePanel/entryButton/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("664");
                        ((UISprite)tempTrans.transform.Find("animPanel/titlePanel/libon").gameObject.GetComponent(typeof(UISprite))).spriteName = "ribbon_accepting";
                        ((UILabel)tempTrans.transform.Find("animPanel/titlePanel/entryButton/label").gameObject.GetComponent(typeof(UILabel))).effectStyle = UILabel.Effect.Shadow;
                        ((UISprite)tempTrans.transform.Find("animPanel/descPanel/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "profile_name_edit_space";
                        ((UISprite)tempTrans.transform.Find("animPanel/titlePanel/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "alfa_mini_button";
                        // The handler's own button plays its transition before the entry button is
                        // rewired.
                        return Yield(3, self.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    // The entry button routes to onCupMatchEntry again, which completes the loop
                    // with CupMatchYesGenerator.
                    case 3:
                        ((UIButtonMessage)tempTrans.transform.Find("animPanel/titlePanel/entryButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onCupMatchEntry";
                        YieldDefault(1);
                        return false;
                    default:
                        // Uses the id stored by CupMatchEntryCancelGenerator. The request finishes
                        // before state 2 checks result.
                        return Yield(2, self.StartCoroutine_Auto(((dataControlScript)self.gameObject.GetComponent(typeof(dataControlScript))).sendCupMatchEntryCancel(self.targetCup_id)));
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class CupMatchDetailGenerator : GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Button inside a cup card. The card name supplies the cup id, and the button's
        /// transitionButtonScript opens the panels.
        /// </summary>
        internal GameObject button;

        internal matchControlScript self;

        public CupMatchDetailGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed partial class Enumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal string panelName;

            internal string[] nameParts;

            internal Dictionary<string, object> cupData;

            /// <summary>
            /// Holds cup_name from cupInfo.
            /// </summary>
            internal string cupId;

            internal string text;

            internal string[] textParts;

            /// <summary>
            /// Key of the player's group in CPRanking.
            /// </summary>
            internal string key;

            internal List<object> itemList;

            /// <summary>
            /// user_id of the last rank-1 entry met during the ranking walk, or null if none has
            /// been met.
            /// </summary>
            internal string itemKey;

            /// <summary>
            /// Current entry of the ranking walk in ContinueRanking.
            /// </summary>
            internal Dictionary<string, object> itemData;

            /// <summary>
            /// Walks the ranking list and is kept between states, so the walk resumes after the
            /// panels load.
            /// </summary>
            internal IEnumerator keyEnumerator;

            internal Dictionary<string, object> entry;

            internal IEnumerator itemEnumerator;

            internal GameObject button;

            internal matchControlScript self;

            public Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            /// <summary>
            /// The generator form of CupMatchButton. States 3 to 7 load the five group-stage
            /// panels, 8 receives the ranking, 9 to 14 load the six tournament panels and 15 to 19
            /// the group-stage panels of a player who did not advance; the ranking walk resumes
            /// after each of the last two.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Readiness and check flags are cleared before any panel loads.
                        self.CTDataReady = false;
                        self.CPDataReady = false;
                        self.CPRankingCheck = false;
                        self.CTTournamentCheckFlag = false;
                        panelName = button.transform.parent.parent.parent.gameObject.name;
                        nameParts = panelName.Split(char.Parse("_"));
                        // Sets currentCup_id to the part after the first underscore of the card
                        // name; a card named cup_7 gives 7.
                        dataControlScript.currentCup_id = nameParts[1];
                        cupData = ToDictionary(dataControlScript.cupInfo[dataControlScript.currentCup_id]);
                        cupId = cupData["cup_name"].ToString();
                        // The looked-up word 907 is replaced by a space and the result is split on
                        // spaces. A name such as North, then that word, then Cup gives North. With
                        // only one part, currentCup_Name keeps its earlier value.
                        text = cupId.Replace(languageControlScript.getWord("907"), " ");
                        textParts = text.Split(char.Parse(" "));
                        if (textParts.Length > 1)
                        {
                            dataControlScript.currentCup_Name = textParts[0];
                        }
                        // Check results 1 and 2 take the group-stage chain: state 2 loads panel 0,
                        // and states 3 to 6 load panels 1 to 4, each waiting for the load before
                        // it.
                        if (self.scheduleControl.duringCupMatchCheck(cupData) == 1 || self.scheduleControl.duringCupMatchCheck(cupData) == 2)
                        {
                            return Yield(3, LoadCPPanel(0));
                        }
                        // Any other check result goes through the ranking: cupMatchMode becomes 1
                        // and a new sendGetCPRanking request is awaited before state 8.
                        self.cupMatchMode = 1;
                        if (!self.CPRankingCheck)
                        {
                            return Yield(8, self.StartCoroutine_Auto(self.dataControl.sendGetCPRanking(dataControlScript.currentCup_id, true)));
                        }
                        // The ranking of an earlier load is reused, with the panels it loaded.
                        key = dataControlScript.CPMyGroup;
                        itemList = dataControlScript.CPRanking[key] as List<object>;
                        itemEnumerator = UnityRuntimeServices.GetEnumerator(itemList);
                        while (itemEnumerator.MoveNext())
                        {
                            entry = ToDictionary(itemEnumerator.Current);
                            if (dataControlScript.userID == entry["user_id"].ToString())
                            {
                                if (UnityBuiltins.parseInt(entry["group_ranking"].ToString()) <= 2)
                                {
                                    Transition.openUI[0] = self.CTTop.gameObject;
                                    self.StartCoroutine_Auto(self.CTTOPPanelActive(button));
                                    self.CTFlag = true;
                                    self.noTournament = false;
                                }
                                else
                                {
                                    Transition.openUI[0] = self.CPTop.gameObject;
                                    self.StartCoroutine_Auto(self.CPTOPPanelActive(button));
                                    self.CTFlag = false;
                                }
                            }
                        }
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        // Trace: state 3 loads index 1 and moves to 4, and so on, until state 6
                        // loads index 4 (CPResultPanel) and moves to 7.
                        return Yield(_state + 1, LoadCPPanel(_state - 2));
                    case 7:
                        // All five group-stage panels are loaded, so the mode returns to 0 and
                        // CPTop opens.
                        self.cupMatchMode = 0;
                        OpenCPTop();
                        self.noTournament = false;
                        break;
                    case 8:
                        // A failed ranking request ends the run without opening any panel.
                        if (dataControlScript.result != 1)
                        {
                            break;
                        }
                        // The player's group is walked from its start, and itemKey is cleared so
                        // that no leader from an earlier run carries over.
                        self.CPRankingCheck = true;
                        key = dataControlScript.CPMyGroup;
                        itemList = dataControlScript.CPRanking[key] as List<object>;
                        itemKey = null;
                        keyEnumerator = UnityRuntimeServices.GetEnumerator(itemList);
                        return ContinueRanking();
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                        // Tournament chain: state 9 loads index 1, and so on, up to state 13,
                        // which loads index 5 (CTTournamentPanel).
                        return Yield(_state + 1, LoadCTPanel(_state - 8));
                    case 14:
                        // After CTTop opens, the walk resumes past the player's entry and ends the
                        // run once no later entry has the player's id.
                        OpenCTTop();
                        self.CTFlag = true;
                        self.noTournament = false;
                        return ContinueRanking();
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                        // Chain for a player who did not advance: states 15 to 18 load group-stage
                        // indexes 1 to 4.
                        return Yield(_state + 1, LoadCPPanel(_state - 14));
                    case 19:
                        OpenCPTop();
                        self.CTFlag = false;
                        return ContinueRanking();
                    default:
                        // First step: waits for gameControlScript.checkDate(true) before any cup
                        // data is read.
                        return Yield(2, self.StartCoroutine_Auto(((gameControlScript)self.gameObject.GetComponent(typeof(gameControlScript))).checkDate(true)));
                }
                // Every break in the switch ends the run here.
                YieldDefault(1);
                return false;
            }

            // Walks the fresh ranking: the group leader's id is kept, and the player's own entry
            // loads the tournament panels (rank 1 or 2) or the group-stage panels.
            private bool ContinueRanking()
            {
                while (keyEnumerator.MoveNext())
                {
                    itemData = ToDictionary(keyEnumerator.Current);
                    // Each rank-1 entry updates itemKey, whether or not it is the player's own
                    // entry.
                    if (1 == UnityBuiltins.parseInt(itemData["group_ranking"].ToString()))
                    {
                        itemKey = (string)RuntimeServices.Coerce(itemData["user_id"], typeof(string));
                        UnityRuntimeServices.Update(keyEnumerator, itemData);
                    }
                    if (!(dataControlScript.userID == itemData["user_id"].ToString()))
                    {
                        continue;
                    }
                    // Ranks 1 and 2 load the first tournament panel and continue in state 9. Other
                    // ranks load the first group-stage panel and continue in state 15.
                    if (UnityBuiltins.parseInt(itemData["group_ranking"].ToString()) <= 2)
                    {
                        return Yield(9, LoadCTPanel(0));
                    }
                    // noTournamentDummyID gets the last rank-1 user met before the player's entry.
                    // If the leader comes after the player in the list, it stays null.
                    self.noTournament = true;
                    self.noTournamentDummyID = itemKey;
                    return Yield(15, LoadCPPanel(0));
                }
                // No further entry has the player's id, so the run ends.
                YieldDefault(1);
                return false;
            }

            /// <summary>
            /// Looked up on the clicked button each time it is used. Its openUI slots name the
            /// panels that the transition shows.
            /// </summary>
            private transitionButtonScript Transition
            {
                get { return (transitionButtonScript)button.GetComponent(typeof(transitionButtonScript)); }
            }

            /// <summary>
            /// Finds CPTopPanel among the loaded panels, hands its center card panel to
            /// windowGeneratorScript, and fills openUI slots 0 to 2 with the panel, the status
            /// panel and the bottom menu panel before starting CPTOPPanelActive. The panels must be
            /// loaded first: otherwise Find returns null and the next Find throws.
            /// </summary>
            private void OpenCPTop()
            {
                self.CPTop = self.userMatch.transform.Find("cupMatchPanel/CPTopPanel");
                self.CPCenterCardPanel = self.CPTop.Find("CPCenterPanel/CPCenterCardPanel");
                ((windowGeneratorScript)self.gameObject.GetComponent(typeof(windowGeneratorScript))).setCPCenterCardPanel(self.userMatch.transform.Find("cupMatchPanel/CPTopPanel/CPCenterPanel/CPCenterCardPanel"));
                Transition.openUI[0] = self.CPTop.gameObject;
                Transition.openUI[1] = self.UIControl.statusPanel.gameObject;
                Transition.openUI[2] = self.UIControl.menuBottomPanel.gameObject;
                self.StartCoroutine_Auto(self.CPTOPPanelActive(button));
            }

            /// <summary>
            /// Does the same for CTTopPanel, ending with CTTOPPanelActive.
            /// </summary>
            private void OpenCTTop()
            {
                self.CTTop = self.userMatch.transform.Find("cupMatchPanel/CTTopPanel");
                self.CTCenterCardPanel = self.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel");
                ((windowGeneratorScript)self.gameObject.GetComponent(typeof(windowGeneratorScript))).setCTCenterCardPanel(self.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel"));
                Transition.openUI[0] = self.CTTop.gameObject;
                Transition.openUI[1] = self.UIControl.statusPanel.gameObject;
                Transition.openUI[2] = self.UIControl.menuBottomPanel.gameObject;
                self.StartCoroutine_Auto(self.CTTOPPanelActive(button));
            }

            // The five group-stage panels, in the order they are loaded.
            private Coroutine LoadCPPanel(int index)
            {
                switch (index)
                {
                    // Indexes 2 and 3 use the loader's default placement. The others load at z -9,
                    // -1 or 9 with unit scale.
                    case 0:
                        return LoadCupPanel("CPTopPanel", -9f);
                    case 1:
                        return LoadCupPanel("CPEnemyTeamInfoPanel", -1f);
                    case 2:
                        return LoadCupPanelDefault("CPMatchTableHedderPanel");
                    case 3:
                        return LoadCupPanelDefault("CPMatchTablePanel");
                    default:
                        // Any index of 4 or more loads CPResultPanel.
                        return LoadCupPanel("CPResultPanel", 9f);
                }
            }

            // The six tournament panels, in the order they are loaded.
            private Coroutine LoadCTPanel(int index)
            {
                switch (index)
                {
                    case 0:
                        return LoadCupPanel("CTTopPanel", -9f);
                    case 1:
                        return LoadCupPanel("CTCeremonyPanel", -1f);
                    case 2:
                        return LoadCupPanel("CTEnemyTeamInfoPanel", -1f);
                    case 3:
                        return LoadCupPanel("CTFinalResultPanel", -1f);
                    case 4:
                        return LoadCupPanel("CTResultPanel", 9f);
                    default:
                        // Any index of 5 or more loads CTTournamentPanel.
                        return LoadCupPanel("CTTournamentPanel", -9f);
                }
            }

            /// <summary>
            /// Starts LoadAndCreateObject for the panel under cupMatchPanel, with z set to depth
            /// and unit scale. The Coroutine is returned so MoveNext can yield it and wait for the
            /// load.
            /// </summary>
            private Coroutine LoadCupPanel(string panelName, float depth)
            {
                return self.StartCoroutine_Auto(((loadControlScript)self.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject(panelName, panelName, self.cupMatchPanel, new Vector3(0f, 0f, depth), new Vector3(1f, 1f, 1f), "USERMATCH"));
            }

            /// <summary>
            /// Same load without position or scale arguments, which leaves placement to
            /// LoadAndCreateObjectParamDefault.
            /// </summary>
            private Coroutine LoadCupPanelDefault(string panelName)
            {
                return self.StartCoroutine_Auto(((loadControlScript)self.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault(panelName, panelName, self.cupMatchPanel, "USERMATCH"));
            }

            /// <summary>
            /// Returns the value as is when it already is a dictionary, and coerces it otherwise.
            /// </summary>
            private static Dictionary<string, object> ToDictionary(object value)
            {
                return (Dictionary<string, object>)((!(value is Dictionary<string, object>)) ? RuntimeServices.Coerce(value, typeof(Dictionary<string, object>)) : value);
            }
        }
    }
}
