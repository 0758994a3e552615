/*
 * Plays the timed visuals for a skill in a highlight event. makeSkill runs a short sequence and
 * makeSpecialSkill a longer one, and each is a coroutine the caller can wait on. Both work out the
 * skill's side from the attack flag and the shared isEnemyAttack field, then spawn a shoot effect
 * and a skill-name label through eventControl, and end the label's animation after a delay. The
 * helper methods spawn an effect and reparent it under a player's adjustPanel or
 * adjustPanel/animPanel, then reset local position and scale.
 */
using UnityEngine;
using System.Collections;

public partial class highlightEventScript : MonoBehaviour {

	public virtual IEnumerator makeSkill(Transform playerSkillEffect, Transform playerObject, string playerID ,string skillName, bool isAtackSkill){
		
		// isEnemySkill ends up equal to (isAtackSkill == isEnemyAttack); for example, an attack
		// skill while isEnemyAttack is false gives false, and a non-attack skill while
		// isEnemyAttack is true also gives false.
		bool isEnemySkill = true;
		if ((isAtackSkill && !isEnemyAttack) || (!isAtackSkill && isEnemyAttack)){
			isEnemySkill = false;
		}
		
		// clearEffect is called before the new shoot effect and skill-name label are made.
		eventControl.clearEffect();
		eventControl.makeShootEffect(highlightControl.skillEffect, new Vector3(2000, 2048, 0), playerID, isEnemySkill);
		
		Transform skillNameEffect = eventControl.makeEffect(highlightControl.skillNameEffect, new Vector3(0, 0, 0));
		((UILabel)skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent(typeof(UILabel))).text = skillName;

		playerEffect(playerSkillEffect, playerObject);
		
		// The coroutine lasts 2.0 s: the label's endAnim starts after 1.4 s and is only started,
		// not yielded, so the final 0.6 s wait gives it time to play.
		yield return new WaitForSeconds(1.4f);
		StartCoroutine(((effectAnimScript)skillNameEffect.gameObject.GetComponent(typeof(effectAnimScript))).endAnim());
		yield return new WaitForSeconds(0.6f);

	}
	

	public virtual IEnumerator makeSpecialSkill(Transform playerSkillEffect, Transform playerObject, Transform ballObj, string playerID ,string skillName, bool isAtackSkill){

		bool isEnemySkill = true;
		if ((isAtackSkill && !isEnemyAttack) || (!isAtackSkill && isEnemyAttack)){
			isEnemySkill = false;
		}

		// 必殺技 //////////////////////
		for (int i = 0; i < player.Length; i++){
			// Empty player slots are skipped here and in the colour loop further down.
			if (player[i] != null){
				((Animation)player[i].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent(typeof(Animation))).animation.Play();
			}
		}
		((Animation)ballObj.gameObject.GetComponent(typeof(Animation))).animation.Play();
		
		// The black panel is switched on here and is not switched off anywhere in this method.
		highlightControl.specialSkillBlackPanel.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.8f);
		
		// The returned object is named "lightEffect" in specialPlayerEffects, and that name is
		// looked up later to hide it.
		Transform specialPlayerEffectsObject = specialPlayerEffects(highlightControl.specialPlayerSkillEffect2, playerObject);
		
		yield return new WaitForSeconds(0.2f); 
		// Yielding waits for Init to finish before the particles are enabled; Init uses the
		// playerPrefab that specialPlayerEffects sets.
		yield return StartCoroutine(((growMaterialReplace)specialPlayerEffectsObject.gameObject.GetComponent(typeof(growMaterialReplace))).Init()); 
		
		yield return new WaitForSeconds(0.15f);  
		
		// The four particle children are enabled, then emission drops to 5 after 0.2 s and to 0
		// after another 0.2 s.
		specialPlayerEffectsObject.transform.Find("particle1").gameObject.SetActive(true); 
		specialPlayerEffectsObject.transform.Find("particle2").gameObject.SetActive(true); 
		specialPlayerEffectsObject.transform.Find("particle3").gameObject.SetActive(true); 
		specialPlayerEffectsObject.transform.Find("particle4").gameObject.SetActive(true); 
		
		yield return new WaitForSeconds(0.2f);  
		
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle1").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 5; 
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle2").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 5;  
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle3").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 5;
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle4").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 5; 
		
		yield return new WaitForSeconds(0.2f); 
		
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle1").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 0; 
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle2").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 0;  
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle3").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 0;  
		((ParticleSystem)specialPlayerEffectsObject.transform.Find("particle4").gameObject.GetComponent(typeof(ParticleSystem))).emissionRate = 0;  

		// The special shoot effect is only made after the particle phase has ended.
		eventControl.clearEffect();
		eventControl.makeShootEffect(highlightControl.specialSkillEffect, new Vector3(2000, 2048, 0), playerID, isEnemySkill);	
		
		yield return new WaitForSeconds(0.5f);
		
		// This label is also recoloured to a light blue, which makeSkill does not do.
		Transform skillNameEffect = eventControl.makeEffect(highlightControl.skillNameEffect, new Vector3(0, 0, 0));
		((UILabel)skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent(typeof(UILabel))).text = skillName;

		((UILabel)skillNameEffect.transform.Find("animPanel/skillNameLabel").gameObject.GetComponent(typeof(UILabel))).color = new Color(0.27f, 0.81f, 1, 1);

		yield return new WaitForSeconds(1.0f);

		 
		// Find relies on the name "lightEffect" set in specialPlayerEffects; if that name changes,
		// Find returns null and this line throws.
		playerObject.transform.Find("adjustPanel/animPanel/lightEffect").gameObject.SetActive(false);
		  
		yield return new WaitForSeconds(0.4f);
		StartCoroutine(((effectAnimScript)skillNameEffect.gameObject.GetComponent(typeof(effectAnimScript))).endAnim());

		yield return new WaitForSeconds(0.4f);
		specialPlayerEffects2(highlightControl.specialPlayerSkillEffect3, playerObject);
		
		ballObj.transform.parent.Find("ballParticle").gameObject.SetActive(true);
		
		// Every non-null player has colR, colG and colB on its colorAnimScript set to 1.
		for (int i = 0; i < player.Length; i++){
			if (player[i] != null){
				((colorAnimScript)player[i].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent(typeof(colorAnimScript))).colR = 1;
				((colorAnimScript)player[i].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent(typeof(colorAnimScript))).colG = 1;
				((colorAnimScript)player[i].transform.Find("adjustPanel/animPanel/player").gameObject.GetComponent(typeof(colorAnimScript))).colB = 1;
			}
		}
		
		((ballMaterialChange)ballObj.gameObject.GetComponent(typeof(ballMaterialChange))).materialChange();
		

		
		// Adding up the waits gives a run time of 6.45 s plus however long
		// growMaterialReplace.Init takes.
		yield return new WaitForSeconds(2.6f);
		
	}

	
	

	public virtual void playerEffect(Transform effect, Transform playerObject){
		Transform obj = eventControl.makeEffect(effect, new Vector3(0, 0, 0));
		// The effect is reparented after creation, so its local position and scale are reset in
		// the parent's space.
		obj.transform.parent = playerObject.transform.Find("adjustPanel/animPanel");
		
		obj.transform.localPosition = new Vector3(0, 0, 0);   
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	
	public virtual void playerEffectInPlayer(Transform effect, Transform playerObject, bool isEnemyAttack2){
		Transform obj = eventControl.makeEffect(effect, new Vector3(0, 0, 0));
		obj.transform.parent = playerObject.transform.Find("adjustPanel");

		obj.transform.localPosition = new Vector3(0, 0, 0);
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// A localScale x of -1 mirrors the effect when isEnemyAttack2 is false; this parameter is
		// separate from the isEnemyAttack field.
		if(!isEnemyAttack2)obj.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		
	}
	
	public virtual Transform specialPlayerEffects(Transform effect, Transform playerObject){
		// This helper spawns through makeSpecialEffect, and the creation position is replaced by
		// the local position set after reparenting.
		Transform obj = eventControl.makeSpecialEffect(effect, new Vector3(0, 75, 1.5f));

		obj.transform.parent = playerObject.transform.Find("adjustPanel/animPanel");
		((growMaterialReplace)obj.gameObject.GetComponent(typeof(growMaterialReplace))).playerPrefab = playerObject.transform.Find("adjustPanel/animPanel/player").transform;
		
		obj.name = "lightEffect";
		obj.gameObject.layer = 9;
		
		obj.transform.localPosition = new Vector3(0, 75.1f, 5);
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		return obj;
	}
	
	public virtual Transform specialPlayerEffects2(Transform effect, Transform playerObject){
		Transform obj = eventControl.makeEffect(effect, new Vector3(0, 90, -2));
		
		obj.transform.parent = playerObject.transform.Find("adjustPanel/animPanel");
		
		// The local position repeats the creation position but now applies relative to animPanel.
		obj.transform.localPosition = new Vector3(0, 90, -2);
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
		
		obj.name = "lightEffect2";
		obj.gameObject.layer = 9;

		return obj;
	}
	
	
}
