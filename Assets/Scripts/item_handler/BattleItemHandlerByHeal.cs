/*
 * Battle healing item that picks a party member, plays a heal effect over them and, once its
 * motion ends, restores HP or SP, or revives, by a percentage of the matching maximum. Only the
 * first enabled of HEAL_HP, HEAL_SP and HEAL_DEATH takes effect. updateHandler is polled each
 * frame by the item dispatcher and returns true once the stats are applied, resetting Phase for
 * the next use.
 */
using UnityEngine;

public class BattleItemHandlerByHeal : MonoBehaviour {

	public int HEAL_VALUE_PERCENT = 30;	//回復量の生成 / 最大体力Hp, 最大思考Sp

	public bool HEAL_HP;
	public bool HEAL_SP;
	public bool HEAL_DEATH;

	private int Phase;
	private GameManager GM;
	private PartyManager PARTY;
	private PolyFieldViewManager FIELD;
	private TabViewManager TAB;
	private SoundEffectPlayer SE;

	/// <summary>
	/// Only warns: with no kind set, the effect still plays on party slot 0 but SkillProccess
	/// changes no stats.
	/// </summary>
	void Awake(){
		if(!this.HEAL_HP && !this.HEAL_SP && !this.HEAL_DEATH){
			Debug.Log("need heal kind");
		}
	}

	public bool updateHandler(){
		switch(Phase){
		case 0:
			int target = this.getTargetIndex();
			if(target != -1){
				Vector3 pos = FIELD.PolyPlayerBox[target].transform.position;
				CharacterAccesser acc = PARTY.getPlayerAccesser(target);
				int maxValue = 0;
				if(HEAL_HP){
					maxValue = acc.getHpMax();
				}else if(HEAL_SP){
					maxValue = acc.getSpMax();
				}else if(HEAL_DEATH){
					maxValue = acc.getHpMax();
				}
				// For example, an HP max of 120 at 30 percent gives 36; a result below 1, such as
				// 0.6 from a max of 2, is raised to 1.
				int value = (int)(maxValue * (HEAL_VALUE_PERCENT / 100.0f));
				if(value < 1){value = 1;}
				FIELD.CreateHeal(value,pos);
				SE.PlaySE("powerup");
				Phase++;
			}else{
				Phase++;
			}
			break;
		case 1:
			if(FIELD.getMotionEndHeal()){
				Phase++;
			}
			break;
		// SkillProccess looks up the target and amount again here rather than reusing the values
		// from phase 0, so it reads the party as it is now.
		case 2:
			FIELD.DestroyHeal();
			this.SkillProccess();	//スキル効果発生
			Phase++;
			break;
		default:
			Phase = 0;
			return true;
		}
		return false;
	}

	private void SkillProccess(){
		int target = this.getTargetIndex();
		if(target != -1){
			CharacterAccesser acc = PARTY.getPlayerAccesser(target);
			int value = 0;
			int maxValue = 0;
			if(HEAL_HP){
				maxValue = acc.getHpMax();
			}else if(HEAL_SP){
				maxValue = acc.getSpMax();
			}else if(HEAL_DEATH){
				maxValue = acc.getHpMax();
			}
			value = (int)(maxValue * (HEAL_VALUE_PERCENT / 100.0f));
			if(value < 1){value = 1;}
			if(HEAL_HP){
				acc.setHP(acc.getHP() + value);
				TAB.updateStyleBattleHUDBarHP();
			}else if(HEAL_SP){
				acc.setSP(acc.getSP() + value);
				TAB.updateStyleBattleHUDBarSP();
			}else if(HEAL_DEATH){
				if(target != -1){
					// Revival sets HP to the amount instead of adding to it, and puts the
					// character's texture back to its standing pose.
					acc.setHP(value);
					FIELD.setCharaTexureStyle(true,target,"stand");
					TAB.updateStyleBattleHUDBarHP();
				}
			}
		}
	}

	private int getTargetIndex(){
		int target = 0;
		if(HEAL_HP){
			target = this.getMinHpCharaIndex();
		}else if(HEAL_SP){
			target = this.getMinSpCharaIndex();
		}else if(HEAL_DEATH){
			target = this.getDeadCharaIndex();
		}
		return target;
	}

	/// <summary>
	/// Returns the first dead member's index, or -1 when everyone is alive.
	/// </summary>
	private int getDeadCharaIndex(){
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool deadFlag = PARTY.getPlayerFunction(i).getIsDead();
			if(deadFlag){
				return i;
			}
		}
		return -1;
	}

	//最小体力を判別
	private int getMinHpCharaIndex(){
		// Starting from 999 and comparing with <= means ties go to the later index; if every
		// member is dead or above 999 HP, index 0 is returned.
		int index = 0;
		int min = 999;
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool deadFlag = PARTY.getPlayerFunction(i).getIsDead();
			if(!deadFlag){
				CharacterAccesser accesser = PARTY.getPlayerAccesser(i);
				if(accesser.getHP() <= min){
					index = i;
					min = accesser.getHP();
				}
			}
		}
		return index;
	}

	//最小思考を判別
	private int getMinSpCharaIndex(){
		// Same rules as the HP search, applied to SP.
		int index = 0;
		int min = 999;
		for(int i = 0; i < PARTY.Player.Length; i++){
			bool deadFlag = PARTY.getPlayerFunction(i).getIsDead();
			if(!deadFlag){
				CharacterAccesser accesser = PARTY.getPlayerAccesser(i);
				if(accesser.getSP() <= min){
					index = i;
					min = accesser.getSP();
				}
			}
		}
		return index;
	}

	void Start(){
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
