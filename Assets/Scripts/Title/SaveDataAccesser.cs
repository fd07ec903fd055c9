/*
 * Wraps the persistent save fields held by a SaveDataVariable component, clamping some values on
 * write and keeping the gacha code list packed: codes sit at the front and empty strings fill the
 * rest. InitializeVariables sets new-game defaults. Array getters return the stored arrays
 * themselves, so writing through them changes save state directly. Var is assigned only in Awake,
 * so every accessor depends on Awake having run.
 */
using UnityEngine;

public class SaveDataAccesser : MonoBehaviour {

	private const int SHOPRANK_MAX = 5;
	private const int MONEY_MAX = 999999;
	private const int GATYA_CHIKECT_MAX = 99;
	private const int SHOPRANK_MIN = 1;

	public GameObject SaveDataVariable;
	private SaveDataVariable Var;

	void Awake () {
		DontDestroyOnLoad(this);
		Var = this.SaveDataVariable.GetComponent<SaveDataVariable>();
	}

	public void InitializeVariables(){
		
		// Four empty item slots; the gacha list below gets one empty slot per ticket maximum, 99
		// in all.
		string[] HAVEITEM_CODE = {string.Empty,string.Empty,string.Empty,string.Empty};
		setHaveItemCode(HAVEITEM_CODE);
		string[] GATYA_CODELIST = new string[GATYA_CHIKECT_MAX];
		for(int i = 0; i < GATYA_CODELIST.Length; i++){
			GATYA_CODELIST[i] = string.Empty;
		}
		setGatyaCodelist(GATYA_CODELIST);
		string[] PLAYER_CODE = {"excuter","farmer1","farmer1"};
		setPlayerCode(PLAYER_CODE);
		setGatyaChikectNum(3);
		setMoney(0);
		setShopRank(SHOPRANK_MIN);
		setClearStage(0);
		setSelectedStage(1);
		setOptionSpeed(2);
		setOptionPlaySE(true);
		setOptionPlayBGM(true);
		setPlayStage(1);
		setDestroyBody(0);
		setTitleCut(false);
	}

	public bool getTitleCut(){
		return Var.TITLE_CUT;
	}
	
	public void setTitleCut(bool getBool){
		Var.TITLE_CUT = getBool;
	}

	public string[] getGatyaCodelist(){
		return Var.STAGE_GATYA_CODELIST;
	}
	
	/// <summary>
	/// No bounds check beyond the array's own; an index past the list length throws.
	/// </summary>
	public string getGatyaCodelistByIndex(int index){
		return Var.STAGE_GATYA_CODELIST[index];
	}
	
	/// <summary>
	/// Clears the slot, then repacks. Removing index 1 from a, b, c, empties gives a, c, empties,
	/// and returns b.
	/// </summary>
	public string getGatyaCodelistAndRemove(int index){
		string buffer = Var.STAGE_GATYA_CODELIST[index];
		Var.STAGE_GATYA_CODELIST[index] = string.Empty;
		string[] newGatyaCodelist = new string[Var.STAGE_GATYA_CODELIST.Length];
		int n = 0;
		for(int i = 0; i < Var.STAGE_GATYA_CODELIST.Length; i++){
			if(Var.STAGE_GATYA_CODELIST[i] != string.Empty){
				newGatyaCodelist[n] = Var.STAGE_GATYA_CODELIST[i];
				n++;
			}
		}
		for(int i = n; i < newGatyaCodelist.Length; i++){
			newGatyaCodelist[i] = string.Empty;
		}
		Var.STAGE_GATYA_CODELIST = null;
		Var.STAGE_GATYA_CODELIST = newGatyaCodelist;
		return buffer;
	}

	/// <summary>
	/// Counts non-empty codes, not the array length.
	/// </summary>
	public int getGatyaCodelistLength(){
		int n = 0;
		for(int i = 0; i < Var.STAGE_GATYA_CODELIST.Length; i++){
			if(Var.STAGE_GATYA_CODELIST[i] != string.Empty){
				n++;
			}
		}
		return n;
	}
	
	public string[] getHaveItemCode(){
		return Var.GAME_HAVEITEM_CODE;
	}

	public string getHaveItemCodeByIndex(int index){
		return Var.GAME_HAVEITEM_CODE[index];
	}
	
	public string[] getPlayerCode(){
		return Var.GAME_PLAYER_CODE;
	}
	
	public string getPlayerCodeByIndex(int index){
		return Var.GAME_PLAYER_CODE[index];
	}
	
	public int getGatyaChikectNum(){
		return Var.GAME_GATYA_NUM;
	}
	
	public int getMoney(){
		return Var.GAME_MONEY;
	}
	
	public int getPlayStage(){
		return Var.GAME_PLAYSTAGE;
	}
	
	public int getShopRank(){
		// Clamped on read as well, so the result is always 1 to 5 even if the field was set
		// directly.
		int rank =  Var.STAGE_SHOPRANK;
		if(rank < SHOPRANK_MIN){
			rank = SHOPRANK_MIN;
		}
		if(rank > SHOPRANK_MAX){
			rank = SHOPRANK_MAX;
		}
		return rank;
	}
	
	public int getClearStage(){
		return Var.STAGE_CLEAR_NUM;
	}

	public int getSelectedStage(){
		return Var.STAGE_CHOICE_STAGE;
	}

	public int getOptionSpeed(){
		return Var.OPTION_SPEED;
	}
	
	public bool getOptionPlaySE(){
		return Var.OPTION_SE;
	}
	
	public bool getOptionPlayBGM(){
		return Var.OPTION_BGM;
	}

	public int getDestroyBody(){
		return Var.DESTROY_BODY;
	}

	public void setHaveItemCode(string[] getValue){
		Var.GAME_HAVEITEM_CODE = getValue;
	}
	
	/// <summary>
	/// Writes into the stored array, so the index must be within its current length.
	/// </summary>
	public void setHaveItemCode(int index,string getValue){
		Var.GAME_HAVEITEM_CODE[index] = getValue;
	}
	
	public void setPlayerCode(string[] getValue){
		Var.GAME_PLAYER_CODE = getValue;
	}
	
	public void setPlayerCode(int index,string getValue){
		Var.GAME_PLAYER_CODE[index] = getValue;
	}

	public void setGatyaCodelist(string[] getValue){
		Var.STAGE_GATYA_CODELIST = getValue;
	}
	
	/// <summary>
	/// Clears every slot to empty in place and keeps the array length.
	/// </summary>
	public void setGatyaCodelistReset(string[] getValue){
		for(int i = 0; i < Var.STAGE_GATYA_CODELIST.Length; i++){
			Var.STAGE_GATYA_CODELIST[i] = string.Empty;
		}
	}

	public void setGatyaCodelistAdd(string[] getValue){
		int codeLength = getGatyaCodelistLength();
		int newLength = getValue.Length;
		// When everything fits, existing codes are packed first and the non-empty new codes are
		// appended after them.
		if(codeLength+newLength <= Var.STAGE_GATYA_CODELIST.Length){
			string[] tempGatyaList = new string[Var.STAGE_GATYA_CODELIST.Length];
			for(int i = 0; i < tempGatyaList.Length; i++){
				tempGatyaList[i] = string.Empty;
			}
			int n = 0;
			for(int i = 0; i < Var.STAGE_GATYA_CODELIST.Length; i++){
				if(Var.STAGE_GATYA_CODELIST[i] != string.Empty){
					tempGatyaList[n] = Var.STAGE_GATYA_CODELIST[i];
					n++;
				}
			}
			for(int i = 0; i < getValue.Length; i++){
				if(getValue[i] != string.Empty){
					tempGatyaList[n] = getValue[i];
					n++;
				}
			}
			Var.STAGE_GATYA_CODELIST = new string[tempGatyaList.Length];
			Var.STAGE_GATYA_CODELIST = tempGatyaList;
		}else{
			string[] tempGatyaList = new string[Var.STAGE_GATYA_CODELIST.Length];
			for(int i = 0; i < tempGatyaList.Length; i++){
				tempGatyaList[i] = string.Empty;
			}
			// When full, old entries are dropped from the front. With 99 slots, 98 codes and 3
			// new, overflowNum is 2, so stored positions 0 and 1 are skipped and the remaining 96
			// codes plus the 3 new fill all 99. Empty strings in getValue still count toward
			// newLength.
			int overflowNum = ((codeLength+newLength)-tempGatyaList.Length);
			int pullNum = 0;
			int n = 0;
			for(int i = 0; i < Var.STAGE_GATYA_CODELIST.Length; i++){
				if(pullNum < overflowNum){
					pullNum ++;
				}else{
					if(Var.STAGE_GATYA_CODELIST[i] != string.Empty){
						tempGatyaList[n] = Var.STAGE_GATYA_CODELIST[i];
						n++;
					}
				}
			}
			for(int i = 0; i < getValue.Length; i++){
				if(pullNum < overflowNum){
					pullNum ++;
				}else{
					if(getValue[i] != string.Empty){
						tempGatyaList[n] = getValue[i];
						n++;
					}
				}
			}
			Var.STAGE_GATYA_CODELIST = new string[tempGatyaList.Length];
			Var.STAGE_GATYA_CODELIST = tempGatyaList;
		}
	}
	
	/// <summary>
	/// Clamped to 0..99.
	/// </summary>
	public void setGatyaChikectNum(int getValue){
		Var.GAME_GATYA_NUM = getValue;
		if(Var.GAME_GATYA_NUM < 0){
			Var.GAME_GATYA_NUM = 0;
		}
		if(Var.GAME_GATYA_NUM > GATYA_CHIKECT_MAX){
			Var.GAME_GATYA_NUM = GATYA_CHIKECT_MAX;
		}
	}
	
	/// <summary>
	/// Clamped to 0..999999.
	/// </summary>
	public void setMoney(int getValue){
		Var.GAME_MONEY = getValue;
		if(Var.GAME_MONEY < 0){
			Var.GAME_MONEY = 0;
		}
		if(Var.GAME_MONEY > MONEY_MAX){
			Var.GAME_MONEY = MONEY_MAX;
		}
	}
	
	/// <summary>
	/// Clamped to SHOPRANK_MIN..SHOPRANK_MAX, which is 1..5.
	/// </summary>
	public void setShopRank(int getValue){
		Var.STAGE_SHOPRANK = getValue;
		if(Var.STAGE_SHOPRANK < SHOPRANK_MIN){
			Var.STAGE_SHOPRANK = SHOPRANK_MIN;
		}
		if(Var.STAGE_SHOPRANK > SHOPRANK_MAX){
			Var.STAGE_SHOPRANK = SHOPRANK_MAX;
		}
	}
	
	public void setClearStage(int getValue){
		Var.STAGE_CLEAR_NUM = getValue;
	}
	
	public void setSelectedStage(int getValue){
		Var.STAGE_CHOICE_STAGE = getValue;
	}
	
	public void setOptionSpeed(int getValue){
		Var.OPTION_SPEED = getValue;
	}
	
	public void setOptionPlaySE(bool flag){
		Var.OPTION_SE = flag;
	}
	
	public void setOptionPlayBGM(bool flag){
		Var.OPTION_BGM = flag;
	}
	
	public void setPlayStage(int getValue){
		Var.GAME_PLAYSTAGE = getValue;
	}

	public void setDestroyBody(int getValue){
		// Capped at MONEY_MAX, with no lower bound.
		Var.DESTROY_BODY = getValue;
		if(Var.DESTROY_BODY > MONEY_MAX){
			Var.DESTROY_BODY = MONEY_MAX;
		}
	}

}
