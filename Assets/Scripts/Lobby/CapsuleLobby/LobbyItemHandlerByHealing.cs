/*
 * Heals one party member with an item as a small state machine: each updateHandler call advances
 * one phase and returns true once the sequence is done, then resets for reuse. Phase 0 picks a
 * target by the mode flags and spawns the heal effect with the amount. Phase 1 waits for the
 * effect motion to end. Phase 2 removes the effect and applies the heal through SkillProccess,
 * which repeats the same target choice and calculation.
 */
using UnityEngine;

public class LobbyItemHandlerByHealing : MonoBehaviour {

	public bool HEAL_HP;
	public bool HEAL_SP;
	public bool HEAL_DEATH;
	/// <summary>
	/// Percentage of the target's HP or SP maximum; e.g. 30 with a max of 45 gives 13.5, truncated
	/// to 13.
	/// </summary>
	public int HEAL_VALUE_PERCENT = 30;
	private int Phase = 0;
	private GameManager GM;
	private PartyManager PARTY;
	private PolyFieldViewManager FIELD;
	private SoundEffectPlayer SE;

	void Awake(){
		// This only logs. With no flag set the phases still run, but no stat is changed.
		if( !HEAL_HP && !HEAL_SP && !HEAL_DEATH){
			Debug.Log("neew heal kind");
		}
	}
	
	public bool updateHandler(){
		switch(Phase){
		case 0 :
			int targetIndex = getTargetIndex();
			// Only death mode can yield -1 (no dead member). Then no effect is spawned, but the
			// phase still advances to the wait.
			if(targetIndex != -1){
				Vector3 targetPosition = FIELD.PolyPlayerBox[targetIndex].transform.position;
				CharacterAccesser targetCharacter = PARTY.getPlayerAccesser(targetIndex);
				int healVolumeMax = 0;
				if(HEAL_HP){
					healVolumeMax = targetCharacter.getHpMax();
				}else if(HEAL_SP){
					healVolumeMax = targetCharacter.getSpMax();
				}else if(HEAL_DEATH){
					healVolumeMax = targetCharacter.getHpMax();
				}
				int healValue = (int)(healVolumeMax*(HEAL_VALUE_PERCENT/100.0f));
				// Floors the heal at 1, e.g. a max of 2 at 30% gives 0.6, truncated to 0, raised
				// to 1.
				if(healValue < 1){
					healValue = 1;
				}
				FIELD.CreateHeal(healValue,targetPosition);
				SE.PlaySE("powerup");
				Phase++;
			}else{
				Phase++;
			}
			break;
			
		case 1 :
			if(FIELD.getMotionEndHeal()){
				Phase++;
			}
			break;

		case 2 :
			FIELD.DestroyHeal();
			SkillProccess();
			Phase++;
			break;
			
			
		default :
			Phase = 0;
			return true;
		}
		return false;
	}
	

	void SkillProccess(){

		// The target is recomputed rather than carried over from phase 0, so it matches only while
		// party stats are unchanged in between.
		int targetIndex = getTargetIndex();
		if(targetIndex != -1){
			CharacterAccesser targetCharacter = PARTY.getPlayerAccesser(targetIndex);
			int healValue = 0;
			int healVolumeMax = 0;
			if(HEAL_HP){
				healVolumeMax = targetCharacter.getHpMax();
			}else if(HEAL_SP){
				healVolumeMax = targetCharacter.getSpMax();
			}else if(HEAL_DEATH){
				healVolumeMax = targetCharacter.getHpMax();
			}
			healValue = (int)(healVolumeMax*(HEAL_VALUE_PERCENT/100.0f));
			if(healValue < 1){
				healValue = 1;
			}
			if(HEAL_HP){
				targetCharacter.setHP(targetCharacter.getHP()+healValue);
			}else if(HEAL_SP){
				targetCharacter.setSP(targetCharacter.getSP()+healValue);
			}else if(HEAL_DEATH && targetIndex != -1){
				// Revival sets HP to the amount instead of adding it, then restores the standing
				// sprite.
				targetCharacter.setHP(healValue);
				FIELD.setCharaTexureStyle(true,targetIndex,"stand");
			}
		}
	}

	private int getTargetIndex(){
		int index = 0;
		if(HEAL_HP){
			index = getMinHpCharaIndex();
		}else if(HEAL_SP){
			index = getMinSpCharaIndex();
		}else if(HEAL_DEATH){
			index = getDeadCharaIndex();
		}
		return index;
	}
	
	private int getDeadCharaIndex(){
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool isDead = PARTY.getPlayerFunction(i).getIsDead();
			if(isDead){
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Ties go to the later member because of &lt;=, so HP 5, 3, 3 picks index 2. Dead members are
	/// skipped, and if none qualify index 0 is returned, so this never yields -1.
	/// </summary>
	private int getMinHpCharaIndex(){
		int minIndex = 0;
		int minHp = 999;
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool isDead = PARTY.getPlayerFunction(i).getIsDead();
			if(!isDead){
				CharacterAccesser chara = PARTY.getPlayerAccesser(i);
				if(chara.getHP() <= minHp){
					minIndex = i;
					minHp = chara.getHP();
				}
			}
		}
		return minIndex;
	}
	
	private int getMinSpCharaIndex(){
		int minIndex = 0;
		int minSp = 999;
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool isDead = PARTY.getPlayerFunction(i).getIsDead();
			if(!isDead){
				CharacterAccesser chara = PARTY.getPlayerAccesser(i);
				if(chara.getSP() <= minSp){
					minIndex = i;
					minSp = chara.getSP();
				}
			}
		}
		return minIndex;
	}


	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
