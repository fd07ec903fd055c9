/*
 * Runs one heal skill as a small state machine that the skill selector calls once per frame until
 * it returns true. Phase 0 picks the visual by the inspector flags, with revive taking priority
 * over all-heal, and all-heal over single. It spawns heal effects at the targets' field boxes and
 * plays the sound. Phase 1 waits for the heal motion, phase 2 removes the effect and applies the
 * HP change, and phase 3 resets so the same component can run again. The side being healed comes
 * from HandlerBattle.ActionActivePlayer: an acting player heals the party, and an acting enemy
 * heals the enemies.
 */
using UnityEngine;

public class BattleSkillByHeal : MonoBehaviour {

	/// <summary>
	/// Added to current HP for living targets, but used as the absolute new HP for revived targets.
	/// </summary>
	public int HEAL_VALUE = 30;
	public bool RANGE_ALL;
	/// <summary>
	/// REZARECT is checked before RANGE_ALL in both phase 0 and phase 2, so when both are set only
	/// the revive runs.
	/// </summary>
	public bool REZARECT;

	//--------------------------
	// クラス共有変数
	//--------------------------
	private int Phase;

	//--------------------------
	// キャッシュ変数
	//--------------------------
	private HandlerBattle HANDLER_BATTLE;
	private GameManager GM;
	private EnemyManager ENEMY;
	private PartyManager PARTY;
	private PolyFieldViewManager FIELD;
	private SoundEffectPlayer SE;

	public bool updateHandler(){

		switch(Phase){
			case 0:
				if(REZARECT){
					SkillEffectByRezarect();
				}else if(RANGE_ALL){
					SkillEffectByAllHeal();
				}else{
					SkillEffectBySingleHeal();
				}
				// The sound is played in the same call that spawns the effect, once per cast.
				SE.PlaySE("heal");
				Phase++;
				break;
			case 1:
				// Stays in phase 1 over several frames until the field reports the heal motion
				// finished; returning false keeps the selector calling.
				if(FIELD.getMotionEndHeal()) Phase++;
				break;
			case 2:
				// The effect is removed before HP is applied, so the HP change lands in the same
				// call that clears the visual.
				FIELD.DestroyHeal();
				if(REZARECT){
					SkillProccesByRezarect();
				}else if(RANGE_ALL){
					SkillProccessByAllHeal();
				}else{
					SkillProccessBySingleHeal();
				}
				Phase++;
				break;
			case 3:
				// Resetting here lets the same component run for the next cast. True is reported
				// only from this phase, one call after the HP change.
				Phase = 0;
				return true;
		}

		return false;
	}

	// Return 最もHPの少ないキャラクターのインデックス
	private int getMinHpCharaIndex(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;
		
		// Starting at index 0 with a 999 threshold means that when every member of the side is
		// dead, the result is 0. A living character with more than 999 HP is never chosen.
		int minHpIndex = 0;
		int minHP = 999;

		if(player){
			for (int i = 0; i < PARTY.Player.Length ; i++) {
			
				bool deadCheck = PARTY.getPlayerFunction(i).getIsDead();

				if(!deadCheck){
					CharacterAccesser chara = PARTY.getPlayerAccesser(i);

					// Uses <= so ties go to the later slot. For example, HPs 40, dead, 40 give
					// index 2.
					if(chara.getHP() <= minHP){
						minHpIndex = i;
						minHP = chara.getHP();
					}

				}
			}
			return minHpIndex;
		}

		for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
			
			bool deadCheck = ENEMY.getEnemyFunction(i).getIsDead();
			
			if(!deadCheck){
				
				CharacterAccesser chara = ENEMY.getEnemyAccesser(i);
				
				if(chara.getHP() <= minHP){
					minHpIndex = i;
					minHP = chara.getHP();
				}
				
			}
		}
		return minHpIndex;
	}

	/// <summary>
	/// Each dead character's HP is set to exactly HEAL_VALUE rather than increased by it, and its
	/// texture is switched back to "stand". Living characters are left alone.
	/// </summary>
	private void SkillProccesByRezarect(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;
		
		if(player){
			for (int i = 0; i < PARTY.Player.Length ; i++) {
				
				CharacterAccesser chara = PARTY.getPlayerAccesser(i);
				CharacterFunction charaf = PARTY.getPlayerFunction(i);
				
				if(charaf.getIsDead()){
					chara.setHP(HEAL_VALUE);
					FIELD.setCharaTexureStyle(true, i, "stand");
				}
			}
		}else{
			for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
				
				CharacterAccesser chara = ENEMY.getEnemyAccesser(i);
				CharacterFunction charaf = ENEMY.getEnemyFunction(i);
				
				if(charaf.getIsDead()){
					chara.setHP(HEAL_VALUE);
					FIELD.setCharaTexureStyle(false, i, "stand");
				}
			}
		}
	}

	/// <summary>
	/// Adds HEAL_VALUE to every living member. For example, 50 HP with HEAL_VALUE 30 becomes 80;
	/// any upper limit is left to setHP.
	/// </summary>
	private void SkillProccessByAllHeal(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;
		
		if(player){
			for (int i = 0; i < PARTY.Player.Length ; i++) {
				
				CharacterAccesser chara = PARTY.getPlayerAccesser(i);
				CharacterFunction charaf = PARTY.getPlayerFunction(i);
				
				if(!charaf.getIsDead()){
					int preHP = chara.getHP();
					chara.setHP(preHP + HEAL_VALUE);
				}
			}
		}else{
			for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
				
				CharacterAccesser chara = ENEMY.getEnemyAccesser(i);
				CharacterFunction charaf = ENEMY.getEnemyFunction(i);
				
				if(!charaf.getIsDead()){
					int preHP = chara.getHP();
					chara.setHP(preHP + HEAL_VALUE);
				}
			}
		}
	}

	private void SkillEffectByRezarect(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;
		
		if(player){
			
			// The first pass marks and counts dead slots so the position and value arrays are
			// sized exactly.
			bool[] deadCheck = new bool[PARTY.Player.Length];
			int deadCount = 0;

			for (int i = 0; i < PARTY.Player.Length ; i++) {
				CharacterFunction charaf = PARTY.getPlayerFunction(i);
				if(charaf.getIsDead()){
					deadCount++;
					deadCheck[i] = true;
				}
			}
			
			Vector3[] pos = new Vector3[deadCount];
			int count = 0 ;
			
			// The second pass packs positions in slot order, so pos[k] and healValues[k] belong to
			// the k-th dead character. With no dead characters, empty arrays are passed to
			// CreateHeal.
			for (int i = 0; i < deadCheck.Length ; i++) {
				if(deadCheck[i]){
					pos[count] = FIELD.PolyPlayerBox[i].transform.position;
					count ++ ;
				}
			}
			
			int[] healValues = new int[deadCount];
			for (int i = 0; i < healValues.Length; i++) {
				healValues[i] = HEAL_VALUE;
			}
			
			FIELD.CreateHeal(healValues, pos);
		}else{
			
			bool[] deadCheck = new bool[ENEMY.EnemyLength()];
			int deadCount = 0;
			
			for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
				CharacterFunction charaf = ENEMY.getEnemyFunction(i);
				if(charaf.getIsDead()){
					deadCount++;
					deadCheck[i] = true;
				}
			}
			
			Vector3[] pos = new Vector3[deadCount];
			int count = 0 ;
			
			for (int i = 0; i < deadCheck.Length ; i++) {
				if(deadCheck[i]){
					pos[count] = FIELD.PolyEnemyBox[i].transform.position;
					count ++ ;
				}
			}
			
			int[] healValues = new int[deadCount];
			for (int i = 0; i < healValues.Length; i++) {
				healValues[i] = HEAL_VALUE;
			}
			
			FIELD.CreateHeal(healValues, pos);
		}		
	}

	private void SkillEffectByAllHeal(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;

		if(player){

			// Uses the same two-pass packing as revive, but for living characters, so the effects
			// match the members that SkillProccessByAllHeal will heal.
			bool[] aliveCheck = new bool[PARTY.Player.Length];
			int aliveCount = 0;

			for (int i = 0; i < PARTY.Player.Length ; i++) {
				CharacterFunction charaf = PARTY.getPlayerFunction(i);
				if(!charaf.getIsDead()){
					aliveCount++;
					aliveCheck[i] = true;
				}
			}

			Vector3[] pos = new Vector3[aliveCount];
			int count = 0 ;

			for (int i = 0; i < aliveCheck.Length ; i++) {
				if(aliveCheck[i]){
					pos[count] = FIELD.PolyPlayerBox[i].transform.position;
					count ++ ;
				}
			}
			
			int[] healValues = new int[aliveCount];
			for (int i = 0; i < healValues.Length; i++) {
				healValues[i] = HEAL_VALUE;
			}
			
			FIELD.CreateHeal(healValues, pos);
		}else{

			bool[] aliveCheck = new bool[ENEMY.EnemyLength()];
			int aliveCount = 0;

			for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
				CharacterFunction charaf = ENEMY.getEnemyFunction(i);
				if(!charaf.getIsDead()){
					aliveCount++;
					aliveCheck[i] = true;
				}
			}

			Vector3[] pos = new Vector3[aliveCount];
			int count = 0 ;

			for (int i = 0; i < aliveCheck.Length ; i++) {
				if(aliveCheck[i]){
					pos[count] = FIELD.PolyEnemyBox[i].transform.position;
					count ++ ;
				}
			}
			
			int[] healValues = new int[aliveCount];
			for (int i = 0; i < healValues.Length; i++) {
				healValues[i] = HEAL_VALUE;
			}
			
			FIELD.CreateHeal(healValues, pos);
		}
	}

	public void SkillEffectBySingleHeal(){
		
		bool player = HANDLER_BATTLE.ActionActivePlayer;
		// The target is recomputed in SkillProccessBySingleHeal. Both calls pick the same index as
		// long as no HP changes between phase 0 and phase 2.
		int targetIndex = getMinHpCharaIndex();
		
		Vector3 pos= new Vector3();
		if(player)
			pos = FIELD.PolyPlayerBox[targetIndex].transform.position;
		else
			pos = FIELD.PolyEnemyBox[targetIndex].transform.position;
		
		FIELD.CreateHeal(HEAL_VALUE, pos);
	}

	public void SkillProccessBySingleHeal(){
		
		bool player =HANDLER_BATTLE.ActionActivePlayer ;
		int index = getMinHpCharaIndex();
		
		if(player){
			
			int beforHP = PARTY.getPlayerAccesser(index).getHP();
			PARTY.getPlayerAccesser(index).setHP(beforHP + HEAL_VALUE);
			// Only the player branch refreshes the HUD HP bar here. HandlerBattleSkillEffect
			// refreshes the HP and SP bars again after the skill ends.
			GM.TabView.GetComponent<TabViewManager>().updateStyleBattleHUDBarHP();
			
		}else {
			
			int beforHP = ENEMY.getEnemyAccesser(index).getHP();
			ENEMY.getEnemyAccesser(index).setHP(beforHP + HEAL_VALUE);
		}		
	}

	/// <summary>
	/// All references are cached here. updateHandler dereferences them, so it must not be called
	/// before Start has run.
	/// </summary>
	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// HandlerBattle is reached through the Battle object of the HandlerManager on the
		// "GameManager"-tagged object.
		HANDLER_BATTLE = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>().Battle.GetComponent<HandlerBattle>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		ENEMY = GM.Enemy.GetComponent<EnemyManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		SE =  GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
