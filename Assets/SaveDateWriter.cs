/*
 * Copies the fields of a SaveDataVariable component to and from PlayerPrefs under fixed "Date"
 * keys, with array entries keyed by name plus index. SaveDateWrite sets the DateIsSave flag to 1
 * and writes every field. SaveDateLoad reads them back only when that flag is 1, and getIsSaveData
 * reports the flag. Arrays are walked by the current lengths in SaveDataVariable, so saving and
 * loading must use the same lengths.
 */
using UnityEngine;

public class SaveDateWriter : MonoBehaviour {
	
	//セーブデータ共通データ
	public GameObject SaveDataVariable;
	private SaveDataVariable Var;	//セーブデータ
	
	// Use this for initialization
	void Awake () {
		// Keeps this object across scene loads; Var is set here, before any save or load call.
		DontDestroyOnLoad(this);
		Var = SaveDataVariable.GetComponent<SaveDataVariable>();
	}
	
	//セーブデータを作成
	public void SaveDateWrite(){
		//情報ロード有効化
		PlayerPrefs.SetInt("DateIsSave",1);
		//全データセット
		for (int i=0;i<Var.GAME_PLAYER_CODE.Length;i++){
			// Keys are the prefix plus the index, for example "DatePlayerCode0",
			// "DatePlayerCode1".
			PlayerPrefs.SetString("DatePlayerCode" + i,Var.GAME_PLAYER_CODE[i]);
		}
		for (int i=0;i<Var.GAME_HAVEITEM_CODE.Length;i++){
			PlayerPrefs.SetString("DateHaveItemCode" + i,Var.GAME_HAVEITEM_CODE[i]);
		}
		for (int i=0;i<Var.STAGE_GATYA_CODELIST.Length;i++){
			PlayerPrefs.SetString("DateGatyaCodeList" + i,Var.STAGE_GATYA_CODELIST[i]);
		}
		
		PlayerPrefs.SetInt("DateChicket",Var.GAME_GATYA_NUM);
		PlayerPrefs.SetInt("DateMoney",Var.GAME_MONEY);
		PlayerPrefs.SetInt("DatePlayStage",Var.GAME_PLAYSTAGE);
		PlayerPrefs.SetInt("DateShopRank",Var.STAGE_SHOPRANK);
		PlayerPrefs.SetInt("DateClearStage",Var.STAGE_CLEAR_NUM);
		PlayerPrefs.SetInt("DateChoiceStage",Var.STAGE_CHOICE_STAGE);
		
		PlayerPrefs.SetInt("DateOptionSpeed",Var.OPTION_SPEED);
		PlayerPrefs.SetInt("DateDestoroy",Var.DESTROY_BODY);
		
		// Booleans are stored as 1 or 0; SaveDateLoad treats only 1 as true.
		if (Var.OPTION_SE){
			PlayerPrefs.SetInt("DateOptionSE",1);
		}else{
			PlayerPrefs.SetInt("DateOptionSE",0);
		}
		
		if (Var.OPTION_BGM){
			PlayerPrefs.SetInt("DateOptionBGM",1);
		}else{
			PlayerPrefs.SetInt("DateOptionBGM",0);
		}
		
		if (Var.TITLE_CUT){
			PlayerPrefs.SetInt("DateTitleCut",1);
		}else{
			PlayerPrefs.SetInt("DateTitleCut",0);
		}
	}
	
	//セーブデータを読み込む
	public void SaveDateLoad(){
		
		// Without the flag nothing is read and Var keeps its current values. Any key missing from
		// PlayerPrefs reads as 0 or an empty string.
		if (PlayerPrefs.GetInt("DateIsSave") == 1){
			for (int i=0;i<Var.GAME_PLAYER_CODE.Length;i++){
				Var.GAME_PLAYER_CODE[i] = PlayerPrefs.GetString("DatePlayerCode" + i);
			}
			for (int i=0;i<Var.GAME_HAVEITEM_CODE.Length;i++){
				Var.GAME_HAVEITEM_CODE[i] = PlayerPrefs.GetString("DateHaveItemCode" + i);
			}
			for (int i=0;i<Var.STAGE_GATYA_CODELIST.Length;i++){
				Var.STAGE_GATYA_CODELIST[i] = PlayerPrefs.GetString("DateGatyaCodeList" + i);
			}
		
			Var.GAME_GATYA_NUM = PlayerPrefs.GetInt("DateChicket");
			Var.GAME_MONEY = PlayerPrefs.GetInt("DateMoney");
			
			Var.GAME_PLAYSTAGE = PlayerPrefs.GetInt("DatePlayStage");
			Var.STAGE_SHOPRANK = PlayerPrefs.GetInt("DateShopRank");
			Var.STAGE_CLEAR_NUM = PlayerPrefs.GetInt("DateClearStage");
			Var.STAGE_CHOICE_STAGE = PlayerPrefs.GetInt("DateChoiceStage");
			
			Var.OPTION_SPEED = PlayerPrefs.GetInt("DateOptionSpeed");
			Var.DESTROY_BODY = PlayerPrefs.GetInt("DateDestoroy");
			
			if (PlayerPrefs.GetInt("DateOptionSE") == 1){
				Var.OPTION_SE = true;
			}else{
				Var.OPTION_SE = false;
			}
			
			if (PlayerPrefs.GetInt("DateOptionBGM") == 1){
				Var.OPTION_BGM = true;
			}else{
				Var.OPTION_BGM = false;
			}
			
			if (PlayerPrefs.GetInt("DateTitleCut") == 1){
				Var.TITLE_CUT = true;
			}else{
				Var.TITLE_CUT = false;
			}
		}
	}
	
	public bool getIsSaveData(){
		if (PlayerPrefs.GetInt("DateIsSave") == 1){
			return true;
		}else{
			return false;
		}
	}
}
