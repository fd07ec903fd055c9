/*
 * Decides whether a character's skill is usable. It returns false when the character is dead, when
 * the skill's SP cost exceeds current SP (equal SP is enough), or when its element is not in
 * elementList, so an empty list always gives false.
 */
using UnityEngine;

public class SkillUseChecker : MonoBehaviour {

	public bool getCanSkillUse(CharacterAccesser ac,CharacterFunction func,string[] elementList){
		DatabaseSkill data = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
		bool isDead = func.getIsDead();
		int nowSp= ac.getSP();
		string skillCode = ac.getSkillCode();
		int skillUseSp = data.getSp(skillCode);
		string skillElement = data.getElement(skillCode);
		bool canUse = true;
		if(isDead){
			canUse = false;
		}
		if(skillUseSp > nowSp){
			canUse = false;
		}
		bool match = false;
		for(int i = 0; i < elementList.Length; i++){
			if(skillElement == elementList[i]){
				match = true;
			}
		}
		if(!match){
			canUse = false;
		}
		return canUse;
	}


}
