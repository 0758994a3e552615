/// <summary>
/// Drives a ticket popup with two panels and a gauge of ten segments. The caller sets counts with
/// setCount, then blackTicetPopupInit wires the buttons through setTarget. It shows panel1 or
/// panel2 depending on whether the old count's remainder plus the gained tickets reaches ten.
/// Panel2 also shows a second segment row, which Update pulses while the panel is active.
/// </summary>
[System.Serializable]
public class scoutBlackTicketScript : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform panel1 = null;
	
	public UnityEngine.Transform panel2 = null;
	
	public UnityEngine.Transform materPanel = null;

	public int mater = 0;
	
	public int newTicketCount = 0;
	
	public int oldTicketCount = 0;
	
	public int getTicketCount = 0;
	
	public int parentType = 0;
	
	/// <summary>
	/// Field initializers run once when the component is created, so these words do not follow a
	/// later language change.
	/// </summary>
	public string[] panel1Str = {languageControlScript.getWord("667"), languageControlScript.getWord("668")};
	
	public string[] panel2Str = {languageControlScript.getWord("667"), languageControlScript.getWord("669"), languageControlScript.getWord("670"), languageControlScript.getWord("671")};
	
	/*count used for mater change*/
	public float cnt = 0;
	
	/*plus or minus used for mater change*/
	public int p = 1;
	
	public void Update() {		
		if(panel2.gameObject.activeInHierarchy) {
			cnt += UnityEngine.Time.deltaTime;
			// Requires children maters02/mater00 through maters02/mater09 under materPanel.
			for (int i = 0; i < 10; i ++) {
				var tmp = materPanel.transform.Find("maters02/mater0" + i).transform;
				
				// Each frame subtracts an amount that grows with cnt. p flips sign every 0.8
				// seconds, so the segments alternate between fading out and fading back in.
				float decAlpha = (tmp.gameObject.GetComponent(typeof(UISprite)) as UISprite).color.a - cnt*0.03f*p;
				var p1 = (tmp.gameObject.GetComponent(typeof(UISprite)) as UISprite).color;
				p1.a = decAlpha;
				(tmp.gameObject.GetComponent(typeof(UISprite)) as UISprite).color = p1;
			}
			
			if(cnt > 0.8f) {
				cnt = 0;
				p*= -1;
			}
		}
	}
	
	/// <summary>
	/// type picks setTarget's button wiring; values other than 0 and 1 leave the buttons unchanged.
	/// </summary>
	public void blackTicetPopupInit(int type) {
		parentType = type;
		
		setTarget();			

		// Only the remainder below ten counts toward the gauge. Example: old 23 with 4 gained
		// gives 3+4=7, showing panel1 with seven segments. Old 8 with 5 gained gives 13, clamped
		// to 10, which chooses panel2.
		int newTicket = oldTicketCount%10;
		int newTicket2 = newTicket + getTicketCount;
		
		if(newTicket2 >= 10)
			newTicket2 = 10;
		
		if(newTicket2==10) {
			panel2.gameObject.SetActive(true);
			
			(panel2.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = string.Empty;
			(panel2.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = panel2Str[0] + getTicketCount + panel2Str[1] + newTicketCount + panel2Str[2] + (newTicketCount/10) + panel2Str[3];
		
			activeMater(newTicket2);
			
			materPanel.transform.Find("maters02").gameObject.SetActive(true);
			
			panel1.gameObject.SetActive(false);
		}
		else {
			panel1.gameObject.SetActive(true);
			
			(panel1.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = string.Empty;
			(panel1.transform.Find("Text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = panel1Str[0] + getTicketCount + panel1Str[1];
			
			panel2.gameObject.SetActive(false);
		
			activeMater(newTicket2);

                        materPanel.transform.Find("maters02").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Type 0 makes both buttons close this popup, clear openUI[0] (so that array needs an element)
	/// and keep the status window, then call getBlackTicketTerm. Type 1 only sets the popup and
	/// calls onPlayerListButton2.
	/// </summary>
	public void setTarget() {
		/*from black ticket pupup*/
		if(parentType == 0) {
			/*panel 1*/
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = null;
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closeStatusWindow = false;
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "getBlackTicketTerm";
						
			/*panel 2*/
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = null;
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closeStatusWindow = false;
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "getBlackTicketTerm";
		}
		/*from player list*/
		else if(parentType == 1) {
			/*panel 1*/
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
			(panel1.transform.Find("OKButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "onPlayerListButton2";
						
			/*panel 2*/
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).closePopUp = this.gameObject;
			(panel2.transform.Find("CancelButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).functionName = "onPlayerListButton2";	
		}
	}
	
	/// <summary>
	/// Shows the first cnt segments of the first row and hides the rest. A cnt of 0 hides all; 10
	/// or more shows all.
	/// </summary>
	public void activeMater(int cnt) {
		for (int i = 0; i < 10; i ++) {
			var tmp = materPanel.transform.Find("maters01/mater0" + i).transform;
			if(i < cnt)
				tmp.gameObject.SetActive(true);
			else
				tmp.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Expects at least three entries: old count, new total, and tickets gained. Call before
	/// blackTicetPopupInit, which reads them.
	/// </summary>
	public void setCount(int[] count) {
		oldTicketCount = count[0];
		newTicketCount = count[1];
		getTicketCount = count[2];
	}
}
