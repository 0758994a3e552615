/*
 * Points character, manager, stand, uniform, combo, scout and flag sprites at the right atlases,
 * and fills labels, stars, meters and fit-area tiles from the static data tables. The player and
 * manager entry points turn an id into a data record and an atlas id, then pass each UISprite
 * under the target object to a per-sprite worker. The worker changes only sprites whose name
 * matches the requested kind. It first looks for an atlas already held as a child named "<id>_00"
 * under the dataControlScript resource manager. If none is there it starts a bundle load and
 * otherwise falls back to the common placeholder atlas. The coroutine methods instead yield until
 * their load finishes and then look again, so callers must start them with StartCoroutine. Awake
 * must run before the meter and status-window methods, because those use the labelReplace and
 * statusPanel references it caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class widgetControlScript : WidgetControlBase
{

	/// <summary>
	/// Cloned as a child named "standParticle" next to the stand whenever stand_type is exactly 7;
	/// each redraw destroys the previous clone before making a new one.
	/// </summary>
	public Transform particlePrefab;

	/// <summary>
	/// The labelReplaceScript on this same GameObject, cached in Awake; its getData supplies the
	/// values read by the meter and challenge-point methods.
	/// </summary>
	private labelReplaceScript labelReplace;

	/// <summary>
	/// Copied from UIControlScript in Awake; the status-window methods search only beneath this
	/// transform.
	/// </summary>
	private Transform statusPanel;

    /// <summary>
    /// Indexed by the spriteType argument of the workers: 0 accepts only sprites whose GameObject
    /// is named "player", 1 only those named "manager"; any other index throws.
    /// </summary>
    private string [] spriteTypeString = new string[]{"player" , "manager"};

	/// <summary>
	/// Both lookups expect the components on this GameObject itself; if UIControlScript is missing,
	/// the cast result is null and reading statusPanel throws.
	/// </summary>
	public virtual void Awake()
	{
		labelReplace = (labelReplaceScript)gameObject.GetComponent(typeof(labelReplaceScript));
		// Read once, so a statusPanel assigned to UIControlScript after Awake is not seen by
		// statusWindowInit or statusWindowChallengePointInit.
		statusPanel = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).statusPanel;
	}

	/// <summary>
	/// Draws a manager portrait without a stand: every UISprite under obj named "manager" gets the
	/// manager atlas, and the worker destroys any "stand" sibling because suffix is 0.
	/// </summary>
	public virtual void managerSpriteReplace(string id, GameObject obj)
	{
		// The coach record is looked up with the raw id before the empty-id check below; it is
		// handed to getCharacterVersion when the atlas still has to be loaded.
		Dictionary<string, object> mData = dataControlScript.m_coach[id] as Dictionary<string, object>;
		string managerId = null;
		// Manager atlases are offset from the player range, e.g. id "3" gives "9003" and "125"
		// gives "9125"; an empty id gives the placeholder "9999" and draws the common atlas.
		if (id == string.Empty) managerId = "9999"; else managerId = (UnityBuiltins.parseInt(id) + 9000).ToString();
        // Logs the computed manager atlas id before any sprite is changed.
        Debug.Log("かきかえ前::::" + managerId);
		// GetComponentsInChildren also returns a UISprite on obj itself, so obj can be the
		// portrait sprite directly.
		Component[] uiSpriteArr = obj.gameObject.GetComponentsInChildren(typeof(UISprite));
		Component[] arr = uiSpriteArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			// spriteType 1 limits changes to sprites named "manager"; suffix 0 sends the worker
			// down the branch that destroys the "stand" sibling.
			doSpriteReplace((UISprite)item, mData, 1, managerId, obj, 0);
		}
	}

	/// <summary>
	/// Same id mapping as managerSpriteReplace, but passes suffix 1 so the worker builds the stand,
	/// rarity overlay and particles from the coach record.
	/// </summary>
	public virtual void managerSpriteReplaceWithStand(string id, GameObject obj)
	{
        // Logs the raw coach id through the project's own debug logger.
        NDebug.NDebugLog(id);
		Dictionary<string, object> mData = dataControlScript.m_coach[id] as Dictionary<string, object>;
		string managerId = null;
		// Example: id "12" becomes "9012"; an empty id becomes the "9999" placeholder.
		if (id == string.Empty) managerId = "9999"; else managerId = (UnityBuiltins.parseInt(id) + 9000).ToString();
		Component[] uiSpriteArr = obj.gameObject.GetComponentsInChildren(typeof(UISprite));
		Component[] arr = uiSpriteArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
            // The manager-specific worker is used here; it matches the generic one apart from its
            // extra log line.
            doManagerSpriteReplace((UISprite)item, mData, 1, managerId, obj, 1);
		}
	}

	/// <summary>
	/// Resolves a player id to the image id of its artwork and redraws every "player" sprite under
	/// obj, with a stand when suffix is non-zero.
	/// </summary>
	public override void playerSpriteReplace(string id, GameObject obj, int suffix)
	{
        // Empty and "0" are both treated as "no player" and mapped to the placeholder id.
        if (id == string.Empty || id == "0") id = "9999";
        Dictionary<string, object> mData = null;
        // player_img is consulted first, then the master m_player table; both records carry
        // player_img_id, so several player ids can share one image.
        if(DataControlBase.player_img !=null && id != "9999"){
            if(((Dictionary<string, object>)DataControlBase.player_img).ContainsKey(id)){
                mData = ((Dictionary<string, object>)DataControlBase.player_img)[id] as Dictionary<string, object>;
                // From here on id is the image id, not the player id; the worker pads it and uses
                // it for the atlas name.
                id = mData["player_img_id"].ToString();
            }else if(DataControlBase.m_player.ContainsKey(id)){
                mData = DataControlBase.m_player[id] as Dictionary<string, object>;
                id = mData["player_img_id"].ToString();
            }else{
                // An id found in neither table draws the placeholder; mData stays null, so the
                // stand falls back to rare "1" and stand_type "0".
                id = "9999";
            }
        }else{
            // Reached when player_img is null or the id is already the placeholder: the id is left
            // unchanged and only the m_player record is fetched.
            mData = DataControlBase.m_player[id] as Dictionary<string, object>;
        }

		Component[] uiSpriteArr = obj.gameObject.GetComponentsInChildren(typeof(UISprite));
		Component[] arr = uiSpriteArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			// spriteType 0 limits changes to sprites named "player".
			doSpriteReplace((UISprite)item, mData, 0, id, obj, suffix);
		}
	}

    /// <summary>
    /// Same id resolution as playerSpriteReplace, but uses the overload that places a newly created
    /// specialStand holder at z -16 instead of -0.4.
    /// </summary>
    public virtual void playerSpriteReplace3D(string id, GameObject obj, int suffix)
    {
        if (id == string.Empty || id == "0") id = "9999";
        Dictionary<string, object> mData = null;
        if(DataControlBase.player_img !=null && id != "9999"){
            if(((Dictionary<string, object>)DataControlBase.player_img).ContainsKey(id)){
                mData = ((Dictionary<string, object>)DataControlBase.player_img)[id] as Dictionary<string, object>;
                id = mData["player_img_id"].ToString();
            }else if(DataControlBase.m_player.ContainsKey(id)){
                mData = DataControlBase.m_player[id] as Dictionary<string, object>;
                id = mData["player_img_id"].ToString();
            }else{
                id = "9999";
            }
        }else{
            mData = DataControlBase.m_player[id] as Dictionary<string, object>;
        }

        Component[] uiSpriteArr = obj.gameObject.GetComponentsInChildren(typeof(UISprite));
        Component[] arr = uiSpriteArr;
        for (int i = 0; i < arr.Length; i++)
        {
            Component item = arr[i];
            // The last argument only matters when the "specialStand" holder does not exist yet; an
            // existing holder keeps its position.
            doSpriteReplace((UISprite)item, mData, 0, id, obj, suffix, -16f);
        }
    }

	/// <summary>
	/// Per-sprite worker: skips sprites of the wrong name, picks an atlas (placeholder,
	/// already-loaded, or load-then-recheck), sets scale and facing, and then either builds the
	/// stand decorations (suffix non-zero) or destroys the stand (suffix 0).
	/// </summary>
	public virtual void doSpriteReplace(UISprite player, Dictionary<string, object> mData, int spriteType, string id, GameObject obj, int suffix)
	{
		int version;
		// The unpadded id is kept because playerDirectionScript is given the id as passed in, not
		// the zero-padded atlas id.
		string originalId = id;
		// Left-pads with zeros to four characters, e.g. "7" becomes "0007" and "123" becomes
		// "0123"; ids of four or more characters are unchanged.
		for (; id.Length < 4; id = ("0" + id.ToString()))
		{
		}
		// Non-matching sprites (labels, frames and the "stand" sprite itself) fall through
		// untouched, so the caller can pass every sprite under obj.
		if ((player.gameObject != null) && (player.gameObject).name == spriteTypeString[spriteType] )
		{
			// The placeholder never reads resourceManager; it uses frame "9999_01" of the common
			// atlas.
			if (id == "9999")
			{
				player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
				player.spriteName = id + "_01";
			}
			else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
			{
				// A loaded character atlas sits as a child named "<id>_00" of resourceManager and
				// carries a UIAtlas; every character atlas is drawn from its frame "0001_01".
				player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                player.spriteName = "0001_01";
			}
			else
			{
				// The record decides which bundle version is requested; mData may be null when the
				// id came from neither table.
				version = ((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).getCharacterVersion(mData);
				// StartCoroutine runs the loader only until its first yield and then returns, so
				// this call does not wait for the download.
				StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(id + "_00", version, true));
				// A destroyed UISprite compares equal to null in Unity, so nothing is written to a
				// sprite removed while the loader was running.
				if (player == null) return;
				// This second lookup succeeds only if the loader finished without yielding;
				// otherwise the sprite shows the placeholder until a later call finds the loaded
				// atlas.
				if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
				{
					player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
					player.spriteName = "0001_01";
				}
				else
				{
					// id is switched to the placeholder so the scale and direction steps below
					// treat this sprite as the placeholder.
					id = "9999";
					player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					player.spriteName = id + "_01";
				}
			}
            float pz = (player.transform.localPosition.z);
            // Real character art and the placeholder get different fixed scales: 100×130 against
            // 58×118.
            if(id!="9999"){
                player.transform.localScale = new Vector3(100f, 130f, 1f);
            }else{
                player.transform.localScale = new Vector3(58f, 118f, 1f);
            }

			// Only real player art (spriteType 0, not the placeholder) is turned to face its
			// direction; the unpadded id is what the direction script receives.
			if (((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))) != null && spriteType == 0 && id != "9999")
			{
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).id = originalId;
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).fixDirection();
			}

			// suffix is used only as a flag: any non-zero value builds the stand and zero removes
			// it.
			if (suffix != 0)
			{
				// The stand is a sibling of the portrait under the same parent; if there is no
				// "stand" child, no stand work is done.
				if ((player.transform.parent.Find("stand")))
				{
					GameObject standObj = (player.transform.parent.Find("stand")).gameObject;
					// Defaults used when mData is null or lacks the key: stand_type "0" draws the
					// plain stand and rare "1" picks the first rarity.
					string standType = "0";
					string rare = "1";
                    if (mData != null){
                        if (mData.ContainsKey("rare")) rare = mData["rare"].ToString();
                        if (mData.ContainsKey("stand_type")) standType = mData["stand_type"].ToString();
                    }
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					// The hundreds part of stand_type picks the base stand: e.g. type 7 with rare
					// "3" gives "stand_03", and type 205 with rare "3" gives "stand_2003".
					if (UnityBuiltins.parseInt(standType) < 100)
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_0" + rare;
					}
					else
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) / 100).ToString() + "00" + rare;
					}
                    // The stand's z is captured before MakePixelPerfect and written back
                    // afterwards, so its depth stays as it was whatever that call does to the
                    // position.
                    pz = standObj.transform.localPosition.z;
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
					Vector3 standPos = standObj.transform.localPosition;
					standPos.z = pz;
					standObj.transform.localPosition = standPos;
					// Names of all sprites in the common atlas, used below to check that the
					// overlay frame exists before it is shown.
					BetterList<string> lists = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas.GetListOfSprites();
					// Any particle clone from an earlier redraw is removed first, so repeated
					// calls never stack particles.
					if ((standObj.transform.parent.Find("standParticle")))
						Destroy((standObj.transform.parent.Find("standParticle")).gameObject);
					// The last two digits of stand_type select an overlay; when they are zero, the
					// else branch hides any overlay left from before.
					if (UnityBuiltins.parseInt(standType) % 100 != 0)
					{
                        // Example: type 205 with rare "3" looks for "stand_53"; if the frame is
                        // missing, no overlay is created or changed, though an existing one stays
                        // as it was.
                        if (lists.Contains("stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare))
						{
							GameObject spriteObj;
							// The holder is created on first use and reused afterwards, so each
							// parent keeps at most one "specialStand" made here.
							if (((player.transform.parent.Find("specialStand")) == null))
							{
								GameObject specialObj = new GameObject("specialStand");
								specialObj.transform.parent = (standObj.transform.parent).transform;
								specialObj.layer = (standObj.transform.parent).gameObject.layer;
								// The holder sits at the parent's origin with a z offset of -0.4
								// and unit scale; the cloned sprite inside keeps the stand's own
								// local position.
								specialObj.transform.localPosition = new Vector3(0f, 0f, -0.4f);
								specialObj.transform.localScale = new Vector3(1f, 1f, 1f);
								// A UIPanel on the holder makes NGUI draw the overlay through its
								// own panel.
								specialObj.gameObject.AddComponent(typeof(UIPanel));
								// The overlay starts as a copy of the stand object, including its
								// UISprite, and its frame is changed below.
								spriteObj = (GameObject)Instantiate(standObj);
								spriteObj.name = "sprite";
								spriteObj.transform.parent = specialObj.transform;
								spriteObj.transform.localPosition = standObj.transform.localPosition;
							}
							else
							{
								((player.transform.parent.Find("specialStand")).gameObject).gameObject.SetActive(true);
								// The reuse path relies on the child having been named "sprite"
								// when the holder was created.
								spriteObj = ((player.transform.parent.Find("specialStand/sprite")).gameObject);
							}
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare;
							// Same z preservation around MakePixelPerfect as for the base stand.
							pz = spriteObj.transform.localPosition.z;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
							Vector3 spritePos = spriteObj.transform.localPosition;
							spritePos.z = pz;
							spriteObj.transform.localPosition = spritePos;
						}
						// Only stand_type exactly 7 gets particles; a type such as 107 still gets
						// the overlay but no particles.
						if (UnityBuiltins.parseInt(standType) == 7)
						{
							// The overlay is hidden in favour of the particle effect, even if it
							// was just created or shown above.
							if ((player.transform.parent.Find("specialStand")))
								((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
							Transform particle = Instantiate(particlePrefab) as Transform;
							(particle.gameObject).name = "standParticle";
							// The particle is parented beside the stand with unit scale and the
							// stand's local position.
							particle.transform.parent = (standObj.transform.parent).transform;
							particle.transform.localScale = new Vector3(1f, 1f, 1f);
							particle.transform.localPosition = standObj.transform.localPosition;
							// The particle sits 0.8 lower on z than the stand it is attached to.
							pz = standObj.transform.localPosition.z - 0.8f;
							Vector3 particlePos = particle.transform.localPosition;
							particlePos.z = pz;
							particle.transform.localPosition = particlePos;
							// GetComponentsInChildren(Transform) includes the particle root, so
							// the root and every child take the card's layer.
							Component[] childs = (particle.transform).GetComponentsInChildren(typeof(Transform));
							Component[] arr14 = childs;
							for (int i = 0; i < arr14.Length; i++)
							{
								Component item = arr14[i];
								item.gameObject.layer = (standObj.transform.parent).gameObject.layer;
							}
						}
					}
					else
					{
						// A stand_type with zero lower digits hides any overlay a previous redraw
						// left active.
						if ((player.transform.parent.Find("specialStand")))
							((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
					}
				}
			}
			else
			{
				// Without a suffix the stand sibling is destroyed, not hidden, so a later call
				// with a suffix on the same object finds no "stand" and draws none.
				if ((player.transform.parent.Find("stand")))
					Destroy((player.transform.parent.Find("stand")).gameObject);
			}
		}
	}
	/// <summary>
	/// Same flow as the six-argument doSpriteReplace; offset3d only sets the z of a "specialStand"
	/// holder created here.
	/// </summary>
	public virtual void doSpriteReplace(UISprite player, Dictionary<string, object> mData, int spriteType, string id, GameObject obj, int suffix , float offset3d)
	{
		int version;
		// The unpadded id is kept for the direction script, as in the other workers.
		string originalId = id;
		// Pads to four digits, e.g. "45" becomes "0045".
		for (; id.Length < 4; id = ("0" + id.ToString()))
		{
		}
		if ((player.gameObject != null) && (player.gameObject).name == spriteTypeString[spriteType] )
		{
			if (id == "9999")
			{
				player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
				player.spriteName = id + "_01";
			}
			else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
			{
				player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                player.spriteName = "0001_01";
			}
			else
			{
				version = ((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).getCharacterVersion(mData);
				// Not awaited; the recheck below finds the atlas only if the loader completed
				// before its first yield.
				StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(id + "_00", version, true));
				if (player == null) return;
				if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
				{
					player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
					player.spriteName = "0001_01";
				}
				else
				{
					// Falls back to the placeholder so the 58×118 scale and no-direction rules
					// apply.
					id = "9999";
					player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					player.spriteName = id + "_01";
				}
			}
            float pz = (player.transform.localPosition.z);
            if(id!="9999"){
                player.transform.localScale = new Vector3(100f, 130f, 1f);
            }else{
                player.transform.localScale = new Vector3(58f, 118f, 1f);
            }
			if (((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))) != null && spriteType == 0 && id != "9999")
			{
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).id = originalId;
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).fixDirection();
			}
			if (suffix != 0)
			{
				if ((player.transform.parent.Find("stand")))
				{
					GameObject standObj = (player.transform.parent.Find("stand")).gameObject;
					string standType = "0";
					string rare = "1";
					// With no record, the defaults draw the rare "1" plain stand.
					if(mData!=null){
                        if (mData.ContainsKey("rare")) rare = mData["rare"].ToString();
                        if (mData.ContainsKey("stand_type")) standType = mData["stand_type"].ToString();
                    }
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					
					// Below 100 only the rarity decides the base stand, e.g. rare "2" gives
					// "stand_02".
					if (UnityBuiltins.parseInt(standType) < 100)
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_0" + rare;
					}
					else
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) / 100).ToString() + "00" + rare;
					}
                    pz = standObj.transform.localPosition.z;
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
					Vector3 standPos = standObj.transform.localPosition;
					standPos.z = pz;
					standObj.transform.localPosition = standPos;
					// Sprite names of the common atlas, used to test that "stand_<type %
					// 100><rare>" exists.
					BetterList<string> lists = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas.GetListOfSprites();
					if ((standObj.transform.parent.Find("standParticle")))
						Destroy((standObj.transform.parent.Find("standParticle")).gameObject);
					// Non-zero lower digits ask for an overlay, e.g. type 7 asks for "stand_7"
					// plus the rarity.
					if (UnityBuiltins.parseInt(standType) % 100 != 0)
					{
                        if (lists.Contains("stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare))
						{
							GameObject spriteObj;
							// On first use the holder is created at z offset3d, -16 when called
							// from playerSpriteReplace3D.
							if (((player.transform.parent.Find("specialStand")) == null))
							{
								GameObject specialObj = new GameObject("specialStand");
								specialObj.transform.parent = (standObj.transform.parent).transform;
								specialObj.layer = (standObj.transform.parent).gameObject.layer;
								specialObj.transform.localPosition = new Vector3(0f, 0f, offset3d);
                                specialObj.transform.localScale = new Vector3(1f, 1f, 1f);
								specialObj.gameObject.AddComponent(typeof(UIPanel));
								spriteObj = (GameObject)Instantiate(standObj);
								spriteObj.name = "sprite";
								spriteObj.transform.parent = specialObj.transform;
								spriteObj.transform.localPosition = standObj.transform.localPosition;
							}
							else
							{
								((player.transform.parent.Find("specialStand")).gameObject).gameObject.SetActive(true);
								// An existing holder is reactivated and its "sprite" child reused.
								spriteObj = ((player.transform.parent.Find("specialStand/sprite")).gameObject);
							}
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare;
							pz = spriteObj.transform.localPosition.z;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
							Vector3 spritePos = spriteObj.transform.localPosition;
							spritePos.z = pz;
							spriteObj.transform.localPosition = spritePos;
						}
						// The particle effect replaces the overlay only for stand_type exactly 7.
						if (UnityBuiltins.parseInt(standType) == 7)
						{
							if ((player.transform.parent.Find("specialStand")))
								((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
							Transform particle = Instantiate(particlePrefab) as Transform;
							(particle.gameObject).name = "standParticle";
							particle.transform.parent = (standObj.transform.parent).transform;
							particle.transform.localScale = new Vector3(1f, 1f, 1f);
							particle.transform.localPosition = standObj.transform.localPosition;
							// As in the other workers, the particle is placed 0.8 lower on z than
							// the stand.
							pz = standObj.transform.localPosition.z - 0.8f;
							Vector3 particlePos = particle.transform.localPosition;
							particlePos.z = pz;
							particle.transform.localPosition = particlePos;
							Component[] childs = (particle.transform).GetComponentsInChildren(typeof(Transform));
							Component[] arr14 = childs;
							for (int i = 0; i < arr14.Length; i++)
							{
								Component item = arr14[i];
								item.gameObject.layer = (standObj.transform.parent).gameObject.layer;
							}
						}
					}
					else
					{
						if ((player.transform.parent.Find("specialStand")))
							((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
					}
				}
			}
			else
			{
				// Destroys the stand sibling permanently when no suffix is given.
				if ((player.transform.parent.Find("stand")))
					Destroy((player.transform.parent.Find("stand")).gameObject);
			}
		}
	}
    /// <summary>
    /// Manager worker used by managerSpriteReplaceWithStand; it follows the same steps as
    /// doSpriteReplace, with spriteType 1 selecting sprites named "manager".
    /// </summary>
    public virtual void doManagerSpriteReplace(UISprite player, Dictionary<string, object> mData, int spriteType, string id, GameObject obj, int suffix)
	{
		int version;
		string originalId = id;
		// Manager ids arrive as four-digit values such as "9003", so the padding usually changes
		// nothing.
		for (; id.Length < 4; id = ("0" + id.ToString()))
		{
		}
        // Logs the unpadded id before the name filter runs.
        Debug.Log("かきかえ：：：：：：：" + originalId);
		if ((player.gameObject != null) && (player.gameObject).name == spriteTypeString[spriteType] )
		{
			if (id == "9999")
			{
				player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
				player.spriteName = id + "_01";
			}
			else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
			{
				player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                player.spriteName = "0001_01";
			}
			else
			{
				version = ((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).getCharacterVersion(mData);
				// The manager atlas goes through the same character loader, keyed "<id>_00", and
				// is not awaited.
				StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(id + "_00", version, true));
				if (player == null) return;
				if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
				{
					player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
					player.spriteName = "0001_01";
				}
				else
				{
					// A manager atlas that is not ready shows the placeholder frame "9999_01".
					id = "9999";
					player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					player.spriteName = id + "_01";
				}
			}
            float pz = (player.transform.localPosition.z);
            if(id!="9999"){
                player.transform.localScale = new Vector3(100f, 130f, 1f);
            }else{
                player.transform.localScale = new Vector3(58f, 118f, 1f);
            }
			// With spriteType 1 this condition is always false, so manager sprites never get a
			// direction fix here.
			if (((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))) != null && spriteType == 0 && id != "9999")
			{
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).id = originalId;
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).fixDirection();
			}
			// managerSpriteReplaceWithStand always passes 1, so this branch builds the stand for
			// managers.
			if (suffix != 0)
			{
				if ((player.transform.parent.Find("stand")))
				{
					GameObject standObj = (player.transform.parent.Find("stand")).gameObject;
					string standType = "0";
					string rare = "1";
					if(mData!=null){
                        if (mData.ContainsKey("rare")) rare = mData["rare"].ToString();
                        if (mData.ContainsKey("stand_type")) standType = mData["stand_type"].ToString();
                    }
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					
					// The base stand name comes from the hundreds part of stand_type and the
					// rarity, as for players.
					if (UnityBuiltins.parseInt(standType) < 100)
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_0" + rare;
					}
					else
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) / 100).ToString() + "00" + rare;
					}
                    pz = standObj.transform.localPosition.z;
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
					Vector3 standPos = standObj.transform.localPosition;
					standPos.z = pz;
					standObj.transform.localPosition = standPos;
					BetterList<string> lists = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas.GetListOfSprites();
					if ((standObj.transform.parent.Find("standParticle")))
						Destroy((standObj.transform.parent.Find("standParticle")).gameObject);
					// Lower two digits zero means no overlay; the else branch hides an old one.
					if (UnityBuiltins.parseInt(standType) % 100 != 0)
					{
                        if (lists.Contains("stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare))
						{
							GameObject spriteObj;
							if (((player.transform.parent.Find("specialStand")) == null))
							{
								GameObject specialObj = new GameObject("specialStand");
								specialObj.transform.parent = (standObj.transform.parent).transform;
								specialObj.layer = (standObj.transform.parent).gameObject.layer;
								specialObj.transform.localPosition = new Vector3(0f, 0f, -0.4f);
								specialObj.transform.localScale = new Vector3(1f, 1f, 1f);
								specialObj.gameObject.AddComponent(typeof(UIPanel));
								spriteObj = (GameObject)Instantiate(standObj);
								spriteObj.name = "sprite";
								spriteObj.transform.parent = specialObj.transform;
								spriteObj.transform.localPosition = standObj.transform.localPosition;
							}
							else
							{
								((player.transform.parent.Find("specialStand")).gameObject).gameObject.SetActive(true);
								spriteObj = ((player.transform.parent.Find("specialStand/sprite")).gameObject);
							}
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare;
							pz = spriteObj.transform.localPosition.z;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
							Vector3 spritePos = spriteObj.transform.localPosition;
							spritePos.z = pz;
							spriteObj.transform.localPosition = spritePos;
						}
						// Particles only for stand_type exactly 7.
						if (UnityBuiltins.parseInt(standType) == 7)
						{
							if ((player.transform.parent.Find("specialStand")))
								((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
							Transform particle = Instantiate(particlePrefab) as Transform;
							(particle.gameObject).name = "standParticle";
							particle.transform.parent = (standObj.transform.parent).transform;
							particle.transform.localScale = new Vector3(1f, 1f, 1f);
							particle.transform.localPosition = standObj.transform.localPosition;
							pz = standObj.transform.localPosition.z - 0.8f;
							Vector3 particlePos = particle.transform.localPosition;
							particlePos.z = pz;
							particle.transform.localPosition = particlePos;
							Component[] childs = (particle.transform).GetComponentsInChildren(typeof(Transform));
							Component[] arr14 = childs;
							for (int i = 0; i < arr14.Length; i++)
							{
								Component item = arr14[i];
								item.gameObject.layer = (standObj.transform.parent).gameObject.layer;
							}
						}
					}
					else
					{
						if ((player.transform.parent.Find("specialStand")))
							((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
					}
				}
			}
			else
			{
				// Reached only if this worker is called with suffix 0; the stand sibling is
				// destroyed.
				if ((player.transform.parent.Find("stand")))
					Destroy((player.transform.parent.Find("stand")).gameObject);
			}
		}
	}

    /// <summary>
    /// Passes straight through to playerSpriteReplace with the same arguments.
    /// </summary>
    public virtual void spriteReplace(string id, GameObject obj, int suffix)
	{
		playerSpriteReplace(id, obj, suffix);
	}

	/// <summary>
	/// Redraws the player art, then sets the side and id on every playerDirectionScript under obj
	/// and re-runs fixDirection.
	/// </summary>
	public virtual void spriteReplace2(string id, GameObject obj, int suffix, bool isRightSide)
	{
		// Runs first; the loop below then overwrites the id the worker gave the direction scripts
		// with the id passed in here.
		playerSpriteReplace(id, obj, suffix);
		// Collects all direction scripts under obj, not only the one on the "player" sprite, so
		// every one of them gets the same side.
		UnityEngine.Component[] dArr = obj.gameObject.GetComponentsInChildren(typeof(playerDirectionScript));
		Component[] arr = dArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			((playerDirectionScript)item).isRightSide = isRightSide;
			((playerDirectionScript)item).id = id;
			((playerDirectionScript)item).fixDirection();
		}
	}

	/// <summary>
	/// Pushes one id into every label and star script under obj, then sets each UISlider by its
	/// GameObject name, dividing the value by the meter's full-scale value.
	/// </summary>
	public override void setTextInChildren(string id, GameObject obj)
	{
		// Each labelReplaceScript gets the id and then refreshes itself; the order matters because
		// labelReplace reads the id just set.
		Component[] lArr = obj.GetComponentsInChildren(typeof(labelReplaceScript));
		string gKind;

		Component[] arr = lArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			((labelReplaceScript)item.GetComponent(typeof(labelReplaceScript))).id = id;
			((labelReplaceScript)item.GetComponent(typeof(labelReplaceScript))).labelReplace();
		}
		// Star scripts follow the same pattern: id first, then awakeStarReplace.
		lArr = obj.GetComponentsInChildren(typeof(starReplaceScript));
		if ((lArr != null))
		{
			Component[] arr2 = lArr;
			for (int i = 0; i < arr2.Length; i++)
			{
				Component item = arr2[i];
				((starReplaceScript)item.GetComponent(typeof(starReplaceScript))).id = id;
				((starReplaceScript)item.GetComponent(typeof(starReplaceScript))).awakeStarReplace();
			}
		}
		// Sliders are matched only by GameObject name; a slider with a name not listed below is
		// reset to 0.
		lArr = obj.GetComponentsInChildren(typeof(UISlider));
		if ((lArr != null))
		{
			Component[] arr3 = lArr;
			// The first entry of selectedAwakePlayer is the id the "Before" meters read their
			// stats from; it is read once before the loop.
			var sliderArr = ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0];
			for (int i = 0; i < arr3.Length; i++)
			{
				var itemUI = arr3[i];
                // The owned-player table is checked first; if it has no record for the id, the
                // stats are read from the master table "m_player" instead.
                Dictionary<string, object> pData = DataControlBase.player[id] as Dictionary<string, object>;
                if(pData!=null){
                    gKind = "player";
                }else{
                    gKind = "m_player";
                }
				// skillMeter uses skill_point out of 100, e.g. 45 gives 0.45; without an
				// owned-player record it shows 0.
				if (((UISlider)itemUI).gameObject.name== ("skillMeter"))
				{
					if(pData!=null){
						((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(pData["skill_point"].ToString())) / 100;
					}else{
						((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = 0f;
					}
				}
				else if (((UISlider)itemUI).gameObject.name== ("giMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "gi")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("kouMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "kou")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("sinMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "sin")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("syuMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "syu")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("taiMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "tai")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("tokuMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = (UnityBuiltins.parseFloat(labelReplace.getData(gKind, id, "toku")) / 400);
				}
				else if (((UISlider)itemUI).gameObject.name== ("giBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData(gKind, sliderArr, "gi"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "giAdd")))) / 400;
				}
				else if (((UISlider)itemUI).gameObject.name== ("kouBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData("player", sliderArr, "kou"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "kouAdd")))) / 400;
				}
				else if (((UISlider)itemUI).gameObject.name== ("sinBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData("player", sliderArr, "sin"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "sinAdd")))) / 400;
				}
				else if (((UISlider)itemUI).gameObject.name== ("syuBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData("player", sliderArr, "syu"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "syuAdd")))) / 400;
				}
				else if (((UISlider)itemUI).gameObject.name== ("taiBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData("player", sliderArr, "tai"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "taiAdd")))) / 400;
				}
				else if (((UISlider)itemUI).gameObject.name== ("tokuBeforeMeter"))
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = ((UnityBuiltins.parseFloat(labelReplace.getData("player", sliderArr, "toku"))) - (UnityBuiltins.parseFloat(labelReplace.getData("player", id, "tokuAdd")))) / 400;
				}
				else
				{
					((UISlider)itemUI.gameObject.GetComponent(typeof(UISlider))).sliderValue = 0f;
				}
			}
		}
	}

	/// <summary>
	/// Shows a grid of 13 tiles named "area1" to "area13", one per digit of the record's
	/// fit_area_id, coloured by that digit; zero digits and tiles with no digit are hidden.
	/// </summary>
	public virtual void fitAreaReplace(string id, GameObject areaPanel)
	{
        // Owned players are checked first and the master table second; with no record in either,
        // the panel is left untouched.
        Dictionary<string, object> mData = DataControlBase.player[id] as Dictionary<string, object>;
		if (mData == null)
		{
			mData = DataControlBase.m_player[id] as Dictionary<string, object>;
		}
		if (mData != null)
		{
            // The value is used as a digit string, right-aligned onto the 13 tiles.
            var pointerStr = mData["fit_area_id"].ToString();
			areaPanel.SetActive(true);
			// Tile alpha is 0.48, or 0.63 on the panel named "playerDetailAreaPanel".
			float val6 = 0.48f;
            if(areaPanel.gameObject.name == "playerDetailAreaPanel"){
                val6 += 0.15f;
            }
			// Walks the tiles from 13 down to 1; tiles left of the digit string are hidden.
			int i = 13;
			for (; i > 0; i--)
			{
				// With a 5-digit string only i of 9 to 13 pass, so area1 to area8 are hidden.
				if (i > (13 - pointerStr.Length))
				{
                    // The index works out to Length + i − 14: for 5 digits, i = 9 reads index 0
                    // and i = 13 reads index 4; for 13 digits, area1 reads the first digit.
                    int pointer = UnityBuiltins.parseInt(pointerStr.ToString().Substring(pointerStr.Length - i * -1 - 13 - 1, 1));
					// A zero digit hides its tile; any other digit shows it and picks a colour.
					if (pointer != 0)
					{
						((areaPanel.transform.Find("area" + i)).gameObject).SetActive(true);
						// Digits are grouped in pairs: 1–2, 3–4, 5–6 and 7–8 get fixed colours
						// with rising red share, and anything higher gets pure red at 0.02 more
						// alpha.
						if (1 <= pointer && 2 >= pointer)
						{
							((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.84f, 0.77f, 0, val6);
						}
						else if (3 <= pointer && 4 >= pointer)
						{
							((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.72f, 0f, val6);
						}
						else if (5 <= pointer && 6 >= pointer)
						{
							((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.56f, 0f, val6);
						}
						else if (7 <= pointer && 8 >= pointer)
						{
							((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.25f, 0f, val6);
						}
						else
						{
							((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0, 0f, val6 + 0.02f);
						}
					}
					else
					{
					((areaPanel.transform.Find("area" + i)).gameObject).SetActive(false);
					}
				}
				else
				{
					((areaPanel.transform.Find("area" + i)).gameObject).SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Same digit walk as fitAreaReplace, but zero digits and tiles with no digit are shown in a
	/// fixed green instead of hidden, so all 13 tiles end up active.
	/// </summary>
	public virtual void fitAreaReplaceAwakeReset(string id, GameObject areaPanel)
    {
        Dictionary<string, object> mData = DataControlBase.player[id] as Dictionary<string, object>;
        if (mData == null)
        {
            mData = DataControlBase.m_player[id] as Dictionary<string, object>;
        }
        if (mData != null)
        {
            // Read as text; a record without fit_area_id fails here before any tile is changed.
            var pointerStr = mData["fit_area_id"].ToString();
            areaPanel.SetActive(true);
            float val6 = 0.48f;
            if (areaPanel.gameObject.name == "playerDetailAreaPanel")
            {
                val6 += 0.15f;
            }
            int i = 13;
            for (; i > 0; i--)
            {
                // For a 13-character string every tile takes a digit; shorter strings leave the
                // leftmost tiles as green fillers.
                if (i > (13 - pointerStr.Length))
                {
                    // Same index as fitAreaReplace: Length + i − 14.
                    int pointer = UnityBuiltins.parseInt(pointerStr.ToString().Substring(pointerStr.Length - i * -1 - 13 - 1, 1));
                    if (pointer != 0)
                    {
                        ((areaPanel.transform.Find("area" + i)).gameObject).SetActive(true);
                        // Non-zero digits use the same pair bands and alphas as fitAreaReplace.
                        if (1 <= pointer && 2 >= pointer)
                        {
                            ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.84f, 0.77f, 0, val6);
                        }
                        else if (3 <= pointer && 4 >= pointer)
                        {
                            ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.72f, 0f, val6);
                        }
                        else if (5 <= pointer && 6 >= pointer)
                        {
                            ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.56f, 0f, val6);
                        }
                        else if (7 <= pointer && 8 >= pointer)
                        {
                            ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0.25f, 0f, val6);
                        }
                        else
                        {
                            ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 0, 0f, val6 + 0.02f);
                        }
                    }
                    else{
                        ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.28f, 0.46f, 0.03f, val6);
                        ((areaPanel.transform.Find("area" + i)).gameObject).SetActive(true);
                    }
                }
                else
                {
                    ((UISprite)(areaPanel.transform.Find("area" + i)).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.28f, 0.46f, 0.03f, val6);
                    ((areaPanel.transform.Find("area" + i)).gameObject).SetActive(true);
                }
            }
        }
    }

	/// <summary>
	/// Refreshes every label script under statusPanel using the id each one already holds; Awake
	/// must have run so that statusPanel is set.
	/// </summary>
	public virtual void statusWindowInit()
	{
		// Label scripts on inactive children are not returned by GetComponentsInChildren and so
		// are not refreshed.
		Component[] lArr = (statusPanel).gameObject.GetComponentsInChildren(typeof(labelReplaceScript));
		Component[] arr = lArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			((labelReplaceScript)item.GetComponent(typeof(labelReplaceScript))).labelReplace();
		}
	}

	/// <summary>
	/// Sets the challengePointMeter slider from the user's challenge_point and refreshes the labels
	/// under "challengePointLabelPanel".
	/// </summary>
	public virtual void statusWindowChallengePointInit()
	{
		// Full scale is 20 points, e.g. 10 gives 0.5; the user lookup passes a null id.
		float nowVal = UnityBuiltins.parseFloat(labelReplace.getData("user", null, "challenge_point")) / 20;
		// Zero, negative and NaN all fail the > 0 test and become 0.01, so the meter never reads
		// exactly empty.
		if (!(nowVal > 0)) nowVal = 0.01f;
		((UISlider)(statusPanel.Find("challengePointMeter")).gameObject.GetComponent(typeof(UISlider))).sliderValue = nowVal;
		Component[] lArr = ((statusPanel).transform.Find("challengePointLabelPanel")).gameObject.GetComponentsInChildren(typeof(labelReplaceScript));
		Component[] arr = lArr;
		for (int i = 0; i < arr.Length; i++)
		{
			Component item = arr[i];
			((labelReplaceScript)item.GetComponent(typeof(labelReplaceScript))).labelReplace();
		}
	}

	/// <summary>
	/// Calls the two-argument overload with itemID 0, which for itemType 1 resolves to
	/// "item_ticket", and does not return the result.
	/// </summary>
	public virtual void getItemSpriteName(int itemType)
	{
		getItemSpriteName(itemType, 0);
	}

	/// <summary>
	/// Maps an item type and id to a frame name; pairs not listed fall through to "item_present".
	/// </summary>
	public virtual string getItemSpriteName(int itemType,int itemID)
	{
		// Type 1 distinguishes ids 2, 3, 4, 8, 9 and 10; any other id under type 1 is drawn as
		// "item_ticket".
		if (itemType == 1)
		{
			if (itemID == 2)
			{
				// Ids 2 and 4 share the same frame.
				return "All_Reset_Item";
			}
			else if (itemID == 3)
			{
				return "One_Reset_Item";
			}
			else if (itemID == 4)
			{
				return "All_Reset_Item";
			}
			else if (itemID == 8)
			{
				return "Awake_Item_Black";
			}
			else if (itemID == 9)
			{
				return "Awake_Item_Bronze";
			}
			else if (itemID == 10)
			{
				return "Awake_Item_Silver";
			}
			else
			{
				return "item_ticket";
			}
		}
		else if (itemType == 4)
		{
			// Types 4 and 6 share "item_fc"; type 5 is "item_sp" whatever the id.
			return "item_fc";
		}
		else if (itemType == 5)
		{
			return "item_sp";
		}
		else if (itemType == 6)
		{
			return "item_fc";
		}
		else if (itemType == 7)
		{
			// Type 7 lists ids 11 to 14 and 16 to 20; any other id under type 7 leaves this chain
			// and returns "item_present".
			if (itemID == 11)
			{
				return "item_limitedticket03";
			}
			else if (itemID == 12)
			{
				return "item_ticket2";
			}
			else if (itemID == 13)
			{
				return "item_limitedticket05";
			}
			else if (itemID == 14)
			{
				return "item_limitedticket02";
			}
			else if (itemID == 16)
			{
				return "silver_ticket";
			}
			else if (itemID == 17)
			{
				return "bronze_ticket";
			}
			else if (itemID == 18)
			{
				return "black_ticket";
			}
			else if (itemID == 19)
			{
				return "gold_ticket";
			}
			else if (itemID == 20)
			{
				return "item_limitedticket04";
			}
		}
		// Types other than 1, 4, 5, 6 and 7 all land here.
		return "item_present";
	}

	/// <summary>
	/// Calls the two-argument overload with itemID 0 and does not return the result.
	/// </summary>
	public virtual void getItemName(int itemType)
	{
		getItemName(itemType, 0);
	}

	/// <summary>
	/// Returns a display name as object, because item_name comes from the untyped item table;
	/// unknown types give an empty string.
	/// </summary>
	public virtual object getItemName(int itemType,int itemID)
	{
		if (itemType == 1)
		{
			// The item table is keyed by the id as a string; an item found there returns its
			// item_name value.
			if(DataControlBase.item.ContainsKey(itemID.ToString())){
                Dictionary<string, object> tempI = DataControlBase.item[itemID.ToString()] as Dictionary<string, object>;
                return tempI["item_name"];
            }else{
                // An item missing from the table shows its frame name from getItemSpriteName
                // instead.
                return getItemSpriteName(itemType,itemID);
            }
		}
		else if (itemType == 4)
		{
			return "FC";
		}
		else if (itemType == 5)
		{
			return "SP";
		}
		else if (itemType == 6)
		{
			// Type 6 is the only localised name; the word comes from languageControlScript by key.
			return languageControlScript.getWord("1018");
		}
		return string.Empty;
	}	

	/// <summary>
	/// Same id resolution as playerSpriteReplace, but hands each sprite to the worker that can also
	/// use the book-only resource holder.
	/// </summary>
	public virtual void playerSpriteReplaceBook(string id, GameObject obj, int suffix)
	{
        // Empty and "0" map to the placeholder, as in playerSpriteReplace.
        if (id == string.Empty || id == "0") id = "9999";
        Dictionary<string, object> mData = null;
        if(DataControlBase.player_img !=null && id != "9999"){
            if(((Dictionary<string, object>)DataControlBase.player_img).ContainsKey(id)){
                mData = ((Dictionary<string, object>)DataControlBase.player_img)[id] as Dictionary<string, object>;
                // The image id from player_img replaces the player id for the atlas lookup.
                id = mData["player_img_id"].ToString();
            }else if(DataControlBase.m_player.ContainsKey(id)){
                mData = DataControlBase.m_player[id] as Dictionary<string, object>;
                id = mData["player_img_id"].ToString();
            }else{
                // Ids in neither table draw the placeholder with default stand values.
                id = "9999";
            }
        }else{
            mData = DataControlBase.m_player[id] as Dictionary<string, object>;
        }

        Component[] uiSpriteArr = obj.gameObject.GetComponentsInChildren(typeof(UISprite));
        Component[] arr = uiSpriteArr;
        for (int i = 0; i < arr.Length; i++)
        {
            Component item = arr[i];
            // spriteType 0 restricts the change to sprites named "player".
            doSpriteReplaceBook((UISprite)item, mData, 0, id, obj, suffix);
        }
	}

	/// <summary>
	/// Like doSpriteReplace, but checks resourceManagerBookOnly after resourceManager and loads
	/// missing art through the book-only loader.
	/// </summary>
	public virtual void doSpriteReplaceBook(UISprite player, Dictionary<string, object> mData, int spriteType, string id, GameObject obj, int suffix)
	{
		int version;
		string originalId = id;
		// Pads to four digits, e.g. "8" becomes "0008".
		for (; id.Length < 4; id = ("0" + id.ToString()))
		{
		}
		if ((player.gameObject != null) && (player.gameObject).name == spriteTypeString[spriteType] )
		{
			if (id == "9999")
			{
				player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
				player.spriteName = id + "_01";
			}
			else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")))
			{
				player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                player.spriteName = "0001_01";
			}
			else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find(id + "_00")))
			{
				// An atlas already held by the book-only holder is used without loading.
				player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                player.spriteName = "0001_01";
			}
			else
			{
				version = ((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).getCharacterVersion(mData);
				// Starts the book-only load without waiting; only its part before the first yield
				// runs now.
				StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundleBookOnly(id + "_00", version, true));
				if (player == null) return;
				// The recheck looks only under resourceManagerBookOnly, where the book-only loader
				// is expected to place the atlas.
				if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find(id + "_00")))
				{
					player.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find(id + "_00")).gameObject.GetComponent(typeof(UIAtlas));
                    player.spriteName = "0001_01";
				}
				else
				{
					// If the book-only load has not produced the atlas yet, the placeholder is
					// shown.
					id = "9999";
					player.atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					player.spriteName = id + "_01";
				}
			}
            float pz = (player.transform.localPosition.z);
            if(id!="9999"){
                player.transform.localScale = new Vector3(100f, 130f, 1f);
            }else{
                player.transform.localScale = new Vector3(58f, 118f, 1f);
            }
			// Direction is fixed only for real player art and uses the unpadded id.
			if (((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))) != null && spriteType == 0 && id != "9999")
			{
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).id = originalId;
				((playerDirectionScript)player.gameObject.GetComponent(typeof(playerDirectionScript))).fixDirection();
            }
			if (suffix != 0)
			{
				if ((player.transform.parent.Find("stand")))
				{
					GameObject standObj = (player.transform.parent.Find("stand")).gameObject;
					string standType = "0";
					string rare = "1";
					if(mData!=null){
                        if (mData.ContainsKey("rare")) rare = mData["rare"].ToString();
                        if (mData.ContainsKey("stand_type")) standType = mData["stand_type"].ToString();
                    }
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
					// Same base-stand naming: below 100 gives "stand_0<rare>", otherwise
					// "stand_<hundreds>00<rare>".
					if (UnityBuiltins.parseInt(standType) < 100)
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_0" + rare;
					}
					else
					{
						((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) / 100).ToString() + "00" + rare;
					}
                    pz = standObj.transform.localPosition.z;
					((UISprite)standObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
					Vector3 standPos = standObj.transform.localPosition;
					standPos.z = pz;
					standObj.transform.localPosition = standPos;
					BetterList<string> lists = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas.GetListOfSprites();
					if ((standObj.transform.parent.Find("standParticle")))
						Destroy((standObj.transform.parent.Find("standParticle")).gameObject);
					// Lower two digits pick the overlay "stand_<n><rare>"; zero hides an old one.
					if (UnityBuiltins.parseInt(standType) % 100 != 0)
					{
						if (lists.Contains("stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare))
						{
							GameObject spriteObj;
							if (((player.transform.parent.Find("specialStand")) == null))
							{
								GameObject specialObj = new GameObject("specialStand");
								specialObj.transform.parent = (standObj.transform.parent).transform;
								specialObj.layer = (standObj.transform.parent).gameObject.layer;
								specialObj.transform.localPosition = new Vector3(0f, 0f, -0.4f);
								specialObj.transform.localScale = new Vector3(1f, 1f, 1f);
								specialObj.gameObject.AddComponent(typeof(UIPanel));
								spriteObj = (GameObject)Instantiate(standObj);
								spriteObj.name = "sprite";
								spriteObj.transform.parent = specialObj.transform;
								spriteObj.transform.localPosition = standObj.transform.localPosition;
							}
							else
							{
								((player.transform.parent.Find("specialStand")).gameObject).gameObject.SetActive(true);
								spriteObj = ((player.transform.parent.Find("specialStand/sprite")).gameObject);
							}
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).atlas = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).commonCharacterAtlas;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_" + (UnityBuiltins.parseInt(standType) % 100).ToString() + rare;
							pz = spriteObj.transform.localPosition.z;
							((UISprite)spriteObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
							Vector3 spritePos = spriteObj.transform.localPosition;
							spritePos.z = pz;
							spriteObj.transform.localPosition = spritePos;
						}
						// stand_type exactly 7 swaps the overlay for the particle effect.
						if (UnityBuiltins.parseInt(standType) == 7)
						{
							if ((player.transform.parent.Find("specialStand")))
								((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
							Transform particle = Instantiate(particlePrefab) as Transform;
							(particle.gameObject).name = "standParticle";
							particle.transform.parent = (standObj.transform.parent).transform;
							particle.transform.localScale = new Vector3(1f, 1f, 1f);
							particle.transform.localPosition = standObj.transform.localPosition;
							pz = standObj.transform.localPosition.z - 0.8f;
							Vector3 particlePos = particle.transform.localPosition;
							particlePos.z = pz;
							particle.transform.localPosition = particlePos;
							Component[] childs = (particle.transform).GetComponentsInChildren(typeof(Transform));
							Component[] arr14 = childs;
							for (int i = 0; i < arr14.Length; i++)
							{
								Component item = arr14[i];
								item.gameObject.layer = (standObj.transform.parent).gameObject.layer;
							}
						}
					}
					else
					{
						if ((player.transform.parent.Find("specialStand")))
							((player.transform.parent.Find("specialStand")).gameObject).SetActive(false);
					}
				}
			}
			else
			{
				// Without a suffix the stand sibling is destroyed.
				if ((player.transform.parent.Find("stand")))
					Destroy((player.transform.parent.Find("stand")).gameObject);
			}
		}
	}
	/// <summary>
	/// Coroutine: swaps obj's own UISprite to frame "uniform" of the team atlas, loading the atlas
	/// and waiting for it when neither resource holder has it.
	/// </summary>
	public virtual IEnumerator uniformSpriteReplace(string id, GameObject obj)
	{
		// Uses the UISprite on obj itself, not its children.
		UISprite uniform = (UISprite)obj.gameObject.GetComponent(typeof(UISprite));
		// An empty id becomes the three-digit placeholder "999".
		if (id == string.Empty) id = "999";
        string teamId = id;
		// Pads to three digits, e.g. "7" becomes "team_007" below; longer ids are used as they
		// are.
		for (; teamId.Length < 3; teamId = ("0" + teamId.ToString()))
		{
		}
		// resourceManager is searched first, then resourceManagerBookOnly.
		if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("team_" + teamId)))
		{
			uniform.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("team_" + teamId)).gameObject.GetComponent(typeof(UIAtlas));
			uniform.spriteName = "uniform";
		}
		else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("team_" + teamId)))
		{
			uniform.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("team_" + teamId)).gameObject.GetComponent(typeof(UIAtlas));
			uniform.spriteName = "uniform";
		}
		else
		{
			// A fixed version of 1 is requested for every uniform bundle.
			int version = 1;
			// Unlike the character workers, this waits for the loader coroutine to finish before
			// looking again.
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadUniformAssetBundle("team_" + teamId, version, true));
			// Stops if the sprite was destroyed during the wait.
			if (uniform == null) yield break;
			// After loading, only the book-only holder is searched; if the atlas is not there, the
			// sprite keeps its old atlas.
			if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("team_" + teamId)))
			{
				uniform.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("team_" + teamId)).gameObject.GetComponent(typeof(UIAtlas));
				uniform.spriteName = "uniform";
			}
		}
	}

	/// <summary>
	/// Coroutine: sets obj's own UISprite to frame "comboParam" of the "param_&lt;nn&gt;" atlas,
	/// loading and waiting when it is not held yet.
	/// </summary>
	public virtual IEnumerator comboParamSpriteReplace(string id, GameObject obj)
	{
		UISprite combo = (UISprite)obj.gameObject.GetComponent(typeof(UISprite));

		// An empty id becomes "99".
		if (id == string.Empty) id = "99";
        string nameId = id;
        // Pads to two digits, e.g. "5" becomes "param_05".
        for (; nameId.Length < 2; nameId = ("0" + nameId.ToString()))
		{
		}

		if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("param_" + nameId)))
		{
			combo.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("param_" + nameId)).gameObject.GetComponent(typeof(UIAtlas));
			combo.spriteName = "comboParam";
		}
		else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("param_" + nameId)))
		{
			combo.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("param_" + nameId)).gameObject.GetComponent(typeof(UIAtlas));
			combo.spriteName = "comboParam";
		}
		else
		{
			int version = 1;
			// Waits for the combo bundle load to complete before the recheck.
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadComboParamAssetBundle("param_" + nameId, version, true));
			// Logs and stops if the sprite was destroyed while waiting.
			if (combo == null) {
                Debug.Log("not target");
                yield break;
            }
			// Only the book-only holder is searched after the load; a miss leaves the sprite
			// unchanged.
			if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("param_" + nameId)))
			{
				combo.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("param_" + nameId)).gameObject.GetComponent(typeof(UIAtlas));
				combo.spriteName = "comboParam";
			}
		}
	}

    /// <summary>
    /// Coroutine: sets obj's own UISprite to frame "scoutman" of the atlas named "9000_01_scout"
    /// plus the id, which is appended without padding or an empty-id default.
    /// </summary>
    public virtual IEnumerator scoutmanSpriteReplace(string id, GameObject obj)
	{
		UISprite scoutman = (UISprite)obj.gameObject.GetComponent(typeof(UISprite));

		// Held atlases are looked for under resourceManager first, then under
		// resourceManagerBookOnly.
		if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("9000_01_scout" + id)))
		{
			scoutman.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find("9000_01_scout" + id)).gameObject.GetComponent(typeof(UIAtlas));
			scoutman.spriteName = "scoutman";
		}
		else if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("9000_01_scout" + id)))
		{
			scoutman.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("9000_01_scout" + id)).gameObject.GetComponent(typeof(UIAtlas));
			scoutman.spriteName = "scoutman";
		}
		else
		{
			int version = 1;
			// Waits for the scout bundle loader before the recheck.
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).loadScoutManAssetBundle("9000_01_scout" + id, version, true));
			// A sprite destroyed during the wait ends the coroutine.
			if (scoutman == null) yield break;
			// After loading, only resourceManagerBookOnly is searched.
			if ((((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("9000_01_scout" + id)))
			{
				scoutman.atlas = (UIAtlas)(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).resourceManagerBookOnly.transform.Find("9000_01_scout" + id)).gameObject.GetComponent(typeof(UIAtlas));
				scoutman.spriteName = "scoutman";
			}
		}
	}


	/// <summary>
	/// Coroutine: shows the flag for a numeric id on the given sprite, loading the flag bundle and
	/// waiting when its atlas is not held yet.
	/// </summary>
	public virtual IEnumerator NationalFlagSpriteReplace(int id, UISprite sprite)
	{
		if (sprite == null)
		{
			// UISpriteが指定されていなければエラーを投げてOUT
			Debug.LogError("UISprite is not found.");
			yield break;
		}
		// The id is zero-padded to four digits, e.g. 12 gives "flag_0012"; longer numbers keep all
		// their digits.
		string assetName = string.Format("flag_{0:0000}", id);
		string commonSpriteName = "national_flag";
		dataControlScript dataCtrl = gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript;
		// Only resourceManager is searched, both before and after the load.
		Transform resMgr = dataCtrl.resourceManager.transform;

		if (resMgr.Find(assetName))
		{
			// 実績済なら即反映
			sprite.atlas = (UIAtlas)resMgr.Find(assetName).gameObject.GetComponent(typeof(UIAtlas));
			sprite.spriteName = commonSpriteName;
		}
		else
		{
			// 実績がなければロードして反映
			int version = 1;
			// The lookup below runs only after the flag loader coroutine has finished.
			yield return StartCoroutine(
				dataCtrl.loadNationalFlagAssetBundle(assetName, version, true)
			);
			// The sprite may have been destroyed while loading; then nothing is set.
			if (sprite == null) yield break;
			// If the load did not place the atlas under resourceManager, the sprite is left
			// unchanged.
			if (resMgr.Find(assetName))
			{
				sprite.atlas = (UIAtlas)resMgr.Find(assetName).gameObject.GetComponent(typeof(UIAtlas));
				sprite.spriteName = commonSpriteName;
			}
		}
	}

	/// <summary>
	/// Coroutine: sets the texture of the given UITexture to the whole texture of the
	/// "Scoutman_&lt;nn&gt;" atlas, loading and waiting when the atlas is not held yet.
	/// </summary>
	public override IEnumerator ScoutmanIconSpriteReplace(int id, UITexture texture)
	{
		if (texture == null)
		{
			// UITextureが指定されていなければエラーを投げてOUT
			Debug.LogError("UITexture is not found.");
			yield break;
		}
		// Two-digit zero padding, e.g. 3 gives "Scoutman_03".
		string assetName = string.Format("Scoutman_{0:00}", id);
		string commonSpriteName = "national_flag";
		dataControlScript dataCtrl = gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript;
		Transform resMgr = dataCtrl.resourceManager.transform;

		if (resMgr.Find(assetName))
		{
			// 実績済なら即反映
			texture.mainTexture = (resMgr.Find(assetName).gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).texture;
		}
		else
		{
			// 実績がなければロードして反映
			int version = 1;
			// Waits for the bundle load; the same loader is used as for national flags.
			yield return StartCoroutine(
				dataCtrl.loadNationalFlagAssetBundle(assetName, version, true)
			);
			// Stops if the texture component was destroyed during the wait.
			if (texture == null) yield break;
			// The texture is set only if the atlas now sits under resourceManager.
			if (resMgr.Find(assetName))
			{
				texture.mainTexture = (resMgr.Find(assetName).gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).texture;
			}
		}
	}
}
