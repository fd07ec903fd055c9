/*
 * Runs the "SkillEffect" battle flow. It shows the skill name and icon over the actor, then ticks
 * HandlerBattleSkillEffectSelecter each frame until it reports done. After that it refreshes the
 * HP and SP bars and hands the flow to "DamageEffect". A skill code of "wait" skips all of this
 * and instead shows a message with the acting enemy's name for about 0.6 seconds.
 */
using UnityEngine;

public class HandlerBattleSkillEffect : MonoBehaviour {

	private const string TRANS_FLOW_NAME = "DamageEffect";

	//--------------------------
	// クラス共有変数
	//--------------------------
	private int Phase;

	//--------------------------
	// プロパティ宣言
	//--------------------------
	public GameObject ParentObject;
	public GameObject HandlerSkill ;

	//--------------------------
	// キャッシュ変数
	//--------------------------
	private float Timer;
	private HandlerBattle PARENT;
	private GameManager GM;
	private PolyFieldViewManager FIELD;
	private TabViewManager TAB;
	private DatabaseSkill DBSKILL;
	private SoundEffectPlayer SE;
	private EnemyManager ENEMY ;

	public void updateHandler(){
		switch(Phase){
		case 0:
			// The wait path reads the enemy list at ActionActiveIndex whatever ActionActivePlayer
			// holds.
			if(PARENT.ActionUseSkillCode == "wait"){
				Phase = 100;
			}else{
				Phase ++ ;
			}
			break;
		case 1:
			// スキルアイコン表示
			CreateSkillIcon();
			SE.PlaySE("pyoko");
			Phase++;
			break;
		case 2:
			if(FIELD.getMotionEndSkillIcon()) Phase ++ ;
			break;
		case 3:
			// 個々のスキルを進行する
			if(updateSkillHandler()){
				Phase ++ ;
			}
			break;
		case 4:
			TAB.updateStyleBattleHUDBarHP();
			TAB.updateStyleBattleHUDBarSP();
			// Phase 5 has no case, so the next call reaches default.
			Phase++;
			break;
		case 100:
			TAB.ShowInfobar(ENEMY.getEnemyAccesser(PARENT.ActionActiveIndex).getName() + "はようすをみている");
			Phase ++;
			break;
		case 101:
			// The check comes before the add, so the message stays until the accumulated frame
			// time passes 0.6 seconds. Timer is zeroed only when leaving, ready for the next wait.
			if(Timer > 0.6f){
				Phase ++;
				Timer = 0f;
				TAB.HideInfobar();
			}else{
				Timer += Time.deltaTime;
			}
			break;
		default:
			// Resetting Phase here is what makes the next skill start again from phase 0.
			Phase = 0;
			PARENT.setFlowID(TRANS_FLOW_NAME);
			break;
		}
	}

	private bool updateSkillHandler(){
		return HandlerSkill.GetComponent<HandlerBattleSkillEffectSelecter>().updateHandler();
	}

	private void CreateSkillIcon(){

		// Txtにスキル名
		string skillName = DBSKILL.getName(PARENT.ActionUseSkillCode);
		TAB.ShowInfobar("スキル " + skillName);

		bool player = PARENT.ActionActivePlayer;
		int index = PARENT.ActionActiveIndex;

		Vector3 pos = new Vector3();

		if(player){
			pos = FIELD.PolyPlayerBox[index].transform.position;
		}else{
			pos = FIELD.PolyEnemyBox[index].transform.position;
		}

		FIELD.CreateSkillIcon(pos, PARENT.ActionUseSkillCode);
		// The jump motion uses the same side and index as the icon position.
		FIELD.setMotionPyon(player,index);
	}

	void Start () {
		PARENT = ParentObject.GetComponent<HandlerBattle>();
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
		ENEMY = GM.Enemy.GetComponent<EnemyManager>();
		DBSKILL =	GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>() ;
	}

}
