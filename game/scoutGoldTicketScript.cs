/// <summary>
/// Shows a gold-ticket popup that reports how many tickets were just obtained and fills a ten-slot
/// meter. setGoldCount stores the old, new and obtained counts. goldTicetPopupInit reads those
/// counts, so it has to run afterwards. It first calls setGoldTarget to rewire the buttons, then
/// shows one of two panels depending on whether the meter fills, and rebuilds a grid of ticket
/// icons. While the full-meter panel is active, Update keeps fading the second set of meter slots
/// in and out.
/// </summary>
[System.Serializable]
public class scoutGoldTicketScript : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform panel1;
    public UnityEngine.Transform panel2;
    public UnityEngine.Transform materPanel;
    public int mater;
    public int newTicketCount;
    public int oldTicketCount;
    public int getTicketCount;
    /// <summary>
    /// Chooses the button wiring in setGoldTarget: 0 and 1 are handled, and any other value leaves
    /// the buttons as they are.
    /// </summary>
    public int parentType;
    public string[] panel1Str;
    public string[] panel2Str;
    /// <summary>
    /// Seconds elapsed in the current fade half-cycle; reset to 0 once it passes 0.8.
    /// </summary>
    public float cnt;
    /// <summary>
    /// Fade direction sign: 1 lowers alpha and -1 raises it.
    /// </summary>
    public int p;
    public UnityEngine.Transform iconsGrid;
    public UnityEngine.Transform goldTicketPrefab;
    /// <summary>
    /// Localized label fragments are fetched at construction and later joined around the counts in
    /// goldTicetPopupInit.
    /// </summary>
    public scoutGoldTicketScript() {
        this.panel1Str = new string[] {
                languageControlScript.getWord("1120"),
                languageControlScript.getWord("668")};
        this.panel2Str = new string[] {
                languageControlScript.getWord("1120"),
                languageControlScript.getWord("669"),
                languageControlScript.getWord("670"),
                languageControlScript.getWord("671")};
        this.p = 1;
    }
    public virtual void Update() {
        if (this.panel2.gameObject.activeInHierarchy) {
            // The per-frame alpha change is cnt * 0.03 * p, so it grows as cnt grows; for example,
            // at cnt 0.5 with p = 1 each frame lowers alpha by 0.015.
            this.cnt += UnityEngine.Time.deltaTime;
            for (var a = 0; a < 10; a++) {
                // The path resolves to children mater00 through mater09 under maters02.
                var b = this.materPanel.transform.Find("maters02/mater0" + a.ToString()).transform;
                var sprite = b.gameObject.GetComponent(typeof(UISprite)) as UISprite;
                var c = sprite.color.a - this.cnt * 0.03f * this.p;
                var g = sprite.color;
                g.a = c;
                sprite.color = g;
            }
            // Past 0.8 seconds the timer resets and the sign flips, so the slots alternate between
            // fading out and fading back in.
            if (!(this.cnt <= 0.8f)) {
                this.cnt = 0;
                this.p *= -1;
            }
        }
    }
    public virtual System.Collections.IEnumerator goldTicetPopupInit(int type) {
        UnityEngine.Transform instancedGrid = null;
        this.parentType = type;
        this.setGoldTarget();
        // Only the position within the current block of ten counts toward the meter. With old 27
        // and got 5, 7 + 5 = 12 is clamped to 10, which shows panel2; with old 3 and got 2 the
        // total is 5, which shows panel1 with five slots lit.
        var oldCount = this.oldTicketCount % 10;
        var count = oldCount + this.getTicketCount;
        if (count >= 10) count = 10;
        if (count == 10) {
            this.panel2.gameObject.SetActive(true);
            (this.panel2.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = string.Empty;
            (this.panel2.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = this.panel2Str[0] + this.getTicketCount.ToString() + this.panel2Str[1] + this.newTicketCount.ToString() + this.panel2Str[2] + (this.newTicketCount / 10).ToString() + this.panel2Str[3];
            this.activeGoldMater(count);
            this.materPanel.transform.Find("maters02").gameObject.SetActive(true);
            this.panel1.gameObject.SetActive(false);
        }
        else {
            this.panel1.gameObject.SetActive(true);
            (this.panel1.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = string.Empty;
            (this.panel1.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = this.panel1Str[0] + this.getTicketCount.ToString() + this.panel1Str[1];
            this.panel2.gameObject.SetActive(false);
            this.activeGoldMater(count);
            this.materPanel.transform.Find("maters02").gameObject.SetActive(false);
        }
        (this.gameObject.transform.Find("ticketCountPanel/countLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = this.getTicketCount.ToString();
        // Destroy takes effect only at the end of the frame, so the coroutine yields once before
        // the next Find can see the old grid gone and build a fresh one.
        if (this.gameObject.transform.Find("icons")) {
            var delObj = this.gameObject.transform.Find("icons").gameObject;
            UnityEngine.Object.Destroy(delObj.gameObject);
            yield return null;
        }
        if (!this.gameObject.transform.Find("icons")) {
            instancedGrid = UnityEngine.Object.Instantiate(this.iconsGrid) as UnityEngine.Transform;
            instancedGrid.gameObject.name = "icons";
            instancedGrid.transform.parent = this.gameObject.transform;
            instancedGrid.transform.localPosition = new UnityEngine.Vector3(20, 27.5f, 0);
            instancedGrid.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }
        // instancedGrid is assigned only in the instantiation branch above.
        var parent = instancedGrid.transform;
        // Each icon i gets z = -(getTicketCount - i). With 3 tickets, icon0 sits at -3, icon1 at
        // -2 and icon2 at -1. Icons that already exist keep their place and only have z updated.
        for (var i = 0; i < this.getTicketCount; i++) if (!parent.transform.Find("icon" + i.ToString())) {
            var instancedTicket = UnityEngine.Object.Instantiate(this.goldTicketPrefab) as UnityEngine.Transform;
            instancedTicket.gameObject.name = "icon" + i.ToString();
            instancedTicket.transform.parent = parent.transform;
            instancedTicket.transform.localPosition = new UnityEngine.Vector3(0, 0, -(this.getTicketCount - i));
            instancedTicket.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }
        else {
            var a = -(this.getTicketCount - i);
            var b = parent.transform.Find("icon" + i.ToString()).transform.localPosition;
            b.z = a;
            parent.transform.Find("icon" + i.ToString()).transform.localPosition = b;
        }
        (parent.gameObject.GetComponent(typeof(UIGrid)) as UIGrid).repositionNow = true;
    }
    /// <summary>
    /// Sets both panels' buttons to close this popup. Type 0 also clears openUI[0], keeps the
    /// status window open and sends getGoldTicketTerm, while type 1 sends onPlayerListButton2.
    /// </summary>
    public virtual void setGoldTarget() {
        if (this.parentType == 0) {
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = null;
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closeStatusWindow = false;
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "getGoldTicketTerm";
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = null;
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closeStatusWindow = false;
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "getGoldTicketTerm";
        }
        else if (this.parentType == 1) {
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
            (this.panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "onPlayerListButton2";
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
            (this.panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "onPlayerListButton2";
        }
    }
    /// <summary>
    /// Enables the first cnt of the ten maters01 slots and hides the rest, so 0 hides all of them
    /// and 10 shows all of them.
    /// </summary>
    public virtual void activeGoldMater(int cnt) {
        for (var a = 0; a < 10; a++) {
            var b = this.materPanel.transform.Find("maters01/mater0" + a.ToString()).transform;
            if (a < cnt) b.gameObject.SetActive(true);
            else b.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Expects at least three elements, in the order old total, new total, obtained this time.
    /// </summary>
    public virtual void setGoldCount(int[] count) {
        this.oldTicketCount = count[0];
        this.newTicketCount = count[1];
        this.getTicketCount = count[2];
    }
}
