/*
 * Plays a team's formation reveal in a match highlight and supplies the frame-driven movement,
 * score-flip and field-area helpers used around it. makeFormation reads one side's formation,
 * lineup, formation effect, coach effect and combo data from highlightData. It builds the
 * formation effect and skins its eleven slots, then steps through timed captions and effects: the
 * formation effect, an optional coach effect, then any combo chains, ending by restarting the
 * formation animation. moveObject, moveObjectParabola and scoreChange ease values per frame, and
 * areaPos and areaPlanePos turn area IDs into field coordinates mirrored by isEnemyAttack. The
 * IEnumerator members only advance when run through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class highlightEventScript : MonoBehaviour
{
	/// <summary>
	/// isEnemy selects the "enemy_" or "user_" keys. On the enemy side the form, position, player
	/// ID and effect keys are read without ContainsKey checks, so highlightData must hold them or
	/// the lookup throws.
	/// </summary>
	public virtual IEnumerator makeFormation (bool isEnemy)
	{
		string formationName = null, posX = null, posY = null, coachID = null;
		List<System.Object> comboData = null;
		Dictionary<string, System.Object> comboObj = null;
		string teamName, teamPlayerIDs, formEffectPlayers, formEffectDesc, coachEffectPlayers = null, comboIDs = null, coachEffectDesc = null;

		if (isEnemy) {
			formationName = highlightData["enemy_form_name"].ToString ();
			posX = highlightData["enemy_pos_x_players"].ToString ();
			posY = highlightData["enemy_pos_y_players"].ToString ();
			teamName = enemyTeamName;
			teamPlayerIDs = highlightData["enemy_player_ids"].ToString ();
			formEffectPlayers = highlightData["enemy_form_effect_players"].ToString ();
			formEffectDesc = highlightData["enemy_form_effect_desc"].ToString ();
			// Empty strings mean "no coach effect" and "no combo"; the checks before the coach and
			// combo sections test for exactly this value.
			coachEffectPlayers = string.Empty;
			comboIDs = string.Empty;
			coachEffectDesc = string.Empty;
			coachID = string.Empty;
			if (highlightData.ContainsKey ("enemy_coach_effect_players") && highlightData["enemy_coach_effect_players"].ToString () != string.Empty) {
				coachEffectPlayers = highlightData["enemy_coach_effect_players"].ToString ();
				coachEffectDesc = highlightData["enemy_coach_effect_desc"].ToString ();
				coachID = highlightData["enemy_coach_id"].ToString ();
			}
			// A combo needs non-empty combo IDs and a combo list together; otherwise comboData
			// stays null and comboIDs stays empty, so the combo section is skipped.
			if (highlightData.ContainsKey ("enemy_combo_ids") && highlightData["enemy_combo_ids"].ToString () != string.Empty && highlightData.ContainsKey ("enemy_combo")) {
				comboData = (List<System.Object>)(highlightData["enemy_combo"]);
				comboIDs = highlightData["enemy_combo_ids"].ToString ();
			}
		} else {
			if (highlightData.ContainsKey ("user_form_name") && highlightData.ContainsKey ("user_pos_x_players") && highlightData.ContainsKey ("user_pos_y_players")) {
				formationName = highlightData["user_form_name"].ToString ();
				posX = highlightData["user_pos_x_players"].ToString ();
				posY = highlightData["user_pos_y_players"].ToString ();
			} else {
				// When the highlight lacks the user's formation layout, it is looked up in
				// dataControlScript.form by user_form_id; if no entry matches, formationName, posX
				// and posY stay null.
				foreach (Dictionary<string, System.Object> form in dataControlScript.form.Values)
				if (form["form_id"].ToString () == highlightData["user_form_id"].ToString ()) {
					Dictionary<string, System.Object> m_form = (Dictionary<string, System.Object>)(form["form"]);
					formationName = m_form["form_name"].ToString ();
					posX = m_form["pos_x_players"].ToString ();
					posY = m_form["pos_y_players"].ToString ();
					break;
				}
			}
			teamName = userTeamName;
			teamPlayerIDs = highlightData["user_player_ids"].ToString ();
			formEffectPlayers = highlightData["user_form_effect_players"].ToString ();
			formEffectDesc = highlightData["user_form_effect_desc"].ToString ();
			coachEffectPlayers = string.Empty;
			comboIDs = string.Empty;
			coachEffectDesc = string.Empty;
			if (highlightData.ContainsKey ("user_coach_effect_players") && highlightData["user_coach_effect_players"].ToString () != string.Empty) {
				coachEffectPlayers = highlightData["user_coach_effect_players"].ToString ();
				coachEffectDesc = highlightData["user_coach_effect_desc"].ToString ();
				coachID = highlightData["user_coach_id"].ToString ();
			}
			if (highlightData.ContainsKey ("user_combo_ids") && highlightData["user_combo_ids"].ToString () != string.Empty && highlightData.ContainsKey ("user_combo")) {
				comboData = (List<System.Object>)(highlightData["user_combo"]);
				comboIDs = highlightData["user_combo_ids"].ToString ();
			}
		}

		clearAll ();
		Transform formation = eventControl.makeEffect (highlightControl.formation, new Vector3 (0, 0, 0));
		// One frame passes between creating the formation effect and placing players on its
		// playersPanel.
		yield return null;
		((editControlScript)(highlightControl.gameObject.GetComponent (typeof(editControlScript)))).placePlayerToFormationPos (highlightControl.formationCam, posX, posY, formation.transform.Find ("adjustPanel/playersPanel").gameObject);
		// teamPlayerIDs is comma-separated and must hold at least 11 entries; the i-th ID skins
		// slot editSettingCharacterPrefab(i+1), so "a,b,…" puts a in slot 1.
		string[] playerIDs = teamPlayerIDs.Split (char.Parse (","));
		for (int i = 0; i < 11; i++) {
			GameObject instancedPlayer = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + (i + 1) + "/characterPanel").gameObject;
			((widgetControlScript)(highlightControl.gameObject.GetComponent (typeof(widgetControlScript)))).spriteReplace (playerIDs [i], instancedPlayer.gameObject, 1);
			((colorAnimScript)(instancedPlayer.GetComponent(typeof(colorAnimScript)))).setObject();
		}
		
		// The caption is word 1088, team name, word 1106 and formation name concatenated; the two
		// one-second waits leave it on screen before the effect caption.
		StartCoroutine (eventControl.makeText (languageControlScript.getWord("1088") + teamName + languageControlScript.getWord("1106") + formationName));
		yield return new WaitForSeconds (1.0f);
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (eventControl.makeText ("「" + teamName + languageControlScript.getWord("1107") + formEffectDesc));
		Transform formationEffect = eventControl.makeEffect (highlightControl.formationEffect2, new Vector3 (0, 0, 0));
		((UILabel)(formationEffect.transform.Find ("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent (typeof(UILabel)))).text = formEffectDesc;
		// Effect player lists hold 1-based slot numbers matching the prefab suffix, e.g. "3,7"
		// attaches effects under editSettingCharacterPrefab3 and 7; a number with no matching slot
		// makes Find return null and the parent assignment throw.
		string[] effectPlayers = formEffectPlayers.Split (char.Parse (","));
		foreach (string effectPlayer in effectPlayers) {
			Transform playerEffect = eventControl.makeEffect (highlightControl.formationPlayerEffect2, new Vector3 (0, 0, 0));
			playerEffect.transform.parent = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayer).transform;
			playerEffect.transform.localPosition = new Vector3 (0, -5, 0);
			playerEffect.transform.localScale = new Vector3 (1, 1, 1);
		}		
		yield return new WaitForSeconds (0.6f);
		// The formation animation stays stopped through the coach and combo effects and is
		// restarted only at the end of the sequence.
		eventControl.effectAnimStop (formation);
		// The coach section runs only when coach effect players were supplied, which also sets
		// coachID and coachEffectDesc.
		if (coachEffectPlayers != string.Empty) {
			yield return new WaitForSeconds (1.8f);
			eventControl.makeCoachEffect (highlightControl.coachEffect, new Vector3 (2000, 2048, 0), coachID, isEnemy);
			yield return new WaitForSeconds (1.4f);		
			StartCoroutine (eventControl.makeText ("「" + teamName + languageControlScript.getWord("1108") + coachEffectDesc));
			formationEffect = eventControl.makeEffect (highlightControl.formationEffect4, new Vector3 (0, 0, 0));
			((UILabel)(formationEffect.transform.Find ("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent (typeof(UILabel)))).text = coachEffectDesc;
			effectPlayers = coachEffectPlayers.Split (char.Parse (","));
			foreach (string effectPlayer in effectPlayers) {
				Transform playerEffect2 = eventControl.makeEffect (highlightControl.formationPlayerEffect2, new Vector3 (0, 0, 0));
				playerEffect2.transform.parent = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayer).transform;
				playerEffect2.transform.localPosition = new Vector3 (0, -5, 0);
				playerEffect2.transform.localScale = new Vector3 (1, 1, 1);
			}
		}
		if (comboIDs != string.Empty) {
			yield return new WaitForSeconds (2.2f);
			// Each comma-separated combo ID is shown in turn, with comboCnt numbering them 1, 2, 3
			// on the combo label.
			string[] comboIDsList = comboIDs.Split (char.Parse (","));
			int comboCnt = 1;
			eventControl.makeEffect (highlightControl.comboEffect, new Vector3 (0, 0, 0));
			yield return new WaitForSeconds (1.6f);
			foreach (string comboID in comboIDsList ) {
				// The matching entry is searched among the first comboIDsList.Length items of
				// comboData, so comboData needs at least that many entries; with no match comboObj
				// keeps the last entry examined.
				for(int i = 0; i < comboIDsList.Length; i++) {
					comboObj = (Dictionary<string, System.Object>)comboData [i];
					if (comboID == comboObj ["combo_id"].ToString ()) {
						break;
					}
				}
				effectPlayers = comboObj ["player_ids"].ToString ().Split (char.Parse (","));
				for (int i = 0; i < effectPlayers.Length; i++) {
					Debug.Log ("comboPlayer:::::" + effectPlayers [i]);
					// Each combo player's slot moves 40 units toward negative z here and back 40
					// after the lines are pulled away from the fade, so the net z is unchanged.
					float posZ = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition.z - 40;
					Vector3 posk = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition;
					posk.z = posZ;
					formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition = posk;
				}
				Transform blackFadePlane = eventControl.makeEffect (highlightControl.blackFadePlane, new Vector3 (0, 0, -12));
				yield return new WaitForSeconds (0.4f);
				Transform[] comboLine = new Transform[effectPlayers.Length - 1];
				for (int i = 0; i < effectPlayers.Length - 1; i++) {
					comboLine [i] = eventControl.makeEffect (highlightControl.comboLine, new Vector3 (0, 0, 0));
					comboLine [i].transform.Find ("linePivot").transform.position = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.position;
					Vector3 pos = comboLine [i].transform.Find ("linePivot").transform.localPosition;
					// Both line ends take the players' world positions and then get local z −20
					// while the fade plane is shown.
					pos.z = -20f;
					comboLine [i].transform.Find ("linePivot").transform.localPosition = pos;
					comboLine [i].transform.Find ("target").transform.position = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i + 1]).transform.position;
					Vector3 pos2 = comboLine [i].transform.Find ("target").transform.localPosition;
					pos2.z = -20f;
					comboLine [i].transform.Find ("target").transform.localPosition = pos2;
					// Only the first line in the chain gets startRing set.
					if (i == 0)
						((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).startRing = true;
					((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).speed = 16;
					StartCoroutine (((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).pushAnim ());
					// Lines start 0.0625 s apart so the chain draws one segment after another.
					yield return new WaitForSeconds (0.0625f);
				}				
				yield return new WaitForSeconds (0.6f);
				Destroy (blackFadePlane.gameObject);


				// Once the fade plane is destroyed, line ends move to local z 20 and rings are
				// cleared, leaving the lines until pullAnim runs.
				for (int i = 0; i < effectPlayers.Length - 1; i++) {
					Vector3 pos = comboLine [i].transform.Find ("linePivot").transform.localPosition;
					float a = 20f;
					pos.z = a;
					comboLine [i].transform.Find ("linePivot").transform.localPosition = pos;
					Vector3 pos2 = comboLine [i].transform.Find ("target").transform.localPosition;
					pos2.z = 20f;
					comboLine [i].transform.Find ("target").transform.localPosition = pos2;					
					((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).clearRing ();
				}		
				for (int i = 0; i < effectPlayers.Length; i++) {
					float posZ = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition.z + 40;
					Vector3 posk = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition;
					posk.z = posZ;
					formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayers [i]).transform.localPosition = posk;
				}
				formationEffect = eventControl.makeEffect (highlightControl.formationEffect3, new Vector3 (0, 0, 0));
				((UILabel)(formationEffect.transform.Find ("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent (typeof(UILabel)))).text = comboObj ["combo_desc"].ToString ();
				// This re-split gives the same players as before, so comboLine still has one entry
				// per consecutive pair.
				effectPlayers = comboObj ["player_ids"].ToString ().Split (char.Parse (","));
				foreach (string effectPlayer in effectPlayers) {
					Transform playerEffect3 = eventControl.makeEffect (highlightControl.formationPlayerEffect2, new Vector3 (0, 0, 0));
					playerEffect3.transform.parent = formation.transform.Find ("adjustPanel/playersPanel/editSettingCharacterPrefab" + effectPlayer).transform;
					playerEffect3.transform.localPosition = new Vector3 (0, -5, 0);
					playerEffect3.transform.localScale = new Vector3 (1, 1, 1);
				}
				yield return new WaitForSeconds (0.1f);
				Transform comboLabel = eventControl.makeEffect (highlightControl.comboLabel, new Vector3 (0, 0, 0));
				((UILabel)(comboLabel.transform.Find ("comboLabelPanel/countLabelPanel/comboCountLabelA").gameObject.GetComponent (typeof(UILabel)))).text = comboCnt.ToString ();
				((UILabel)(comboLabel.transform.Find ("comboLabelPanel/countLabelPanel/comboCountLabelB").gameObject.GetComponent (typeof(UILabel)))).text = comboCnt.ToString ();
				((UILabel)(comboLabel.transform.Find ("comboLabelPanel/countLabelPanel2/comboCountLabelC").gameObject.GetComponent (typeof(UILabel)))).text = comboCnt.ToString ();
				StartCoroutine (eventControl.makeText ("「" + teamName + languageControlScript.getWord("1109") + @comboObj["combo_desc"].ToString () + languageControlScript.getWord("1110")));
				yield return new WaitForSeconds (1.6f);
				// The lines are pulled in the same order and stagger used when they were pushed,
				// before the next combo starts.
				for (int i = 0; i < effectPlayers.Length - 1; i++) {
					((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).speed = 16;
					StartCoroutine (((comboLineScript)(comboLine [i].gameObject.GetComponent (typeof(comboLineScript)))).pullAnim ());
					yield return new WaitForSeconds (0.0625f);	
				}
				comboCnt++;
			}
		} else {
			// Without combos, this shorter wait stands in for the combo sequence before the
			// animation restarts.
			yield return new WaitForSeconds (0.8f);
		}
		eventControl.effectAnimRestart (formation);
		yield return new WaitForSeconds (1.8f);
	}
	/// <summary>
	/// Eases localPosition from startPos to endPos with a quadratic ease-out, _y = 1 − (count −
	/// 1)²; count grows by 4·speed per second, so speed 1 finishes in about 0.25 s. Example: count
	/// 0.5 gives _y 0.75, three quarters of the way. speed at or below zero never lets count reach
	/// 1.
	/// </summary>
	public virtual IEnumerator moveObject (GameObject obj, Vector3 startPos, Vector3 endPos, float speed)
	{
		float _y = 0;
		float count = 0;
		while (true) {
			obj.transform.localPosition = Vector3.Lerp (startPos, endPos, _y);
			if (count >= 1)
				break;
			// _y is computed after the position is set, so each frame shows the previous frame's
			// value; the final assignment after the loop snaps exactly to endPos.
			_y = 1 - (count - 1) * (count - 1);
			count += Time.deltaTime * 4 * speed;
			yield return null;
		}
		obj.transform.localPosition = endPos;		
	}
	/// <summary>
	/// obj travels like moveObject, while obj2 rises in local y from its current height to height
	/// and back down. _y2 = 1 − (2·count − 1)² is 0 at count 0, 1 at count 0.5 and 0 again at count
	/// 1; count 0.25 gives 0.75.
	/// </summary>
	public virtual IEnumerator moveObjectParabola (GameObject obj, GameObject obj2, Vector3 startPos, Vector3 endPos, float speed, float height)
	{
		float _y = 0;
		float count = 0;
		float _y2 = 0;
		Vector3 tempPos = obj2.transform.localPosition;
		while (true) {
			obj.transform.localPosition = Vector3.Lerp (startPos, endPos, _y);
			obj2.transform.localPosition = Vector3.Lerp (new Vector3 (tempPos.x, tempPos.y, tempPos.z), new Vector3 (tempPos.x, height, tempPos.z), _y2);
			// obj2 is put back at its starting local position on exit, so the arc always lands
			// where it started.
			if (count >= 1) {
				float m = tempPos.y;
				obj2.transform.localPosition = new Vector3 (tempPos.x, m, tempPos.z);
				break;
			}
			_y = 1 - (count - 1) * (count - 1);
			_y2 = 1 - (count * 2 - 1) * (count * 2 - 1);
			count += Time.deltaTime * 4 * speed;
			yield return null;
		}
		obj.transform.localPosition = endPos;	
		obj2.transform.localPosition = new Vector3 (tempPos.x, tempPos.y, tempPos.z);
	}
	/// <summary>
	/// Spins the label about y from 0 at 400·speed degrees per second, switches its text to score
	/// at the three-quarter turn, finishes at 360 and resets to 0, then pulses the scale. Example:
	/// speed 1 adds 400·deltaTime degrees per frame.
	/// </summary>
	public virtual IEnumerator scoreChange (GameObject obj, int score, float speed)
	{
		Vector3 startAngles = obj.transform.eulerAngles;
		startAngles.y = 0;
		obj.transform.eulerAngles = startAngles;
		float addValue = 0;
		while (true) {
			addValue = speed * Time.deltaTime * 400;
			// The check looks one step ahead, so the angle stays below 270 and the text switches
			// before that step is applied.
			if (obj.transform.eulerAngles.y + addValue >= 270) {
				obj.gameObject.GetComponent<UILabel> ().text = score.ToString ();
				break;
			}
			Vector3 angles = obj.transform.eulerAngles;
			angles.y = obj.transform.eulerAngles.y + addValue;
			obj.transform.eulerAngles = angles;
			yield return null;
		}
		while (true) {
			addValue = speed * Time.deltaTime * 400;
			if (obj.transform.eulerAngles.y + addValue >= 360)
				break;
			Vector3 angles = obj.transform.eulerAngles;
			angles.y = obj.transform.eulerAngles.y + addValue;
			obj.transform.eulerAngles = angles;
			yield return null;
		}
		Vector3 endAngles = obj.transform.eulerAngles;
		endAngles.y = 0;
		obj.transform.eulerAngles = endAngles;
		float count = 0;
		float _y2 = 0;
		Vector3 tempScale = obj.transform.localScale;
		// The pulse adds _y2·20 to x and y scale, with _y2 = 1 − (count − 1)² rising 0→1 at count
		// 1 and back to 0 at count 2; it takes 2/speed seconds and ends restoring the saved scale.
		while (true) {
			obj.transform.localScale = tempScale + new Vector3 (_y2 * 20, _y2 * 20, 0);
			if (count >= 2)
				break;
			_y2 = 1 - (count - 1) * (count - 1);
			count += Time.deltaTime * 1 * speed;
			yield return null;
		}
		obj.transform.localScale = tempScale;
	}
	/// <summary>
	/// Pairs of areas share a z row and a column distance: ids 1–6 get positive x, 7–12 negative.
	/// Example: 4 gives (1100, 0, 1800) after the flip. When isEnemyAttack, |id − 13| mirrors 1↔12
	/// and 4↔9, so 4 maps to 9 → (−1100, 0, −1800). Ids outside 1–12 fall through to the zero
	/// vector.
	/// </summary>
	public virtual Vector3 areaPos (int areaID)
	{
		if (isEnemyAttack)
			areaID = Mathf.Abs (areaID - 13);
		Vector3 targetPos = new Vector3 (0, 0, 0); 
		if (areaID == 10 || areaID == 1)
			targetPos = new Vector3 (-4000, 0, 1800);
		else if (areaID == 7 || areaID == 4)
			targetPos = new Vector3 (-1100, 0, 1800);
		else if (areaID == 11 || areaID == 2)
			targetPos = new Vector3 (-4000, 0, 0);
		else if (areaID == 8 || areaID == 5)
			targetPos = new Vector3 (-1100, 0, 0);
		else if (areaID == 12 || areaID == 3)
			targetPos = new Vector3 (-4000, 0, -1800);
		else if (areaID == 9 || areaID == 6)
			targetPos = new Vector3 (-1100, 0, -1800);
		if (areaID <= 6)
			targetPos.x = targetPos.x * -1;
		return targetPos;
	}
	/// <summary>
	/// Uses the same area mapping and mirroring as areaPos with different offsets; e.g. 2 gives
	/// (3746, 0, 0).
	/// </summary>
	public virtual Vector3 areaPlanePos (int areaID)
	{
		if (isEnemyAttack)
			areaID = Mathf.Abs (areaID - 13);
		Vector3 targetPos = new Vector3 (0, 0, 0); 
		if (areaID == 10 || areaID == 1)
			targetPos = new Vector3 (-3746, 0, 2130);
		else if (areaID == 7 || areaID == 4)
			targetPos = new Vector3 (-1252, 0, 2130);
		else if (areaID == 11 || areaID == 2)
			targetPos = new Vector3 (-3746, 0, 0);
		else if (areaID == 8 || areaID == 5)
			targetPos = new Vector3 (-1252, 0, 0);
		else if (areaID == 12 || areaID == 3)
			targetPos = new Vector3 (-3746, 0, -2130);
		else if (areaID == 9 || areaID == 6)
			targetPos = new Vector3 (-1252, 0, -2130);
		if (areaID <= 6)
			targetPos.x = targetPos.x * -1;
		return targetPos;
	}
	/// <summary>
	/// When off, the skip label is drawn at half alpha and its collider is disabled so the button
	/// takes no touches; when on, full alpha and collider enabled.
	/// </summary>
	public virtual void toggleSkippButton (bool buttonOn)
	{
		if (buttonOn) {
			((UILabel)(highlightControl.matchHighlightPanel.transform.Find ("matchHighlightPrefab/frontCamPanel/matchHighlightTopPanel/skipButton/Label").gameObject.GetComponent (typeof(UILabel)))).color = new Color (1, 1, 1, 1);
			highlightControl.matchHighlightPanel.transform.Find ("matchHighlightPrefab/frontCamPanel/matchHighlightTopPanel/skipButton").gameObject.collider.enabled = true;
		} else {
			((UILabel)(highlightControl.matchHighlightPanel.transform.Find ("matchHighlightPrefab/frontCamPanel/matchHighlightTopPanel/skipButton/Label").gameObject.GetComponent (typeof(UILabel)))).color = new Color (1, 1, 1, 0.5f);
			highlightControl.matchHighlightPanel.transform.Find ("matchHighlightPrefab/frontCamPanel/matchHighlightTopPanel/skipButton").gameObject.collider.enabled = false;
		}
	}
	/// <summary>
	/// Yields one frame and does nothing else, so callers waiting on it resume on the next frame.
	/// </summary>
	public virtual IEnumerator makeChangeEffect (bool isEnemy)
	{
		yield return null;
	}
	/// <summary>
	/// Creates the coach effect for a player change, then hands the effect's comment label object
	/// and coachComment to highlightPlayerChangeEffect1.setData.
	/// </summary>
	public virtual IEnumerator makePlayerChangeCoachEffect (string coachID, bool isEnemy, string coachComment)
	{
		Transform instancedEffect = eventControl.makePlayerChangeCoachEffect (highlightControl.changePlayerCoachPrefab, new Vector3 (2000, 2048, 0), coachID, isEnemy);
		( (highlightPlayerChangeEffect1)(instancedEffect.gameObject.GetComponent (typeof(highlightPlayerChangeEffect1)))).setData (instancedEffect.transform.Find ("coachCommentPanel/comment").gameObject, coachComment);
		yield return null;
	}
}
