/*
 * Computes the damage of a strike for HandlerBattleAttackProccess, reading the actor and target
 * indices from HandlerBattle. It rolls critical and hit for the attacker, writes a per-target
 * critical array and the miss flag back to HandlerBattle, and returns DamageCalculator's result,
 * or -1 on a miss.
 */
using UnityEngine;

public class HandlerBattleAttackProccessGetDamage : MonoBehaviour
{
	public GameObject ParentObject;

	private HandlerBattle GROUND_PARENT;
	private HandlerBattleAttackProccess PARENT;

	private GameManager GM;
	private PartyManager PARTY;
	private EnemyManager ENEMY;
	private DamageCalculator DCALC;

	public int getDamage ()
	{
		//Dealerと Sol を選定する
		if (GROUND_PARENT.ActionActivePlayer) {
			//Player to Enemy
			return getDamagePlayer2Enemy ();
		} else {
			//Enemy to Player
			return getDamageEnemy2Player ();
		}
	}

	//攻撃力合算Playerが行動者＆敵が対象
	private int getDamagePlayer2Enemy ()
	{
		//sol => Player, Dealer => Enemy
		int playerIndex = GROUND_PARENT.ActionActiveIndex;
		int enemyIndex = GROUND_PARENT.ActionTargetIndex;

		//Player
		CharacterAccesser playerParam = PARTY.getPlayerAccesser (playerIndex);
		CharacterFunction playerFunction = PARTY.getPlayerFunction (playerIndex);
		//Enemy
		CharacterAccesser enemyParam = ENEMY.getEnemyAccesser (enemyIndex);

		int attackValue = playerParam.getAtk ();
		int defenceValue = 0;
		// These one-shot field states apply only when a player attacks. Each is cleared as soon as
		// it is used, so magic defence, a forced critical or a forced hit lasts for a single
		// strike.
		if (GROUND_PARENT.FieldStateEnchantMagic) {
			//魔法防御力参照
			GROUND_PARENT.FieldStateEnchantMagic = false;
			defenceValue = enemyParam.getMDef ();
		} else {
			//防御力参照
			defenceValue = enemyParam.getDef ();
		}

		bool criticalFlag = playerFunction.SycoloFormCitical ();
		bool hitFlag = playerFunction.SycoloFromHit ();
		if (GROUND_PARENT.FieldStateCritical) {
			GROUND_PARENT.FieldStateCritical = false;
			criticalFlag = true;
		}
		if (GROUND_PARENT.FieldStateAbsoluteHit) {
			GROUND_PARENT.FieldStateAbsoluteHit = false;
			hitFlag = true;
		}

		// The array is sized to the enemy party, and only the target's slot can be true. For
		// example, a critical on enemy 2 of 3 gives {false, false, true}.
		bool[] critical = new bool[ENEMY.EnemyLength ()];
		if (criticalFlag) {
			critical [enemyIndex] = true;
		}
		GROUND_PARENT.ActionCritical = critical;
		GROUND_PARENT.ActionMiss = !hitFlag;

		if (hitFlag) {
			return DCALC.getDamage (attackValue, defenceValue, criticalFlag);		
		} else {
			// -1 marks a miss, not a damage amount.
			return -1;
		}
	}

	//攻撃力合算Enemyが行動者＆Playerが対象
	private int getDamageEnemy2Player ()
	{
		//sol => Enemy, Dealer => Player
		int enemyIndex = GROUND_PARENT.ActionActiveIndex;
		int playerIndex = GROUND_PARENT.ActionTargetIndex;

		//Enemy
		CharacterAccesser enemyParam = ENEMY.getEnemyAccesser (enemyIndex);
		CharacterFunction enemyFunction = ENEMY.getEnemyFunction (enemyIndex);
		//Player
		CharacterAccesser playerParam = PARTY.getPlayerAccesser (playerIndex);

		int attackValue = enemyParam.getAtk ();
		// Enemies always use the player's physical defence; the field states are neither read nor
		// consumed on this side.
		int defenceValue = playerParam.getDef ();

		bool criticalFlag = enemyFunction.SycoloFormCitical ();
		bool hitFlag = enemyFunction.SycoloFromHit ();
	
		bool[] critical = new bool[PARTY.Player.Length];
		if (criticalFlag) {
			critical [playerIndex] = true;
		}
		GROUND_PARENT.ActionCritical = critical;
		GROUND_PARENT.ActionMiss = !hitFlag;
		
		if (hitFlag) {
			return DCALC.getDamage (attackValue, defenceValue, criticalFlag);		
		} else {
			return -1;
		}
	}

	void Start ()
	{
		DCALC = GetComponent<DamageCalculator> ();
		PARENT = ParentObject.GetComponent<HandlerBattleAttackProccess> ();
		// Reaches HandlerBattle through the parent handler's ParentObject, so that field must be
		// assigned in the inspector.
		GROUND_PARENT = PARENT.ParentObject.GetComponent<HandlerBattle> ();
		GameManager GM = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		this.PARTY = GM.Party.GetComponent<PartyManager> ();
		this.ENEMY = GM.Enemy.GetComponent<EnemyManager> ();
	}
		
}
