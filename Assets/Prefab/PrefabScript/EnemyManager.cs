/*
 * Owns the current battle's enemy objects. CreateEnemy picks one random enemy-code group from the
 * stage pool for an encounter level, while CreateBoss takes the stage's boss codes and flags. Both
 * first destroy any previous enemies, then clone EnemyBase once per code beside it and fill stats
 * from the character database through CreateParameter. Other code then reads the clones by index
 * for components, death checks and the first active enemy. The array stays null until a create
 * call.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	
	/// <summary>
	/// ここでCreateEnemyを行う
	/// </summary>
	public GameObject EnemyBase = null;

	//生成物
	private GameObject[] InstanceEnemy = null;

	// ＣＳ＆ＣＯ関数 ***************************************************
	private void Awake ()
	{
			
	}
	// ＳＴ関数 ***************************************************
	//生成物数値取得
	public int EnemyLength ()
	{
		// Reads the array directly, so CreateEnemy or CreateBoss must have run since the last
		// DestroyAllEnemy.
		return this.InstanceEnemy.Length;
	}
	//生成物のアクセサ取得
	public CharacterAccesser getEnemyAccesser (int index)
	{
		// A destroyed enemy slot compares equal to null, so this logs an error and returns null
		// instead of a component.
		if (InstanceEnemy [index] != null) {
			return (CharacterAccesser)InstanceEnemy [index].GetComponent ("CharacterAccesser");
		} else {
			Debug.LogError ("not found Enemy Accesser");
		}
		return null;
	}
	//生成物のファンクション取得
	public CharacterFunction getEnemyFunction (int index)
	{
		if (InstanceEnemy [index] != null) {
			return (CharacterFunction)InstanceEnemy [index].GetComponent ("CharacterFunction");
		} else {
			Debug.LogError ("not found Enemy Accesser");
		}
		return null;
	}

	//エネミー生成
	public void CreateEnemy (int getEncountLV)
	{
		//既に敵が生成されていたら消す
		this.DestroyAllEnemy ();
		
		//使用する敵コードリストを取得
		string[] getEnemyCodeList = getChoiceEnemyPool (getEncountLV);
		// The array size follows the chosen group, so each code in the group yields one enemy
		// clone.
		InstanceEnemy = new GameObject[getEnemyCodeList.Length];
		
		//以下デバッグ用ログ
		string debugCodeLogList = string.Empty;
		for (int i = 0; i < getEnemyCodeList.Length; i++) {
			debugCodeLogList += getEnemyCodeList [i] + " - ";
		}
		Debug.Log ("!!CreateEnemyCodeList : " + debugCodeLogList);
		
		//DB
		DatabaseCharacter DbChara = GameObject.FindGameObjectWithTag ("DbChara").GetComponent<DatabaseCharacter> ();
		
		//生成
		for (int i = 0; i < InstanceEnemy.Length; i++) {
			
			//そのままCodeで取得
			string getEnemyCode = getEnemyCodeList [i];
			
			//生成
			InstanceEnemy [i] = (GameObject)Instantiate (EnemyBase, EnemyBase.transform.position, EnemyBase.transform.rotation);
			// The clone name joins a fixed prefix with the database name of the code, which tells
			// clones apart in the hierarchy.
			InstanceEnemy [i].name = "Enemy Data : " + DbChara.getName (getEnemyCode);
			InstanceEnemy [i].transform.parent = EnemyBase.transform.parent;
			
			//パラメーターの生成
			this.CreateParameter (i, getEnemyCode, false);

		}
		
	}

	//ボスの生成
	public void CreateBoss ()
	{
		//既に敵が生成されていたら消す
		this.DestroyAllEnemy ();
		
		//stageDataからボスのキャラコードとフラグを取得
		StageDataTemplate StageData = GameObject.FindGameObjectWithTag ("StageData").GetComponent<StageDataTemplate> ();
		// BossCharacter and BossElement are read in parallel by index, so the flag array needs at
		// least as many entries as the code array. Each flag is passed on as the isBoss argument.
		string[] getBossCodeList = StageData.BossCharacter;
		bool[] getBossFlagList = StageData.BossElement;
		InstanceEnemy = new GameObject[getBossCodeList.Length];
		
		//DB
		DatabaseCharacter DbChara = GameObject.FindGameObjectWithTag ("DbChara").GetComponent<DatabaseCharacter> ();
		
		//生成
		for (int i = 0; i < InstanceEnemy.Length; i++) {
			
			//そのままCodeで取得
			string getBossCode = getBossCodeList [i];
			
			//生成
			InstanceEnemy [i] = (GameObject)Instantiate (EnemyBase, EnemyBase.transform.position, EnemyBase.transform.rotation);
			InstanceEnemy [i].name = "Enemy Data : " + DbChara.getName (getBossCode);
			InstanceEnemy [i].transform.parent = EnemyBase.transform.parent;
			
			//パラメーター代入
			this.CreateParameter (i, getBossCode, getBossFlagList [i]);
		}

	}
	
	//プールから選択
	private string[] getChoiceEnemyPool (int getEncountLV)
	{
		string[][] getEnemyPool = null;
		StageDataTemplate StageData = GameObject.FindGameObjectWithTag ("StageData").GetComponent<StageDataTemplate> ();
		
		//エンカウントレベルからエネミープールを取得
		switch (getEncountLV) {
		case 1:
			getEnemyPool = StageData.Lv1EnemyPool;
			break;
		case 2:
			getEnemyPool = StageData.Lv2EnemyPool;
			break;
		case 3:
			getEnemyPool = StageData.Lv3EnemyPool;
			break;
		default:
			getEnemyPool = StageData.Lv1EnemyPool;
			break;
		}
		
		//要素数ｘからランダムに選出
		int getLength = getEnemyPool.Length;
		// Random.Range with int bounds excludes the upper bound; with three groups the index is 0,
		// 1 or 2.
		int selectIndex = Random.Range (0, getLength);
		
		//呼び出す敵コードリストを取得
		//このセレクト完了から、敵の表示、敵の数値設定へ移る
		return getEnemyPool [selectIndex];
	}

	//パラメーターセット
	private void CreateParameter (int index, string getCharacterCode, bool isBoss)
	{
		//エネミーにコードを代入
		string Code = getCharacterCode;
		//DB
		DatabaseCharacter DbChara = GameObject.FindGameObjectWithTag ("DbChara").GetComponent<DatabaseCharacter> ();
		//コンポーネント取得
		CharacterAccesser s_CharacterAccesser = InstanceEnemy [index].GetComponent<CharacterAccesser> ();
		CharacterFunction s_CharacterFunction = InstanceEnemy [index].GetComponent<CharacterFunction> ();
			
		//DB数値を代入
		s_CharacterFunction.ParameterInitFromDB (Code, false, isBoss);
		s_CharacterAccesser.setHP (DbChara.getHpMax (Code, false));
		s_CharacterAccesser.setSP (DbChara.getSpMax (Code, false));
			
		//行動していないので全要素を初期化
		s_CharacterAccesser.setActive (false);
		// Enemies start inactive with an empty gauge and zero timer, so getActiveEnemyIndex skips
		// them until other code marks them active.
		s_CharacterAccesser.setActiveGuage (0);
		s_CharacterAccesser.setActiveTimer (0.0f);
	}
	
	//生成物を破壊
	public void DestroyEnemy (int index)
	{
		if (InstanceEnemy [index] != null) {
			// The slot keeps its reference. After destruction it compares equal to null, so later
			// lookups on that index skip or reject it.
			Destroy (InstanceEnemy [index]);
		}
	}
	
	//全ての生成物を破壊
	public void DestroyAllEnemy ()
	{
		if (InstanceEnemy != null) {
			for (int i = 0; i < InstanceEnemy.Length; i++) {
				if (InstanceEnemy [i] != null) {
					Destroy (InstanceEnemy [i]);
				}
			}
			// Nulling the array lets the create methods call this unconditionally, and a second
			// call does nothing.
			InstanceEnemy = null;
		}
	}
	
	//敵が全滅したか判定
	public bool getAllDead ()
	{
		// Destroyed slots are skipped, so an enemy removed with DestroyEnemy counts as dead; with
		// every slot destroyed the result is true.
		for (int i = 0; i < InstanceEnemy.Length; i++) {
			if (InstanceEnemy [i] != null) {
				//敵のファンクションを取得
				CharacterFunction s_CharacterFunction = (CharacterFunction)InstanceEnemy [i].GetComponent ("CharacterFunction");
				//死んでいないならfalse
				if (s_CharacterFunction.getIsDead () == false) {
					return false;
				}
			}
		}
		return true;
	}

	//生存していて、行動フラグが立ってる敵のインデックス
	public int getActiveEnemyIndex ()
	{
		for (int i = 0; i < InstanceEnemy.Length; i++) {
			if (InstanceEnemy [i] != null) {
				//敵のアクセサーを取得する
				CharacterAccesser s_CharacterAccesser = (CharacterAccesser)InstanceEnemy [i].GetComponent ("CharacterAccesser");
				//アクティブ状態ならインデックスを返す
				if (s_CharacterAccesser.getActive () == true) {
					// Returns the lowest index whose active flag is set; -1 means no remaining
					// enemy is active.
					return i;
				}
			}
		}
		return -1;
	}

}
