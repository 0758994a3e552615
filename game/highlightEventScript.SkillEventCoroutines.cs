/*
 * Runs timed skill highlight sequences as hand-written coroutine state machines built on Boo's
 * generator base classes. Each generator stores the arguments it was given and, on each
 * enumeration, hands them to a new enumerator, so every run keeps its own step counter and its own
 * spawned effects. The owning highlightEventScript starts the coroutines, and the shared
 * eventControl and highlightControl objects spawn and clear the effects. Each MoveNext call
 * performs one step and returns the next wait, and fields carry values between steps. The
 * formation generator only captures its inputs and declares its working fields here.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

public partial class highlightEventScript : MonoBehaviour
{
    /// <summary>
    /// Plays a normal skill highlight: shot effect, skill-name banner and player effect for 1.4 s,
    /// then the banner's closing animation for 0.6 s, about 2 s in all.
    /// </summary>
    [Serializable]
    internal sealed class SkillEventGenerator : GenericGenerator<WaitForSeconds>
    {
        internal Transform playerSkillEffect;

        internal Transform playerObject;

        internal string playerID;

        internal string skillName;

        internal bool isAtackSkill;

        internal highlightEventScript self;

        public SkillEventGenerator(Transform playerSkillEffect, Transform playerObject, string playerID, string skillName, bool isAtackSkill, highlightEventScript self_)
        {
            this.playerSkillEffect = playerSkillEffect;
            this.playerObject = playerObject;
            this.playerID = playerID;
            this.skillName = skillName;
            this.isAtackSkill = isAtackSkill;
            self = self_;
        }

        /// <summary>
        /// Every call builds a new enumerator from the stored fields, so the same generator can be
        /// enumerated again from the beginning without sharing state.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new SkillEventEnumerator(playerSkillEffect, playerObject, playerID, skillName, isAtackSkill, self);
        }

        [Serializable]
        internal sealed class SkillEventEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// Decided in the first step and passed to makeShootEffect, so the shot effect is
            /// placed for the correct side.
            /// </summary>
            internal bool isOpponentSide;

            /// <summary>
            /// Created in the first step and kept so that step 2 can start the closing animation on
            /// the same banner.
            /// </summary>
            internal Transform skillNameEffect;

            internal Transform playerSkillEffect;

            internal Transform playerObject;

            internal string playerID;

            internal string skillName;

            internal bool isAtackSkill;

            internal highlightEventScript self;

            public SkillEventEnumerator(Transform playerSkillEffect, Transform playerObject, string playerID, string skillName, bool isAtackSkill, highlightEventScript self_)
            {
                this.playerSkillEffect = playerSkillEffect;
                this.playerObject = playerObject;
                this.playerID = playerID;
                this.skillName = skillName;
                this.isAtackSkill = isAtackSkill;
                self = self_;
            }

            /// <summary>
            /// The default branch is the entry step, taken for any _state other than 1, 2 or 3.
            /// Each Yield call records the state to resume at and the wait to hand back. State 1 is
            /// the finished state, so further calls keep returning false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The end animation runs as its own coroutine on the owner, and the 0.6 s
                        // wait below gives it time to finish before the sequence ends.
                        self.StartCoroutine_Auto(skillNameEffect.gameObject.GetComponent<effectAnimScript>().endAnim());
                        return Yield(3, new WaitForSeconds(0.6f));
                    case 3:
                        // Moves to the finished state 1 before returning false, so a later
                        // MoveNext also returns false.
                        YieldDefault(1);
                        return false;
                    default:
                        // The side is the opponent's only when isAtackSkill equals
                        // self.isEnemyAttack. For example, an attack skill while the enemy is not
                        // attacking (true, false) gives false, and an attack skill while the enemy
                        // is attacking (true, true) gives true.
                        isOpponentSide = true;
                        if ((isAtackSkill && !self.isEnemyAttack) || (!isAtackSkill && self.isEnemyAttack))
                            isOpponentSide = false;
                        // Earlier effects are cleared before the new shot effect and banner are
                        // spawned in this step.
                        highlightEventScript.eventControl.clearEffect();
                        highlightEventScript.eventControl.makeShootEffect(highlightEventScript.highlightControl.skillEffect, new Vector3(2000f, 2048f, 0f), playerID, isOpponentSide);
                        skillNameEffect = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.skillNameEffect, new Vector3(0f, 0f, 0f));
                        // The banner is a prefab instance, so its label is found by its child path
                        // and given this skill's name.
                        skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent<UILabel>().text = skillName;
                        self.playerEffect(playerSkillEffect, playerObject);
                        return Yield(2, new WaitForSeconds(1.4f));
                }
            }
        }
    }

    /// <summary>
    /// Plays the longer special-skill highlight. The generic type is YieldInstruction rather than
    /// WaitForSeconds because one step yields a Coroutine that Unity waits on until it completes.
    /// </summary>
    [Serializable]
    internal sealed class SpecialSkillEventGenerator : GenericGenerator<YieldInstruction>
    {
        internal Transform playerObject;

        internal Transform ballObj;

        internal string playerID;

        internal string skillName;

        internal bool isAtackSkill;

        internal highlightEventScript self;

        public SpecialSkillEventGenerator(Transform playerObject, Transform ballObj, string playerID, string skillName, bool isAtackSkill, highlightEventScript self_)
        {
            this.playerObject = playerObject;
            this.ballObj = ballObj;
            this.playerID = playerID;
            this.skillName = skillName;
            this.isAtackSkill = isAtackSkill;
            self = self_;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new SpecialSkillEventEnumerator(playerObject, ballObj, playerID, skillName, isAtackSkill, self);
        }

        [Serializable]
        internal sealed class SpecialSkillEventEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal bool isOpponentSide;

            internal Transform spareEffect;

            internal Transform growEffect;

            internal Transform skillNameEffect;

            internal Transform spareEffect2;

            /// <summary>
            /// The loop counters and arrays are fields rather than locals, following the pattern
            /// where values that steps use are stored on the enumerator. Each loop still finishes
            /// within a single step.
            /// </summary>
            internal int playerIndex;

            internal Transform[] players;

            internal int playerCount;

            internal int colorIndex;

            internal Transform[] colorPlayers;

            internal int colorPlayerCount;

            internal Transform playerObject;

            internal Transform ballObj;

            internal string playerID;

            internal string skillName;

            internal bool isAtackSkill;

            internal highlightEventScript self;

            public SpecialSkillEventEnumerator(Transform playerObject, Transform ballObj, string playerID, string skillName, bool isAtackSkill, highlightEventScript self_)
            {
                this.playerObject = playerObject;
                this.ballObj = ballObj;
                this.playerID = playerID;
                this.skillName = skillName;
                this.isAtackSkill = isAtackSkill;
                self = self_;
            }

            /// <summary>
            /// Steps run in this order: default (0.8 s), then states 2 to 11, with waits of 0.2,
            /// coroutine, 0.15, 0.2, 0.2, 0.5, 1, 0.4, 0.4 and 2.6 s. State 12 finishes the run.
            /// This adds up to roughly 6.65 s plus the time the grow coroutine takes.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The grow effect is kept in a field because states 3 to 7 all work on its
                        // child particles.
                        growEffect = self.specialPlayerEffects(highlightEventScript.highlightControl.specialPlayerSkillEffect2, playerObject);
                        return Yield(3, new WaitForSeconds(0.2f));
                    case 3:
                        // Yielding the Coroutine returned by StartCoroutine_Auto makes Unity
                        // resume this sequence only after growMaterialReplace.Init has finished.
                        return Yield(4, self.StartCoroutine_Auto(growEffect.gameObject.GetComponent<growMaterialReplace>().Init()));
                    case 4:
                        return Yield(5, new WaitForSeconds(0.15f));
                    case 5:
                        // The four particle children start active here. The next two steps lower
                        // their emission to 5 and then 0, each 0.2 s apart, so the burst tapers
                        // off instead of stopping at once.
                        growEffect.transform.Find("particle1").gameObject.SetActive(true);
                        growEffect.transform.Find("particle2").gameObject.SetActive(true);
                        growEffect.transform.Find("particle3").gameObject.SetActive(true);
                        growEffect.transform.Find("particle4").gameObject.SetActive(true);
                        return Yield(6, new WaitForSeconds(0.2f));
                    case 6:
                        growEffect.transform.Find("particle1").gameObject.GetComponent<ParticleSystem>().emissionRate = 5f;
                        growEffect.transform.Find("particle2").gameObject.GetComponent<ParticleSystem>().emissionRate = 5f;
                        growEffect.transform.Find("particle3").gameObject.GetComponent<ParticleSystem>().emissionRate = 5f;
                        growEffect.transform.Find("particle4").gameObject.GetComponent<ParticleSystem>().emissionRate = 5f;
                        return Yield(7, new WaitForSeconds(0.2f));
                    case 7:
                        growEffect.transform.Find("particle1").gameObject.GetComponent<ParticleSystem>().emissionRate = 0f;
                        growEffect.transform.Find("particle2").gameObject.GetComponent<ParticleSystem>().emissionRate = 0f;
                        growEffect.transform.Find("particle3").gameObject.GetComponent<ParticleSystem>().emissionRate = 0f;
                        growEffect.transform.Find("particle4").gameObject.GetComponent<ParticleSystem>().emissionRate = 0f;
                        // Clearing comes after the particles are stopped and before the special
                        // shot effect is spawned for the side chosen in the first step.
                        highlightEventScript.eventControl.clearEffect();
                        highlightEventScript.eventControl.makeShootEffect(highlightEventScript.highlightControl.specialSkillEffect, new Vector3(2000f, 2048f, 0f), playerID, isOpponentSide);
                        return Yield(8, new WaitForSeconds(0.5f));
                    case 8:
                        skillNameEffect = highlightEventScript.eventControl.makeEffect(highlightEventScript.highlightControl.skillNameEffect, new Vector3(0f, 0f, 0f));
                        skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent<UILabel>().text = skillName;
                        // The skill name is tinted with a fixed RGBA colour at full alpha. This is
                        // the only difference from the normal skill banner.
                        skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent<UILabel>().color = new Color(0.27f, 0.81f, 1f, 1f);
                        return Yield(9, new WaitForSeconds(1f));
                    case 9:
                        // Turns off the lightEffect child of the casting player, which sits under
                        // the same adjustPanel/animPanel path used for the player sprites.
                        playerObject.transform.Find("adjustPanel/animPanel/lightEffect").gameObject.SetActive(false);
                        return Yield(10, new WaitForSeconds(0.4f));
                    case 10:
                        self.StartCoroutine_Auto(skillNameEffect.gameObject.GetComponent<effectAnimScript>().endAnim());
                        return Yield(11, new WaitForSeconds(0.4f));
                    case 11:
                        self.specialPlayerEffects2(highlightEventScript.highlightControl.specialPlayerSkillEffect3, playerObject);
                        // ballParticle is looked up under the ball's parent, so it is a sibling of
                        // ballObj and not one of its children.
                        ballObj.transform.parent.Find("ballParticle").gameObject.SetActive(true);
                        colorPlayers = self.player;
                        colorPlayerCount = colorPlayers.Length;
                        // Null slots in the player array are skipped. Every other player gets its
                        // colour channels set to 1, 1, 1 through colorAnimScript.
                        for (colorIndex = 0; colorIndex < colorPlayerCount; colorIndex++)
                        {
                            if (colorPlayers[colorIndex] != null)
                            {
                                colorPlayers[colorIndex].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent<colorAnimScript>().colR = 1;
                                colorPlayers[colorIndex].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent<colorAnimScript>().colG = 1;
                                colorPlayers[colorIndex].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent<colorAnimScript>().colB = 1;
                            }
                        }
                        ballObj.gameObject.GetComponent<ballMaterialChange>().materialChange();
                        return Yield(12, new WaitForSeconds(2.6f));
                    case 12:
                        YieldDefault(1);
                        return false;
                    default:
                        // Same side rule as the normal skill: the side is the opponent's only when
                        // isAtackSkill equals self.isEnemyAttack.
                        isOpponentSide = true;
                        if ((isAtackSkill && !self.isEnemyAttack) || (!isAtackSkill && self.isEnemyAttack))
                            isOpponentSide = false;
                        players = self.player;
                        playerCount = players.Length;
                        // Starts the Animation on each non-null player's sprite, then on the ball,
                        // before the black panel is shown.
                        for (playerIndex = 0; playerIndex < playerCount; playerIndex++)
                        {
                            if (players[playerIndex] != null)
                                players[playerIndex].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent<Animation>().Play();
                        }
                        ballObj.gameObject.GetComponent<Animation>().Play();
                        highlightEventScript.highlightControl.specialSkillBlackPanel.gameObject.SetActive(true);
                        return Yield(2, new WaitForSeconds(0.8f));
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class MakeFormationGenerator : GenericGenerator<WaitForSeconds>
    {
        internal bool isEnemy;

        internal highlightEventScript self;

        public MakeFormationGenerator(bool isEnemy, highlightEventScript self_)
        {
            this.isEnemy = isEnemy;
            self = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new MakeFormationEnumerator(isEnemy, self);
        }

        [Serializable]
        internal sealed partial class MakeFormationEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal string formationName;

            internal string posX;

            internal string posY;

            internal string teamName;

            internal string teamPlayerIDs;

            internal string formEffectPlayers;

            internal string formEffectDesc;

            internal string coachEffectPlayers;

            internal string comboIDs;

            internal string coachEffectDesc;

            internal string coachID;

            /// <summary>
            /// Parsed data for the formation and its combos is kept in fields, so it remains
            /// available across the steps of the coroutine.
            /// </summary>
            internal System.Collections.Generic.List<object> comboData;

            internal Dictionary<string, object> form;

            internal Dictionary<string, object> mForm;

            internal IEnumerator formEnumerator;

            internal Transform formation;

            /// <summary>
            /// Working arrays, indices and counters are fields so their values carry across steps.
            /// </summary>
            internal string[] playerIDs;

            internal int i;

            internal GameObject instancedPlayer;

            internal Transform formationEffect;

            internal string[] effectPlayers;

            internal string effectPlayer;

            internal Transform playerEffect;

            internal string coachEffectPlayer;

            internal string[] comboIDsList;

            internal int comboCnt;

            internal string comboID;

            internal Dictionary<string, object> comboObj;

            internal Transform blackFadePlane;

            internal Transform[] comboLines;

            internal string effectPlayer1;

            internal string comboEffectPlayer;

            internal Transform comboLabel;

            internal int effectPlayerIndex;

            internal string[] effectPlayerArray;

            internal int effectPlayerCount;

            internal int coachPlayerIndex;

            internal string[] coachPlayerArray;

            internal int coachPlayerCount;

            internal int comboPlayerIndex;

            internal string[] comboPlayerArray;

            internal int comboPlayerCount;

            internal int comboIndex;

            internal string[] comboIDArray;

            internal int comboIDCount;

            /// <summary>
            /// Depth and local-position pairs are stored as separate fields so each one can be set
            /// in one step and used in a later one.
            /// </summary>
            internal float zPos;

            internal Vector3 localPos;

            internal float zPos2;

            internal Vector3 localPos2;

            internal float zPos3;

            internal Vector3 localPos3;

            internal float zPos4;

            internal Vector3 localPos4;

            internal float zPos5;

            internal Vector3 localPos5;

            internal float zPos6;

            internal Vector3 localPos6;

            internal bool isEnemy;

            /// <summary>
            /// The owning script is stored as owner here, while the generator keeps it as self.
            /// Both refer to the same instance passed into the generator.
            /// </summary>
            internal highlightEventScript owner;

            public MakeFormationEnumerator(bool isEnemy, highlightEventScript self_)
            {
                this.isEnemy = isEnemy;
                owner = self_;
            }
        }
    }
}
