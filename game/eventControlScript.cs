/*
 * Shows the on-screen text and visual effects for game events. Text goes into the shared label
 * through typewriter components, and prefabs for effects and players are instantiated under shared
 * panels and destroyed again by the clear methods. The static textLabel, effectPanel and
 * Player3DPanel must be assigned before these methods run, because most methods use them without a
 * null check. Every typing speed is a base rate times the integer part of Time.timeScale, so
 * toggleGameQuick and the text methods must agree on that rule. Sprite setup goes to a
 * widgetControlScript on this GameObject, and effectAnimScript coroutines are started on this
 * component rather than on the spawned objects.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class eventControlScript : MonoBehaviour
{
	/// <summary>
	/// Shared label GameObject that carries a UILabel; the text methods swap typewriter components
	/// on it.
	/// </summary>
	[NonSerialized]
	public static GameObject textLabel;

	/// <summary>
	/// Parent for most spawned effects and players; clearAll, clearEffect and clearText search it.
	/// </summary>
	[NonSerialized]
	public static Transform effectPanel;

	/// <summary>
	/// Parent for the objects from make3DPlayer; clear3DPlayer empties it.
	/// </summary>
	[NonSerialized]
	public static Transform Player3DPanel;

	/// <summary>
	/// Base characters per second; for example 60 at timeScale 2 gives 120.
	/// </summary>
	[NonSerialized]
	public static int textSpeed = 60;

	/// <summary>
	/// Text typed by makeTextFirst.
	/// </summary>
	[NonSerialized]
	public static string firstText = string.Empty;

	/// <summary>
	/// Text appended to the running special typewriter by makeTextSecond.
	/// </summary>
	[NonSerialized]
	public static string secondText = string.Empty;

	public eventControlScript()
	{
	}
	/// <summary>
	/// Coroutine that must be run through StartCoroutine: it removes any typewriter component on
	/// textLabel, sets the new text and adds a fresh TypewriterEffect at textSpeed scaled by time.
	/// </summary>
	public virtual IEnumerator makeText(string text)
	{
		// Destroy only takes effect at the end of the frame, so each removal yields one frame;
		// otherwise the GetComponent below could return the old component.
		if ((UnityEngine.Object)(TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)) != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy((TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)));
			yield return null;
		}
		if ((UnityEngine.Object)(TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial)) != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial)));
			yield return null;
		}
		// The label stays hidden while its text and component change and is shown again at the
		// end.
		textLabel.SetActive(false);
		((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = text;
		textLabel.AddComponent("TypewriterEffect");
		((TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect))).charsPerSecond = textSpeed * UnityBuiltins.parseInt(Time.timeScale);
		textLabel.SetActive(true);
	}
	/// <summary>
	/// Synchronous variant for any label object; unlike makeText it removes no existing typewriter
	/// before adding one.
	/// </summary>
	public virtual void makeTextAnywhere(GameObject textObj, string text)
	{
		textObj.SetActive(false);
		((UILabel)textObj.gameObject.GetComponent(typeof(UILabel))).text = text;
		textObj.AddComponent("TypewriterEffect");
		textObj.SetActive(true);
		// The loop ends once a TypewriterEffect is found, which after the AddComponent above is on
		// the first pass.
		do
		{
			((TypewriterEffect)textObj.gameObject.GetComponent(typeof(TypewriterEffect))).charsPerSecond = textSpeed * UnityBuiltins.parseInt(Time.timeScale);
		}
		while (!((UnityEngine.Object)(TypewriterEffect)textObj.gameObject.GetComponent(typeof(TypewriterEffect)) != (UnityEngine.Object)null));
	}
	/// <summary>
	/// Coroutine like makeText, but it types firstText with TypewriterEffectSpecial at a fixed base
	/// of 120 characters per second instead of textSpeed.
	/// </summary>
	public virtual IEnumerator makeTextFirst()
	{
		if ((UnityEngine.Object)(TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)) != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy((TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)));
			yield return null;
		}
		if ((UnityEngine.Object)(TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial)) != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial)));
			yield return null;
		}
		textLabel.SetActive(false);
		((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = firstText;
		textLabel.AddComponent("TypewriterEffectSpecial");
		((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial))).charsPerSecond = 120 * UnityBuiltins.parseInt(Time.timeScale);
		textLabel.SetActive(true);
	}
	/// <summary>
	/// Appends secondText to the text of the special typewriter that is already running and
	/// refreshes its speed; makeTextFirst must have finished adding that component first.
	/// </summary>
	public virtual void makeTextSecond()
	{
		((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial))).charsPerSecond = 120 * UnityBuiltins.parseInt(Time.timeScale);
		((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial))).mText = RuntimeServices.op_Addition(((TypewriterEffectSpecial)textLabel.gameObject.GetComponent(typeof(TypewriterEffectSpecial))).mText, secondText);
	}
	/// <summary>
	/// Same as makeTextAnywhere, but the caller gives the base speed; for example baseSpeed 30 at
	/// timeScale 2 gives 60.
	/// </summary>
	public virtual void makeTextAnywhereAnytime(GameObject textObj, string text, int baseSpeed)
	{
		textObj.SetActive(false);
		((UILabel)textObj.gameObject.GetComponent(typeof(UILabel))).text = text;
		textObj.AddComponent("TypewriterEffect");
		textObj.SetActive(true);
		do
		{
			((TypewriterEffect)textObj.gameObject.GetComponent(typeof(TypewriterEffect))).charsPerSecond = baseSpeed * UnityBuiltins.parseInt(Time.timeScale);
		}
		while (!((UnityEngine.Object)(TypewriterEffect)textObj.gameObject.GetComponent(typeof(TypewriterEffect)) != (UnityEngine.Object)null));
	}
	/// <summary>
	/// Clones a prefab under effectPanel, places it and starts all its animations; the clone is
	/// returned.
	/// </summary>
	public virtual Transform makeEffect(Transform obj, Vector3 pos)
	{
		// Instantiate gives no parent, so the parent is set before the local position and scale
		// are applied.
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = "effect";
		if (((UnityEngine.Object)obj.gameObject).name == "textFramePrefab")
		{
			((UnityEngine.Object)transform.gameObject).name = "textFrame";
		}
		transform.transform.localPosition = pos;
		// Scale is reset to 1 after reparenting.
		transform.transform.localScale = new Vector3(1, 1, 1);
		// Without an includeInactive argument, GetComponentsInChildren covers the root and its
		// active descendants only.
		Component[] components = transform.GetComponentsInChildren(typeof(effectAnimScript));
		int i = 0;
		Component[] array = components;
		for (int length = array.Length; i < length; i++)
		{
			// The coroutines run on this component, so they stop if this component's GameObject is
			// disabled or destroyed, even while the effect stays.
			StartCoroutine_Auto((IEnumerator)((effectAnimScript)array[i].GetComponent(typeof(effectAnimScript))).startAnim());
		}
		return transform.transform;
	}
	/// <summary>
	/// makeEffect plus moving the whole cloned hierarchy onto layerID.
	/// </summary>
	public virtual Transform makeNewScoutEffect(Transform obj, Vector3 pos, int layerID)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = "effect";
		if (((UnityEngine.Object)obj.gameObject).name == "textFramePrefab")
		{
			((UnityEngine.Object)transform.gameObject).name = "textFrame";
		}
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		Component[] components = transform.GetComponentsInChildren(typeof(effectAnimScript));
		int i = 0;
		Component[] array = components;
		for (int length = array.Length; i < length; i++)
		{
			StartCoroutine_Auto((IEnumerator)((effectAnimScript)array[i].GetComponent(typeof(effectAnimScript))).startAnim());
		}
		// Every active Transform, root included, is visited, so each object in it gets the layer.
		Component[] componentsInChildren = transform.gameObject.GetComponentsInChildren(typeof(Transform));
		Transform transform2;
		int j = 0;
		Component[] array2 = componentsInChildren;
		for (int length2 = array2.Length; j < length2; j++)
		{
			transform2 = (Transform)array2[j];
			((Component)transform2).gameObject.layer = layerID;
		}
		return transform.transform;
	}
	/// <summary>
	/// Unlike makeEffect, no parent is set, so pos acts in world space and the clear methods, which
	/// only search the panels, never reach it; no animations are started.
	/// </summary>
	public virtual Transform makeSpecialEffect(Transform obj, Vector3 pos)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		((UnityEngine.Object)transform.gameObject).name = "effect";
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		return transform.transform;
	}
	/// <summary>
	/// Clones a player prefab under effectPanel named "player" plus id, for example "player12" for
	/// id "12". clearEffect skips it and clearAll removes it.
	/// </summary>
	public virtual Transform makePlayer(Transform obj, Vector3 pos, string id)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = RuntimeServices.op_Addition("player", id);
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace((string)RuntimeServices.Coerce(dataControlScript.playerUniqueIDToID(id), typeof(string)), ((Component)transform.transform.Find("adjustPanel")).gameObject, 1);
		return transform.transform;
	}
	/// <summary>
	/// makePlayer plus setting layerID on every active object in the clone.
	/// </summary>
	public virtual Transform makePlayerWithSetLayer(Transform obj, Vector3 pos, string id, int layerID)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = RuntimeServices.op_Addition("player", id);
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace((string)RuntimeServices.Coerce(dataControlScript.playerUniqueIDToID(id), typeof(string)), ((Component)transform.transform.Find("adjustPanel")).gameObject, 1);
		Component[] componentsInChildren = transform.gameObject.GetComponentsInChildren(typeof(Transform));
		Transform transform2;
		int i = 0;
		Component[] array = componentsInChildren;
		for (int length = array.Length; i < length; i++)
		{
			transform2 = (Transform)array[i];
			((Component)transform2).gameObject.layer = layerID;
		}
		return transform.transform;
	}
	/// <summary>
	/// Like makePlayerWithSetLayer, but the sprites are set by playerSpriteReplace3D.
	/// </summary>
	public virtual Transform makePlayerWithSetLayerScoutEffect(Transform obj, Vector3 pos, string id, int layerID)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = RuntimeServices.op_Addition("player", id);
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).playerSpriteReplace3D((string)RuntimeServices.Coerce(dataControlScript.playerUniqueIDToID(id), typeof(string)), ((Component)transform.transform.Find("adjustPanel")).gameObject, 1);
		Component[] componentsInChildren = transform.gameObject.GetComponentsInChildren(typeof(Transform));
		Transform transform2;
		int i = 0;
		Component[] array = componentsInChildren;
		for (int length = array.Length; i < length; i++)
		{
			transform2 = (Transform)array[i];
			((Component)transform2).gameObject.layer = layerID;
		}
		return transform.transform;
	}
	/// <summary>
	/// Destroys every object under effectPanel whose name is not "effectPanel", which spares the
	/// panel itself, then resets the text.
	/// </summary>
	public virtual void clearAll()
	{
		Component[] componentsInChildren = ((Component)effectPanel).gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			// Destroy is deferred, so every entry is still alive during this loop, and destroying
			// a parent and its children in the same pass is allowed.
			if ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject != (UnityEngine.Object)null && ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject).name != "effectPanel")
			{
				UnityEngine.Object.Destroy(((Component)(Transform)componentsInChildren[i]).gameObject);
			}
		}
		clearText();
	}
	/// <summary>
	/// Removes only objects named "effect", so players, text frames and the wipe container stay.
	/// </summary>
	public virtual void clearEffect()
	{
		Component[] componentsInChildren = ((Component)effectPanel).gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject != (UnityEngine.Object)null && ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject).name != "effectPanel" && ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject).name == "effect")
			{
				UnityEngine.Object.Destroy(((Component)(Transform)componentsInChildren[i]).gameObject);
			}
		}
	}
	/// <summary>
	/// Removes the text frame, empties the label and removes its TypewriterEffect; a
	/// TypewriterEffectSpecial is left in place.
	/// </summary>
	public virtual void clearText()
	{
		// Find returns the first direct child named textFrame, so one frame is removed per call.
		if ((UnityEngine.Object)((Component)effectPanel).transform.Find("textFrame") != (UnityEngine.Object)null)
		{
			UnityEngine.Object.Destroy(((Component)((Component)effectPanel).transform.Find("textFrame")).gameObject);
		}
		((UILabel)textLabel.gameObject.GetComponent(typeof(UILabel))).text = string.Empty;
		// The bool conversion is Unity's test that the component exists and is not destroyed.
		if ((bool)(TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)))
		{
			UnityEngine.Object.Destroy((TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)));
		}
	}
	/// <summary>
	/// Toggles pause: a timeScale of zero or less resumes at exactly 1, so an earlier fast speed
	/// such as 2 is lost; any other value pauses at 0. The scene needs a GameObject named
	/// audioController with an audioControlScript.
	/// </summary>
	public virtual void toggleGameStop()
	{
		if (Time.timeScale <= 0)
		{
			Time.timeScale = 1;
			((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).playBGM();
		}
		else
		{
			Time.timeScale = 0;
			((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).pauseBGM();
		}
	}
	/// <summary>
	/// Changes game speed only while not paused, so a paused game stays paused.
	/// </summary>
	public virtual void toggleGameQuick(float gameSpeed)
	{
		if (Time.timeScale > 0)
		{
			Time.timeScale = gameSpeed;
			// A running TypewriterEffect on textLabel gets its speed again: gameSpeed 2 gives 120,
			// and gameSpeed 1.5 keeps 60 because only the integer part counts. A special
			// typewriter keeps its old speed.
			if ((UnityEngine.Object)textLabel != (UnityEngine.Object)null && (UnityEngine.Object)(TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect)) != (UnityEngine.Object)null)
			{
				((TypewriterEffect)textLabel.gameObject.GetComponent(typeof(TypewriterEffect))).charsPerSecond = textSpeed * UnityBuiltins.parseInt(Time.timeScale);
			}
		}
	}
	/// <summary>
	/// Clones a player into Player3DPanel, sets its sprites and starts its animations; it is named
	/// like the other player clones.
	/// </summary>
	public virtual Transform make3DPlayer(Transform obj, Vector3 pos, string id, bool isEnemyAttack)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = Player3DPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = RuntimeServices.op_Addition("player", id);
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		// For a non-enemy attack the whole clone is mirrored on x. The flag is then flipped, so
		// spriteReplace2 gets true on both paths.
		if (!isEnemyAttack)
		{
			float x = transform.transform.localScale.x * -1;
			Vector3 localScale = transform.transform.localScale;
			localScale.x = x;
			transform.transform.localScale = localScale;
			isEnemyAttack = !isEnemyAttack;
		}
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace2(id, transform.gameObject, 0, isEnemyAttack);
		Component[] components = transform.GetComponentsInChildren(typeof(effectAnimScript));
		int i = 0;
		Component[] array = components;
		for (int length = array.Length; i < length; i++)
		{
			StartCoroutine_Auto((IEnumerator)((effectAnimScript)array[i].GetComponent(typeof(effectAnimScript))).startAnim());
		}
		return transform;
	}
	/// <summary>
	/// Builds the effect through makeGoalEffect, so it gets the viewport camera setup; the prefab
	/// needs a direct child named playerPanel.
	/// </summary>
	public virtual Transform makeShootEffect(Transform obj, Vector3 pos, string id, bool isEnemyAttack)
	{
		Transform transform = makeGoalEffect(obj, pos);
		// Only playerPanel is mirrored, not the whole effect; as in make3DPlayer, spriteReplace2
		// always receives true.
		if (!isEnemyAttack)
		{
			float x = ((Component)transform.transform.Find("playerPanel")).transform.localScale.x * -1;
			Vector3 localScale = ((Component)transform.transform.Find("playerPanel")).transform.localScale;
			localScale.x = x;
			((Component)transform.transform.Find("playerPanel")).transform.localScale = localScale;
			isEnemyAttack = !isEnemyAttack;
		}
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace2(id, transform.gameObject, 0, isEnemyAttack);
		return transform;
	}
	/// <summary>
	/// Same mirroring as makeShootEffect, but the sprites come from managerSpriteReplace, which
	/// gets no flag.
	/// </summary>
	public virtual Transform makeCoachEffect(Transform obj, Vector3 pos, string id, bool isEnemyAttack)
	{
		Transform transform = makeGoalEffect(obj, pos);
		if (!isEnemyAttack)
		{
			float x = ((Component)transform.transform.Find("playerPanel")).transform.localScale.x * -1;
			Vector3 localScale = ((Component)transform.transform.Find("playerPanel")).transform.localScale;
			localScale.x = x;
			((Component)transform.transform.Find("playerPanel")).transform.localScale = localScale;
			isEnemyAttack = !isEnemyAttack;
		}
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplace(id, transform.gameObject);
		return transform;
	}
	/// <summary>
	/// Does exactly what makeCoachEffect does.
	/// </summary>
	public virtual Transform makePlayerChangeCoachEffect(Transform obj, Vector3 pos, string id, bool isEnemyAttack)
	{
		Transform transform = makeGoalEffect(obj, pos);
		if (!isEnemyAttack)
		{
			float x = ((Component)transform.transform.Find("playerPanel")).transform.localScale.x * -1;
			Vector3 localScale = ((Component)transform.transform.Find("playerPanel")).transform.localScale;
			localScale.x = x;
			((Component)transform.transform.Find("playerPanel")).transform.localScale = localScale;
			isEnemyAttack = !isEnemyAttack;
		}
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplace(id, transform.gameObject);
		return transform;
	}
	/// <summary>
	/// makeEffect plus pointing the clone's UIViewport at the camera found at UImainRoot/Camera;
	/// both that object and the path cameraPanel/Camera inside the prefab must exist.
	/// </summary>
	public virtual Transform makeGoalEffect(Transform obj, Vector3 pos)
	{
		Transform transform = makeEffect(obj, pos);
		((UIViewport)((Component)transform.transform.Find("cameraPanel/Camera")).GetComponent(typeof(UIViewport))).sourceCamera = (Camera)GameObject.Find("UImainRoot/Camera").gameObject.GetComponent(typeof(Camera));
		return transform;
	}
	/// <summary>
	/// Empties Player3DPanel; objects are spared only by having the same name as the panel.
	/// </summary>
	public virtual void clear3DPlayer()
	{
		Component[] componentsInChildren = ((Component)Player3DPanel).gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject != (UnityEngine.Object)null && ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject).name != ((UnityEngine.Object)((Component)Player3DPanel).gameObject).name)
			{
				UnityEngine.Object.Destroy(((Component)(Transform)componentsInChildren[i]).gameObject);
			}
		}
	}
	/// <summary>
	/// Same name-based clearing for any given parent, which itself survives by name.
	/// </summary>
	public virtual void clearChildren(Transform selectObject)
	{
		Component[] componentsInChildren = ((Component)selectObject).gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject != (UnityEngine.Object)null && ((UnityEngine.Object)((Component)componentsInChildren[i]).gameObject).name != ((UnityEngine.Object)((Component)selectObject).gameObject).name)
			{
				UnityEngine.Object.Destroy(((Component)(Transform)componentsInChildren[i]).gameObject);
			}
		}
	}
	/// <summary>
	/// Starts every active effectAnimScript under effect as a coroutine on this component.
	/// </summary>
	public virtual void effectAnimStart(Transform effect)
	{
		Component[] componentsInChildren = ((Component)effect).GetComponentsInChildren(typeof(effectAnimScript));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			StartCoroutine_Auto(((effectAnimScript)componentsInChildren[i].GetComponent(typeof(effectAnimScript))).startAnim());
		}
	}
	/// <summary>
	/// Calls stopAnim on each active effectAnimScript under effect.
	/// </summary>
	public virtual void effectAnimStop(Transform effect)
	{
		Component[] componentsInChildren = ((Component)effect).GetComponentsInChildren(typeof(effectAnimScript));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			((effectAnimScript)componentsInChildren[i].GetComponent(typeof(effectAnimScript))).stopAnim();
		}
	}
	/// <summary>
	/// Calls restartAnim on each active effectAnimScript under effect.
	/// </summary>
	public virtual void effectAnimRestart(Transform effect)
	{
		Component[] componentsInChildren = ((Component)effect).GetComponentsInChildren(typeof(effectAnimScript));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			((effectAnimScript)componentsInChildren[i].GetComponent(typeof(effectAnimScript))).restartAnim();
		}
	}
	/// <summary>
	/// Builds a full-screen wipe: container "blackWipeEffect" under effectPanel holds half L with
	/// 12 planes and a copy R turned 180 degrees. The container is not named "effect", so
	/// clearEffect leaves it and clearAll removes it.
	/// </summary>
	public virtual void makeBlackWipe(Transform blackWipePanel)
	{
		GameObject gameObject = new GameObject("blackWipeEffect");
		gameObject.transform.parent = effectPanel.transform;
		// A z of -4 sets the wipe's depth offset inside the panel.
		gameObject.transform.localPosition = new Vector3(0, 0, -4);
		gameObject.transform.localScale = new Vector3(1, 1, 1);
		GameObject gameObject2 = new GameObject("L");
		gameObject2.transform.parent = gameObject.transform;
		gameObject2.transform.localPosition = new Vector3(0, 0, 0);
		gameObject2.transform.localScale = new Vector3(1, 1, 1);
		float num = 0.05f;
		float num2 = 1.2f;
		int i;
		// The planes sit at y 340, 260, down to -540 and are named plane0 to plane11. Their delays
		// of 0.05 per step, 0 to 0.55 seconds, make the wipe sweep down; each needs a child named
		// blackWipePlane.
		for (i = 0; i < 12; i++)
		{
			Transform transform = (Transform)UnityEngine.Object.Instantiate(blackWipePanel) as Transform;
			transform.transform.parent = gameObject2.transform;
			((UnityEngine.Object)transform.gameObject).name = RuntimeServices.op_Addition("plane", i);
			transform.transform.localPosition = new Vector3(0, 340 - 80 * i, 0);
			((effectAnimScript)((Component)transform.transform.Find("blackWipePlane")).gameObject.GetComponent(typeof(effectAnimScript))).animDelay = i * num;
			((effectAnimScript)((Component)transform.transform.Find("blackWipePlane")).gameObject.GetComponent(typeof(effectAnimScript))).animSpeed = num2;
			transform.transform.localScale = new Vector3(1, 1, 1);
		}
		// The copy takes all 12 planes with their delays and speeds; Instantiate gives no parent,
		// so parent, position and scale are set again.
		Transform transform2 = (Transform)UnityEngine.Object.Instantiate(gameObject2.transform);
		transform2.transform.parent = gameObject.transform;
		transform2.transform.localPosition = new Vector3(0, 0, 0);
		transform2.transform.localScale = new Vector3(1, 1, 1);
		((UnityEngine.Object)transform2.gameObject).name = "R";
		// Flipping both x and y turns R by 180 degrees, so its planes run from y -340 up to 540
		// and its sweep is the reverse of L's.
		float x = transform2.transform.localScale.x * -1;
		Vector3 localScale = transform2.transform.localScale;
		localScale.x = x;
		transform2.transform.localScale = localScale;
		float y = transform2.transform.localScale.y * -1;
		Vector3 flippedScale = transform2.transform.localScale;
		flippedScale.y = y;
		transform2.transform.localScale = flippedScale;
		// All planes are filled in before the animations of both halves start together.
		Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof(effectAnimScript));
		int j = 0;
		Component[] array = componentsInChildren;
		for (int length = array.Length; j < length; j++)
		{
			StartCoroutine_Auto((IEnumerator)((effectAnimScript)array[j].GetComponent(typeof(effectAnimScript))).startAnim());
		}
	}
	/// <summary>
	/// Clones a swap effect named "effect" under effectPanel, puts the incoming and outgoing
	/// players' sprites into their panels and starts its animations.
	/// </summary>
	public virtual Transform makePlayerChangeInOutEffect(Transform obj, Vector3 pos, string in_player_id, string out_player_id)
	{
		Transform transform = (Transform)UnityEngine.Object.Instantiate(obj) as Transform;
		transform.transform.parent = effectPanel.transform;
		((UnityEngine.Object)transform.gameObject).name = "effect";
		transform.transform.localPosition = pos;
		transform.transform.localScale = new Vector3(1, 1, 1);
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(in_player_id, ((Component)transform.transform.Find("inPlayerPanel/frames/playerPanel/adjustPanel/playerAnimPanel/player")).gameObject, 1);
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(out_player_id, ((Component)transform.transform.Find("outPlayerPanel/frames/playerPanel/adjustPanel/playerAnimPanel/player")).gameObject, 1);
		Component[] componentsInChildren = transform.GetComponentsInChildren(typeof(effectAnimScript));
		int i = 0;
		Component[] array = componentsInChildren;
		for (int length = array.Length; i < length; i++)
		{
			StartCoroutine_Auto((IEnumerator)((effectAnimScript)array[i].GetComponent(typeof(effectAnimScript))).startAnim());
		}
		return transform.transform;
	}
}
