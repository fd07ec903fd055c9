/*
 * Runs a configurable shop reel event as a state machine stepped by repeated updateHandler calls,
 * returning true when finished. It drops one field item with a camera move and sound, waits for it
 * and shows the per-hit message. After the configured wait it either gives an item or raises a
 * stat, depending on GET_ITEM. Each path has an effect method that shows the result and a process
 * method that applies it, called one step apart. The event then waits on that path's animation
 * before hiding the bar and clearing the field.
 */
using UnityEngine;
public class ReelResultHandlerByShop : MonoBehaviour {

	/// <summary>
	/// Per-hit fractions of the chosen stat; the gain for hit number n uses ADD_VALUE_LV[n-1].
	/// </summary>
	public float[] ADD_VALUE_LV = new float[3];

	/// <summary>
	/// Only the first set flag, checked in ATK, DEF, SPD, HP, SP order, is used by getAddParamValue
	/// and setAddParamValue.
	/// </summary>
	public bool ADD_PARAM_ATK = false;
	public bool ADD_PARAM_DEF = false;
	public bool ADD_PARAM_SPD = false;
	public bool ADD_PARAM_HP = false;
	public bool ADD_PARAM_SP = false;

	public string[] MESSAGE_LV = new string[3];
	private int Phase = 0;
	private float Timer = 0f;
	GameManager GM;
	PolyFieldViewManager FIELD;
	TabViewManager TAB;
	OptionParameter OPTION;
	PartyManager PARTY;
	OwnerManager OWNER;
	SoundEffectPlayer SE;

	public string FALL_FIELDITEM_CODE = "nikuya";
	private const int FALL_FIELDITEM_NUM = 1;

	public bool GET_ITEM = false;
	/// <summary>
	/// Item codes granted for hit numbers 1, 2 and 3 when GET_ITEM is set.
	/// </summary>
	public string[] GET_ITEMCODE_LV = new string[3];

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0:
			//リールのフィールドアイテム生成
			FIELD.CreateFieldItem(FALL_FIELDITEM_NUM,FALL_FIELDITEM_CODE);
			// CameraMove(1) here and CameraMove(0) when the message appears bracket the item drop.
			FIELD.CameraMove(1);
			SE.PlaySE("poyon");
			Phase++;
			break;
		case 1:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 2:
			//メッセージ表示
			TAB.ShowInfobar(MESSAGE_LV[getHitNum-1]);
			FIELD.CameraMove(0);
			Phase++;
			break;
		case 3:
			if(Timer > OPTION.getReelEventWaitMsgTime()){

				//パラメータか、アイテム生成か
				if(GET_ITEM){
					SE.PlaySE("useitem");
					resultEffectByAddItem(getHitNum);
				}else{
					SE.PlaySE("powerup");
					resultEffectByAddParam(getHitNum);
				}
				Phase++;
			}else{
				Timer+= Time.deltaTime;
			}
			break;
		case 4:

			if(GET_ITEM){
				resultProccessByAddItem(getHitNum);
			}else{
				resultProccessByAddParam(getHitNum);
			}

			Phase++;
			break;
		// Waits on the item icon motion for the item path or on the heal display for the stat
		// path; the heal display is destroyed before moving on.
		case 5:
			if(GET_ITEM){
				if(OWNER.getMotionEndItemIcon()){
					Phase++;
				}
			}else{
				if(FIELD.getMotionEndHeal()){
					//回復アニメーションを削除
					FIELD.DestroyHeal();

					Phase++;
				}
			}
			break;
		case 6:
			TAB.HideInfobar();
			FIELD.CreateItemAllDestroy();
			Phase=0;
			Timer = 0f;
			return true;
		}
		return false;
	}

	//ハンドラの結果  アイテム増やす演出
	void resultEffectByAddItem( int getHitNum){

		string itemCode = string.Empty;

		switch( getHitNum ){
		case 1:
			itemCode = GET_ITEMCODE_LV[0];
			break;
		case 2:
			itemCode = GET_ITEMCODE_LV[1];
			break;
		case 3:
			itemCode = GET_ITEMCODE_LV[2];
			break;
		}

		OWNER.CreateItemIcon(itemCode);
	}

	//ハンドラの結果  パラメータ演出
	void resultEffectByAddParam( int getHitNum){

		int deadNum = getDeadNum();
		// Both arrays hold one entry per living member, filled in party order.
		int[] healNum = new int[PARTY.Player.Length -deadNum];
		Vector3[] posList = new Vector3[PARTY.Player.Length - deadNum];

		int index = 0;
		for (int i = 0; i < PARTY.Player.Length; i++){

			CharacterAccesser pCA = PARTY.getPlayerAccesser(i);
			CharacterFunction pCF = PARTY.getPlayerFunction(i);

			if(!pCF.getIsDead()){
				//対象キャラのパラメータを取得する
				int param = getAddParamValue(pCA);

				switch( getHitNum ){
				case 1:
					healNum[index] = (int)(param * ADD_VALUE_LV[0]);
					break;
				case 2:
					healNum[index] = (int)(param * ADD_VALUE_LV[1]);
					break;
				case 3:
					healNum[index] = (int)(param * ADD_VALUE_LV[2]);
					break;
				}
				// The shown gain is floored to at least 1; for example, an attack of 12 at 0.05
				// truncates to 0 and is shown as 1.
				if(healNum[index] < 1){
					healNum[index] = 1;
				}
				posList[index] = FIELD.PolyPlayerBox[i].transform.position;
				index++;
			}
		}
		FIELD.CreateHeal(healNum,posList);
	}

	//ハンドラの結果  アイテム増やす処理
	void resultProccessByAddItem( int getHitNum){

		string[] haveItemList = OWNER.getHaveItem();
		bool isBlank = false;
		int index = 0;

		// Finds the first empty slot in the owner's item list; when no slot is empty, no item is
		// given.
		for (int i = 0; i < haveItemList.Length; i++){
			if(haveItemList[i] == string.Empty){
				isBlank = true;
				index = i;
				break;
			}
		}

		if(isBlank){
			string itemCode = string.Empty;
			switch( getHitNum ){
			case 1:
				itemCode = GET_ITEMCODE_LV[0];
				break;
			case 2:
				itemCode = GET_ITEMCODE_LV[1];
				break;
			case 3:
				itemCode = GET_ITEMCODE_LV[2];
				break;
			}
			OWNER.setHaveItemIndex(index,itemCode);
		}
	}

	//ハンドラの結果  パラメータ増加処理
	void resultProccessByAddParam( int getHitNum){

		for (int i = 0; i < PARTY.Player.Length; i++){

			CharacterAccesser pCA = PARTY.getPlayerAccesser(i);
			CharacterFunction pCF = PARTY.getPlayerFunction(i);

			bool isDead = pCF.getIsDead();
			int myAbl = getAddParamValue(pCA);
			// The new stat is the old value plus its scaled gain, floored at 1; for example, 20 at
			// 0.5 for hit number 1 becomes 30.
			int calcAbl = (int)(myAbl * ADD_VALUE_LV[0]);
			int calcAbl2 = (int)(myAbl * ADD_VALUE_LV[1]);
			int calcAbl3 = (int)(myAbl * ADD_VALUE_LV[2]);

			int calcAblLast = 0;
			if(!isDead){
				switch( getHitNum ){
				case 1:
					calcAblLast = myAbl + calcAbl;
					break;
				case 2:
					calcAblLast = myAbl + calcAbl2;
					break;
				case 3:
					calcAblLast = myAbl + calcAbl3;
					break;
				}
				if(calcAblLast < 1){
					calcAblLast = 1;
				}
				setAddParamValue(calcAblLast,pCA);

			}
		}
	}

	//対象のパラメータを取得する
	int getAddParamValue(CharacterAccesser getCA){
		int param = 0;

		if(ADD_PARAM_ATK){
			param = getCA.getAtk();
		}else if(ADD_PARAM_DEF){
			param = getCA.getDef();
		}else if(ADD_PARAM_SPD){
			param = getCA.getSpd();
		}else if(ADD_PARAM_HP){
			param = getCA.getHpMax();
		}else if(ADD_PARAM_SP){
			param = getCA.getSpMax();
		}else{
			// With no flag set the value is -1, and setAddParamValue then changes nothing.
			param = -1;
		}
		return param;
	}
	//対象のパラメータを指定する
	void setAddParamValue(int getValue,CharacterAccesser getCA){
		if(ADD_PARAM_ATK){
			getCA.setAtk(getValue);
		}else if(ADD_PARAM_DEF){
			getCA.setDef(getValue);
		}else if(ADD_PARAM_SPD){
			getCA.setSpd(getValue);
		}else if(ADD_PARAM_HP){
			getCA.setHpMax(getValue);
		}else if(ADD_PARAM_SP){
			getCA.setSpMax(getValue);
		}
	}

	//死亡数を取得する
	int getDeadNum(){
		int calcDeadNum = 0;
		for (int i = 0; i < PARTY.Player.Length; i++){
			CharacterFunction pCF = PARTY.getPlayerFunction(i);
			if(pCF.getIsDead()){
				calcDeadNum++;
			}
		}
		return calcDeadNum;
	}

}
