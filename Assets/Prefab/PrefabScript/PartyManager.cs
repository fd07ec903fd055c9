/*
 * Manages the three-member party held in Player. Awake builds each member from the player codes in
 * the SaveData object and fills HP and SP to their maxima. Start then asks the polygon view to
 * refresh player textures. Accessors and the active and death checks reach each member's
 * CharacterAccesser and CharacterFunction through its PlayerManager.
 */
using UnityEngine;

public class PartyManager : MonoBehaviour
{

	public GameObject DatabaseCharacterObject = null;
	public GameObject DatabaseSkillObject = null;
	public GameObject PartyHUD = null;
	public GameObject PolyFieldView = null;

	public GameObject[] Player = new GameObject[3];

	// ＣＳ＆ＣＯ関数 ***************************************************
	private void Awake ()
	{
		//キャラ生成
		this.InitializeCharacter ();
	}
	
	private void Start ()
	{
		//3DモデルGUI(ポリゴン用GUI)
		PolyFieldView.GetComponent <PolyFieldViewManager> ().updatePlayerTexture ();
	}
	
	// ＳＴ関数 ***************************************************
	
	//プレイヤーのインデックスからアクセサにアクセス
	public CharacterAccesser getPlayerAccesser (int index)
	{
		return Player [index].GetComponent<PlayerManager> ().getCompAccesser ();
	}
	
	//プレイヤーのインデックスからファンクションにアクセス
	public CharacterFunction getPlayerFunction (int index)
	{
		return Player [index].GetComponent<PlayerManager> ().getCompFunction ();
	}

	
	//キャラ生成
	private void InitializeCharacter ()
	{
		//セーブ
		try {
			SaveDataShip s_SaveData = GameObject.FindGameObjectWithTag ("SaveData").GetComponent<SaveDataShip> ();
			//各メンバーのキャラクリエイト
			for (int i=0; i<Player.Length; i++) {
				CharacterAccesser getAccesser = Player [i].GetComponent <PlayerManager> ().getCompAccesser ();
				//キャラ生成
				string[] getCodeList = s_SaveData.getPlayerCode ();
				Player [i].GetComponent <PlayerManager> ().setInitJob (getCodeList [i]);
				//HP.SP
				getAccesser.setHP (getAccesser.getHpMax ());
				getAccesser.setSP (getAccesser.getSpMax ());
			}
		} catch {
			// A missing SaveData object, or any other exception in the loop, ends up here. Members
			// built before the failure keep their settings.
			Debug.Log ("not found [SaveData] GameObject");
		}
	}
	
	// ＣＯＭＭＯＮ関数 ***************************************************

	//アクティブな味方のインデックスを返す
	public int getActiveCharaIndex ()
	{
		for (int i=0; i<Player.Length; i++) {
			//フラグ立っていればインデックスを返す
			if (Player [i].GetComponent <PlayerManager> ().getCompAccesser ().getActive () == true) {
				// Returns the first member in Player order whose active flag is set, or -1 when
				// none is.
				return i;
			}
		}
		return -1;
	}
	
	//全プレイヤーが死んでいたらtrue
	public bool getAllDead ()
	{
		//全員取得
		CharacterFunction s_chara1 = Player [0].GetComponent <PlayerManager> ().getCompFunction ();
		CharacterFunction s_chara2 = Player [1].GetComponent <PlayerManager> ().getCompFunction ();
		CharacterFunction s_chara3 = Player [2].GetComponent <PlayerManager> ().getCompFunction ();
		//判定
		if (s_chara1.getIsDead () && s_chara2.getIsDead () && s_chara3.getIsDead ()) {
			return true;
		}
		return false;
	}
	
	
}
