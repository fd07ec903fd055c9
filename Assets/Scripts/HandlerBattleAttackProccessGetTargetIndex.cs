/*
 * Picks the index of the character to attack on the side opposite the actor. It counts the living
 * targets, lists their indices in party order, and favours the first entry by the parent's
 * AttackFrontPercent; otherwise it chooses one of the others at random.
 */
using UnityEngine;

public class HandlerBattleAttackProccessGetTargetIndex : MonoBehaviour
{
	public GameObject ParentObject;
	private HandlerBattle GROUND_PARENT;
	private HandlerBattleAttackProccess PARENT;
	
	private GameManager GM;
	private PartyManager PARTY;
	private EnemyManager ENEMY;

	/// <summary>
	/// Suppose enemy 0 is dead and enemies 1 and 2 are alive, so the list is {1, 2}. A roll below
	/// 92 picks enemy 1. Otherwise Random.Range(1, 2), whose upper bound is exclusive, gives
	/// position 1, which is enemy 2.
	/// </summary>
	public int getToAttackIndex ()
	{
		//対象数を求める
		int targetNum = getTargetNum ();
		//対象リストを求める
		int[] targetIndexL = getTargetIndexList (targetNum);

		//ターゲット数が1の場合は強制的にゼロ番号を指定する。
		if (targetNum <= 1)
			return targetIndexL [0];

		//92%でゼロ番号
		if (Random.Range (0, 100) < PARENT.getAttackFrontPercent ())
			return targetIndexL [0];
		
		//8%でそれ以外の番号を指定する。
		return targetIndexL [Random.Range (1, targetIndexL.Length)];
	}

	//指定数分の対象者リストを返却する。
	private int[] getTargetIndexList (int targetNum)
	{
		// The array length is the living count from getTargetNum, so both methods must use the
		// same dead test for the list to fill exactly.
		int[] targetIndexList = new int[targetNum];
		
		//生存者リストを取得する
		int liveCount = 0;
		if (GROUND_PARENT.ActionActivePlayer) {
			//ターゲットは敵
			for (int i = 0; i < ENEMY.EnemyLength(); i++) {	
				bool isDead = ENEMY.getEnemyFunction (i).getIsDead ();
				if (!isDead) {
					targetIndexList [liveCount] = i;
					liveCount++;
				}
			}
		} else {
			//ターゲットはPlayer
			for (int i = 0; i < PARTY.Player.Length; i++) {	
				bool isDead = PARTY.getPlayerFunction (i).getIsDead ();
				if (!isDead) {
					targetIndexList [liveCount] = i;
					liveCount++;
				}
			}
		}
		return targetIndexList;
	}

	private int getTargetNum ()
	{
		int targetNum = 0;
		if (GROUND_PARENT.ActionActivePlayer) {
			//生存対象数を求める
			for (int i = 0; i < ENEMY.EnemyLength(); i++) {	
				bool isDead = ENEMY.getEnemyFunction (i).getIsDead ();
				if (!isDead) {
					targetNum++;
				}
			}
		} else {
			//生存対象数を求める
			for (int i = 0; i < PARTY.Player.Length; i++) {	
				bool isDead = PARTY.getPlayerFunction (i).getIsDead ();
				if (!isDead) {
					targetNum++;
				}
			}
		}
		return targetNum;
	}

	void Start ()
	{
		PARENT = ParentObject.GetComponent<HandlerBattleAttackProccess> ();
		GROUND_PARENT = PARENT.ParentObject.GetComponent<HandlerBattle> ();
		GameManager GM = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		this.PARTY = GM.Party.GetComponent<PartyManager> ();
		this.ENEMY = GM.Enemy.GetComponent<EnemyManager> ();
	}
}
