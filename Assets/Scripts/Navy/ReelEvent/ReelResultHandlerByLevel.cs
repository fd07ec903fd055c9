/*
 * Runs an advance reel event as a twelve-step state machine stepped by repeated updateHandler
 * calls, returning true only at the end. The owner plays three motions in turn, each launched on
 * one call and waited on with getMotionEndQueen in the following calls. Then 1, 3 or 10 ticket
 * items drop for hit numbers 1, 2 or 3. Living party members spin until the configured wait
 * passes, after which they stand, the owner idles and the field is cleared. resultProccess then
 * grants the same ticket count, raises the slot level by one and refreshes its display.
 */
using UnityEngine;
public class ReelResultHandlerByLevel : MonoBehaviour {

	//リーク先ハンドラの中処理用
	private int Phase = 0;
	public bool LEVEL_UP = false;
	private float Timer = 0f;
	GameManager GM;
	PolyFieldViewManager FIELD;
	TabViewManager TAB;
	OptionParameter OPTION;
	PartyManager PARTY;
	OwnerManager OWNER;
	SlotReelManager SLOT;

	/// <summary>
	/// Ticket counts for hit numbers 1, 2 and 3, used both for the dropped items and the granted
	/// tickets, so the two always match.
	/// </summary>
	private const int SubLV1 = 1;
	private const int SubLV2 = 3;
	private const int SubLV3 = 10;

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0: 
			TAB.ShowInfobar("進撃！");
			Phase++;
			break;
		case 1:
			OWNER.setMotionLaunchQueen("wjump");
			Phase++;
			break;
		case 2:
			if(OWNER.getMotionEndQueen()){
				Phase++;
			}
			break;
		case 3:
			OWNER.setMotionLaunchQueen("jump");
			Phase++;
			break;
		case 4:
			if(OWNER.getMotionEndQueen()){
				Phase++;
			}
			break;
		case 5:
			OWNER.setMotionLaunchQueen("attack");
			Phase++;
			break;
		case 6:
			if(OWNER.getMotionEndQueen()){
				Phase++;
			}
			break;
		case 7:
			int calcGetChicket = 0;
			switch( getHitNum ){
			case 1:
				calcGetChicket = SubLV1;
				break;
			case 2:
				calcGetChicket = SubLV2;
				break;
			case 3:
				calcGetChicket = SubLV3;
				break;
			}
			FIELD.CreateFieldItem(calcGetChicket,"gatya");
			Phase++;
			break;
		case 8:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 9:
			for (int i = 0; i < PARTY.Player.Length; i++){
				bool isDead = PARTY.getPlayerFunction(i).getIsDead();
				if(!isDead){
					FIELD.setMotionKururi(true,i);
				}
			}
			Phase++;
			break;
		case 10:
			if(Timer > OPTION.getReelEventWaitMsgTime()){

				//プレイヤーキャラの回転を止める処理
				for (int i = 0; i < PARTY.Player.Length; i++){
					bool isDead = PARTY.getPlayerFunction(i).getIsDead();
					if(!isDead){
						FIELD.setCharaTexureStyle(true,i,"stand");
					}
				}
				OWNER.setMotionLaunchQueen("idle");

				FIELD.CreateItemAllDestroy();
				TAB.HideInfobar();
				Phase++;
			}else{
				Timer+= Time.deltaTime;
			}
			break;
		case 11:
			resultProccess(getHitNum) ;
			Timer = 0f;
			Phase=0;
			return true;
		}
		return false;
	}

	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){

		// Example: 5 tickets held and hit number 3 leave 15; an unknown hit number logs an error
		// and adds none, while the slot level still rises.
		int calcGeyChicket = 0;
		switch( getHitNum ){
		case 1:
			calcGeyChicket = SubLV1;
			break;
		case 2:
			calcGeyChicket = SubLV2;
			break;
		case 3:
			calcGeyChicket = SubLV3;
			break;
		default:
			Debug.LogError(gameObject.name + " : not found hit num ");
			break;
		}
		OWNER.setGatyaChicket(OWNER.getGatyaChicket() + calcGeyChicket);
		SLOT.setSlotLV(SLOT.getSlotLV() + 1);
		SLOT.HUDSlotLvUpdate();
	}
}
