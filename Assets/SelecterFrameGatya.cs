/*
 * Runs the gacha screen. It shows or hides the frame and its sub-windows, draws a random character
 * code from the save data's gacha list, and spawns a textured character object for it. It also
 * fills the detail panel and the party comparison panel from the character and skill databases.
 * When the frame is shown, the soul, ticket and money counters and the Hakaba objects are
 * refreshed from the save data. The button methods only pass on each button's updateRequest
 * result, so the caller polling them decides what a press does, and reads the drawn code and price
 * through the getters.
 */
using UnityEngine;

public class SelecterFrameGatya : MonoBehaviour
{
	public GameObject	PolyStage;
	public GameObject	TextCharacterPrice;
	public GameObject	TextCharacterName;
	public GameObject	NumSoul;
	public GameObject	NumGatyaChicket;
	public GameObject	CharacterCreateAddres;
	public GameObject	CharacterBase;
	public GameObject	WindowBuy;
	public GameObject	WindowChange;
	public GameObject	WindowStates;
	public GameObject	WindowCheckReset;
	
	
	/// <summary>
	/// Comparison columns: the _New set shows the drawn character, and the _01, _02 and _03 sets
	/// show the party codes at save indices 0, 1 and 2.
	/// </summary>
	public GUIText		StateChangeName_New;
	public GUITexture	StateChangeTex_New;
	public GUIText		StateChangeHp_New;
	public GUIText		StateChangeSp_New;
	public GUIText		StateChangeATK_New;
	public GUIText		StateChangeSPD_New;
	public GUIText		StateChangeDEF_New;
	public GUIText		StateChangeMDEF_New;

	public GUIText		StateChangeName_01;
	public GUITexture	StateChangeTex_01;
	public GUIText		StateChangeHp_01;
	public GUIText		StateChangeSp_01;
	public GUIText		StateChangeATK_01;
	public GUIText		StateChangeSPD_01;
	public GUIText		StateChangeDEF_01;
	public GUIText		StateChangeMDEF_01;


	public GUIText		StateChangeName_02;
	public GUITexture	StateChangeTex_02;
	public GUIText		StateChangeHp_02;
	public GUIText		StateChangeSp_02;
	public GUIText		StateChangeATK_02;
	public GUIText		StateChangeSPD_02;
	public GUIText		StateChangeDEF_02;
	public GUIText		StateChangeMDEF_02;


	public GUIText		StateChangeName_03;
	public GUITexture	StateChangeTex_03;
	public GUIText		StateChangeHp_03;
	public GUIText		StateChangeSp_03;
	public GUIText		StateChangeATK_03;
	public GUIText		StateChangeSPD_03;
	public GUIText		StateChangeDEF_03;
	public GUIText		StateChangeMDEF_03;
	
	public GameObject	ButtonReber;
	public GameObject	ButtonCharaChangeCancel;
	public GameObject	ButtonBuy;
	public GameObject	ButtonBuyCancel;
	public GameObject	ButtonStates;
	public GameObject	ButtonReset;
	public GameObject	ButtonResetYes;
	public GameObject	ButtonResetNo;
	public GameObject	ButtonStatesWindow;
	

	/// <summary>
	/// Polled by updateButtonByCharaChange1..3, one for each party column.
	/// </summary>
	public ButtonRequester StateChangeButton01;
	public ButtonRequester StateChangeButton02;
	public ButtonRequester StateChangeButton03;


	
	public GUIText		StateInfoHP;
	public GUIText		StateInfoSP;
	public GUIText		StateInfoATK;
	public GUIText		StateInfoSPD;
	public GUIText		StateInfoDEF;
	public GUIText		StateInfoMDEF;
	public GUIText		StateInfoHIT;
	public GUIText		StateInfoCRI;
	public GUIText		StateInfoSkill;
	public GameObject	CharacterInfomation;
	
	public GameObject	GetChicketText;
	
	public GameObject	TextureStatesCharacter;
	public GameObject	TextureStatesSkill;
	
	

	public GameObject	NumMoney;

	//墓場関連
	public GameObject[]		Hakaba;
	
	//リベ関連
	public Texture[]	ReberAnimeTexture;
	
	/// <summary>
	/// The single spawned character. It is destroyed before a new one is made and in
	/// DestroyPolyCharacter.
	/// </summary>
	private GameObject	InstanceCharacter;
	
	/// <summary>
	/// Set by CreatePolyCharacter and read through the getters. Before the first draw they hold
	/// null and 0. DestroyPolyCharacter does not clear them.
	/// </summary>
	private string		CreateCharacterCode;
	private int			CreateCharacterPrice;
	

	
	
	
	
	
	/// <summary>
	/// Turns the save data's destroyed count into how many of the first Hakaba entries to activate.
	/// </summary>
	public void updateHakaba() {
		
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		
		int DestBody = saveship.getDestoroyBody();
		
		int viewNum = 0;
		
		Debug.Log("dest:" + DestBody);
		Debug.Log("view:" + viewNum);
		
		// Bands are 0–14 → 0, 15–29 → 1, 30–59 → 2, 60–89 → 3, 90–119 → 4, 120–149 → 5, 150–179 →
		// 6, 180–219 → 7 and 220 or more → 8. Negative counts fall in the first band.
		if (DestBody <= 14) {
			viewNum = 0;
		}else if(DestBody <= 29) {
			viewNum = 1;
		}else if(DestBody <= 59) {
			viewNum = 2;
		}else if(DestBody <= 89) {
			viewNum = 3;
		}else if(DestBody <= 119) {
			viewNum = 4;
		}else if(DestBody <= 149) {
			viewNum = 5;
		}else if(DestBody <= 179) {
			viewNum = 6;
		}else if(DestBody <= 219) {
			viewNum = 7;
		}else if(DestBody >= 220) {
			viewNum = 8;
		}
		
		Debug.Log("dest:" + DestBody);
		Debug.Log("view:" + viewNum);
		
		// For example, a count of 100 gives viewNum 4, so Hakaba[0]..Hakaba[3] are switched on and
		// the rest off. If the array has fewer entries than viewNum, all of them are shown.
		if (viewNum > 0) {
			for (int i=0;i<Hakaba.Length;i++) {
				if(i <= viewNum-1) {
					Debug.Log("viewon:" + i);
					Hakaba[i].SetActiveRecursively(true);
				}else{
					Hakaba[i].SetActiveRecursively(false);
				}
				
			}
		}else {
			for (int i=0;i<Hakaba.Length;i++) {
				
					Hakaba[i].SetActiveRecursively(false);
			}
		}
		
		
	}
	
	/// <summary>
	/// SetActiveRecursively switches this object and all its children.
	/// </summary>
	public void ShowGatyaFrame (bool flag) 
	{
	

		gameObject.SetActiveRecursively(flag);
		
		// The four sub-windows are closed on every call, whether showing or hiding, so the frame
		// always opens with none of them up.
		WindowChange.SetActiveRecursively(false);
		WindowCheckReset.SetActiveRecursively(false);
		WindowStates.SetActiveRecursively(false);
		WindowBuy.SetActiveRecursively(false);
		
		// The counters and Hakaba are refreshed only when showing.
		if (flag) {
			updateSoulNum();			
			updateGatyaChicketNum();
			updateMoneyNum();
			
			updateHakaba();
		}
		
		
	
	}
	
	/// <summary>
	/// While this window is open the poly stage is hidden, and closing it shows the stage again;
	/// the reset and states windows below follow the same pattern.
	/// </summary>
	public void ShowGatyaFrameByWindowChange (bool flag) 
	{
	
		WindowChange.SetActiveRecursively(flag);
		PolyStage.SetActiveRecursively(!flag);

	
	}
	
	public void ShowGatyaFrameByWindowCheckReset (bool flag) 
	{
	
		WindowCheckReset.SetActiveRecursively(flag);
		PolyStage.SetActiveRecursively(!flag);

	
	}
	
	public void ShowGatyaFrameByWindowStates (bool flag) 
	{
	
		WindowStates.SetActiveRecursively(flag);
		PolyStage.SetActiveRecursively(!flag);
	
	}
	

	
	/// <summary>
	/// Unlike the other windows, the buy window leaves PolyStage as it is.
	/// </summary>
	public void ShowGatyaFrameByWindowBuy (bool flag) 
	{
	
		WindowBuy.SetActiveRecursively(flag);
	
	}
	
	
	
	public string getCreateCharacterCode() {
		return CreateCharacterCode;
		
	}
	
	public int getCreateCharacterPrice() {
		return CreateCharacterPrice;
		
	}

	
	/// <summary>
	/// Unity's Destroy removes the object at the end of the frame, and the reference is not cleared
	/// here.
	/// </summary>
	public void DestroyPolyCharacter() 
	{
		if (InstanceCharacter != null) {
			Destroy(InstanceCharacter);
		}
		
		// Only the name and price texts are blanked; the detail and comparison panels keep their
		// last values.
		TextCharacterName.guiText.text = string.Empty;
		TextCharacterPrice.guiText.text = string.Empty;
	
	}
	
	public void CreatePolyCharacter() 
	{//新しいスタンガチャキャラクタ作る
		
		// Any previous character is removed first, so there is never more than one spawned
		// instance from this class.
		if (InstanceCharacter != null) {
			Destroy(InstanceCharacter);
		}
		
		
		DatabaseCharacter db = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
		DatabaseSkill db_skill = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		//リストの長さを知る
		int ListLenght = saveship.getGatyaCodelistLength();
		
		
		//リストの長さからランダム
		int listIndex = Random.Range(0,ListLenght);
		
		//そのリストのindexからキャラクタのコードを割り出す
		//そのキャラクタのコードをリストから削除する
		
		string code = saveship.getGatyaCodelistAndRemove(listIndex);
		
		//そのコードからテクスチャを探す 
		Texture tex = db.getTexStand(code);

		//スキルのコードも調べる
		string skillcode = db.getSkill(code);
		
		// The index comes from Random.Range with int bounds, whose upper bound is exclusive, so a
		// list of 5 codes gives 0–4. This method does not refresh the soul counter, which shows
		// the same list's length.
		CreateCharacterCode = code;
		
		CreateCharacterPrice = db.getPrice(code);
		
		
		//所有コードを検索し、各パラメータを表示しウィンドウを出す
		
		TextCharacterName.guiText.text = db.getName(code);
		// The price is shown with a "G" suffix, for example 300 becomes "300G".
		TextCharacterPrice.guiText.text = CreateCharacterPrice +  "G";
		
		
		
		updateStateInfoText(code);
		updateChangeInfoText(code);
		
		
		
		
		
		
		// The copy of CharacterBase is placed under the parent of CharacterCreateAddres, not under
		// that object itself. Setting transform.parent this way keeps the copy's world position.
		InstanceCharacter = (GameObject)Instantiate(CharacterBase);
		
		//キャラクタの生成場所に現ポリゴンの親を踏襲させる
		InstanceCharacter.transform.parent = CharacterCreateAddres.transform.parent;
		
		InstanceCharacter.renderer.material.mainTexture = tex;
		

		
	}
	
	/// <summary>
	/// Fills the drawn character's column and three party columns. Every stat getter gets the same
	/// true flag, so the columns can be compared directly.
	/// </summary>
	private void updateChangeInfoText (string code) 
	{
		DatabaseCharacter db = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
 		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		
			StateChangeName_New	.guiText.text = db.getName(code);
			StateChangeTex_New	.guiTexture.texture = db.getTexStand(code);

			StateChangeHp_New	.guiText.text =  string.Empty + db.getHpMax(code,true);
			StateChangeSp_New	.guiText.text =  string.Empty + db.getSpMax(code,true);
			StateChangeATK_New	.guiText.text =  string.Empty + db.getAtk(code,true);
			StateChangeSPD_New	.guiText.text =  string.Empty + db.getSpd(code,true);
			StateChangeDEF_New	.guiText.text =  string.Empty + db.getDef(code,true);
			StateChangeMDEF_New	.guiText.text =  string.Empty + db.getMDef(code,true);
		
			
		// Party codes are read by fixed indices 0..2 and labelled まえ, なか and うしろ in that order.
		string code01 = saveship.getPlayerCodeByIndex(0);

			StateChangeName_01	.guiText.text = db.getName(code01) + "[まえ]";
			StateChangeTex_01	.guiTexture.texture = db.getTexStand(code01);

			StateChangeHp_01	.guiText.text =  string.Empty + db.getHpMax(code01,true);
			StateChangeSp_01	.guiText.text =  string.Empty + db.getSpMax(code01,true);
			StateChangeATK_01	.guiText.text =  string.Empty + db.getAtk(code01,true);
			StateChangeSPD_01	.guiText.text =  string.Empty + db.getSpd(code01,true);
			StateChangeDEF_01	.guiText.text =  string.Empty + db.getDef(code01,true);
			StateChangeMDEF_01	.guiText.text =  string.Empty + db.getMDef(code01,true);
		
		string code02 = saveship.getPlayerCodeByIndex(1);

			StateChangeName_02	.guiText.text = db.getName(code02) + "[なか]";
			StateChangeTex_02	.guiTexture.texture = db.getTexStand(code02);

			StateChangeHp_02	.guiText.text =  string.Empty + db.getHpMax(code02,true);
			StateChangeSp_02	.guiText.text =  string.Empty + db.getSpMax(code02,true);
			StateChangeATK_02	.guiText.text =  string.Empty + db.getAtk(code02,true);
			StateChangeSPD_02	.guiText.text =  string.Empty + db.getSpd(code02,true);
			StateChangeDEF_02	.guiText.text =  string.Empty + db.getDef(code02,true);
			StateChangeMDEF_02	.guiText.text =  string.Empty + db.getMDef(code02,true);
		
		string code03 = saveship.getPlayerCodeByIndex(2);

			StateChangeName_03	.guiText.text = db.getName(code03) + "[うしろ]";
			StateChangeTex_03	.guiTexture.texture = db.getTexStand(code03);

			StateChangeHp_03	.guiText.text =  string.Empty + db.getHpMax(code03,true);
			StateChangeSp_03	.guiText.text =  string.Empty + db.getSpMax(code03,true);
			StateChangeATK_03	.guiText.text =  string.Empty + db.getAtk(code03,true);
			StateChangeSPD_03	.guiText.text =  string.Empty + db.getSpd(code03,true);
			StateChangeDEF_03	.guiText.text =  string.Empty + db.getDef(code03,true);
			StateChangeMDEF_03	.guiText.text =  string.Empty + db.getMDef(code03,true);
		
	
	}
	
	/// <summary>
	/// Fills the detail panel for one code: the stats, the stand and skill textures, the skill text
	/// and the character's info text.
	/// </summary>
	private void updateStateInfoText (string code) 
	{
		DatabaseCharacter db = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
	
		
		DatabaseSkill	  db_skill = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
		
		Texture tex 		= db.getTexStand(code);
		
		//スキルのコードも調べる
		string skillcode 	= db.getSkill(code);		
		
		// Concatenating with string.Empty turns each number into text.
		StateInfoHP.guiText.text 	= string.Empty + db.getHpMax(code,true);
		StateInfoSP.guiText.text 	= string.Empty + db.getSpMax(code,true);
		StateInfoATK.guiText.text 	= string.Empty + db.getAtk(code,true);
		StateInfoSPD.guiText.text 	= string.Empty + db.getSpd(code,true);
		StateInfoDEF.guiText.text 	= string.Empty + db.getDef(code,true);
		StateInfoMDEF.guiText.text 	= string.Empty + db.getMDef(code,true);
		// Hit is the only stat read without the true flag.
		StateInfoHIT.guiText.text 	= string.Empty + db.getHit(code);
		StateInfoCRI.guiText.text 	= string.Empty + db.getCri(code,true);
		
		
		TextureStatesCharacter	.guiTexture.texture = tex;
		// The skill texture is set even when the skill code is "none". Only the skill text is
		// blanked in that case.
		TextureStatesSkill	.guiTexture.texture = db_skill.getTexture(skillcode);
		
		
		
		// The text takes the form "name SP:cost" on one line, with the skill info on the next.
		if (skillcode != "none") {
			
			StateInfoSkill.guiText.text = db_skill.getName(skillcode) + " SP:" + db_skill.getSp(skillcode) + "\n" + db_skill.getInfo(skillcode);
			
		}else {
			StateInfoSkill.guiText.text = string.Empty;
		}
		
		
		CharacterInfomation.guiText.text = db.getCharacterInfomation(code);
		
		
	}
	
	
	
	/// <summary>
	/// These button methods add no logic of their own; each returns the result of a single
	/// updateRequest call on its button.
	/// </summary>
	public bool updateButtonByCharaChangeCancel() {
		return ButtonCharaChangeCancel.GetComponent<ButtonRequester>().updateRequest();
	}
	
	public bool updateButtonByCharaChange1() {
		return StateChangeButton01.updateRequest();
		
	}
	public bool updateButtonByCharaChange2() {
		return StateChangeButton02.updateRequest();
	}
	public bool updateButtonByCharaChange3() {
		return StateChangeButton03.updateRequest();
		
	}
	
	//スタンガチャ購入
	public bool updateButtonByBuy() {
		return ButtonBuy.GetComponent<ButtonRequester>().updateRequest();
	}
	
	public bool updateButtonByBuyCancel() {
		return ButtonBuyCancel.GetComponent<ButtonRequester>().updateRequest();
	}
	
	//スタンガチャーステータスウィンドウ
	public bool updateButtonByStates() {
		return ButtonStates.GetComponent<ButtonRequester>().updateRequest();
	}
	
	//スタンガチャーリセットボタン
	public bool updateButtonByReset() {
		return ButtonReset.GetComponent<ButtonRequester>().updateRequest();
	}
	public bool updateButtonByResetYes() {
		return ButtonResetYes.GetComponent<ButtonRequester>().updateRequest();
	}
	public bool updateButtonByResetNo() {
		return ButtonResetNo.GetComponent<ButtonRequester>().updateRequest();
	}
	
	//リベを読む
	public bool updateButtonByReber() {
		
		return ButtonReber.GetComponent<ButtonRequester>().updateRequest();
	}	
	
	//開くボタン
	public bool updateButtonByStatesWindow() {
		return ButtonStatesWindow.GetComponent<ButtonRequester>().updateRequest();
	}
	
	
	/// <summary>
	/// Each counter refresher looks up the save object by tag on every call, so it always shows the
	/// current saved value.
	/// </summary>
	public void updateGatyaChicketNum() 
	{
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		
		GUINumberViewer viewer = NumGatyaChicket.GetComponent<GUINumberViewer>();
		viewer.updateNumber(saveship.getGatyaChikectNum());
	}
	
	/// <summary>
	/// The soul counter shows the length of the gacha code list, the same list CreatePolyCharacter
	/// draws from.
	/// </summary>
	public void updateSoulNum() 
	{
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		
		GUINumberViewer viewer = NumSoul.GetComponent<GUINumberViewer>();
		viewer.updateNumber(saveship.getGatyaCodelistLength());
	}
	
	/// <summary>
	/// Shows the money value from the save data.
	/// </summary>
	public void updateMoneyNum() 
	{
		SaveDataShip saveship = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		
		GUINumberViewer viewer = NumMoney.GetComponent<GUINumberViewer>();
		viewer.updateNumber(saveship.getMoney());
	}

}
