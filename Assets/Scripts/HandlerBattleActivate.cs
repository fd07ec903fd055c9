/*
 * Drives the waiting phase of battle every frame. While no item icon is touched, it advances the
 * active timer of each living player and enemy and refreshes the HUD gauges. When a character is
 * ready, it records who acts in the shared HandlerBattle and switches the flow to AtkProccess. A
 * touched item slot instead passes the slot index to the item-use handler and switches the flow to
 * ItemUse. The timers live in each CharacterAccesser, and the attack process handler resets the
 * actor's timer once it acts.
 */
using UnityEngine;

public class HandlerBattleActivate : MonoBehaviour
{
	private const string TRANS_FLOW_NAME1 = "AtkProccess";
	private const string TRANS_FLOW_NAME2 = "ItemUse";
	/// <summary>
	/// Base wait in seconds before any character can act; the speed-scaled option time is added on
	/// top of it.
	/// </summary>
	private const float MinSpeedTime = 0.5f;
	
	public GameObject ParentObject;
	
	private HandlerBattle PARENT;
	private GameManager GM;
	private PartyManager PARTY;
	private EnemyManager ENEMY;
	private OptionParameter OPTION;
	private TabViewManager TAB;
	private OwnerManager OWNER;
	private DatabaseItem DBITEM;

	void Start ()
	{
		this.PARENT = ParentObject.GetComponent<HandlerBattle> ();
		GameManager GM = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		this.OWNER = GM.Owner.GetComponent<OwnerManager> ();
		this.PARTY = GM.Party.GetComponent<PartyManager> ();
		this.ENEMY = GM.Enemy.GetComponent<EnemyManager> ();
		this.OPTION = GameObject.FindGameObjectWithTag ("Option").GetComponent<OptionParameter> ();
		this.TAB = GM.TabView.GetComponent<TabViewManager> ();
		this.DBITEM = GameObject.FindGameObjectWithTag ("DbItem").GetComponent<DatabaseItem> ();
	}
	
	public void updateHandler ()
	{
		// -1 means no item icon is touched, so time only advances while the player is not choosing
		// an item.
		if (TAB.updateStyleBattleTouchItemIcon () == -1) {
			//キャラのActiveフラグをアップデート
			updateActivate ();
			//ゲージアップデート
			TAB.updateStyleBattleHUDBarAct ();	
		
			//アクティブなキャラ(仲間 or 敵)を検索する
			int[] info = getActivateCharacter ();
			// info[0] is 1 for a player, 2 for an enemy and 0 when nobody is ready; info[1] is
			// that character's index within its party.
			int type = info [0];
			//行動が可能なキャラが検索できた場合
			if (type > 0) {
				int index = info [1];
				switch (type) {
			
				case 1:
					//仲間をArmにしてEnemyをLegにする
					PARENT.ActionActivePlayer = true;
					break;
				case 2:
					//仲間をLegにしてEnemyをArmにする
					PARENT.ActionActivePlayer = false;
					break;
				default:
					Debug.LogError ("Activate Error : " + type);
					PARENT.ActionActivePlayer = true;
					break;
			
				}

				//arm:ActiveIndexはPLAYERのINDEX , leg:ActiveIndexはENEMYのINDEX
				PARENT.ActionActiveIndex = index;

				//次に進むループとして攻撃を代入
				PARENT.setFlowID (TRANS_FLOW_NAME1);
			}
		} else {
			//アイテム使用状況をチェックする
			Debug.Log ("TouchItem : " + TAB.updateStyleBattleTouchItemIcon ());
			// The touched slot index selects the owned item; an empty code means the slot holds
			// nothing, and the touch is ignored.
			int touchIndex = TAB.updateStyleBattleTouchItemIcon ();
			string itemCode = OWNER.getHaveItem (touchIndex);
			if (itemCode != string.Empty) {
				//アイテムに触れた時に動作する
				string itemElement = DBITEM.getElement (itemCode);
				//戦闘アイテムならばフローをItemUseに変更する。
				//回復アイテムならばフローをItemUseに変更する。
				if (itemElement == "戦闘") {
					// Battle and recovery items take the same path; an item of any other element
					// leaves the flow unchanged.
					PARENT.HandlerItemUse.GetComponent<HandlerBattleItemUse> ().setLaunch (touchIndex);
					PARENT.setFlowID (TRANS_FLOW_NAME2);
				} else if (itemElement == "回復") {
					PARENT.HandlerItemUse.GetComponent<HandlerBattleItemUse> ().setLaunch (touchIndex);
					PARENT.setFlowID (TRANS_FLOW_NAME2);
				}
			}
		}
	}
	
	/// <summary>
	/// Both parties use the same option time, so a player and an enemy of equal speed fill their
	/// gauges at the same rate.
	/// </summary>
	private void updateActivate ()
	{
		//プレイヤーパーティの人数
		int playerLength = PARTY.Player.Length;
		//エネミーパーティの敵員数
		int enemyLength = ENEMY.EnemyLength ();
		//入力速度による配列値
		float timeDistance = OPTION.getBattleActivateTime ();
		
		//プレイヤー操作側のアクティブ管理をできるようにする。
		for (int i = 0; i < playerLength; i++) {
			CharacterAccesser playerParameter = PARTY.getPlayerAccesser (i);
			bool deadTriger = PARTY.getPlayerFunction (i).getIsDead ();
			// Dead characters are skipped, so their timers do not advance.
			if (!deadTriger)
				updateActivateCharacter (playerParameter, timeDistance);
		}
		//管理側のアクティブ管理
		for (int i = 0; i < enemyLength; i++) {
			CharacterAccesser enemyParameter = ENEMY.getEnemyAccesser (i);
			bool deadTriger = ENEMY.getEnemyFunction (i).getIsDead ();
			if (!deadTriger)
				updateActivateCharacter (enemyParameter, timeDistance);
		}
	}

	//CharacterAccesser値に与えられた時間差を参照しアクティブゲージを更新する
	private void updateActivateCharacter (CharacterAccesser acs, float SpeedTimeDistance)
	{
		//ゲージをUpdateでカウントアップ
		acs.setActiveTimer (acs.getActiveTimer () + Time.deltaTime);
		// The threshold is 0.5 s plus the option time, scaled by how far speed is below 99. With
		// option time 2 and speed 33, speedDistance = 1 - 33/99 ≈ 0.667 and speedAdjust ≈ 1.333,
		// so the character becomes active once the timer passes about 1.833 s. Speed 99 waits only
		// 0.5 s.
		float timer = acs.getActiveTimer ();
		//スピードを参照して早さを決定
		int speed = acs.getSpd ();
		//スピードは99を最短として*2までの間
		float speedDistance = 1f - speed / 99f;
		//残り時間の調整値も含めて最短時間を決定
		float speedAdjust = SpeedTimeDistance * speedDistance;
		//0.5秒は生存最低ライン、それにキーを入れる時間差の
		if (timer > MinSpeedTime + speedAdjust)
			acs.setActive (true);
		// The gauge is the elapsed share of that threshold in percent: 0.9 s of 1.833 s gives 49.
		// It is not capped here and keeps rising past 100 until the actor's timer is reset.
		acs.setActiveGuage ((int)(timer / (MinSpeedTime + speedAdjust) * 100f));
	}

	private void updateActivateEnemy (GameManager GM, OptionParameter OPTION)
	{
		EnemyManager enemy = GM.Enemy.GetComponent<EnemyManager> ();
		int enemyLength = enemy.EnemyLength ();
		
		for (int i = 0; i < enemyLength; i++) {
			CharacterAccesser acsE = enemy.getEnemyAccesser (i);
			CharacterFunction functionE = enemy.getEnemyFunction (i);
			bool isDead = functionE.getIsDead ();
			//プレイヤーの死亡判定が出ていない時だけ動作する
			if (!isDead) {
				//スピードを参照して早さを決定
				int speed = acsE.getSpd ();
				float timeDistance = OPTION.getBattleActivateTime ();
				//スピード99は最短
				float speedDistance = 1f - speed / 99f;
				//残り時間の調整値も含めて最短時間を決定
				float speedAdjust = timeDistance * speedDistance;
				
				//ゲージをUpdateでカウントアップ
				acsE.setActiveTimer (acsE.getActiveTimer () + Time.deltaTime);
				float timerE = acsE.getActiveTimer ();
				//0.5秒は生存最低ライン、それにキーを入れる時間差の
				if (timerE > MinSpeedTime + speedAdjust)
					acsE.setActive (true);
			}
		}
	}
	
	private int[] getActivateCharacter ()
	{
		int enemyIndex = ENEMY.getActiveEnemyIndex ();
		int playerIndex = PARTY.getActiveCharaIndex ();
		
		// Players are checked before enemies, so when both sides have a ready character, the
		// player acts first.
		if (playerIndex != -1) {
			//プレイヤーに行動可能なキャラを発見
			return new int[2]{1, playerIndex};
		} else if (enemyIndex != -1) {
			//エネミーに行動可能なキャラを発見
			return new int[2]{2, enemyIndex};
		} else {
			return new int[2]{0, 0};
		}
	}

}
