/*
 * Runs a configurable heal reel event as a state machine stepped by repeated updateHandler calls,
 * returning true when finished. Inspector flags choose between healing HP, healing SP or reviving
 * the dead. The per-hit arrays supply the item count, message and heal fraction, each indexed by
 * getHitNum-1. resultEffect only builds and shows the heal numbers at each target's field
 * position. resultProccess, run after that animation ends, applies the same amounts to the
 * characters.
 */
using UnityEngine;
public class ReelResultHandlerByHeal : MonoBehaviour {

	public string[] SHOW_MESSAGE = new string[3];
	public int[] FALL_NUM = new int[3];
	public string FALL_FIELDITEM_CODE;
	/// <summary>
	/// Fractions of max HP or SP, so 0.25 heals a quarter.
	/// </summary>
	public float[] HEAL_PERCENT = new float[3];
	public bool HEAL_HP = false;
	public bool HEAL_SP = false;
	public bool HEAL_DEATH = false;

	private int Phase = 0;
	private float Timer = 0f;
	GameManager GM;
	PolyFieldViewManager FIELD;
	TabViewManager TAB;
	OptionParameter OPTION;
	PartyManager PARTY;
	SoundEffectPlayer SE;

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
		PARTY = GM.Party.GetComponent<PartyManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0:
			//リールのフィールドアイテム生成
			FIELD.CreateFieldItem(FALL_NUM[getHitNum-1],FALL_FIELDITEM_CODE);
			Phase++;
			break;
		case 1:
			if(FIELD.CreateItemMotionEnd()){
				Phase++;
			}
			break;
		case 2:
			TAB.ShowInfobar(SHOW_MESSAGE[getHitNum-1]);
			Phase++;
			break;
		case 3:
			if(Timer > OPTION.getReelEventWaitMsgTime()){
				FIELD.CreateItemAllDestroy();
				TAB.HideInfobar();
				Phase++;
			}else{
				Timer+= Time.deltaTime;
			}
			break;
		case 4:
			resultEffect(getHitNum);
			Phase++;
			break;
		case 5:
			if(FIELD.getMotionEndHeal()){
				FIELD.DestroyHeal();
				//処理結果の処理
				resultProccess(getHitNum);
				Phase=0;
				Timer = 0f;
				return true;
			}
			break;

		}

		return false;
	}

	int getDeadNum(){
		int calcDeadNum = 0;
		for (int i = 0; i < PARTY.Player.Length; i++){
			if(PARTY.getPlayerFunction(i).getIsDead()){
				calcDeadNum++;
			}
		}
		return calcDeadNum;
	}

	//ハンドラの結果を処理する
	void resultEffect( int getHitNum){

		int deadNum = getDeadNum();

		// Living members are the targets for HP or SP healing and dead members are the targets for
		// revival, so the arrays are sized to that count and filled in party order through index.
		int[] healNum = null;
		if(HEAL_HP || HEAL_SP){
			healNum = new int[PARTY.Player.Length - deadNum];
		}else if(HEAL_DEATH){
			healNum = new int[deadNum];
		}

		Vector3[] posList = new Vector3[healNum.Length];

		int index = 0;
		for (int i = 0; i < PARTY.Player.Length; i++){

			CharacterAccesser pCA = PARTY.getPlayerAccesser(i);
			CharacterFunction pCF = PARTY.getPlayerFunction(i);

			if(HEAL_DEATH){
				if(pCF.getIsDead()){
					// Revival uses max HP times the fraction, floored to at least 1; for example,
					// a max HP of 30 at 0.02 gives 0 and becomes 1.
					healNum[index] = (int)(pCA.getHpMax() * HEAL_PERCENT[getHitNum-1]);
					posList[index] = FIELD.PolyPlayerBox[i].transform.position;
					if(healNum[index] < 1){
						healNum[index] = 1;
					}
					index++;
					// Sets the revived character's sprite to standing before the heal numbers
					// appear.
					FIELD.setCharaTexureStyle(true,i,"stand");
				}
			}else{
				if(!pCF.getIsDead()){
					if(HEAL_HP){
						healNum[index] = (int)(pCA.getHpMax() * HEAL_PERCENT[getHitNum-1]);
					}else if(HEAL_SP){
						healNum[index] = (int)(pCA.getSpMax() * HEAL_PERCENT[getHitNum-1]);
					}
					posList[index] = FIELD.PolyPlayerBox[i].transform.position;
					if(healNum[index] < 1){
						healNum[index] = 1;
					}
					index++;
				}
			}
		}

		// For revival the sound plays only when someone is dead; for HP or SP healing it always
		// plays.
		if(HEAL_DEATH){
			if(deadNum > 0){
				SE.PlaySE("powerup");
			}
		}else{
			SE.PlaySE("powerup");
		}
		FIELD.CreateHeal(healNum,posList);
	}
	void resultProccess( int getHitNum){

		for (int i = 0, max = PARTY.Player.Length; i < max; i++){

			CharacterAccesser pCA = PARTY.getPlayerAccesser(i);
			CharacterFunction pCF = PARTY.getPlayerFunction(i);

			if(HEAL_DEATH){
				if(pCF.getIsDead()){
					int calcHeal = (int)(pCA.getHpMax() * HEAL_PERCENT[getHitNum-1]);
					if(calcHeal < 1){
						calcHeal = 1;
					}
					// A revived character's HP is set to the amount, not added to, while living
					// targets get the amount added to their current HP or SP.
					pCA.setHP(calcHeal);
				}
			}else{
				if(!pCF.getIsDead()){
					int calcHealHp = (int)(pCA.getHpMax() * HEAL_PERCENT[getHitNum-1]);
					int calcHealSp = (int)(pCA.getSpMax() * HEAL_PERCENT[getHitNum-1]);

					if(calcHealHp < 1){
						calcHealHp = 1;
					}
					if(calcHealSp < 1){
						calcHealSp = 1;
					}

					if(HEAL_HP){
						pCA.setHP(pCA.getHP() + calcHealHp);
					}
					if(HEAL_SP){
						pCA.setSP(pCA.getSP() + calcHealSp);
					}
				}
			}
		}
	}
}
