/*
 * Runs a reel event as a state machine stepped by repeated updateHandler calls, which return true
 * only once it completes. It shows the info bar and plays a sound, starts a jump motion on the
 * owner on the next call, and waits for it to end. Each living party member then hops; after the
 * configured wait they stand back up, the owner returns to idle, field items are cleared and the
 * bar is hidden. The last step lowers the slot level by one and refreshes its display; getHitNum
 * does not change the result.
 */
using UnityEngine;
public class ReelByRout : MonoBehaviour {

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
			TAB.ShowInfobar("てったい");
			Phase++;
			SE.PlaySE("rout");

			break;
		case 1:
			OWNER.setMotionLaunchQueen("jump");
			Phase++;
			break;
		case 2:
			if(OWNER.getMotionEndQueen()){
				Phase++;
			}
			break;
		case 3:
			for (int i = 0; i < PARTY.Player.Length; i++){
				bool isDead = PARTY.getPlayerFunction(i).getIsDead();
				if(!isDead){
					FIELD.setMotionPyon(true,i);
				}
			}
			Phase++;
			break;
		case 4:
			if(Timer > OPTION.getReelEventWaitMsgTime()){

				//プレイヤーキャラの動きを止める処理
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
		case 5:
			resultProccess(getHitNum) ;
			Timer = 0f;
			Phase=0;
			return true;
		}
		return false;
	}

	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){
		SLOT.setSlotLV(SLOT.getSlotLV() - 1);
		SLOT.HUDSlotLvUpdate();
	}
}
