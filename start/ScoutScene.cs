// The main scene's scout panel (mainPanel/scoutPanel) with what the scout screens look up by name
// or read from their fields, and the content of the prefabs they load (Resources.Load of a missing
// prefab is a blank placeholder kept across loads, which is given what its inspector holds).
using System;
using System.Linq;
using System.Reflection;
using Stubs;
using UnityEngine;

public static partial class Boot
{
	static readonly string[] ScoutPopups = { "scoutPopUpBuyPoint", "scoutPopUseFC", "scoutPopUseTicket", "scoutPopUpNoTicket", "scoutPopUpNoSP",
		"scoutPopUpPlayerFull", "scoutEventPopUseFC", "scoutLineupPopup", "ConfirmMultipleScoutPopup", "scoutPopupGetBlackTicket", "scoutPopupGetGoldTicket" };

	// The scout panel: the manager, the top panel (its menu button hides it until it opens it), the old top
	// that banners open (off), the popups, the detail panels and the SP effect (hidden), the 20-draw result scene (off).
	static void ScoutScene(GameObject gameController)
	{
		Transform scout = ScoutChild(gameController.GetComponent<UIControlScript>().mainPanel, "scoutPanel", typeof(UIPanel)).transform;
		foreach (string t in new[] { "scoutTop1Panel", "scoutTop1Headder" }) ScoutChild(scout, t).SetActive(false);
		ScoutTopPanel top = ScoutChild(scout, "ScoutTopPanel_v4.0", typeof(ScoutTopPanel)).GetComponent<ScoutTopPanel>();
		top._scoutInfoScroll = ScoutChild(top.transform, "ScoutInfoScroll/ScrollOffset/Scroll").transform.parent.parent.gameObject.AddComponent<ScoutInfoScroll>();
		top._scoutManScroll = ScoutChild(top.transform, "ScoutManScroll/ScrollOffset/Scroll").transform.parent.parent.gameObject.AddComponent<ScoutManScroll>();
		ScoutChild(scout, "ScoutSceneManager", typeof(ScoutSceneManagerJS)).GetComponent<ScoutSceneManagerJS>()._scoutTopPanel = top.gameObject;

		Transform popUps = ScoutChild(scout, "scoutPopUpPanel", typeof(UIPanel)).transform;
		foreach (string p in ScoutPopups) ScoutChild(popUps, p, typeof(Animation), typeof(popUpWindowAnimScript)).SetActive(false);
		ScoutChild(popUps, "ConfirmMultipleScoutPopup", typeof(ConfirmMultipleScoutPopupInterface));
		foreach (string b in new[] { "scoutPopUseFC/okButton", "scoutPopUseTicket/okButton" }) ScoutChild(popUps, b, typeof(transitionButtonScript));
		foreach (string l in new[] { "scoutPopUseTicket/label2", "scoutPopUseTicket/label3", "scoutPopUpNoTicket/label2", "scoutPopUpNoTicket/label3", "scoutPopUpBuyPoint/label" })
		{
			labelReplaceScript r = ScoutChild(popUps, l, typeof(UILabel), typeof(labelReplaceScript)).GetComponent<labelReplaceScript>();
			r.table = l.EndsWith("3") ? "item" : "scout";
			r.key = l.EndsWith("3") ? "item_name" : l.EndsWith("2") ? "scout_name" : "short";
		}
		// The ticket popups take their words when they are made: the word table is loaded before, as
		// the languageController that outlives the title scene has loaded it in the game.
		GameObject.Find("languageController").GetComponent<languageControlScript>().loadLocalizeCSV();
		scoutBlackTicketScript black = ScoutChild(popUps, "scoutPopupGetBlackTicket", typeof(scoutBlackTicketScript)).GetComponent<scoutBlackTicketScript>();
		black.panel1 = ScoutTicketPanel(black, "panel1/OKButton");
		black.panel2 = ScoutTicketPanel(black, "panel2/CancelButton");
		scoutGoldTicketScript gold = ScoutChild(popUps, "scoutPopupGetGoldTicket", typeof(scoutGoldTicketScript)).GetComponent<scoutGoldTicketScript>();
		gold.panel1 = ScoutTicketPanel(gold, "panel1/OKButton");
		gold.panel2 = ScoutTicketPanel(gold, "panel2/CancelButton");
		ScoutChild(gold.transform, "ticketCountPanel/countLabel", typeof(UILabel));

		// The detail prefab the controller holds (a missing prefab's blank placeholder) with its hex graph's
		// six hexes; the detail panels, each with its window (an instance of it) hidden.
		scoutControlScript scouts = gameController.GetComponent<scoutControlScript>();
		scouts.playerDetailPrefab = Resources.Load<Transform>("playerDetailPrefab");
		Transform hex = scouts.playerDetailPrefab.Find("hexGraphPanel");
		hex.GetComponent<PlayerDetailHexControl>().hexObjects = Enumerable.Range(0, 6).Select(i => hex.Find("hex" + i).gameObject).ToArray();
		foreach (string d in new[] { "0", "1", "2" })
		{
			string panel = "scoutDetailPanel/playerDetail" + d + "Panel";
			ScoutChild(scout, panel + "/adjustPanel/playerDetailBotPrefab/scoutAgainButton", typeof(UIButtonMessage), typeof(autoSetTargetScript));
			GameObject centre = ScoutChild(scout, panel + "/adjustCenterPanel");
			centre.SetActive(false);
			transitionInfos trans = ScoutChild(scout, panel, typeof(transitionButtonScript)).GetComponent<transitionInfos>();
			trans.openUI = new[] { "mainPanel/scoutPanel/" + panel + "/adjustCenterPanel" };
			trans.closeUI = new GameObject[4];
			Transform window = UnityEngine.Object.Instantiate(scouts.playerDetailPrefab);
			window.name = "playerDetailPrefab";
			window.parent = centre.transform;
		}

		GameObject sp = ScoutChild(scout, "scoutEffectPanel", typeof(SingleSpScoutEffectExec));
		sp.SetActive(false);
		sp.GetComponent<SingleSpScoutEffectExec>().targetEffectPanel = sp;
		ScoutChild(sp.transform, "BGPrefab/scoutSkipButton");
		ScoutChild(sp.transform, "stagetPanel/botPanel/adjustPanel/effectPanel");
		ScoutChild(sp.transform, "stagetPanel/curtainPanel/curtainAnimPanel", typeof(Animation), typeof(effectAnimScript));
		ScoutChild(sp.transform, "stagetPanel/topPanel/textLabel", typeof(UILabel));
		ScoutChild(sp.transform, "scoutEventObject", typeof(eventDriverScript), typeof(scoutEventScript));

		// The result scene: its players' slots and its popups (hidden), whose content was never written.
		ScoutChild(scout, "ScoutMultipleScoutResult").SetActive(false);
		MultipleScoutResultScene result = ScoutChild(scout, "ScoutMultipleScoutResult", typeof(MultipleScoutResultSceneJS)).GetComponent<MultipleScoutResultScene>();
		result._objPlayers = ScoutChild(result.transform, "_objPlayers");
		result._popupPanel = ScoutChild(result.transform, "_popupPanel");
		Engine.Unwritten(result._objPlayers);
		Engine.Unwritten(result._popupPanel);
		for (int i = 0; i < 3; i++) result._objPlayers.transform.Find("Player_" + i + "/PlayerImage");
		foreach (string p in new[] { "ScoutMultiplePlayerDeleteConfirm", "ScoutMultipleRefectErrorPopup" }) result._popupPanel.transform.Find(p).gameObject.SetActive(false);

		// The scout top's cell prefab.
		ScoutInfoPanel info = ScoutPrefab<ScoutInfoPanel>("ScoutInfoPanel");
		info._animStatusValueLabels = Enumerable.Range(0, 6).Select(i => new AnimationInfo()).ToList();
		info._objFitPosition = Enumerable.Range(0, 13).Select(i => info.transform.Find("fit" + i).gameObject).ToArray();
		foreach (string l in new[] { "_objMultipleScoutButton/Multiple_CostLabel", "_objMultipleScoutButton/Multiple_RestCountLabel", "_objMultipleScoutButton/Single_RestCountLabel", "_objSingleScoutButton/RestCountLabel", "_objSingleScoutButton/CostLabel" })
			info.transform.Find(l).GetComponent<ReplaceLocalizeLabelText>()._replaceTexts = l.EndsWith("/CostLabel") ? new[] { "", "" } : new[] { "" };

		// The paid single scout's 3D effect: its transition opens nothing more.
		SinglePayingScoutEffectExec single = ScoutPrefab<SinglePayingScoutEffectExec>("scoutEffect2Prefab", typeof(Transform));
		single.targetEffectPanel = single.gameObject;
		single.GetComponent<transitionInfos>().openUI = new string[0];

		// The 20-draw effect: 6 player groups, 12 camera moves, 4 speed particles; its transition opens the result.
		MultiplePayingScoutEffectExec fx = ScoutPrefab<MultiplePayingScoutEffectExec>("scoutEffectMultiplePrefab", typeof(UILabel), typeof(MeshRenderer), typeof(OnClickDelegate));
		fx.targetEffectPanel = fx.gameObject;
		fx._objPlayers = ScoutChildren(fx, "player", 20);
		fx._objGroups = ScoutChildren(fx, "group", 6, typeof(EnterPlayerGroupEffectBase));
		fx._objFantasticEndPos = ScoutChildren(fx, "end", 6);
		fx._objHightSpeedParticle = ScoutChildren(fx, "speed", 4, typeof(ParticleSystem)).Select(g => g.GetComponent<ParticleSystem>()).ToArray();
		AnimationCurve line = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		fx._cameraWorkSettings = Enumerable.Range(0, 12).Select(i => new CameraWorkSettings { _position = fx.transform, duration = 0.1f, _animPosX = line, _animPosY = line, _animPosZ = line }).ToArray();
		fx.GetComponent<transitionInfos>().openUI = new[] { "mainPanel/scoutPanel/ScoutMultipleScoutResult" };
	}

	// A ticket popup's panel with its text and its button (one window slot to open).
	static Transform ScoutTicketPanel(Component popUp, string button)
	{
		ScoutChild(popUp.transform, button.Split('/')[0] + "/Text", typeof(UILabel));
		ScoutChild(popUp.transform, button, typeof(UIButtonMessage), typeof(transitionButtonScript)).GetComponent<transitionButtonScript>().openUI = new GameObject[1];
		return popUp.transform.Find(button.Split('/')[0]);
	}

	// The object at that path under t (made where it is missing) with those components.
	static GameObject ScoutChild(Transform t, string path, params Type[] types)
	{
		foreach (string n in path.Split('/'))
		{
			Transform c = t.Cast<Transform>().FirstOrDefault(x => x.name == n);
			if (c == null) { c = new GameObject(n).transform; c.parent = t; }
			t = c;
		}
		foreach (Type type in types) if (t.gameObject.GetComponents(type).Length == 0) t.gameObject.AddComponent(type);
		return t.gameObject;
	}
	static GameObject[] ScoutChildren(Component c, string name, int n, params Type[] types) => Enumerable.Range(0, n).Select(i => ScoutChild(c.transform, name + i, types)).ToArray();

	// A resources prefab with T, its object fields pointing at children of its own (real ones holding the
	// given scripts, or blank ones) and its lists and settings made, as the prefab's inspector holds them.
	static T ScoutPrefab<T>(string name, params Type[] real) where T : Component
	{
		T c = Resources.Load<GameObject>(name).GetComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, real.Length > 0 ? ScoutChild(c.transform, f.Name, real) : c.transform.Find(f.Name).gameObject);
			else if (f.GetValue(c) == null && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
				f.SetValue(c, Activator.CreateInstance(f.FieldType));
		return c;
	}
}
