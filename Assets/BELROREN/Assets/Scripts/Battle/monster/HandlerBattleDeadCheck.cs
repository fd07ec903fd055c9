/*
 * Runs after damage is applied. Every combatant whose getIsDead reports true gets its active gauge
 * and timer zeroed, is made inactive and is switched to its death pose. The parent flow then moves
 * to "Lose", "Win" or "WaitActiveBar". The party is checked first, so if both sides are wiped out
 * at once the result is a loss.
 */
using UnityEngine;

public class HandlerBattleDeadCheck : MonoBehaviour {

    private const string TRANS_FLOW_NAME1 = "WaitActiveBar";
    private const string TRANS_FLOW_NAME2 = "Win";
    private const string TRANS_FLOW_NAME3 = "Lose";

    public GameObject ParentObject;
    private HandlerBattle PARENT;

    private GameManager GM;
    private PolyFieldViewManager FIELD;
    private PartyManager PARTY;
    private EnemyManager ENEMY;

    /// <summary>
    /// Finishes in a single call: the dead check and the flow choice happen together, with no
    /// waiting phase.
    /// </summary>
    public void updateHandler() {

        updateDeadCheck();

        if (this.PARTY.getAllDead()) {
            this.PARENT.setFlowID(TRANS_FLOW_NAME3);
        } else if (this.ENEMY.getAllDead()) {
            this.PARENT.setFlowID(TRANS_FLOW_NAME2);
        } else {
            this.PARENT.setFlowID(TRANS_FLOW_NAME1);
        }
    }

    /// <summary>
    /// Walks both sides in full on each call, so combatants that died earlier are written again
    /// with the same values.
    /// </summary>
    private void updateDeadCheck() {   

        // player
        for (int i = 0; i < this.PARTY.Player.Length; i++) {
            bool isDead = this.PARTY.getPlayerFunction(i).getIsDead();

            if (isDead) {
                CharacterAccesser accesser = this.PARTY.getPlayerAccesser(i);
                accesser.setActiveGuage(0);
                accesser.setActiveTimer(0.0f);
                accesser.setActive(false);

                this.FIELD.setCharaTexureStyle(true, i, "death");

            }
        }

        //enemy
        for (int j = 0; j < this.ENEMY.EnemyLength(); j++) {
            bool isDead = this.ENEMY.getEnemyFunction(j).getIsDead();

            if (isDead) {
                CharacterAccesser accesser = this.ENEMY.getEnemyAccesser(j);
                accesser.setActiveGuage(0);
                accesser.setActiveTimer(0.0f);
                accesser.setActive(false);
            
                this.FIELD.setCharaTexureStyle(false, j, "death");

            }
        }
    }

    private void Start () {
        GM          = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        PARENT      = this.ParentObject.GetComponent<HandlerBattle>();
        FIELD       = GM.PolyField.GetComponent<PolyFieldViewManager>();
        ENEMY       = GM.Enemy.GetComponent<EnemyManager>();
        PARTY       = GM.Party.GetComponent<PartyManager>();
	}
}
