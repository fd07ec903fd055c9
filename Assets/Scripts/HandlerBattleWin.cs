/*
 * Runs the victory sequence. It shows result coins over every enemy box, plays the queen's jump,
 * then pays money, records the defeated enemy codes, counts the battle and removes the enemies.
 * Finally it resets the battle flow and switches the GameManager to either clear or the next reel
 * check. Waiting phases return until the field or owner reports the motion finished.
 */
using UnityEngine;

public class HandlerBattleWin : MonoBehaviour {

	/// <summary>
	/// Passed to GameManager.setFlowByName, not HandlerBattle.setFlowID.
	/// </summary>
	private const string TRANS_FLOW_NAME = "ReelEndCheck";

	//--------------------------
	// クラス共有変数
	//--------------------------
	private int Phase;

	//--------------------------
	// プロパティ宣言
	//--------------------------
	public GameObject ParentObject;

	//--------------------------
	// キャッシュ変数
	//--------------------------
	private HandlerBattle PARENT;
	private GameManager GM;
	private PolyFieldViewManager FIELD;
	private EnemyManager ENEMY;
	private TabViewManager TAB;
	private OwnerManager OWNER;
	private SlotReelManager SLOT;
	private SoundEffectPlayer SE;
	private SoundBackPlayer BGM;

	public void updateHandler(){
		
		switch(Phase){
			// リザルトコイン表示
		case 0:
			CreateCoin();
			SE.PlaySE("coin");
			Phase ++ ;
			break;
			// リザルトコイン完了検知
		case 1:
			if(FIELD.getMotionEndResultCoin()) Phase ++ ;
			break;
			// クイーンジャンプ開始
		case 2:
			OWNER.setMotionLaunchQueen("jump");
			Phase ++ ;
			break;
			// クイーンジャンプ完了検知
		case 3:
			if(OWNER.getMotionEndQueen()){
				OWNER.setMotionLaunchQueen("idle");
				Phase ++ ;
			}
			break;
		case 4:
			// The reward is Price per enemy: a Price of 10 with 3 enemies adds 30. Both the count
			// and the codes are read before DestroyAllEnemy is called.
			OWNER.setMoney(OWNER.getMoney() + SLOT.Price * ENEMY.EnemyLength());
			for (int i = 0; i < ENEMY.EnemyLength() ; i++) {
				OWNER.setAddDestroyEnemyCode(ENEMY.getEnemyAccesser(i).getCode());
			}
			OWNER.setBattleCount(OWNER.getBattleCount() + 1);
			FIELD.DestroyAllEnemy();
			Phase ++ ;
			break;
		default:
			Phase = 0;
			TAB.HideAllStyleHUD();
			// The battle flow returns to "Start" in both branches. A boss win clears the StageData
			// Boss flag and goes to "GameClear"; otherwise the reel check follows and the BGM
			// crossfades.
			PARENT.setFlowID("Start");
			if(PARENT.BossBattle){
				GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>().Boss = false;
				TAB.BossPaper.SetActiveRecursively(false);
				GM.setFlowByName("GameClear");
			}else{
				GM.setFlowByName(TRANS_FLOW_NAME);
				BGM.CrossFeedPlaySound(false,false);
			}
			break;
		}
	}

	private void CreateCoin(){
		// One coin position per PolyEnemyBox slot, whichever enemies those slots hold.
		Vector3[] pos = new Vector3[FIELD.PolyEnemyBox.Length];
		for (int i = 0; i < pos.Length ; i++) {
			pos[i] = FIELD.PolyEnemyBox[i].transform.position;
		}
			
		FIELD.CreateResultCoin(pos);
	}

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
		PARENT = ParentObject.GetComponent<HandlerBattle>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		ENEMY = GM.Enemy.GetComponent<EnemyManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		BGM = GM.BGM.GetComponent<SoundBackPlayer>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
