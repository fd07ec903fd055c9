/*
 * Runs the damage-display step of a battle turn as a phase machine that advances on repeated
 * updateHandler calls. It reads the action the HandlerBattle parent prepared, spawns damage, miss
 * and critical markers over the defenders' boxes on the field, plays a sound, and waits for the
 * field's motions to finish. Only after the markers end does it reset the attacker to its stand
 * pose, apply HP changes through updateDamageData, clear skill state and set the parent's flow to
 * "DeadCheck". Skill actions read the per-defender ActionSkillDamage array; normal attacks read
 * the single ActionDamage value.
 */
using UnityEngine;

public class HandlerBattleDamageEffect : MonoBehaviour {

    /// <summary>
    /// Flow ID requested from the parent in the finishing phase, after HP has been applied and
    /// skill state cleared.
    /// </summary>
    private const string TRANS_FLOW_NAME = "DeadCheck";

    /// <summary>
    /// Current step. 0 chooses a path, 1, 10 and 21 wait for damage or miss motions, 20 spawns
    /// skill markers, and 99 applies results. Any other value (reached as 100) finishes and resets
    /// to 0.
    /// </summary>
    private int Phase;

    public GameObject ParentObject;
    /// <summary>
    /// Battle handler holding the current action: attacker side and index, target, damage,
    /// criticals and skill code. It is resolved from ParentObject in Start.
    /// </summary>
    private HandlerBattle PARENT;

    private GameManager GM;
    private PolyFieldViewManager FIELD;
    private PartyManager PARTY;
    private EnemyManager ENEMY;
    private TabViewManager TAB;
    private DatabaseSkill DBSKILL;

    private SoundEffectPlayer SE;

    /// <summary>
    /// Advances at most one phase per call, so it must be called repeatedly until it sets the flow
    /// ID. A normal hit runs 0 → 1 → 99 → 100, a normal miss 0 → 10 → 99 → 100, and a combat skill
    /// 0 → 20 → 21 → 99 → 100.
    /// </summary>
    public void updateHandler() {

        switch (this.Phase) {

        case 0 :

            if (this.PARENT.ActionUseSkill) {

                // A "wait" skill code jumps straight to the finishing phase, so no marker is shown
                // and no HP changes; initSkillState still clears the skill flags there.
                if (this.PARENT.ActionUseSkillCode == "wait") {
                    this.Phase = 100;
                } else {
                    string skillElement = this.DBSKILL.getElement(this.PARENT.ActionUseSkillCode);
                    // The element from the skill database picks the path. "戦闘" goes to the
                    // skill-marker phases, while "回復" and unknown elements jump to 100, skipping
                    // phase 99 and updateDamageData.
                    switch (skillElement) {
                    case "戦闘" :
                        this.Phase = 20;
                        break;
                    case "回復" :
                        this.Phase = 100;
                        break;
                    default :
                        Debug.LogError("skill element err : " + skillElement);
                        this.Phase = 100;
                        break;
                    }
                }
                
            } else {

                // A negative ActionDamage means the normal attack missed. Phase 10 then waits only
                // for the miss motion, while phase 1 waits only for the damage motion.
                if (this.PARENT.ActionDamage < 0) {
                    CreateMiss();
                    this.Phase = 10;
                } else {
                    CreateDamage();
                    this.Phase++;
                }

            }
            break;

        case 1 :
            if (FIELD.getMotionEndDamage()) this.Phase = 99;

            break;

        case 20 :
            CreateSkillDamage();
            CreateSkillSound();
            this.Phase++;
            break;

        case 21 :
            // A skill can spawn damage and miss markers in the same action, so both motions must
            // report finished before results are applied.
            if (FIELD.getMotionEndDamage() && FIELD.getMotionEndMiss()) {
                this.Phase = 99;
            }
            break;

        case 10 :
            if (FIELD.getMotionEndMiss()) this.Phase = 99;

            break;

        case 99 :
            // Markers are removed and the attacker returned to its stand pose before HP is
            // written, so HP changes land only after the animations have played.
            this.FIELD.DestroyDamage();
            this.FIELD.setCharaTexureStyle(
                this.PARENT.ActionActivePlayer,
                this.PARENT.ActionActiveIndex,
                "stand");
            updateDamageData();
            this.Phase++;
            break;

        // Reached with Phase 100. Resetting to 0 here readies the handler for the next action
        // before control passes to the next flow.
        default :
            this.Phase = 0;

            // Skill data is cleared only now, after updateDamageData has read ActionSkillDamage in
            // phase 99.
            if (this.PARENT.ActionUseSkill) {
                initSkillState();
            }

            this.PARENT.setFlowID(TRANS_FLOW_NAME);
            break;
        }
    }

    /// <summary>
    /// Builds position arrays for hits, misses and criticals, where index i of ActionSkillDamage
    /// and ActionCritical is defender i. Each group takes two passes: the first counts entries to
    /// size the array, and the second reuses the counter as the write index. Example: damage [12,
    /// -1, -2] with criticals [true, false, false] gives one damage marker of 12 and one critical
    /// marker at box 0, one miss marker at box 1, and none at box 2.
    /// </summary>
    private void CreateSkillDamage() {

        int[] skillDamage = this.PARENT.ActionSkillDamage;

        //attribute count
        int attCount = 0; int missCount = 0; int criticalCount = 0;
        for (int i = 0; i < skillDamage.Length; i++) {
            // Only 0 or more counts as a hit and only exactly -1 as a miss; other negative values,
            // such as -2, get no marker.
            if (skillDamage[i] >= 0) {
                attCount++;
            } else if (skillDamage[i] == -1) {
                missCount++;
            }
        }

        for (int i = 0; i < this.PARENT.ActionCritical.Length; i++) {
            if (this.PARENT.ActionCritical[i]) {
                criticalCount++;
            }
        }

        Vector3[] attackPos = new Vector3[attCount];
        Vector3[] missPos = new Vector3[missCount];
        Vector3[] criticalPos = new Vector3[criticalCount];

        int[] attackDamage = new int[attCount]; 

        if (criticalCount > 0) {
            criticalCount = 0;
            for (int i = 0; i < this.PARENT.ActionCritical.Length; i++) {
                if (this.PARENT.ActionCritical[i]) {

                    // When a player acts, the defenders sit in the enemy boxes; when an enemy
                    // acts, they sit in the player boxes.
                    if (this.PARENT.ActionActivePlayer) {
                        criticalPos[criticalCount] = this.FIELD.PolyEnemyBox[i].transform.position;
                    } else {
                        criticalPos[criticalCount] = this.FIELD.PolyPlayerBox[i].transform.position;
                    }

                    criticalCount++;
                }

            }

            this.FIELD.CreateCritical(criticalPos);
        }

        if (attCount > 0) {
            attCount = 0;
            for (int i = 0; i < skillDamage.Length; i++) {
                if (skillDamage[i] >= 0) { 
                    attackDamage[attCount] = skillDamage[i];

                    if (this.PARENT.ActionActivePlayer) {
                        attackPos[attCount] = this.FIELD.PolyEnemyBox[i].transform.position;
                    } else {
                        attackPos[attCount] = this.FIELD.PolyPlayerBox[i].transform.position;
                    }

                    attCount++;
                }
            }

            this.FIELD.CreateDamage(attackDamage, attackPos);
        }

        if (missCount > 0) {
            missCount = 0;
            for (int i = 0; i < skillDamage.Length; i++) {
                if (skillDamage[i] == -1) {

                    if (this.PARENT.ActionActivePlayer) {
                        missPos[missCount] = this.FIELD.PolyEnemyBox[i].transform.position;
                    } else {
                        missPos[missCount] = this.FIELD.PolyPlayerBox[i].transform.position;
                    }

                    missCount++;
                }
            }

            this.FIELD.CreateMiss(missPos);
        }
    }

    /// <summary>
    /// Picks a sound effect from the exact skill code, with several codes sharing one effect. Codes
    /// not listed log an error and play nothing, so a new combat skill needs its own case here.
    /// </summary>
    private void CreateSkillSound() {
        string code = PARENT.ActionUseSkillCode;
        switch (code) {
        case "assasin" : SE.PlaySE("skillAssasin"); break;

        case "bash1" : SE.PlaySE("skillBash"); break;
        case "bash2" : SE.PlaySE("skillBash"); break;
        case "bash3" : SE.PlaySE("skillBash"); break;
        case "bash4" : SE.PlaySE("skillBash"); break;
        case "bash5" : SE.PlaySE("skillBash"); break;

        case "rain1" : SE.PlaySE("skillEagle"); break;
        case "rain2" : SE.PlaySE("skillEagle"); break;
        case "rain3" : SE.PlaySE("skillEagle"); break;
        case "rain4" : SE.PlaySE("skillEagle"); break;
        case "rain5" : SE.PlaySE("skillEagle"); break;

        case "burst1" : SE.PlaySE("skillBurst"); break;
        case "burst2" : SE.PlaySE("skillBurst"); break;
        case "burst3" : SE.PlaySE("skillBurst"); break;
        case "burst4" : SE.PlaySE("skillBurst"); break;
        case "burst5" : SE.PlaySE("skillBurst"); break;

        case "enburst" : SE.PlaySE("skillBurst"); break;

        case "eagle" : SE.PlaySE("skillEagle"); break;

        case "nagi1" : SE.PlaySE("skillNagiharai"); break;
        case "nagi2" : SE.PlaySE("skillNagiharai"); break;
        case "nagi3" : SE.PlaySE("skillNagiharai"); break;
        case "nagi4" : SE.PlaySE("skillNagiharai"); break;
        case "nagi5" : SE.PlaySE("skillNagiharai"); break;

        case "haisui" : SE.PlaySE("skillAssasin"); break;

        default : Debug.LogError("unkwon sound effect code :" + code); break;
        }

    }

    /// <summary>
    /// Shows one miss marker over the single target at ActionTargetIndex on the defending side and
    /// plays the miss sound.
    /// </summary>
    private void CreateMiss() {

        Vector3 targetPosision = new Vector3();
        if (this.PARENT.ActionActivePlayer) {
            targetPosision = this.FIELD.PolyEnemyBox[this.PARENT.ActionTargetIndex].transform.position;
        } else {
            targetPosision = this.FIELD.PolyPlayerBox[this.PARENT.ActionTargetIndex].transform.position;
        }

        Vector3[] pos = { targetPosision };
        this.FIELD.CreateMiss(pos);
        SE.PlaySE("miss");
    }

    /// <summary>
    /// Shows ActionDamage over the single target. If ActionCritical is set for that target index,
    /// it adds a critical marker and plays the critical sound; otherwise it plays the normal attack
    /// sound. ActionCritical must therefore be long enough to hold ActionTargetIndex.
    /// </summary>
    private void CreateDamage() {
        Vector3 targetPosision = new Vector3();
        if (this.PARENT.ActionActivePlayer) {
            targetPosision = this.FIELD.PolyEnemyBox[this.PARENT.ActionTargetIndex].transform.position;
        } else {
            targetPosision = this.FIELD.PolyPlayerBox[this.PARENT.ActionTargetIndex].transform.position;
        }

        this.FIELD.CreateDamage(PARENT.ActionDamage, targetPosision);

        if (this.PARENT.ActionCritical[this.PARENT.ActionTargetIndex]) {
            Vector3[] critical = { targetPosision };
            this.FIELD.CreateCritical(critical);
            SE.PlaySE("critical");

        } else {

            SE.PlaySE("attack");
        }
    }

    /// <summary>
    /// Applies the action's HP changes. The two helpers test ActionUseSkill in opposite ways, so
    /// exactly one of them does any work per call.
    /// </summary>
    public void updateDamageData() {
        updateDamageBySkillAttack();
        updateDamageByNormalAttack();
    }

    /// <summary>
    /// For a skill, subtracts each entry of 0 or more in ActionSkillDamage from the HP of the
    /// defender with the same index; -1 and -2 leave HP alone. Example: enemy HP [40, 30] with
    /// damage [15, -1] becomes [25, 30]. The loop covers the whole defending side, so the array
    /// must be at least that long, and the attacker's use-skill flag is cleared afterwards.
    /// </summary>
    private void updateDamageBySkillAttack() {

        if (this.PARENT.ActionUseSkill) {
            bool ACTIVE = this.PARENT.ActionActivePlayer;
            int ACTIVE_INDEX = this.PARENT.ActionActiveIndex;
            int[] DAMAGE = this.PARENT.ActionSkillDamage;

            if (ACTIVE) {
                for (int i = 0; i < this.ENEMY.EnemyLength(); i++) {
                    if (DAMAGE[i] >= 0) {
                        int hp = this.ENEMY.getEnemyAccesser(i).getHP();
                        this.ENEMY.getEnemyAccesser(i).setHP(hp - DAMAGE[i]);
                    }
                }

                CharacterAccesser AC = this.PARTY.getPlayerAccesser(ACTIVE_INDEX);
                if (AC.getUseSkill()) AC.setUseSkill(false);

            } else {
                for (int i = 0; i < this.PARTY.Player.Length; i++) {
                    if (DAMAGE[i] >= 0) {
                        int hp = this.PARTY.getPlayerAccesser(i).getHP();
                        this.PARTY.getPlayerAccesser(i).setHP(hp - DAMAGE[i]);
                        // HP bars are refreshed after each damaged player, not once after the
                        // loop.
                        this.TAB.updateStyleBattleHUDBarHP();
                    }
                }

                CharacterAccesser AC = this.ENEMY.getEnemyAccesser(ACTIVE_INDEX);
                if (AC.getUseSkill()) AC.setUseSkill(false);

            }
        }

    }

    /// <summary>
    /// For a normal attack, subtracts ActionDamage from the single target's HP and refreshes the
    /// HUD bars when a player was hit. It then clears the attacker's use-skill flag.
    /// </summary>
    private void updateDamageByNormalAttack() {
        if (!this.PARENT.ActionUseSkill) {
            bool ACTIVE = this.PARENT.ActionActivePlayer;
            int ACTIVE_INDEX = this.PARENT.ActionActiveIndex;
            int TARGET = this.PARENT.ActionTargetIndex;
            int DAMAGE = this.PARENT.ActionDamage;
            // A miss is stored as a negative value; without turning it into 0, hp - DAMAGE would
            // raise the target's HP.
            if (DAMAGE < 0) DAMAGE = 0;     // ミス

            if (ACTIVE) {
                int hp = this.ENEMY.getEnemyAccesser(TARGET).getHP();
                this.ENEMY.getEnemyAccesser(TARGET).setHP(hp - DAMAGE);

                CharacterAccesser AC = this.PARTY.getPlayerAccesser(ACTIVE_INDEX);
                if (AC.getUseSkill()) AC.setUseSkill(false);

            } else {
                int hp = this.PARTY.getPlayerAccesser(TARGET).getHP();
                this.PARTY.getPlayerAccesser(TARGET).setHP(hp - DAMAGE);
                this.TAB.updateStyleBattleHUDBarHP();

                CharacterAccesser AC = this.ENEMY.getEnemyAccesser(ACTIVE_INDEX);
                if (AC.getUseSkill()) AC.setUseSkill(false);
            }
        }
    }

    /// <summary>
    /// Clears the attacker's use-skill flag, drops the per-defender skill damage and marks the
    /// action as not a skill, so the next action starts with no leftover skill data. It also covers
    /// the "wait" and "回復" paths, which never reach updateDamageData.
    /// </summary>
    private void initSkillState() {
        if (PARENT.ActionActivePlayer) {
            CharacterAccesser CA = PARTY.getPlayerAccesser(PARENT.ActionActiveIndex);
            if (CA.getUseSkill()) CA.setUseSkill(false);
        } else {
            CharacterAccesser CA = ENEMY.getEnemyAccesser(PARENT.ActionActiveIndex);
            if (CA.getUseSkill()) CA.setUseSkill(false);
        }
        PARENT.ActionSkillDamage = null;
        PARENT.ActionUseSkill = false;
    }

    /// <summary>
    /// Looks up the shared managers by tag and through GameManager. updateHandler dereferences all
    /// of these, so it must not run before Start.
    /// </summary>
    private void Start () {
        GM          = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        DBSKILL     = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
        PARENT      = ParentObject.GetComponent<HandlerBattle>();
        FIELD       = GM.PolyField.GetComponent<PolyFieldViewManager>();
        ENEMY       = GM.Enemy.GetComponent<EnemyManager>();
        PARTY       = GM.Party.GetComponent<PartyManager>();
        TAB         = GM.TabView.GetComponent<TabViewManager>();
        SE          = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
    }
}
