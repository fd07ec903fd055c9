/*
 * Runs a coin-reward reel event as a state machine advanced by repeated updateHandler calls,
 * returning true once done. It shows the info bar, drops RETURN_MULTI[getHitNum-1] coin items and
 * waits for their motion plus a fixed 0.3 seconds. It then clears the items, plays a sound and
 * pays out the slot price times that same multiplier, so the coins shown match the multiplier.
 */
using UnityEngine;
public class ReelResultHandlerByGetCoin : MonoBehaviour {

	/// <summary>
	/// Inspector-set multipliers for hit numbers 1, 2 and 3.
	/// </summary>
	public int[] RETURN_MULTI = new int[3];
	private const float ViewTime = 0.3f;

	private int Phase = 0;
	private float Timer = 0f;
	GameManager GM;
	TabViewManager TAB;
	PolyFieldViewManager FIELD;
	OwnerManager OWNER;
	SlotReelManager SLOT;
	SoundEffectPlayer SE;

	void Start (){
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0:
			TAB.ShowInfobar("きんかゲット!");

			Phase++;
			break;
		case 1:
			switch( getHitNum ){
			case 1:
				FIELD.CreateFieldItem(RETURN_MULTI[0],"coin");
				break;
			case 2:
				FIELD.CreateFieldItem(RETURN_MULTI[1],"coin");
				break;
			case 3:
				FIELD.CreateFieldItem(RETURN_MULTI[2],"coin");
				break;
			}
			Phase++;
			break;
		case 2:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 3:
			if(Timer > ViewTime)
			{
				Timer = 0;
				Phase++;
			}
			else
			{
				Timer+=Time.deltaTime;
			}
			break;
		case 4:
			FIELD.CreateItemAllDestroy();
			SE.PlaySE("coin");
			resultProccess(getHitNum) ;
			Phase++;
			break;
		default:
			Phase=0;
			return true;
		}
		return false;
	}
	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){

		// Example: a price of 10 with hit number 2 and RETURN_MULTI[1] of 5 adds 50 to the owner's
		// money; an unknown hit number logs an error and pays the plain price.
		int calcReturnMoney = SLOT.Price;
		switch( getHitNum ){
		case 1:
			calcReturnMoney*= RETURN_MULTI[0];
			break;
		case 2:
			calcReturnMoney*= RETURN_MULTI[1];
			break;
		case 3:
			calcReturnMoney*= RETURN_MULTI[2];
			break;
		default:
			Debug.LogError(gameObject.name + " : not found hit num ");
			break;
		}

		OWNER.setMoney(OWNER.getMoney() + calcReturnMoney);
	}
}
