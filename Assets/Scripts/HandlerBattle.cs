/*
 * Top-level battle state machine: each updateHandler call forwards one tick to the sub-handler
 * object for the current flow name. Those sub-handlers move the battle on by calling setFlowID.
 * This class also holds the state of the current action, such as acting side and index, skill
 * code, damage and flags, which the sub-handlers and skills read. The "Lose" flow has no
 * sub-handler and is handled inline.
 */
using UnityEngine;

public class HandlerBattle : MonoBehaviour {

	//--------------------------
	// クラス共有変数
	//--------------------------
	private string[] FlowName = {
		"Start"
		,"WaitActiveBar"
		,"ItemUse"
		,"AtkProccess"
		,"AtkEffect"
		,"SkillEffect"
		,"DamageEffect"
		,"DeadCheck"
		,"Win"
		,"Lose"
	};
	/// <summary>
	/// Indexes FlowName. It changes only through setFlowID, which assigns only indices found in
	/// FlowName.
	/// </summary>
	private int FlowID ;
	public int ActionActiveIndex ;
	/// <summary>
	/// True when a party member acts. Skill code uses it to choose between the party and enemy
	/// lists and between the player and enemy field boxes.
	/// </summary>
	public bool ActionActivePlayer ;
	public int ActionDamage;
	public int ActionTargetIndex ;
	public bool ActionUseSkill ;
	public int[] ActionSkillDamage ;
	public string ActionUseSkillCode;
	public string ActionAttackRange;
	public bool[] ActionCritical ;
	public bool ActionMiss ;

	// スキル使用時フィールドステート
	public bool FieldStateSkillUse ;
	public bool FieldStateCritical ;
	public bool FieldStateAbsoluteHit ;
	public bool FieldStateEnchantMagic ;

	// ボスバトル
	public bool BossBattle ;
	public int BossPaternCount ;
	

	//--------------------------
	// プロパティ宣言
	//--------------------------
	public GameObject HandlerStart ;
	public GameObject HandlerWaitActivate ;
	public GameObject HandlerItemUse ;
	public GameObject HandlerAttackProccess ;
	public GameObject HandlerAttackEffect ;
	public GameObject HandlerSkillEffect ;
	public GameObject HandlerDamageEffect ;
	public GameObject HandlerDeadCheck ;
	public GameObject HandlerWin ;

	/// <summary>
	/// Awake runs before the sub-handlers' Start, so the flow is "Start" before the first update.
	/// </summary>
	void Awake(){
		setFlowID("Start");
	}

	public void updateHandler(){

		// A name with no case here, such as "Lose", does nothing in the switch; "Lose" is handled
		// just below in the same call.
		switch(FlowName[FlowID]){
			case "Start":
				HandlerStart.GetComponent<HandlerBattleStart>().updateHandler();
				break;
			case "WaitActiveBar":
				HandlerWaitActivate.GetComponent<HandlerBattleActivate>().updateHandler();
				break;
			case "ItemUse":
				HandlerItemUse.GetComponent<HandlerBattleItemUse>().updateHandler();
				break;
			case "AtkProccess":
				HandlerAttackProccess.GetComponent<HandlerBattleAttackProccess>().updateHandler();
				break;
			case "AtkEffect":
				HandlerAttackEffect.GetComponent<HandlerBattleAttackEffect>().updateHandler();
				break;
			case "SkillEffect":
				HandlerSkillEffect.GetComponent<HandlerBattleSkillEffect>().updateHandler();
				break;
			case "DeadCheck":
				HandlerDeadCheck.GetComponent<HandlerBattleDeadCheck>().updateHandler();
				break;
			case "DamageEffect":
				HandlerDamageEffect.GetComponent<HandlerBattleDamageEffect>().updateHandler();
				break;
			case "Win":
				HandlerWin.GetComponent<HandlerBattleWin>().updateHandler();
				break;
		}

		// On a loss, party slots 0 to 2 are set to 1 HP and GameManager switches to "GameOver".
		// The boss flag, pattern count, boss paper and infobar are cleared, and the flow returns
		// to "Start" for the next battle.
		if(FlowName[FlowID] == "Lose"){
			PartyManager PARTY = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Party.GetComponent<PartyManager>();
			TabViewManager TAB = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().TabView.GetComponent<TabViewManager>();
			PARTY.getPlayerAccesser(0).setHP(1);
			PARTY.getPlayerAccesser(1).setHP(1);
			PARTY.getPlayerAccesser(2).setHP(1);
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().setFlowByName("GameOver");
			BossBattle = false;
			BossPaternCount = 0 ;
			TAB.BossPaper.SetActiveRecursively(false);
			TAB.HideInfobar();
			setFlowID("Start");
		}
	}

	// ベースステートスイッチを呼び出す。成功した判定はTrue
	// getState : ステート名
	public bool setFlowID(string getflowName){
		// Linear search by exact name, where the first match wins. An unknown name logs an error
		// and leaves FlowID unchanged, so the current sub-handler keeps running.
		for (int loop = 0; loop < FlowName.Length ; loop++) {
			if(FlowName[loop] == getflowName ){
				FlowID = loop;
				return true;
			}
		}
		Debug.LogError(gameObject.name + " not found flow name :" + getflowName);
		return false;
	}

}
