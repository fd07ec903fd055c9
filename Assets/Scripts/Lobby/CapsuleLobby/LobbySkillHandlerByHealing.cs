/*
 * Heals the party with a skill in one of three modes, checked in this order: all living members,
 * revive every dead member, or the single living member with the lowest HP ratio. updateHandler
 * advances one phase per call: spawn heal effects and play a sound, wait for the effect motion to
 * end, remove the effects and apply HP changes, then return true and reset. The effect step and
 * the apply step each recheck who is dead, and each apply refreshes the tab view's skill icons.
 */
using UnityEngine;

public class LobbySkillHandlerByHealing : MonoBehaviour {

	public int HEAL_VALUE;
	public bool RANGE_ALL;
	public bool REZARECT;
	private int Phase = 0;
	private GameManager GM;
	private PartyManager PARTY;
	private TabViewManager TAB;
	private PolyFieldViewManager FIELD;
	private SoundEffectPlayer SE;

	public bool updateHandler(){
		switch(Phase){
		case 0 :
			if(RANGE_ALL){
				SkillEffectByAllHeal();
			}else if(REZARECT){
				SkillEffectByRezarect();
			}else{
				SkillEffectBySingleHeal();
			}
			SE.PlaySE("heal");
			Phase++;
			break;

		case 1 :
			if(FIELD.getMotionEndHeal()){
				Phase++;
			}
			break;
			
		case 2 :
			FIELD.DestroyHeal();
			if(RANGE_ALL){
				SkillProccessByAllHeal();
			}else if(REZARECT){
				SkillProccessByRezarect();
			}else{
				SkillProccessBySingleHeal();
			}
			Phase++;
			break;
			
			
		default :
			Phase = 0;
			return true;
		}
		return false;
	}
	
	private void SkillEffectByAllHeal(){
		int deadPlayerNum = getPlayerDeadNum();
		// Both arrays are sized to the living count and filled in party order, so position i is
		// the i-th living member.
		Vector3[] targetPosition = new Vector3[PARTY.Player.Length-deadPlayerNum];
		int[] healValue = new int[PARTY.Player.Length-deadPlayerNum];
		int i = 0;
		for(int j = 0; j < PARTY.Player.Length; j++){
			bool isDead = PARTY.getPlayerFunction(j).getIsDead();
			if(!isDead){
				targetPosition[i] = FIELD.PolyPlayerBox[j].transform.position;
				healValue[i] = HEAL_VALUE;
				i++;
			}
		}
		FIELD.CreateHeal(healValue,targetPosition);
	}
	
	private void SkillEffectByRezarect(){
		int deadPlayerNum = getPlayerDeadNum();
		// Sized to the dead count; when nobody is dead the effect call gets empty arrays.
		Vector3[] targetPosition = new Vector3[deadPlayerNum];
		int[] healValue = new int[deadPlayerNum];
		int i = 0;
		for(int j = 0; j < PARTY.Player.Length; j++){
			bool isDead = PARTY.getPlayerFunction(j).getIsDead();
			if(isDead){
				targetPosition[i] = FIELD.PolyPlayerBox[j].transform.position;
				healValue[i] = HEAL_VALUE;
				i++;
			}
		}
		FIELD.CreateHeal(healValue,targetPosition);
	}
	
	private void SkillEffectBySingleHeal(){
		int minHpIndex = getMinHpCharacterIndex();
		Vector3 targetPosition = FIELD.PolyPlayerBox[minHpIndex].transform.position;
		FIELD.CreateHeal(HEAL_VALUE,targetPosition);
	}
	
	private void SkillProccessByRezarect(){
		for(int i = 0; i < PARTY.Player.Length; i++){
			CharacterAccesser chara = PARTY.getPlayerAccesser(i);
			CharacterFunction func = PARTY.getPlayerFunction(i);
			bool isDead = func.getIsDead();
			if(isDead){
				// Sets HP to HEAL_VALUE outright instead of adding it, then shows the standing
				// sprite.
				chara.setHP(HEAL_VALUE);
				FIELD.setCharaTexureStyle(true,i,"stand");
			}
		}
		TAB.updateStyleSkillIcon();
	}
	
	private void SkillProccessByAllHeal(){
		for(int i = 0; i < PARTY.Player.Length; i++){
			CharacterAccesser chara = PARTY.getPlayerAccesser(i);
			CharacterFunction func = PARTY.getPlayerFunction(i);
			bool isDead = func.getIsDead();
			if(!isDead){
				// Adds the flat HEAL_VALUE, not a percentage of max HP.
				chara.setHP(chara.getHP()+HEAL_VALUE);
			}
		}
		TAB.updateStyleSkillIcon();
	}
	
	private void SkillProccessBySingleHeal(){
		int minHpIndex = getMinHpCharacterIndex();
		CharacterAccesser chara = PARTY.getPlayerAccesser(minHpIndex);
		chara.setHP(chara.getHP()+HEAL_VALUE);
		TAB.updateStyleSkillIcon();
	}

	private int getPlayerDeadNum(){
		int n = 0;
		for(int i = 0; i < PARTY.Player.Length; i++){
			if(PARTY.getPlayerFunction(i).getIsDead()){
				n++;
			}
		}
		return n;
	}

	/// <summary>
	/// Compares HP as a fraction of max, so 30/100 = 0.3 beats 20/40 = 0.5. Starting at 1.0 lets
	/// full-HP members qualify. Ties go to the later index, and with everyone dead index 0 is
	/// returned.
	/// </summary>
	private int getMinHpCharacterIndex(){
		int minIndex = 0;
		float minHpRate = 1.0f;
		for(int i = 0; i < PARTY.Player.Length; i++){
			CharacterAccesser chara = PARTY.getPlayerAccesser(i);
			CharacterFunction func = PARTY.getPlayerFunction(i);
			bool isDead = func.getIsDead();
			if(!isDead){
				float nowResult = (float)chara.getHP()/(float)chara.getHpMax();
				if(nowResult <= minHpRate){
					minIndex = i;
					minHpRate = nowResult;
				}
			}
		}
		return minIndex;
	}

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
