/*
 * Tests for the game's visual scripts and helpers, run against the Stubs engine. Each test builds
 * objects directly or through a scene load, advances time with Engine.Frame, Run or RunUntil, and
 * then checks sprites, labels, transforms, colours and the engine log. Static helpers create scene
 * objects, find or create child paths, read digit sprites and their shading, and build gauge
 * segment arrays. The engine state is static, so the constructor clears it before each test, and
 * the "engine" collection stops xUnit from running these tests in parallel with others in that
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// Part O: the visual scripts and helpers, run in the host loop on objects made as the scene holds them.
[Collection("engine")]
public class PartOTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one and objects,
	/// time and log lines from an earlier test cannot leak into the next.
	/// </summary>
	public PartOTests()
	{
		Engine.Reset();
		Engine.Echo = false;
	}

	// One object of a loaded scene with these scripts: the references left unset get the scene's placeholders.
	static GameObject Scene(string name, Action<GameObject> build, params Type[] scripts)
	{
		// The scene callback assigns go, so the object is only returned if LoadScene runs the
		// callback before returning; otherwise the method returns null.
		GameObject go = null;
		// build runs inside the load callback, so its settings are in place as the scene is set
		// up; a null build is skipped by ?.Invoke.
		Engine.LoadScene("test", () => { go = new GameObject(name, scripts); build?.Invoke(go); });
		return go;
	}
	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
	/// <summary>
	/// Walks a slash-separated path from t, reusing a child that already has the name and creating
	/// any missing one; for example, "kept/shown" under panel makes kept, then shown under it, and
	/// returns shown. Calling it again with the same path returns the same objects.
	/// </summary>
	static GameObject Child(Transform t, string path)
	{
		foreach (string n in path.Split('/'))
		{
			Transform c = t.Find(n);
			// The new object starts at the root and is then re-parented under the current
			// transform, so the next path segment is searched beneath it.
			if (c == null) { c = new GameObject(n).transform; c.parent = t; }
			t = c;
		}
		return t.gameObject;
	}
	static Vector3 V(float x, float y, float z = 0f) { return new Vector3(x, y, z); }
	static UISprite Sprite(Component c) { return c.GetComponent<UISprite>(); }
	/// <summary>
	/// Reads each digit sprite without the "combo_book_" prefix, joined by commas; a sprite named
	/// "combo_book_12" reads as "12".
	/// </summary>
	static string Digits(params Transform[] ts) { return string.Join(",", ts.Select(t => Sprite(t).spriteName.Replace("combo_book_", ""))); }
	/// <summary>
	/// One letter per place: "d" when the red channel is below 0.5, as with the dimmed digits, and
	/// "b" otherwise.
	/// </summary>
	static string Shades(params Transform[] ts) { return string.Concat(ts.Select(t => Sprite(t).color.r < 0.5f ? "d" : "b")); }
	/// <summary>
	/// Ten children named name0 to name9, used as the segments of one gauge row.
	/// </summary>
	static GameObject[] Segments(Transform t, string name) { return Enumerable.Range(0, 10).Select(i => Child(t, name + i)).ToArray(); }
	static int Lit(GameObject[] g) { return g.Count(x => x.activeSelf); }
	static Dictionary<string, object> D(params object[] kv)
	{
		var d = new Dictionary<string, object>();
		// Keys and values alternate; an odd number of arguments throws at kv[i + 1], a non-string
		// key fails the cast, and a repeated key keeps its last value.
		for (int i = 0; i < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
		return d;
	}
	/// <summary>
	/// Scans the whole engine log for any line that starts with "Error" or "Exception".
	/// </summary>
	static void NoErrors() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error") || l.StartsWith("Exception")); }

	/// <summary>
	/// Puts all four number scripts on one scene object. The digit arrays are ordered from the
	/// highest place down to the units, so Digits and Shades read like the written number.
	/// </summary>
	static GameObject Binders(out oneDigitReplaceScript one, out Transform[] three, out Transform[] five, out totalGaugeUp total)
	{
		GameObject go = Scene("digits", null, typeof(oneDigitReplaceScript), typeof(threeDigitReplaceScript), typeof(fiveDigitReplaceScript), typeof(totalGaugeUp));
		one = go.GetComponent<oneDigitReplaceScript>();
		var t = go.GetComponent<threeDigitReplaceScript>();
		var f = go.GetComponent<fiveDigitReplaceScript>();
		total = go.GetComponent<totalGaugeUp>();
		three = new[] { t.thirdDigit, t.secondDigit, t.firstDigit };
		five = new[] { f.fifthDigit, f.fourthDigit, f.thirdDigit, f.secondDigit, f.firstDigit };
		return go;
	}

	[Fact]
	public void NumberBindersShowEachDigitOfTheirNumber()
	{
		GameObject go = Binders(out var one, out var three, out var five, out var total);
		one.size = 2f;
		go.GetComponent<fiveDigitReplaceScript>().size = 1f;

		one.setNum(4);
		go.GetComponent<threeDigitReplaceScript>().setNum(407);
		go.GetComponent<fiveDigitReplaceScript>().setNum(4071);
		total.totalCountUpdate(305);

		Assert.Equal("4", Digits(one.firstDigit));
		// A size of 2 on the one-digit script gives this scale for its digit; the five-digit
		// script at size 1 is checked on its units place below.
		Assert.Equal(V(76f, 64f, 1f), one.firstDigit.localScale);
		Assert.Equal("4,0,7/bbb", Digits(three) + "/" + Shades(three));
		// 4071 in five places reads 0,4,0,7,1. Only the leading zero is dimmed, and the inner zero
		// stays bright.
		Assert.Equal("0,4,0,7,1/dbbbb", Digits(five) + "/" + Shades(five));
		Assert.Equal(V(22f, 33f, 1f), five[4].localScale);
		// The total label pads to five characters, with each leading zero wrapped in [606060]
		// colour tags, so 305 becomes two grey zeros and then 305.
		Assert.Equal("[606060]0[-][606060]0[-]305", total.totalCountLabel.GetComponent<UILabel>().text);
		NoErrors();
	}

	[Fact]
	public void DigitSplittingDimsLeadingZerosAndPutsTheRestInTheTopPlace()
	{
		GameObject go = Binders(out var one, out var three, out var five, out var total);
		var t = go.GetComponent<threeDigitReplaceScript>();
		var f = go.GetComponent<fiveDigitReplaceScript>();
		UILabel label = total.totalCountLabel.GetComponent<UILabel>();

		t.setNum(0);
		f.setNum(0);
		total.totalCountUpdate(0);
		// Zero still keeps the units place bright, so only the upper places are dimmed.
		Assert.Equal("0,0,0/ddb", Digits(three) + "/" + Shades(three));
		Assert.Equal("ddddb", Shades(five));
		Assert.Equal(string.Concat(Enumerable.Repeat("[606060]0[-]", 5)), label.text);

		// A number with more digits than places puts all the extra digits in the top place: 1234
		// in three places reads 12,3,4. A six-digit total needs no padding, so the label holds no
		// tags.
		t.setNum(1234);
		f.setNum(123456);
		total.totalCountUpdate(123456);
		Assert.Equal("12,3,4", Digits(three));
		Assert.Equal("12,3,4,5,6", Digits(five));
		Assert.Equal("123456", label.text);

		// setNum2 redraws the two lowest places only; the hundreds alone decide a dim tens zero.
		t.setNum2(5);
		// For 5 the tens zero is dimmed, but for 105 it stays bright. In both cases the places
		// above the tens keep what the last setNum drew (12, or 12,3,4).
		f.setNum2(105);
		Assert.Equal("12,0,5/bdb", Digits(three) + "/" + Shades(three));
		Assert.Equal("12,3,4,0,5/bbbbb", Digits(five) + "/" + Shades(five));
	}

	/// <summary>
	/// The segment arrays are assigned after the scene loads, so they replace the scene's
	/// placeholder references. The total gauge spreads its count over four rows of ten.
	/// </summary>
	static void Gauges(out CircleGaugeUp circle, out totalGaugeUp total)
	{
		GameObject go = Scene("gauges", null, typeof(CircleGaugeUp), typeof(totalGaugeUp));
		circle = go.GetComponent<CircleGaugeUp>();
		total = go.GetComponent<totalGaugeUp>();
		circle.gauges = Segments(go.transform, "c");
		total.leftGauges = Segments(go.transform, "l");
		total.rightGauges = Segments(go.transform, "r");
		total.leftGauges2 = Segments(go.transform, "l2_");
		total.rightGauges2 = Segments(go.transform, "r2_");
	}

	[Fact]
	public void GaugesFillToTheirCountAfterTheirDelay()
	{
		Gauges(out CircleGaugeUp circle, out totalGaugeUp total);
		// The circle is set to 3 segments and the total to 40, which fills all four rows. Both
		// wait one second before filling, so nothing is lit at 0.9s and the circle reaches 3
		// within the next half second.
		circle.Init(3);
		total.Init(40);
		circle.startGaugeUp(1f);
		total.startGaugeUp(1f, 12);

		Engine.Run(0.9f);
		Assert.Equal(0, Lit(circle.gauges) + Lit(total.leftGauges));
		Assert.True(Engine.RunUntil(() => Lit(circle.gauges) == 3, 0.5f));
		Engine.Run(0.5f);
		Assert.True(circle.gauges[2].activeSelf && Lit(circle.gauges) == 3);
		Assert.Equal(40, Lit(total.leftGauges) + Lit(total.rightGauges) + Lit(total.leftGauges2) + Lit(total.rightGauges2));
		// With every total segment lit, both side effects are on; in the next test, with a small
		// count, they stay off.
		Assert.True(total.rightEffect.activeSelf && total.leftEffect.activeSelf);
		NoErrors();
	}

	[Fact]
	public void GaugesShowTenAtMostAndTheTotalGaugeBelowTenRisesAndFallsAgain()
	{
		Gauges(out CircleGaugeUp circle, out totalGaugeUp total);
		// The circle is set to 12 but has only ten segments, so gaugeCurrentCount reaches 12 while
		// ten are lit. The total starts at 0 and rises to 4.
		circle.Init(12);
		total.Init(0);
		circle.startGaugeUp(0f);
		total.startGaugeUp(0f, 4);

		int most = 0;
		// most records the highest left count seen on each step, to show the left row peaks at 4
		// before it falls to 0 and rises back to 4.
		Assert.True(Engine.RunUntil(() => { most = Math.Max(most, Lit(total.leftGauges)); return circle.gaugeCurrentCount == 12; }, 1f));
		Assert.Equal(10, Lit(circle.gauges));
		Assert.Equal(4, most);
		Assert.True(Engine.RunUntil(() => Lit(total.leftGauges) == 0, 1f));
		Assert.True(Engine.RunUntil(() => Lit(total.leftGauges) == 4, 1f));
		Assert.False(total.rightEffect.activeSelf || total.leftEffect.activeSelf);
	}

	[Fact]
	public void SlidersMoveTheirObjectAndWrapOrStopWhereWritten()
	{
		slideAnimationScript band = Add<slideAnimationScript>("band");
		// At speed 60 the band moves 30 in half a second, from 600.5 to 630.5. By 1.1s it has
		// wrapped and stands at 26, with y kept at 5.
		band.transform.localPosition = V(600.5f, 5f);
		band.speed = 60f;
		youArrowMove arrow = Add<youArrowMove>("youArrow");
		AutoRotate wheel = Add<AutoRotate>("wheel");
		wheel._rot = V(0f, 0f, 10f);

		// posInit places the arrow at -291. setTargetM(200) moves it 100 in the first half second
		// and stops it at -91, which is -291 plus 200, with move cleared.
		arrow.posInit();
		Assert.Equal(-291f, arrow.transform.localPosition.x);
		arrow.setTargetM(200f);
		Engine.Run(0.5f);
		Assert.Equal(630.5f, band.transform.localPosition.x, 2);
		Assert.Equal(-191f, arrow.transform.localPosition.x, 2);
		// A _rot z of 10 turns the wheel to about 300 degrees after half a second of engine time.
		Assert.InRange(wheel.transform.localEulerAngles.z, 299.5f, 300.5f);
		Engine.Run(0.6f);
		Assert.True(band.transform.localPosition == V(26f, 5f));
		Assert.True(arrow.transform.localPosition.x == -91f && !arrow.move);
	}

	[Fact]
	public void WalkerShowsItsFrameAndPausesAtItsTurnPoint()
	{
		// The walker starts at 381 and moves at 120 per second, which would put it at 441 after
		// half a second. It stops just past the 400 turn point instead, stays there while its clip
		// plays for stoppingTime, and then moves on to between 430 and 450.
		GameObject walker = Scene("tsubaki", g =>
		{
			g.transform.localPosition = V(381f, 0f);
			g.GetComponent<Animation>().AddClip(new AnimationClip { length = 5f }, "dribbling_01_02");
			g.GetComponent<animationScript>().currentIndex = 3;
			slideScript s = g.GetComponent<slideScript>();
			s.isStart = true;
			s.speed = 120f;
			s.turnPoint = s.checkPoint = 400f;
			s.stoppingTime = 0.5f;
		}, typeof(UISprite), typeof(Animation), typeof(animationScript), typeof(slideScript));
		Animation anim = walker.GetComponent<Animation>();

		Engine.Run(0.5f);
		// currentIndex 3 selects the frame sprite ending in 03.
		Assert.Equal("dribbling_01_03", Sprite(walker.transform).spriteName);
		Assert.Equal(401f, walker.transform.localPosition.x, 2);
		Assert.True(anim.IsPlaying("dribbling_01_02"));
		// Reaching the turn point also starts the slideScript on the walker's exorTarget.
		Assert.True(walker.GetComponent<slideScript>().exorTarget.GetComponent<slideScript>().isStart);
		Engine.Run(0.5f);
		Assert.InRange(walker.transform.localPosition.x, 430f, 450f);
		Assert.False(anim.IsPlaying("dribbling_01_02"));
		NoErrors();
	}

	[Fact]
	public void AfterimageLeavesCopiesThatSlideFadeAndGo()
	{
		// The atlas gets a real material, so the copies can be checked for a different atlas from
		// the player's one.
		UIAtlas atlas = Add<UIAtlas>("atlas");
		atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
		GameObject runner = new GameObject("runner");
		GameObject player = Child(runner.transform, "player");
		player.layer = 9;
		player.AddComponent<UISprite>().atlas = atlas;
		GameObject trailer = Child(runner.transform, "afterimage");
		afterimageScript after = trailer.AddComponent<afterimageScript>();
		after.moveX = -2f;
		after.decAlpha = 0.02f;
		after.isStart = true;

		Engine.Run(0.5f);
		afterImageSlideScript[] copies = trailer.GetComponentsInChildren<afterImageSlideScript>();
		// After half a second the trailer has left three copies. Each copy takes the player's
		// layer 9, and with a negative moveX and decAlpha, the first copy is further left and
		// fainter than the third.
		Assert.Equal(3, copies.Length);
		Assert.All(copies, c => Assert.True(c.gameObject.layer == 9 && Sprite(c).atlas != atlas));
		Assert.True(copies[0].transform.localPosition.x < copies[2].transform.localPosition.x);
		Assert.True(Sprite(copies[0]).color.a < Sprite(copies[2]).color.a);
		// Once the player is off, every copy is removed within 1.5s.
		player.SetActive(false);
		Assert.True(Engine.RunUntil(() => trailer.GetComponentsInChildren<afterImageSlideScript>().Length == 0, 1.5f));
		NoErrors();
	}

	[Fact]
	public void PlayerEffectScalesAndFadesItsCopyAndEndsAfterItsTime()
	{
		GameObject fx = new GameObject("effectAnim", typeof(animationScale), typeof(animationAlpha), typeof(autoDestroy));
		Transform copy = Child(fx.transform, "player").transform;
		copy.gameObject.AddComponent<UISprite>();
		copy.localScale = V(0.5f, 0.5f, 1f);
		animationScale scale = fx.GetComponent<animationScale>();
		animationAlpha alpha = fx.GetComponent<animationAlpha>();

		// The scale and alpha values are set after both coroutines start and still take effect by
		// 0.1s. The 0.5 copy scale becomes 1 by 1.5, and the colour settles at grey with alpha
		// 0.25.
		scale.StartCoroutine(scale.setTarget(copy));
		alpha.StartCoroutine(alpha.setTarget(copy));
		fx.GetComponent<autoDestroy>().setTimer(1.2f);
		scale.scaleX = 2f;
		scale.scaleY = 3f;
		alpha.alpha = 0.25f;
		Engine.Run(0.1f);
		Assert.Equal(V(1f, 1.5f, 1f), copy.localScale);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.25f), Sprite(copy).color);
		Engine.Run(1f);
		// Unity's overloaded == makes a destroyed object compare equal to null. The object is
		// still alive at 1.1s and gone by 1.3s, after its 1.2s timer.
		Assert.True(fx != null);
		Assert.True(Engine.RunUntil(() => fx == null, 0.2f));
	}

	// The bottom scroll panel with its slide check, the substitute's glow and the two name panels.
	static GameObject SlideCheck(bottomNamePanelScript[] names)
	{
		// Each name panel's xorTarget names its partner (panel 1 gets 2, panel 2 gets 1), and the
		// check script gets both panels and a substitute carrying the glow script.
		return Scene("bottomScrollPanel", g =>
		{
			var check = g.GetComponent<bottomSlideCheckScript>();
			check.substitution = new GameObject("substitution", typeof(UISprite), typeof(Animation), typeof(lightningScript)).transform;
			Transform row = new GameObject("names").transform;
			for (int i = 0; i < 2; i++)
			{
				names[i] = new GameObject("bottomNamePanel" + (i + 1), typeof(Animation), typeof(bottomNamePanelScript)).GetComponent<bottomNamePanelScript>();
				names[i].transform.parent = row;
				names[i].thisPanelNum = i + 1;
				names[i].xorTarget = 2 - i;
			}
			check.targetPanel1 = names[0].transform;
			check.targetPanel2 = names[1].transform;
		}, typeof(bottomSlideCheckScript));
	}

	[Fact]
	public void SlideCheckLightsTheSubstituteAndSwapsTheNamePanelsByPage()
	{
		var names = new bottomNamePanelScript[2];
		GameObject scroll = SlideCheck(names);
		var slideCheck = scroll.GetComponent<bottomSlideCheckScript>();
		UISprite glow = Sprite(slideCheck.substitution);
		// The glow starts fully transparent.
		Assert.Equal(0f, glow.color.a);

		// At x -640 the scroll is on page group 1. The glow fades in, reaching about 0.4 after
		// 0.1s and full after 0.3s, and the first name panel becomes active.
		scroll.transform.localPosition = V(-640f, 0f);
		Engine.Run(0.1f);
		Assert.Equal(1, slideCheck.getGroupNum());
		Assert.InRange(glow.color.a, 0.35f, 0.45f);
		Engine.Run(0.2f);
		Assert.True(glow.color.a == 1f && names[0].getActiveFlg());

		// Back at x 0 the scroll is on group 2, and the glow is off again within 0.3s.
		scroll.transform.localPosition = Vector3.zero;
		Engine.Run(0.3f);
		Assert.Equal(2, slideCheck.getGroupNum());
		Assert.Equal(0f, glow.color.a);
		// The page's panel shows and its partner runs its clip back to hide.
		Assert.True(names[1].getActiveFlg() && names[0].getHiddingFlg());
		// A speed of -1 on the partner's clip is what plays it backwards to hide.
		Assert.Equal(-1f, names[0].animation["bottomNamePanel"].speed);
		NoErrors();
	}

	[Fact]
	public void SlideCheckShowsANamePanelAgainWhenItsPageComesBack()
	{
		var names = new bottomNamePanelScript[2];
		GameObject scroll = SlideCheck(names);
		// The scroll goes to page 1, then page 2, leaving panel 2 active and panel 1 hidden before
		// returning to page 1.
		scroll.transform.localPosition = V(-640f, 0f);
		Engine.Run(0.3f);
		scroll.transform.localPosition = Vector3.zero;
		Engine.Run(0.3f);
		Assert.True(names[1].getActiveFlg() && !names[0].getActiveFlg());

		// Back on the first page: its panel shows again and the second page's runs its clip back.
		scroll.transform.localPosition = V(-640f, 0f);
		Engine.Run(0.3f);
		Assert.True(names[0].getActiveFlg() && names[1].getHiddingFlg());
		Assert.Equal(-1f, names[1].animation["bottomNamePanel"].speed);
		NoErrors();
	}

	[Fact]
	public void TheSubstituteGlowFadesOutWhenTurnedOffWhileStillFadingIn()
	{
		lightningScript light = Scene("substitution", null, typeof(UISprite), typeof(Animation), typeof(lightningScript)).GetComponent<lightningScript>();
		// The glow is turned off 0.1s into its fade-in, yet it still ends at zero alpha; a later
		// lightOn brings it to full again.
		light.StartCoroutine(light.lightOn());
		Engine.Run(0.1f);
		light.StartCoroutine(light.lightOff());
		Engine.Run(0.3f);
		Assert.Equal(0f, Sprite(light).color.a);
		light.StartCoroutine(light.lightOn());
		Engine.Run(0.3f);
		Assert.Equal(1f, Sprite(light).color.a);
		NoErrors();
	}

	[Fact]
	public void SelfDestroyingObjectsAreGoneAfterTheirTime()
	{
		// After 0.5s, the inactive and the empty children of destroysPanel are destroyed,
		// lateDestroy is moved under destroysPanel2, and kept stays because it has a child. The
		// timed object and lateDestroy both survive to 1.9s and are gone by 2.2s.
		GameObject timed = new GameObject("timed", typeof(autoDestroyScript));
		GameObject panel = new GameObject("destroysPanel");
		new GameObject("destroysPanel2");
		GameObject off = Child(panel.transform, "off");
		off.SetActive(false);
		GameObject empty = Child(panel.transform, "empty");
		GameObject late = Child(panel.transform, "lateDestroy");
		GameObject kept = Child(panel.transform, "kept/shown").transform.parent.gameObject;
		Add<destroyControlScript>("gameController");

		Engine.Run(0.5f);
		Assert.True(off == null && empty == null);
		Assert.Equal("destroysPanel2", late.transform.parent.name);
		Assert.True(kept.activeSelf && kept.transform.parent == panel.transform);
		Engine.Run(1.4f);
		Assert.True(timed != null && late != null);
		Engine.Run(0.3f);
		Assert.True(timed == null && late == null);
		NoErrors();
	}

	class Receiver : MonoBehaviour
	{
		public List<string> got = new List<string>();
		/// <summary>
		/// The handlers are private and reached only through SendMessage by name, so the senders
		/// must use exactly these strings.
		/// </summary>
		void onPanel(GameObject sender) { got.Add("panel:" + sender.name); }
		void onTap(GameObject sender) { got.Add("tap:" + sender.name); }
	}

	[Fact]
	public void SendersDeliverToTheHandlerOfTheObjectTheyName()
	{
		Receiver receiver = Add<Receiver>("gameController");
		GameObject popup = new GameObject("popup"), ok = new GameObject("okButton"), back = new GameObject("backButton");
		foreach (GameObject b in new[] { popup, ok, back }) b.SetActive(false);
		// The popup's enable and its later disable each deliver onPanel to gameController, giving
		// the two "panel:popup" entries.
		autoSendMessageScript send = popup.AddComponent<autoSendMessageScript>();
		send.message = "onPanel";
		send.autoActiveOnDisable = true;
		// Both buttons send onTap on OnClick. The auto-target scripts point them at
		// gameController, and they also point the slider's eventReceiver there.
		ok.AddComponent<UIButtonMessage>().functionName = back.AddComponent<UIButtonMessage>().functionName = "onTap";
		ok.AddComponent<autoSetTargetScript>();
		UISlider slider = ok.AddComponent<UISlider>();
		back.AddComponent<autoSetUIButtonTarget>();

		popup.SetActive(true);
		popup.SetActive(false);
		ok.SetActive(true);
		back.SetActive(true);
		ok.SendMessage("OnClick");
		back.SendMessage("OnClick");
		Assert.Equal(new[] { "panel:popup", "panel:popup", "tap:okButton", "tap:backButton" }, receiver.got);
		Assert.Same(receiver.gameObject, slider.eventReceiver);
	}

	// As the game starts one: the label is off while its text is set and the typewriter added by name.
	static T Typewriter<T>(string text, out UILabel label) where T : MonoBehaviour
	{
		// The label stays inactive while its text is set and the typewriter is added by type name,
		// so the typewriter starts with the full text already in the label.
		label = Add<UILabel>("text");
		label.gameObject.SetActive(false);
		label.text = text;
		T typewriter = (T)label.gameObject.AddComponent(typeof(T).Name);
		label.gameObject.SetActive(true);
		return typewriter;
	}

	[Fact]
	public void TypewritersTypeTheirTextOutOverFrames()
	{
		var answer = Typewriter<TypewriterEffect2>("[ff0000]AB[-]CD", out UILabel label);
		var special = Typewriter<TypewriterEffectSpecial>("Hello", out UILabel story);
		// At 120 characters per second the story shows two characters after one frame. Appending
		// to mText keeps typing from where it was, so one more frame adds " w".
		answer.charsPerSecond = 60;
		special.charsPerSecond = 120;

		Engine.Frame();
		Assert.Equal("He", story.text);
		Engine.Frame();
		Engine.Frame();
		// The answer's colour tag is written together with its letters. After three frames the
		// label shows the tag and "AB" but not yet the closing tag.
		Assert.Equal("[ff0000]AB", label.text);
		Assert.Equal("Hello", story.text);
		special.mText += " world";
		Engine.Frame();
		Assert.Equal("Hello w", story.text);
		Assert.True(Engine.RunUntil(() => label.text == "[ff0000]AB[-]CD" && story.text == "Hello world", 0.2f));

		// New text is typed anew after the label is turned off and on; removing the typewriter shows it all.
		label.gameObject.SetActive(false);
		label.text = "XYZW";
		label.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("X", label.text);
		UnityEngine.Object.Destroy(answer);
		Engine.Frame();
		Assert.Equal("XYZW", label.text);
	}

	[Fact]
	public void ColourAnimationTintsItsWidgetsFromTheirBaseColour()
	{
		UISprite sprite = Add<UISprite>("effect");
		UILabel label = Child(sprite.transform, "label").AddComponent<UILabel>();
		label.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		Child(sprite.transform, "bare");
		colorAnimScript tint = sprite.gameObject.AddComponent<colorAnimScript>();
		tint.includeChildren = true;

		// The first frame takes each widget's base colour. Setting colR and alpha to 0.5
		// multiplies the bases: white becomes (0.5,1,1,0.5), and the grey 0.5 label becomes
		// (0.25,0.5,0.5,0.25).
		Engine.Frame();
		tint.colR = tint.alpha = 0.5f;
		Engine.Frame();
		Assert.Equal(new Color(0.5f, 1f, 1f, 0.5f), sprite.color);
		Assert.Equal(new Color(0.25f, 0.5f, 0.5f, 0.25f), label.color);
		// With alphaMultiply off, the alpha is set to 0.5 directly instead of being multiplied by
		// the base.
		tint.alphaMultiply = false;
		Engine.Frame();
		Assert.Equal(0.5f, label.color.a);
	}

	[Fact]
	public void StarAndDirectionFollowThePlayerTables()
	{
		// The static tables are saved here and restored in finally, so other tests see the
		// originals even if an assertion fails.
		Hashtable players = DataControlBase.player, masters = DataControlBase.m_player;
		Dictionary<string, object> images = DataControlBase.player_img;
		List<string> shown = new List<string>();
		try
		{
			// Id 7 is fully awakened (3 of 3) and has its direction in player_img. Id 8 has 2 of 3
			// and its direction in m_player. Id 9 is in no table.
			DataControlBase.player = new Hashtable { ["7"] = D("awake_cnt", "3", "m_player", D("max_awake_cnt", "3")), ["8"] = D("awake_cnt", "2", "m_player", D("max_awake_cnt", "3")) };
			DataControlBase.m_player = new Hashtable { ["8"] = D("direction", "2") };
			DataControlBase.player_img = new Dictionary<string, object> { ["7"] = D("direction", "1") };
			GameObject card = new GameObject("card", typeof(UISprite), typeof(starReplaceScript), typeof(playerDirectionScript));
			var star = card.GetComponent<starReplaceScript>();
			var facing = card.GetComponent<playerDirectionScript>();
			card.transform.localScale = V(2f, 1f, 1f);
			// No id keeps the direction found last, which faces the other way on the left side.
			foreach (string id in new[] { "7", "8", "9", "" })
			{
				star.id = facing.id = id;
				facing.isRightSide = id != "";
				star.awakeStarReplace();
				facing.fixDirection();
				shown.Add(Sprite(card.transform).spriteName + card.transform.localScale.x);
			}
		}
		finally
		{
			DataControlBase.player = players;
			DataControlBase.m_player = masters;
			DataControlBase.player_img = images;
		}
		// Traced in order: id 7 shows gold and flips the x scale to -2, id 8 shows silver and
		// faces 2, id 9 keeps silver and 2, and the empty id on the left side flips back to -2.
		Assert.Equal(new[] { "gold_star-2", "silver_star2", "silver_star2", "silver_star-2" }, shown);
	}

	[Fact]
	public void AnimationInfoRunsItsCurveOverItsDurationThenTheExitCurve()
	{
		testScript host = Add<testScript>("host");
		// The enter curve runs from 0 to 1 over 0.5s. After a 0.1s delay, the exit curve runs from
		// 1 to 0 over 0.25s.
		AnimationInfoExt info = new AnimationInfoExt
		{
			duration = 0.5f, exitDelay = 0.1f, exitDuration = 0.25f,
			animationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f), exitAnimationCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f)
		};
		List<float> enter = new List<float>(), exit = new List<float>();
		List<string> calls = new List<string>();

		host.StartCoroutine(info.StartAnimation(enter.Add, exit.Add, () => calls.Add("start"), () => calls.Add("end")));
		Assert.True(Engine.RunUntil(() => calls.Count == 2, 2f));
		Assert.Equal(new[] { "start", "end" }, calls);
		// The enter values arrive in order, at least 30 of them, starting at exactly 0 and ending
		// at exactly 1, followed by exit values from 1 down to 0, all between the start and end
		// calls.
		Assert.Equal(enter.OrderBy(v => v), enter);
		Assert.True(enter.Count >= 30 && enter[0] == 0f && enter.Last() == 1f);
		Assert.True(exit[0] == 1f && exit.Last() == 0f);

		// Without a duration (or a curve's keys) nothing runs, not even the start call.
		host.StartCoroutine(new AnimationInfo { animationCurve = info.animationCurve }.StartAnimation(enter.Add, () => calls.Add("start")));
		Engine.Run(0.2f);
		Assert.Equal(2, calls.Count);
	}
}
