/*
 * Runs a level-up reel event as a state machine advanced by repeated updateHandler calls,
 * returning true only when finished. It shows the info bar, starts a motion and a sound, and waits
 * for that motion. It then drops GET_CHIKECT_NUM[getHitNum-1] ticket items, waits for their fall
 * and spins every living party member. After the configured wait it stands them back up, returns
 * the owner to idle and clears the field. The final step grants the tickets, raises the slot level
 * by one, refreshes its display and resets Phase and Timer.
 */
using UnityEngine;
public class ReelByLevelUp : MonoBehaviour {

	//リーク先ハンドラの中処理用
	private int Phase = 0;
	private float Timer = 0f;
	GameManager GM;
	PolyFieldViewManager FIELD;
	TabViewManager TAB;
	OptionParameter OPTION;
	PartyManager PARTY;
	OwnerManager OWNER;
	SlotReelManager SLOT;
	SoundEffectPlayer SE;

	/// <summary>
	/// Per-hit ticket counts set in the Inspector; the index is getHitNum-1, so hit numbers must be
	/// 1 to 3.
	/// </summary>
	public int[] GET_CHIKECT_NUM = new int[3];

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0: 
			TAB.ShowInfobar("しんげき!");
			OWNER.setMotionLaunchQueen("wjump");
			SE.PlaySE("occup");
			Phase++;
			break;
		case 1:
			if(OWNER.getMotionEndQueen()){
				Phase++;
			}
			break;
		case 2:
			FIELD.CreateFieldItem(GET_CHIKECT_NUM[getHitNum-1],"gatya");
			Phase++;
			break;
		case 3:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 4:
			for (int i = 0; i < PARTY.Player.Length; i++){

				bool isDead = PARTY.getPlayerFunction(i).getIsDead();
				if(!isDead){
					FIELD.setMotionKururi(true,i);
				}
			}
			Phase++;
			break;
		case 5:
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
		case 6:
			resultProccess(getHitNum) ;
			Timer = 0f;
			Phase=0;
			return true;
		}
		return false;
	}

	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){

		OWNER.setGatyaChicket(OWNER.getGatyaChicket() + GET_CHIKECT_NUM[getHitNum-1]);
		SLOT.setSlotLV(SLOT.getSlotLV() + 1);
		SLOT.HUDSlotLvUpdate();

	}
}
