/*
 * Persistent entry point for save data. On Awake it loads an existing save, or creates and writes
 * a default one, then applies the debug and reset flags. Every other method forwards straight to
 * SaveDataAccesser, and storage is written only through SaveDateWrite or InitializeSaveData.
 * Update also quits the application when Escape is pressed.
 */
using UnityEngine;

public class SaveDataShip : MonoBehaviour {

	public bool isDebug;
	public bool isInit;
	public GameObject SaveDateWriterObject;
	public GameObject SaveDateAccesserObject;
	private SaveDateWriter Writer;
	private SaveDataAccesser Accesser;

	void Update () {
		// Application.Quit has no effect inside the Unity editor.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}

	void Awake () {
		DontDestroyOnLoad(this);
		// Both components come from inspector-assigned objects, so those references must be set
		// before this Awake runs.
		this.Writer = SaveDateWriterObject.GetComponent<SaveDateWriter>();
		this.Accesser = SaveDateAccesserObject.GetComponent<SaveDataAccesser>();

		if(Writer.getIsSaveData()){
			SaveDateLoad();
		}else{
			InitializeSaveData();
		}

		// Debug values change memory only and are not written to storage here.
		if(isDebug){
			setShopRank(1);
			setMoney(999999);
		}

		// Runs last, so it wipes both loaded data and the debug values, then writes the defaults.
		if(isInit){
			InitializeSaveData();
		}
	}

	public void SaveDateWrite(){
		this.Writer.SaveDateWrite();
	}

	/// <summary>
	/// Resets every field to its default, then writes the result.
	/// </summary>
	public void InitializeSaveData(){
		this.Accesser.InitializeVariables();
		SaveDateWrite();
	}

	public void SaveDateLoad(){
		this.Writer.SaveDateLoad();
	}
	
	public string[] getGatyaCodelist(){
		return this.Accesser.getGatyaCodelist();
	}

	public string getGatyaCodelistAndRemove(int index){
		return this.Accesser.getGatyaCodelistAndRemove(index);
	}

	public int getGatyaCodelistLength(){
		return this.Accesser.getGatyaCodelistLength();
	}
	
	public string[] getHaveItemCode(){
		return this.Accesser.getHaveItemCode();
	}

	public string getHaveItemCodeByIndex(int index){
		return this.Accesser.getHaveItemCodeByIndex(index);
	}
	
	public string[] getPlayerCode(){
		return this.Accesser.getPlayerCode();
	}
	
	public string getPlayerCodeByIndex(int index){
		return this.Accesser.getPlayerCodeByIndex(index);
	}
	
	public int getGatyaChikectNum(){
		return this.Accesser.getGatyaChikectNum();
	}
	
	public int getMoney(){
		return this.Accesser.getMoney();
	}
	
	public int getPlayStage(){
		return this.Accesser.getPlayStage();
	}
	
	public int getShopRank(){
		return this.Accesser.getShopRank();
	}
	
	public int getClearStage(){
		return this.Accesser.getClearStage();
	}
	
	public int getSelectedStage(){
		return this.Accesser.getSelectedStage();
	}
	
	public int getOptionSpeed(){
		return this.Accesser.getOptionSpeed();
	}
	
	public bool getOptionPlaySE(){
		return this.Accesser.getOptionPlaySE();
	}
	
	public bool getOptionPlayBGM(){
		return this.Accesser.getOptionPlayBGM();
	}

	public bool getTitleCut(){
		return this.Accesser.getTitleCut();
	}

	/// <summary>
	/// Forwards to getDestroyBody; the setter below goes through its MONEY_MAX cap.
	/// </summary>
	public int getDestoroyBody(){
		return this.Accesser.getDestroyBody();
	}

	public void setDestoroyBody(int getValue){
		this.Accesser.setDestroyBody(getValue);
	}

	public void setGatyaCodelist(string[] getValue){
		this.Accesser.setGatyaCodelist(getValue);
	}

	/// <summary>
	/// When the list is full, the oldest entries are dropped first.
	/// </summary>
	public void setGatyaCodelistAdd(string[] getValue){
		this.Accesser.setGatyaCodelistAdd(getValue);
	}

	public void setHaveItemCode(string[] getValue){
		this.Accesser.setHaveItemCode(getValue);
	}
	
	public void setHaveItemCode(int index,string getValue){
		this.Accesser.setHaveItemCode(index,getValue);
	}
	
	public void setPlayerCode(string[] getValue){
		this.Accesser.setPlayerCode(getValue);
	}
	
	public void setPlayerCode(int index,string getValue){
		this.Accesser.setPlayerCode(index,getValue);
	}
	
	public void setGatyaChikectNum(int getValue){
		this.Accesser.setGatyaChikectNum(getValue);
	}
	
	/// <summary>
	/// The 0..999999 clamp is applied by the accessor.
	/// </summary>
	public void setMoney(int getValue){
		this.Accesser.setMoney(getValue);
	}
	
	public void setShopRank(int getValue){
		this.Accesser.setShopRank(getValue);
	}
	
	public void setClearStage(int getValue){
		this.Accesser.setClearStage(getValue);
	}
	
	public void setSelectedStage(int getValue){
		this.Accesser.setSelectedStage(getValue);
	}
	
	public void setOptionSpeed(int getValue){
		this.Accesser.setOptionSpeed(getValue);
	}
	
	public void setOptionPlaySE(bool flag){
		this.Accesser.setOptionPlaySE(flag);
	}
	
	public void setOptionPlayBGM(bool flag){
		this.Accesser.setOptionPlayBGM(flag);
	}
	
	public void setPlayStage(int getValue){
		this.Accesser.setPlayStage(getValue);
	}

	public void setTitleCut(bool getBool){
		this.Accesser.setTitleCut(getBool);
	}
}
