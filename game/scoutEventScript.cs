/*
 * Plays a scout reveal as a chain of numbered steps. Each call of scoutEventList or
 * scoutEventList2 runs one step as a coroutine, writes the step to run next into the static
 * eventDriverScript.nextIndex, waits out its effects and then calls eventFinish on the
 * eventDriverScript cached in Awake. Steps share data only through static state: the opening step
 * fills scoutText and scoutEffect from the scouted player's rarity, later steps show them, and
 * windows made in one step are kept on scoutControl so another step can close them. The static
 * eventControl and scoutControl must be assigned before any step runs, since every step uses them
 * without a null check. scoutEventList works through spawned effect prefabs and a curtain
 * animation, while scoutEventList2 drives camera clips and switches on effect objects already
 * placed under the scout effect panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class scoutEventScript : MonoBehaviour
{
    /// <summary>
    /// Two message slots: index 0 is the opening line shown in step 0, and index 1 is the rarity
    /// line that step 1 or step 2 shows later. They are static, so the value written by one step
    /// call is still there for the next call.
    /// </summary>
    [NonSerialized]
    public static string[] scoutText = new string[2];
    /// <summary>
    /// Two effect slots. scoutEventList step 0 fills slot 0 for step 1 to spawn, and step 11 fills
    /// both slots with awakening prefabs before spawning them itself.
    /// </summary>
    [NonSerialized]
    public static Transform[] scoutEffect = new Transform[2];
    [NonSerialized]
    public static eventControlScript eventControl;
    [NonSerialized]
    public static scoutControlScript scoutControl;
    /// <summary>
    /// Cached in Awake; its eventFinish is called at the end of every step, including an index that
    /// matches no branch.
    /// </summary>
    private eventDriverScript eventDriver;
    /// <summary>
    /// Camera group found on the first scoutEventList2 call and reused by later calls.
    /// </summary>
    private GameObject animPanel;
    public virtual void Awake()
    {
        // The eventDriverScript must sit on the same GameObject; if it does not, this field stays
        // null and the eventFinish call at the end of each step fails.
        this.eventDriver = (eventDriverScript)this.gameObject.GetComponent(typeof(eventDriverScript));
    }
    /// <summary>
    /// Runs the step named by currentIndex. The routes set here are 0 to 1; 1 to 10 when awakeFlag
    /// is set, otherwise to 2; 10 to 11 to 2; 2 to 3 or 20; 20 to 21; 22 and 24 to 3; and 3, 21 and
    /// 23 to 100. An index with no branch does nothing except call eventFinish.
    /// </summary>
    public virtual IEnumerator scoutEventList(int currentIndex)
    {
        int eventIndex = currentIndex;
        if (eventIndex == 0)
        {
            // The skip button shown here stays on until step 3 or step 21 hides it.
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(true);
            eventDriverScript.nextIndex = currentIndex + 1;
            scoutEventScript.eventControl.clearText();
            // The scouted player's record is looked up by scoutPlayer[0] and coerced through the
            // Boo runtime to a string-keyed dictionary. Its nested "m_player" entry holds the
            // "rare" value that picks the rarity line.
            object playerObj_ = DataControlBase.player[(object)dataControlScript.scoutPlayer[0]];
            if (!(playerObj_ is Dictionary<string, object>)) playerObj_ = RuntimeServices.Coerce(playerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> playerObj = (Dictionary< string, object>)playerObj_;
            object mPlayerObj_ = playerObj["m_player"];
            if (!(mPlayerObj_ is Dictionary<string, object>)) mPlayerObj_ = RuntimeServices.Coerce(mPlayerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> mPlayerObj = (Dictionary< string, object>)mPlayerObj_;
            // Both branches use the same rarity rule and the same effect, and differ only in the
            // opening line. Rare 4 or higher gives word "1113", exactly 3 gives "1114", and
            // anything lower gives "1115". For example, rare "3" gives "1114", and rare "2" gives
            // "1115".
            if (scoutEventScript.scoutControl.currentScoutID == "1")
            {
                scoutEventScript.scoutText[0] = languageControlScript.getWord("1112");
                if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 4)
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1113");
                }
                else if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) == 3)
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1114");
                }
                else
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1115");
                }
                scoutEventScript.scoutEffect[0] = scoutEventScript.scoutControl.scoutEffect1Prefab;
            }
            else
            {
                scoutEventScript.scoutText[0] = languageControlScript.getWord("1116");
                if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 4)
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1113");
                }
                else if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) == 3)
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1114");
                }
                else
                {
                    scoutEventScript.scoutText[1] = languageControlScript.getWord("1115");
                }
                scoutEventScript.scoutEffect[0] = scoutEventScript.scoutControl.scoutEffect1Prefab;
            }
            // makeText runs as its own coroutine, so the curtain starts after a fixed 2-second
            // wait whether or not the text has finished.
            this.StartCoroutine_Auto(scoutEventScript.eventControl.makeText(scoutEventScript.scoutText[0]));
            yield return new WaitForSeconds(2f);
            this.StartCoroutine_Auto(((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
            yield return new WaitForSeconds(1f);
        }
        else if (eventIndex == 1)
        {
            // awakeFlag sends the flow through the awakening steps 10 and 11, which rejoin at step
            // 2. Without it the flow goes straight to step 2.
            if (scoutEventScript.scoutControl.awakeFlag)
            {
                eventDriverScript.nextIndex = 10;
            }
            else
            {
                eventDriverScript.nextIndex = 2;
            }
            ((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).stopAnimAtEnd();
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutEffect[0], Vector3.zero);
            this.StartCoroutine_Auto(scoutEventScript.eventControl.makeText(scoutEventScript.scoutText[1]));
            yield return new WaitForSeconds(4f);
        }
        else if (eventIndex == 2)
        {
            // This is a branch point only and waits for nothing. scoutEvent 0 goes to the result
            // panel in step 3; any other value plays the scout event intro at step 20.
            if (dataControlScript.scoutEvent == 0)
            {
                eventDriverScript.nextIndex = 3;
            }
            else
            {
                eventDriverScript.nextIndex = 20;
            }
        }
        else if (eventIndex == 3)
        {
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(false);
            // The second detail panel is shown only when scoutPlayer[1] is set and
            // spScoutSuccessFlag is true. Every other case shows playerDetail0Panel, and all three
            // cases end at 100.
            if (dataControlScript.scoutPlayer[1] == null)
            {
                this.StartCoroutine_Auto(scoutEventScript.scoutControl.playerDetailPanelReplace(scoutEventScript.scoutControl.scoutEffectPanel, scoutEventScript.scoutControl.playerDetail0Panel, 0));
                eventDriverScript.nextIndex = 100;
            }
            else if (!scoutEventScript.scoutControl.spScoutSuccessFlag)
            {
                this.StartCoroutine_Auto(scoutEventScript.scoutControl.playerDetailPanelReplace(scoutEventScript.scoutControl.scoutEffectPanel, scoutEventScript.scoutControl.playerDetail0Panel, 0));
                eventDriverScript.nextIndex = 100;
            }
            else
            {
                this.StartCoroutine_Auto(scoutEventScript.scoutControl.playerDetailPanelReplace(scoutEventScript.scoutControl.scoutEffectPanel, scoutEventScript.scoutControl.playerDetail1Panel, 0));
                eventDriverScript.nextIndex = 100;
            }
        }
        else if (eventIndex == 10)
        {
            eventDriverScript.nextIndex = currentIndex + 1;
            scoutEventScript.eventControl.clearEffect();
            // The start effect and the awakening effect are placed at z -200, in front of effects
            // spawned at z 0.
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.awakeStartPrefab, new Vector3(0, 0, -200));
            yield return new WaitForSeconds(2f);
            Transform awakeEffect = scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.scoutAwakeEffect1Prefab, new Vector3(0, 0, -200));
            var widgetObj = (widgetControlScript)scoutEventScript.scoutControl.gameObject.GetComponent(typeof(widgetControlScript));
            // The awakening effect's sprite is swapped for the scouted player's image. The unique
            // id in scoutPlayer[0] is first turned into a player id and coerced to a string before
            // spriteReplace uses it.
            object idObj_ = dataControlScript.playerUniqueIDToID(dataControlScript.scoutPlayer[0]);
            if (!(idObj_ is string)) idObj_ = RuntimeServices.Coerce(idObj_, typeof(string));
            string idObj = (string)idObj_;
            widgetObj.spriteReplace(idObj, awakeEffect.gameObject, 1);
            yield return new WaitForSeconds(4f);
        }
        else if (eventIndex == 11)
        {
            eventDriverScript.nextIndex = 2;
            // An awakeSuccessFlag of 0 picks the plain success pair, and any other value picks the
            // gSuccess pair. Both slots of scoutEffect are overwritten, and both effects are
            // spawned right away at different depths.
            if (dataControlScript.awakeSuccessFlag == 0)
            {
                scoutEventScript.scoutEffect[0] = ((awakeControlScript)scoutEventScript.scoutControl.gameObject.GetComponent(typeof(awakeControlScript))).successPrefab;
                scoutEventScript.scoutEffect[1] = scoutEventScript.scoutControl.scoutAwakeEffect2Prefab;
            }
            else
            {
                scoutEventScript.scoutEffect[0] = ((awakeControlScript)scoutEventScript.scoutControl.gameObject.GetComponent(typeof(awakeControlScript))).gSuccessPrefab;
                scoutEventScript.scoutEffect[1] = scoutEventScript.scoutControl.scoutAwakeEffect2gsPrefab;
            }
            scoutEventScript.eventControl.clearEffect();
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutEffect[0], new Vector3(0, 0, -200));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutEffect[1], Vector3.zero);
            yield return new WaitForSeconds(4.6f);
        }
        else if (eventIndex == 20)
        {
            eventDriverScript.nextIndex = currentIndex + 1;
            scoutEventScript.eventControl.clearEffect();
            scoutEventScript.eventControl.clearText();
            // Earlier effects and text are cleared first, so only the event background (z -80) and
            // the event text (z -200) are on screen before the curtain's end animation plays.
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.scoutEventBGPrefab, new Vector3(0, 0, -80));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.scoutEventTextPrefab, new Vector3(0, 0, -200));
            yield return new WaitForSeconds(3.2f);
            this.StartCoroutine_Auto(((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).endAnim());
            yield return new WaitForSeconds(1.4f);
        }
        else if (eventIndex == 21)
        {
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject.SetActive(false);
            scoutEventScript.eventControl.clearEffect();
            ((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).stopAnimAtStart();
            eventDriverScript.nextIndex = 100;
            this.StartCoroutine_Auto(scoutEventScript.eventControl.makeText(languageControlScript.getWord("1117")));
            yield return new WaitForSeconds(2f);
            // The method-select window is kept on scoutControl because step 23 later ends its
            // animation through that reference. Step 23 therefore needs step 21 to have run first.
            scoutEventScript.scoutControl.selecMethodWindow = scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.selectMethodPrefab, new Vector3(0, 0, 0));
        }
        else if (eventIndex == 22)
        {
            eventDriverScript.nextIndex = 3;
            scoutEventScript.eventControl.clearAll();
            // Steps 22 and 24 share one layout and differ only in the success or failure prefabs
            // and the word id. Each clears everything, shows scoutPlayer[1], opens the curtain,
            // then builds the message window 0.8 seconds later.
            scoutEventScript.eventControl.makePlayer(scoutEventScript.scoutControl.scoutPlayerPrefab, Vector3.zero, dataControlScript.scoutPlayer[1]);
            this.StartCoroutine_Auto(((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
            yield return new WaitForSeconds(0.8f);
            Transform msWindowObj = scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventWindowPrefab, new Vector3(0, 0, 0));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventSuccessPrefab, new Vector3(0, 0, -200));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventSuccessBGPrefab, new Vector3(0, 0, 0));
            // The message goes into the window's adjustPanel/textLabel child, so the window prefab
            // must contain that path.
            scoutEventScript.eventControl.makeTextAnywhere(msWindowObj.transform.Find("adjustPanel/textLabel").gameObject, languageControlScript.getWord("1118"));
            yield return new WaitForSeconds(4f);
        }
        else if (eventIndex == 23)
        {
            eventDriverScript.nextIndex = 100;
            // This uses the window stored in step 21; if no such window was kept, the GetComponent
            // call fails.
            this.StartCoroutine_Auto(((effectAnimScript)scoutEventScript.scoutControl.selecMethodWindow.GetComponent(typeof(effectAnimScript))).endAnim());
            scoutEventScript.scoutControl.selectMessageWindow = scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.selectMessagePrefab, new Vector3(0, 0, 0));
            yield return new WaitForSeconds(1f);
            ((UIControlScript)scoutEventScript.scoutControl.gameObject.GetComponent(typeof(UIControlScript))).clearScreen.gameObject.SetActive(false);
        }
        else if (eventIndex == 24)
        {
            eventDriverScript.nextIndex = 3;
            scoutEventScript.eventControl.clearAll();
            scoutEventScript.eventControl.makePlayer(scoutEventScript.scoutControl.scoutPlayerPrefab, Vector3.zero, dataControlScript.scoutPlayer[1]);
            this.StartCoroutine_Auto(((effectAnimScript)scoutEventScript.scoutControl.curtainAnimPanel.GetComponent(typeof(effectAnimScript))).startAnim());
            yield return new WaitForSeconds(0.8f);
            Transform msWindowObj = scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventWindowPrefab, new Vector3(0, 0, 0));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventFailedPrefab, new Vector3(0, 0, -200));
            scoutEventScript.eventControl.makeEffect(scoutEventScript.scoutControl.eventFailedBGPrefab, new Vector3(0, 0, 0));
            scoutEventScript.eventControl.makeTextAnywhere(msWindowObj.transform.Find("adjustPanel/textLabel").gameObject, languageControlScript.getWord("1119"));
            yield return new WaitForSeconds(4f);
        }
        // Called on every path once the step's waits are over, so the driver moves on to nextIndex
        // only after the step has finished.
        this.eventDriver.eventFinish();
    }
    /// <summary>
    /// Camera-driven version of the reveal. The routes set here are 0 to 1 to 100, and 2 to 3 to
    /// 100. Step 0 fills scoutText for step 2, which also reads the same player record again to
    /// pick its effects.
    /// </summary>
    public virtual IEnumerator scoutEventList2(int currentIndex)
    {
        // Found lazily rather than in Awake. The path under scoutEffectPanel must exist by the
        // first call.
        if (this.animPanel == null)
        {
            this.animPanel = ((GameObject)scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/camAndLightPanel/fieldCamGrp").gameObject);
        }
        int eventIndex = currentIndex;
        if (eventIndex == 0)
        {
            eventDriverScript.nextIndex = currentIndex + 1;
            scoutEventScript.eventControl.clearText();
            object playerObj_ = DataControlBase.player[(object)dataControlScript.scoutPlayer[0]];
            if (!(playerObj_ is Dictionary<string, object>)) playerObj_ = RuntimeServices.Coerce(playerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> playerObj = (Dictionary< string, object>)playerObj_;
            object mPlayerObj_ = playerObj["m_player"];
            if (!(mPlayerObj_ is Dictionary<string, object>)) mPlayerObj_ = RuntimeServices.Coerce(mPlayerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> mPlayerObj = (Dictionary< string, object>)mPlayerObj_;
            scoutEventScript.scoutText[0] = languageControlScript.getWord("1116");
            // The threshold here is 5 and there is no third word. Rare 5 or higher gives "1113",
            // and anything lower, including 3, gives "1114".
            if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 5)
            {
                scoutEventScript.scoutText[1] = languageControlScript.getWord("1113");
            }
            else
            {
                scoutEventScript.scoutText[1] = languageControlScript.getWord("1114");
            }
            scoutEventScript.scoutEffect[0] = scoutEventScript.scoutControl.scoutEffect1Prefab;
            yield return new WaitForSeconds(0.2f);
            // Speed is reset to 1 before playing, since step 3 changes clip speeds on this same
            // camera group.
            this.animPanel.animation["scoutEffectCam1"].speed = 1f;
            this.animPanel.animation.Play("scoutEffectCam1");
            yield return new WaitForSeconds(0.2f);
            scoutEventScript.scoutControl.scoutSkipButton.SetActive(true);
            // The 0.2 seconds already waited after Play is subtracted, so this wait ends as the
            // scoutEffectCam1 clip ends.
            yield return new WaitForSeconds(this.animPanel.animation["scoutEffectCam1"].length - 0.2f);
            this.StartCoroutine_Auto(scoutEventScript.eventControl.makeText(scoutEventScript.scoutText[0]));
            yield return new WaitForSeconds(1.4f);
            this.animPanel.animation.Play("scoutEffectCam2");
            yield return new WaitForSeconds(this.animPanel.animation["scoutEffectCam2"].length);
        }
        else if (eventIndex == 1)
        {
            // The clip is jumped to its last frame and frozen with speed 0, so the camera holds
            // its final pose while the next button is shown.
            this.animPanel.animation["scoutEffectCam2"].time = this.animPanel.animation["scoutEffectCam2"].length;
            this.animPanel.animation.Play("scoutEffectCam2");
            this.animPanel.animation["scoutEffectCam2"].speed = 0f;
            yield return new WaitForSeconds(0.1f);
            scoutEventScript.scoutControl.scoutNextButton.gameObject.SetActive(true);
            eventDriverScript.nextIndex = 100;
        }
        else if (eventIndex == 2)
        {
            eventDriverScript.nextIndex = 3;
            this.StartCoroutine_Auto(scoutEventScript.eventControl.makeText(scoutEventScript.scoutText[1]));
            // The player model's colour is set to full white (1, 1, 1) as the light, particle and
            // flash effects are switched on.
            var colObj = (colorAnimScript)((GameObject)scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/playerPanel/effectPanel/player").gameObject).GetComponent(typeof(colorAnimScript));
            colObj.colR = 1;
            colObj.colG = 1;
            colObj.colB = 1;
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/light").gameObject.SetActive(true);
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/particleEffects").gameObject.SetActive(true);
            scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/flash").gameObject.SetActive(true);
            object playerObj_ = DataControlBase.player[(object)dataControlScript.scoutPlayer[0]];
            if (!(playerObj_ is Dictionary<string, object>)) playerObj_ = RuntimeServices.Coerce(playerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> playerObj = (Dictionary< string, object>)playerObj_;
            object mPlayerObj_ = playerObj["m_player"];
            if (!(mPlayerObj_ is Dictionary<string, object>)) mPlayerObj_ = RuntimeServices.Coerce(mPlayerObj_, typeof(Dictionary<string, object>));
            Dictionary<string, object> mPlayerObj = (Dictionary< string, object>)mPlayerObj_;
            // Rare 4 or higher adds fireworks plus one banner. The banner is Fantastic when rare
            // is 6 or higher or display_flg is "2", otherwise Great. Rare 5 or higher also adds
            // SREffect. For example, rare 5 with display_flg "1" shows fireworks, Great and
            // SREffect, while rare 4 with display_flg "2" shows fireworks and Fantastic only.
            if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 4)
            {
                scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/fireWorks").gameObject.SetActive(true);
                bool fantasticFlg = false;
                if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 6)
                {
                    fantasticFlg = true;
                }
                if (playerObj["display_flg"].ToString() == "2")
                {
                    fantasticFlg = true;
                }
                if (fantasticFlg)
                {
                    scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/Fantastic").gameObject.SetActive(true);
                    // The LED sequence on the chosen banner runs as a separate coroutine,
                    // alongside the fixed 8-second wait below.
                    this.StartCoroutine_Auto(((LEDControl)scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/Fantastic").gameObject.GetComponent(typeof(LEDControl))).LEDStart());
                }
                else
                {
                    scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/Great").gameObject.SetActive(true);
                    this.StartCoroutine_Auto(((LEDControl)scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/Great").gameObject.GetComponent(typeof(LEDControl))).LEDStart());
                }
            }
            if (UnityBuiltins.parseInt(mPlayerObj["rare"].ToString()) >= 5)
            {
                scoutEventScript.scoutControl.scoutEffectPanel.transform.Find("3DPanel/Effects/SREffect").gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(8f);
        }
        else if (eventIndex == 3)
        {
            scoutEventScript.scoutControl.scoutSkipButton.SetActive(false);
            // scoutEffectCam3 is rewound so it replays from the start. scoutEffectCam2's speed is
            // set back to 1, undoing the freeze from step 1.
            this.animPanel.animation["scoutEffectCam3"].time = 0f;
            this.animPanel.animation.Play("scoutEffectCam3");
            this.animPanel.animation["scoutEffectCam2"].speed = 1f;
            // Waiting 0.6 seconds less than the clip length starts the detail panel swap just
            // before the camera move ends.
            yield return new WaitForSeconds(this.animPanel.animation["scoutEffectCam3"].length - 0.6f);
            this.StartCoroutine_Auto(scoutEventScript.scoutControl.playerDetailPanelReplace(scoutEventScript.scoutControl.scoutEffectPanel, scoutEventScript.scoutControl.playerDetail0Panel, 0));
            eventDriverScript.nextIndex = 100;
        }
        this.eventDriver.eventFinish();
    }
    public virtual void Main()
    {
    }
}
