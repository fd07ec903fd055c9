/*
 * Maps the current action's skill code to the object holding that skill and ticks it once per
 * call. When the skill reports done, it hides the infobar and deducts the skill's SP cost from the
 * actor. The bash, nagi, rain and burst codes, plus enburst, assasin, eagle and haisui, go to
 * BattleSkillByAttack. The heal, cure and reza codes go to BattleSkillByHeal, whose inspector
 * fields on each object decide the target range, revive and amount. Each skill object keeps its
 * own phase, so the same code must be passed on every call until it completes.
 */
using UnityEngine;

public class HandlerBattleSkillEffectSelecter : MonoBehaviour {

	//--------------------------
	// プロパティ宣言
	//--------------------------
	public GameObject ParentObject;
	
	/// <summary>
	/// Each numbered field holds the object for one code of a family. The codes in SkillHandler use
	/// "nagi", "rain" and "reza" for the Nagiharai, Arrow and Rezarect fields.
	/// </summary>
	public GameObject Nagiharai1;
	public GameObject Nagiharai2;
	public GameObject Nagiharai3;
	public GameObject Nagiharai4;
	public GameObject Nagiharai5;
	
	public GameObject Bash1;
	public GameObject Bash2;
	public GameObject Bash3;
	public GameObject Bash4;
	public GameObject Bash5;
	
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject Arrow3;
	public GameObject Arrow4;
	public GameObject Arrow5;
	
	public GameObject Burst1;
	public GameObject Burst2;
	public GameObject Burst3;
	public GameObject Burst4;
	public GameObject Burst5;
	public GameObject Enburst;
	public GameObject Assasin;
	public GameObject Eagle;
	public GameObject Haisui;

	public GameObject Heal1;
	public GameObject Heal2;
	public GameObject Heal3;
	public GameObject Heal4;
	public GameObject Heal5;

	public GameObject Cure1;
	public GameObject Cure2;
	public GameObject Cure3;
	public GameObject Cure4;
	public GameObject Cure5;

	public GameObject Rezarect1;
	public GameObject Rezarect2;
	public GameObject Rezarect3;
	public GameObject Rezarect4;
	public GameObject Rezarect5;

	//--------------------------
	// キャッシュ変数
	//--------------------------
	private GameManager GM ;
	private HandlerBattle GROUND_PARENT ;
	private DatabaseSkill DBSKILL ;
	private PartyManager PARTY ;
	private EnemyManager ENEMY;
	private TabViewManager TAB;

	public bool updateHandler(){
		// SP is deducted only on the call where the skill finishes. A false result means the
		// caller must call again on the next frame.
		if(SkillHandler(GROUND_PARENT.ActionUseSkillCode)){
			updateSpData();
			return true;
		}

		return false;
	}

	private bool SkillHandler(string skillCode){

		// Exact, case-sensitive string match against the code stored on HandlerBattle.
		switch(skillCode){
			case "bash1":
				return Bash1.GetComponent<BattleSkillByAttack>().updateHandler();

			case "bash2":
				return Bash2.GetComponent<BattleSkillByAttack>().updateHandler();

			case "bash3":
				return Bash3.GetComponent<BattleSkillByAttack>().updateHandler();

			case "bash4":
				return Bash4.GetComponent<BattleSkillByAttack>().updateHandler();

			case "bash5":
				return Bash5.GetComponent<BattleSkillByAttack>().updateHandler();



			case "nagi1":
				return Nagiharai1.GetComponent<BattleSkillByAttack>().updateHandler();

			case "nagi2":
				return Nagiharai2.GetComponent<BattleSkillByAttack>().updateHandler();

			case "nagi3":
				return Nagiharai3.GetComponent<BattleSkillByAttack>().updateHandler();

			case "nagi4":
				return Nagiharai4.GetComponent<BattleSkillByAttack>().updateHandler();

			case "nagi5":
				return Nagiharai5.GetComponent<BattleSkillByAttack>().updateHandler();



			case "rain1":
				return Arrow1.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "rain2":
				return Arrow2.GetComponent<BattleSkillByAttack>().updateHandler();

			case "rain3":
				return Arrow3.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "rain4":
				return Arrow4.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "rain5":
				return Arrow5.GetComponent<BattleSkillByAttack>().updateHandler();


			case "burst1":
				return Burst1.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "burst2":
				return Burst2.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "burst3":
				return Burst3.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "burst4":
				return Burst4.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "burst5":
				return Burst5.GetComponent<BattleSkillByAttack>().updateHandler();
			
			case "enburst":
				return Enburst.GetComponent<BattleSkillByAttack>().updateHandler();

			case "assasin":
				return Assasin.GetComponent<BattleSkillByAttack>().updateHandler();
				
			case "eagle":
				return Eagle.GetComponent<BattleSkillByAttack>().updateHandler();

			case "haisui":
				return Haisui.GetComponent<BattleSkillByAttack>().updateHandler();


			case "heal1":
				return Heal1.GetComponent<BattleSkillByHeal>().updateHandler();

			case "heal2":
				return Heal2.GetComponent<BattleSkillByHeal>().updateHandler();

			case "heal3":
				return Heal3.GetComponent<BattleSkillByHeal>().updateHandler();

			case "heal4":
				return Heal4.GetComponent<BattleSkillByHeal>().updateHandler();

			case "heal5":
				return Heal5.GetComponent<BattleSkillByHeal>().updateHandler();

			case "cure1":
				return Cure1.GetComponent<BattleSkillByHeal>().updateHandler();
				
			case "cure2":
				return Cure2.GetComponent<BattleSkillByHeal>().updateHandler();

			case "cure3":
				return Cure3.GetComponent<BattleSkillByHeal>().updateHandler();

			case "cure4":
				return Cure4.GetComponent<BattleSkillByHeal>().updateHandler();

			case "cure5":
				return Cure5.GetComponent<BattleSkillByHeal>().updateHandler();

			case "reza1":
				return Rezarect1.GetComponent<BattleSkillByHeal>().updateHandler();

			case "reza2":
				return Rezarect2.GetComponent<BattleSkillByHeal>().updateHandler();

			case "reza3":
				return Rezarect3.GetComponent<BattleSkillByHeal>().updateHandler();

			case "reza4":
				return Rezarect4.GetComponent<BattleSkillByHeal>().updateHandler();

			case "reza5":
				return Rezarect5.GetComponent<BattleSkillByHeal>().updateHandler();
		}

		// An unknown code logs an error and returns true, so the skill step ends at once.
		// updateSpData still deducts DBSKILL.getSp for that code.
		Debug.LogError("not found battle skill : " + skillCode);
		return true;
	}

	private void updateSpData(){
		
		TAB.HideInfobar();
		bool player = GROUND_PARENT.ActionActivePlayer;
		string skillCode = GROUND_PARENT.ActionUseSkillCode;
		int index = GROUND_PARENT.ActionActiveIndex;
		
		// Worked example: an actor with 20 SP using a skill that costs 8 is set to 12. No clamp is
		// applied here.
		int sp = DBSKILL.getSp(skillCode);
		
		if(player){
			int beforeSP = PARTY.getPlayerAccesser(index).getSP();
			PARTY.getPlayerAccesser(index).setSP(beforeSP - sp);
			// Only the player branch refreshes the HUD SP bar.
			TAB.updateStyleBattleHUDBarSP();
		}else{
			int beforeSP = ENEMY.getEnemyAccesser(index).getSP();
			ENEMY.getEnemyAccesser(index).setSP(beforeSP - sp);
		}
	}

	void Start () {
		// HandlerBattle is two levels up: ParentObject carries HandlerBattleSkillEffect, whose own
		// ParentObject carries HandlerBattle.
		GROUND_PARENT =  ParentObject.GetComponent<HandlerBattleSkillEffect>().ParentObject.GetComponent<HandlerBattle>();
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		DBSKILL = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		ENEMY = GM.Enemy.GetComponent<EnemyManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
	}
}
