/*
 * Resolves one attacking skill for whichever side is acting and leaves the result on HandlerBattle
 * for the damage-effect step to show and apply. updateHandler is called repeatedly: it starts the
 * attacker's "Kururi" motion, rolls damage, critical and hit for each defender in one call, and
 * then returns true once. Results go into ActionSkillDamage and ActionCritical, indexed by
 * defender: 0 or more means damage, -1 a miss, and -2 no effect (dead, or not the chosen target).
 * Inspector fields set the attack bonus, the hit and critical percentages, the range, the defence
 * stat, and an attack bonus from lost HP.
 */
using System;
using UnityEngine;

/* スキルによる標準的な攻撃
 * 
 * */
public class BattleSkillByAttack : MonoBehaviour {

    //external
    public int ADD_ATK_VALUE = 1;
    /// <summary>
    /// Hit chance in percent. A roll of 0 to 99 below this value hits, so 75 means 75 of 100 rolls
    /// hit.
    /// </summary>
    public int HIT_VALUE = 75;
    /// <summary>
    /// Critical chance in percent, rolled the same way; 10 gives 10 of 100 rolls.
    /// </summary>
    public int CRITICAL_VALUE = 10;
    /// <summary>
    /// When true, every living defender keeps its own result; when false, only ActionTargetIndex
    /// does.
    /// </summary>
    public bool RANGE_ALL = false;
    /// <summary>
    /// Uses the defenders' MDef instead of Def.
    /// </summary>
    public bool ELEMENT_MDEF = false;
    /// <summary>
    /// Adds a quarter of the attacker's lost HP to its attack; see getAtk.
    /// </summary>
    public bool HAISUI = false;

    //internal
    private int Phase = 0;

    private HandlerBattle HANDLER_BATTLE;
    private HandlerBattleSkillEffect HANDLER_BATTLE_SKILLEFFECT;

    //attaach
    private GameManager GM;
    private EnemyManager ENEMY;
    private PartyManager PARTY;
    private DamageCalculator DCALC;
    private PolyFieldViewManager FIELD;

    /// <summary>
    /// Returns false while in progress. On the fourth call it resets Phase to 0 and returns true,
    /// so the next use starts from the motion again.
    /// </summary>
    public bool updateHandler() {

        switch (this.Phase) {

        case 0 :

            FIELD.setMotionKururi(
                HANDLER_BATTLE.ActionActivePlayer,
                HANDLER_BATTLE.ActionActiveIndex);

            this.Phase++;
            break;

        case 1 :

            FIELD.getMotionKururiEnd(
                HANDLER_BATTLE.ActionActivePlayer,
                HANDLER_BATTLE.ActionActiveIndex);

            this.Phase++;
            break;

        case 2 :

            if (RANGE_ALL) {
                SkillProccessByAllAttack();
            } else {
                SkillProccessBySingleAttack();
            }

            this.Phase++;
            break;

        default :
            this.Phase = 0;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rolls damage and criticals for every defender as if all were targets, then applies the dead
    /// and hit checks. Afterwards it sets every index except ActionTargetIndex to -2 with no
    /// critical. Example: target 1 of three living enemies, with every hit roll succeeding: [9, 14,
    /// 11] becomes [-2, 14, -2].
    /// </summary>
    private void SkillProccessBySingleAttack() {

        //damage local
        int atk = getAtk();
        int[] def = getDef();

        int[] damage = new int[def.Length];
        bool[] crit = new bool[def.Length];


        Debug.Log("ATK : " + atk + " DEF : " + def[0]);

        // 対象人数 x ダメージ計算
        for (int i = 0; i < def.Length; i++) {
            // Random.Range with int arguments excludes the upper bound, so rand is 0 to 99 and
            // rand < CRITICAL_VALUE happens CRITICAL_VALUE times in 100.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < this.CRITICAL_VALUE) {
                damage[i] = DCALC.getDamage(atk, def[i], true);
                crit[i] = true;
            } else {
                damage[i] = DCALC.getDamage(atk, def[i], false);
                crit[i] = false;
            }
        }

        //pass over
        int[] passOverDamage = null;

        // The result array is sized by the defending side, matching the length of def from getDef.
        bool ACTIVE = HANDLER_BATTLE.ActionActivePlayer;
        if (ACTIVE) {
            passOverDamage = new int[this.ENEMY.EnemyLength()];
        } else {
            passOverDamage = new int[this.PARTY.Player.Length];
        }

        for (int i = 0; i < passOverDamage.Length; i++) {  

            bool deadFlag = false;
            if (ACTIVE) {
                deadFlag = ENEMY.getEnemyFunction(i).getIsDead();
            } else {
                deadFlag = PARTY.getPlayerFunction(i).getIsDead();
            }

            if (deadFlag) {
                passOverDamage[i] = -2;
            } else {
                // 命中率判定
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < this.HIT_VALUE) {
                    passOverDamage[i] = damage[i];
                } else {
                    // A failed hit roll still lands while the field's absolute-hit state is on.
                    // That flag is cleared right after the loop, so it lasts for one skill use. A
                    // real miss also drops the critical so no critical marker shows on it.
                    if (HANDLER_BATTLE.FieldStateAbsoluteHit) {
                        passOverDamage[i] = damage[i];
                    } else {
                        passOverDamage[i] = -1;
                        crit[i] = false;
                    }
                }
            }
        }

        //field state
        if (HANDLER_BATTLE.FieldStateAbsoluteHit)
            HANDLER_BATTLE.FieldStateAbsoluteHit = false;

        //single
        int tg = HANDLER_BATTLE.ActionTargetIndex;
        // Non-targets are overwritten after the hit rolls, so the rolls made for them have no
        // effect.
        for (int i = 0; i < passOverDamage.Length; i++) {
            if (i != tg) {
                passOverDamage[i] = -2;
                crit[i] = false;
            }
        }

        HANDLER_BATTLE.ActionSkillDamage = passOverDamage;
        HANDLER_BATTLE.ActionCritical = crit;
    }

    //skill
    private void SkillProccessByAllAttack() {

        //damage local
        int atk = getAtk();
        // Same rolls as the single version, but every entry is kept: each living defender is hit
        // or missed on its own, so one skill can hit some defenders and miss others.
        int[] def = getDef();

        int[] damage = new int[def.Length];
        bool[] crit = new bool[def.Length];

        // 対象人数 x ダメージ計算
        for (int i = 0; i < def.Length; i++) {

            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < this.CRITICAL_VALUE) {
                damage[i] = DCALC.getDamage(atk, def[i], true);
                crit[i] = true;
            } else {
                damage[i] = DCALC.getDamage(atk, def[i], false);
                crit[i] = false;
            }
        }

        //pass over
        int[] passOverDamage = null;

        bool ACTIVE = HANDLER_BATTLE.ActionActivePlayer;
        if (ACTIVE) {
            passOverDamage = new int[this.ENEMY.EnemyLength()];
        } else {
            passOverDamage = new int[this.PARTY.Player.Length];
        }

        for (int i = 0; i < passOverDamage.Length; i++) {

            bool deadFlag = false;
            if (ACTIVE) {
                deadFlag = ENEMY.getEnemyFunction(i).getIsDead();
            } else {
                deadFlag = PARTY.getPlayerFunction(i).getIsDead();
            }

            if (deadFlag) {
                passOverDamage[i] = -2;
            } else {
                // 命中率判定
                int rand = UnityEngine.Random.Range(0, 100);
                if (rand < this.HIT_VALUE) {
                    passOverDamage[i] = damage[i];
                } else {
                    if (HANDLER_BATTLE.FieldStateAbsoluteHit) {
                        passOverDamage[i] = damage[i];
                    } else {
                        passOverDamage[i] = -1;
                        crit[i] = false;
                    }
                }
            }
        }

        //field state
        if (HANDLER_BATTLE.FieldStateAbsoluteHit)
            HANDLER_BATTLE.FieldStateAbsoluteHit = false;

        HANDLER_BATTLE.ActionSkillDamage = passOverDamage;
        HANDLER_BATTLE.ActionCritical = crit;
    }

    /// <summary>
    /// Attack is the attacker's Atk plus ADD_ATK_VALUE; with HAISUI, a quarter of the missing HP is
    /// added. Example: Atk 30, ADD_ATK_VALUE 1, HpMax 200 and HP 50 give (200 - 50) / 4.0 = 37.5,
    /// cast to 37, for a total of 68.
    /// </summary>
    private int getAtk() {
        bool ACTIVE_PLAYER = HANDLER_BATTLE.ActionActivePlayer;
        int ACTIVE_INDEX = HANDLER_BATTLE.ActionActiveIndex;

        if (ACTIVE_PLAYER) {
            if (this.HAISUI) {
                int hpMax = this.PARTY.getPlayerAccesser(ACTIVE_INDEX).getHpMax();
                int hp = this.PARTY.getPlayerAccesser(ACTIVE_INDEX).getHP();
                int add = (int)((hpMax - hp) / 4.0f);
                return this.PARTY.getPlayerAccesser(ACTIVE_INDEX).getAtk() 
                    + ADD_ATK_VALUE + add;
            } else {
                return this.PARTY.getPlayerAccesser(ACTIVE_INDEX).getAtk() 
                    + ADD_ATK_VALUE;
            }
        } else {
            if (this.HAISUI) {
                int hpMax = this.ENEMY.getEnemyAccesser(ACTIVE_INDEX).getHpMax();
                int hp = this.ENEMY.getEnemyAccesser(ACTIVE_INDEX).getHP();
                int add = (int)((hpMax - hp) / 4.0f);
                return this.ENEMY.getEnemyAccesser(ACTIVE_INDEX).getAtk() 
                    + ADD_ATK_VALUE + add;
            } else {
                return this.ENEMY.getEnemyAccesser(ACTIVE_INDEX).getAtk() 
                    + ADD_ATK_VALUE;
            }
        }
    }

    /// <summary>
    /// Returns one defence per defender on the side opposite the attacker, in the same index order
    /// the damage arrays use. It reads MDef when ELEMENT_MDEF is set and Def otherwise.
    /// </summary>
    private int[] getDef() {
        bool ACTIVE_PLAYER = HANDLER_BATTLE.ActionActivePlayer;
        bool ELEMENT = this.ELEMENT_MDEF;

        if (ACTIVE_PLAYER) {
            int[] enemyDef = new int[ENEMY.EnemyLength()];

            for (int i = 0; i < ENEMY.EnemyLength(); i++) {

                if (ELEMENT) {
                    enemyDef[i] = ENEMY.getEnemyAccesser(i).getMDef();
                } else {
                    enemyDef[i] = ENEMY.getEnemyAccesser(i).getDef();
                }

            }

            return enemyDef;

        } else {
            int[] partyDef = new int[PARTY.Player.Length];

            for (int i = 0; i < partyDef.Length; i++) {

                if (ELEMENT) {
                    partyDef[i] = PARTY.getPlayerAccesser(i).getMDef();
                } else {
                    partyDef[i] = PARTY.getPlayerAccesser(i).getDef();
                }

            }
            return partyDef;
        }
    }

    /// <summary>
    /// Finds the battle handler through HandlerManager on the GameManager-tagged object, and takes
    /// DamageCalculator from the skill-effect handler's HandlerSkill object. updateHandler needs
    /// all of these set first.
    /// </summary>
    private void Start () {
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        HANDLER_BATTLE = GameObject.FindGameObjectWithTag("GameManager")
            .GetComponent<HandlerManager>().Battle.GetComponent<HandlerBattle>();
        HANDLER_BATTLE_SKILLEFFECT = HANDLER_BATTLE.HandlerSkillEffect.GetComponent<HandlerBattleSkillEffect>();

        DCALC = HANDLER_BATTLE_SKILLEFFECT.HandlerSkill.GetComponent<DamageCalculator>();
        PARTY = GM.Party.GetComponent<PartyManager>();
        ENEMY = GM.Enemy.GetComponent<EnemyManager>();
        FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
    }
}
