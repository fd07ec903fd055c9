/*
 * Plays a gacha ticket reel event as a state machine; updateHandler is called repeatedly,
 * returning false while the event runs and true once it ends. It drops 1, 3 or 10 ticket items on
 * the field for hit numbers 1, 2 or 3 and waits for their motion. After the configured message
 * time it clears the items and the info bar. Only at the last step does resultProccess add the
 * same count to the owner's ticket total, and Phase and Timer are reset so the next event starts
 * fresh.
 */
using UnityEngine;
public class ReelByGatya : MonoBehaviour {

	//リーク先ハンドラの中処理用
	private int Phase = 0;
	private float Timer = 0f;
	GameManager GM;
	PolyFieldViewManager FIELD;
	TabViewManager TAB;
	OptionParameter OPTION;
	OwnerManager OWNER;

	private const int FALL_ITEM_NUM_LV1 = 1;
	private const int FALL_ITEM_NUM_LV2 = 3;
	private const int FALL_ITEM_NUM_LV3 = 10;
	private const string FALL_ITEM_CODE = "gatya";

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0: 
			TAB.ShowInfobar("ガチャチケット ゲット！");

			// An unmatched hit number leaves the count at 0, and CreateFieldItem is still called
			// with it.
			int calcGetChicket = 0;
			switch( getHitNum ){
			case 1:
				calcGetChicket = FALL_ITEM_NUM_LV1;
				break;
			case 2:
				calcGetChicket = FALL_ITEM_NUM_LV2;
				break;
			case 3:
				calcGetChicket = FALL_ITEM_NUM_LV3;
				break;
			}
			FIELD.CreateFieldItem(calcGetChicket,FALL_ITEM_CODE);

			Phase++;
			break;
		case 1:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 2:
			if(Timer > OPTION.getReelEventWaitMsgTime()){
				FIELD.CreateItemAllDestroy();
				TAB.HideInfobar();
				Phase++;
			}else{
				Timer+= Time.deltaTime;
			}
			break;
		case 3:
			resultProccess(getHitNum) ;
			Timer = 0f;
			Phase=0;
			return true;
		}
		return false;
	}

	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){

		// Example: with 4 tickets held and hit number 2, the owner ends with 7.
		int calcChicket = OWNER.getGatyaChicket();
		switch( getHitNum ){
		case 1:
			calcChicket+= FALL_ITEM_NUM_LV1;
			break;
		case 2:
			calcChicket+= FALL_ITEM_NUM_LV2;
			break;
		case 3:
			calcChicket+= FALL_ITEM_NUM_LV3;
			break;
		default:
			Debug.LogError(gameObject.name + " : not found hit num ");
			break;
		}
		OWNER.setGatyaChicket(calcChicket);

	}
}
