/*
 * Decides what the acting character does once its gauge is full and stores the result in the
 * shared HandlerBattle. It first checks whether a skill will be used, then clears the actor's
 * timer and gauge. Next it picks a normal attack or a skill; bosses follow the stage's action
 * pattern instead. It then asks the two child handlers for a target index and a damage value, in
 * that order, and moves the flow to AtkEffect or SkillEffect. The target must be stored before
 * damage is requested, because the damage handler reads ActionTargetIndex.
 */
using UnityEngine;

public class HandlerBattleAttackProccess : MonoBehaviour
{
	/// <summary>
	/// Percent chance that the target picker chooses the first living target; it is read by
	/// HandlerBattleAttackProccessGetTargetIndex.
	/// </summary>
	private const int AttackFrontPercent = 92;
	private const string TRANS_FLOW_NAME1 = "AtkEffect";
	private const string TRANS_FLOW_NAME2 = "SkillEffect";
	private const float MinSpeedTime = 0.5f;
	
	public GameObject HandlerGetAttackIndex;
	public GameObject HandlerGetDamage;
	public GameObject ParentObject;
	
	private HandlerBattle PARENT;
	private GameManager GM;
	private PartyManager PARTY;
	private EnemyManager ENEMY;
	private TabViewManager TAB;
	private DatabaseSkill DBSKILL;

	public int getAttackFrontPercent ()
	{
		return AttackFrontPercent;
	}

	public void updateHandler ()
	{
		// Runs before initActiveGuage and may already store the skill code and range in PARENT,
		// even on the boss path, where the pattern entry then decides the action.
		bool isUsingSkill = getSkillUse ();
	
		initActiveGuage ();

		//行動者がボスかどうか
		bool isBoss = false;
		if (!PARENT.ActionActivePlayer) {
			isBoss = ENEMY.getEnemyAccesser (PARENT.ActionActiveIndex).getBoss ();
		}
	
		if (isBoss) {
			//ボスは行動パターンに従って行動する
			StageDataTemplate stageData = GameObject.FindGameObjectWithTag ("StageData").GetComponent<StageDataTemplate> ();
			string[] pattern = stageData.BossActionPatern;
			// Pattern entries are used in order, and BossPaternCount wraps: with three entries the
			// count runs 0, 1, 2, 0. An entry of "attack" is a normal attack; any other entry is
			// used as a skill code.
			string action = pattern [PARENT.BossPaternCount];
			PARENT.BossPaternCount++;
			if (PARENT.BossPaternCount >= pattern.Length) {
				PARENT.BossPaternCount = 0;
			}
			if (action == "attack") {
				PARENT.ActionUseSkill = false;
				PARENT.ActionTargetIndex = getAttackIndex ();
				PARENT.ActionDamage = getDamage ();
				PARENT.setFlowID (TRANS_FLOW_NAME1);
			} else {
				PARENT.ActionUseSkillCode = action;
				PARENT.ActionAttackRange = DBSKILL.getRange (action);
				PARENT.ActionUseSkill = true;
				PARENT.ActionCritical = null;
				PARENT.ActionMiss = false;
				// The target is set first because getDamage reads ActionTargetIndex.
				PARENT.ActionTargetIndex = getAttackIndex ();
				PARENT.ActionDamage = getDamage ();
				PARENT.setFlowID (TRANS_FLOW_NAME2);
			}
		} else {
			//スキルを使用するなら
			if (isUsingSkill) {
				PARENT.ActionUseSkill = true;
				PARENT.ActionCritical = null;
				PARENT.ActionMiss = false;
				PARENT.ActionTargetIndex = getAttackIndex ();
				PARENT.ActionDamage = getDamage ();
				PARENT.setFlowID (TRANS_FLOW_NAME2);
			} else {
				PARENT.ActionUseSkill = false;
				PARENT.ActionTargetIndex = getAttackIndex ();
				PARENT.ActionDamage = getDamage ();
				PARENT.setFlowID (TRANS_FLOW_NAME1);
			}
		}

	}

	/// <summary>
	/// Returns whether the actor uses its own skill this turn, based on the skill's element in
	/// DBSKILL. A battle skill needs DoBattleSkill and then either a successful BattleSkillSycolo
	/// roll or, for a player character, a pending FieldStateSkillUse, which is consumed. A recovery
	/// skill needs a suitable target on the actor's side and enough SP. Any other element returns
	/// false.
	/// </summary>
	public bool getSkillUse ()
	{
		CharacterAccesser acs = null;
		CharacterFunction cf = null;
		if (PARENT.ActionActivePlayer) {
			acs = PARTY.getPlayerAccesser (PARENT.ActionActiveIndex);
			cf = PARTY.getPlayerFunction (PARENT.ActionActiveIndex);
		} else {
			acs = ENEMY.getEnemyAccesser (PARENT.ActionActiveIndex);
			cf = ENEMY.getEnemyFunction (PARENT.ActionActiveIndex);
		}

		string skillElement = DBSKILL.getElement (acs.getSkillCode ());

		if (skillElement == "戦闘") {
			//スキルを実行していいか確認する
			if (!cf.DoBattleSkill ()) {
				return false;
			}
			if (cf.BattleSkillSycolo ()) {
				acs.setUseSkill (true);
				PARENT.ActionAttackRange = DBSKILL.getRange (acs.getSkillCode ());
				PARENT.ActionUseSkillCode = acs.getSkillCode ();
				Debug.Log ("ATTACK PROCCESS SKILL CODE " + PARENT.ActionUseSkillCode);
				return true;
			} else {
				if (PARENT.FieldStateSkillUse == true) {
					if (acs.getPlayer ()) {
						acs.setUseSkill (true);
						PARENT.ActionAttackRange = DBSKILL.getRange (acs.getSkillCode ());
						PARENT.ActionUseSkillCode = acs.getSkillCode ();
						PARENT.FieldStateSkillUse = false;
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			}
		} else if (skillElement == "回復") {
			// Revival codes reza1 to reza5 need a dead member on the actor's side; every other
			// recovery skill needs a living member below half HP.
			bool sycolF = false;
			
			switch (acs.getSkillCode ()) {
				//蘇生系
			case ("reza1"):
				if (getFindDead ()) {
					sycolF = true;
				}
				break;
			case ("reza2"):
				if (getFindDead ()) {
					sycolF = true;
				}
				break;
			case ("reza3"):
				if (getFindDead ()) {
					sycolF = true;
				}
				break;
			case ("reza4"):
				if (getFindDead ()) {
					sycolF = true;
				}
				break;
			case ("reza5"):
				if (getFindDead ()) {
					sycolF = true;
				}
				break;
		
				//それ以外
			default:
				if (getFindHpHarf()) {
					sycolF = true;
				}
				break;
			}
			//SPが足りるかどうか

			if (acs.getSP () >= DBSKILL.getSp (acs.getSkillCode ())) {
			
			} else {
				sycolF = false;
			}

			if (sycolF) {
				PARENT.ActionUseSkillCode = acs.getSkillCode ();
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Looks only at the actor's own side. The half is truncated: max HP 15 gives 7, so HP 6 counts
	/// and HP 7 does not. The hp &gt; 0 test leaves out fallen members.
	/// </summary>
	private bool getFindHpHarf ()
	{
		//sol => Player, Dealer => Enemy
		if (PARENT.ActionActivePlayer) {
			//Playerの内部を検索する
			for (int i = 0; i < PARTY.Player.Length; i++) {
				int hp = PARTY.getPlayerAccesser (i).getHP ();
				int hpHalf = (int)(((float)PARTY.getPlayerAccesser (i).getHpMax ()) / 2f);
				if (hp < hpHalf && hp > 0)
					return true;
			}
			return false;
		} else {
			//Enemyの内部を検索する
			for (int i = 0; i < ENEMY.EnemyLength(); i++) {
				int hp = ENEMY.getEnemyAccesser (i).getHP ();
				int hpHalf = (int)(((float)ENEMY.getEnemyAccesser (i).getHpMax ()) / 2f);
				if (hp < hpHalf && hp > 0)
					return true;
			}
			return false;
		}

	}

	/// <summary>
	/// True if any member of the actor's own side is dead.
	/// </summary>
	private bool getFindDead ()
	{
		//sol => Player, Dealer => Enemy
		if (PARENT.ActionActivePlayer) {
			//Playerの内部を検索する
			for (int i = 0; i < PARTY.Player.Length; i++) {
				bool isDead = PARTY.getPlayerFunction (i).getIsDead ();
				if (isDead)
					return true;			
			}
			return false;
		} else {
			//Enemyの内部を検索する
			for (int i = 0; i < ENEMY.EnemyLength(); i++) {
				bool isDead = ENEMY.getEnemyFunction (i).getIsDead ();
				if (isDead)
					return true;			
			}
			return false;
		}
		
	}

	public int getDamage ()
	{
		return HandlerGetDamage.GetComponent<HandlerBattleAttackProccessGetDamage> ().getDamage ();
	}

	public int getAttackIndex ()
	{
		return HandlerGetAttackIndex.GetComponent<HandlerBattleAttackProccessGetTargetIndex> ().getToAttackIndex ();
	}

	//行動済みのキャラクターのゲージを０にする
	private void initActiveGuage ()
	{
		// Runs for the actor before any target is chosen, so its next waiting phase starts from
		// zero. Only the player HUD is redrawn.
		bool activeFlag = PARENT.ActionActivePlayer;
		CharacterAccesser act = null;
		if (activeFlag) {
			act = PARTY.getPlayerAccesser (PARENT.ActionActiveIndex);
		} else {
			act = ENEMY.getEnemyAccesser (PARENT.ActionActiveIndex);
		}
		act.setActiveTimer (0);
		act.setActiveGuage (0);
		act.setActive (false);

		if (activeFlag)
			TAB.updateStyleBattleHUDBarAct ();
	}

	void Start ()
	{
		GameManager GM = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		this.PARENT = ParentObject.GetComponent<HandlerBattle> ();
		this.PARTY = GM.Party.GetComponent<PartyManager> ();
		this.ENEMY = GM.Enemy.GetComponent<EnemyManager> ();
		this.TAB = GM.TabView.GetComponent<TabViewManager> ();
		this.DBSKILL = GameObject.FindGameObjectWithTag ("DbSkill").GetComponent<DatabaseSkill> ();

	}

}
