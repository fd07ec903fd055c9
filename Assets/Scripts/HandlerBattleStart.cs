/*
 * Runs the opening of each battle. It clears the skill field states and boss pattern count, drops
 * the enemies in with the camera moved, and waits for them to land. It then plays the queen's
 * "ready" and "attack" motions, sets her battle idle motion, and switches to "WaitActiveBar". Each
 * call does at most one step, and the waiting phases simply return until the field or owner
 * reports the motion done.
 */
using UnityEngine;

public class HandlerBattleStart : MonoBehaviour {

	private const string TRANS_FLOW_NAME = "WaitActiveBar";

	//--------------------------
	// プロパティ宣言
	//--------------------------
	public GameObject parentObject;

	//--------------------------
	// クラス共有変数
	//--------------------------
	private int Phase ;

	//--------------------------
	// キャッシュ変数
	//--------------------------
	private HandlerBattle PARENT;
	private GameManager GM ;
	private PolyFieldViewManager FIELD ;
	private OwnerManager OWNER ;

	void Start () {
		PARENT = parentObject.GetComponent<HandlerBattle>();
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
	}

	public void updateHandler(){
		switch(Phase){
			case 0:
				// フィールドステート初期化
				PARENT.FieldStateSkillUse = false;
				PARENT.FieldStateAbsoluteHit = false;
				PARENT.FieldStateCritical = false;
				PARENT.FieldStateEnchantMagic = false;
				
				PARENT.BossPaternCount = 0 ;

				// 敵キャラ降ってくる
				FIELD.CreateEnemy();
				// The camera is moved while the enemies fall and returned with CameraMove(0) once
				// getEnemyFallEnd reports they have landed.
				FIELD.CameraMove(1);
				Phase++;
				break;
			case 1:
				if(FIELD.getEnemyFallEnd()){
					FIELD.CameraMove(0);
					Phase ++ ;
				}
				break;
			case 2:
				OWNER.setMotionLaunchQueen("ready");
				Phase++;
				break;
			case 3:
				if(OWNER.getMotionEndQueen()) Phase ++ ;
				break;
			case 4:
				OWNER.setMotionLaunchQueen("attack");
				Phase++;
				break;
			case 5:
				if(OWNER.getMotionEndQueen()) {
					OWNER.setMotionLaunchQueen("idlebattle");
					Phase ++ ;
				}
				break;
			default:
				// Reached at phase 6. Resetting to 0 lets the next battle replay the whole
				// sequence.
				Phase = 0;
				PARENT.setFlowID(TRANS_FLOW_NAME);
				break;
		}
	}
}
