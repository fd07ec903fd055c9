/*
 * Holds the player-side run state: coins, gacha tickets, battle and slot counters, held item codes
 * and a rolling list of defeated enemy codes. Start loads money, tickets and items from the
 * SaveData object when it exists and refreshes the number displays. Setters clamp their values,
 * and the money and ticket setters push the new value to their HUD viewer. It also forwards item
 * icon and queen motion requests to their components and relays their end flags.
 */
using UnityEngine;

public class OwnerManager : MonoBehaviour
{
	
	private const int DestroyEnemySaveNum = 30;//敵討伐リスト保存数
	private const int MoneyMax = 999999;//コイン最大
	private const int GatyaChicketMax = 99;//ガチャチケ最大
	
	//HUDプレハブ
	public GameObject Queen = null;
	public GameObject MoneyHUD = null;
	public GameObject GatyaChicketNumViewer = null;
	public GameObject DeathEnemyNumViewer = null;
	public GameObject GeneratorItemIcon = null;
	
	private GameObject GatyaChicketHUD = null;
	private string[] DestroyEnemyCode = new string[DestroyEnemySaveNum];
	private int Money = 100;
	private int GatyaChicket = 0;
	private int BattleCount = 0;
	private int SlotRollCount = 0;
	/// <summary>
	/// Four slots by default; Start replaces this array with the saved one when SaveData is found.
	/// </summary>
	private string[] HaveItem = new string[4];

	// ＣＳ＆ＣＯ関数 ***************************************************
	
	private void Awake ()
	{
		//DestroyEnemyCode初期化
		for (int i = 0; i < DestroyEnemyCode.Length; i++) {
			// Every slot starts as string.Empty, which the add and read methods treat as a free
			// slot.
			this.DestroyEnemyCode [i] = string.Empty;
		}
	}

	private void Start ()
	{
		//パーティーセーブデータから各数値を取得
		try {
			
			//SaveData取得
			SaveDataShip s_SaveData = GameObject.FindGameObjectWithTag ("SaveData").GetComponent<SaveDataShip> ();
			// Saved money and tickets pass through their setters, so they get the same caps and
			// HUD update as any other change.
			this.setMoney (s_SaveData.getMoney ());
			this.setGatyaChicket (s_SaveData.getGatyaChikectNum ());
			//持ち物
			HaveItem = s_SaveData.getHaveItemCode ();
		
		} catch {
			// Any exception in the block lands here. Values set before the failure stay, and the
			// rest keep their field defaults.
			Debug.Log ("not found [SaveData] GameObject");
		}
		
		//ガチャチケット枚数表示
		this.updateGatyaChikectNum ();
		
		//倒した敵リストデータから表示
		this.updateDeathEnemyNum ();
	}
	
	// ＳＴ関数 ***************************************************
	
	//ガチャチケット
	public int getGatyaChicket ()
	{
		return GatyaChicket;
	}
	
	//ガチャチケット
	public void setGatyaChicket (int getValue)
	{
		GatyaChicket = getValue;
		// Tickets are clamped to 0..99, so 120 becomes 99 and -3 becomes 0, and the display
		// updates after clamping.
		if (GatyaChicket > GatyaChicketMax) {
			GatyaChicket = GatyaChicketMax;
		}
		if (GatyaChicket < 0) {
			GatyaChicket = 0;
		}
		updateGatyaChikectNum ();
	}

	//ガチャチケット表示更新
	private void updateGatyaChikectNum ()
	{
		GUINumberViewer s_GUINumberViewer = GatyaChicketNumViewer.GetComponent <GUINumberViewer> ();
		s_GUINumberViewer.updateNumber (GatyaChicket);
	}

	//倒した数表示更新
	private void updateDeathEnemyNum ()
	{
		try {
			//SaveData取得
			SaveDataShip s_SaveData = GameObject.FindGameObjectWithTag ("SaveData").GetComponent<SaveDataShip> ();
			// The defeated count shown comes from the save data's list length, not from
			// DestroyEnemyCode in this object.
			int getNum = s_SaveData.getGatyaCodelistLength ();
			
			//数値更新
			GUINumberViewer s_GUINumberViewer = DeathEnemyNumViewer.GetComponent <GUINumberViewer> ();
			s_GUINumberViewer.updateNumber (getNum);
			
		} catch {
			Debug.Log ("not found [SaveData] GameObject");
		}
	}
	
	//スロットの回転数
	public void setSlotRollCount (int getValue)
	{
		SlotRollCount = getValue;
		//最大には逝かないやつ
		if (SlotRollCount > 999) {
			SlotRollCount = 999;
		}
		if (SlotRollCount < 0) {
			SlotRollCount = 0;
		}
	}

	//スロットの回転数
	public int getSlotRollCount ()
	{
		return SlotRollCount;
	}

	//入ったバトル数
	public void setBattleCount (int getValue)
	{
		BattleCount = getValue;
		//最大には逝かないやつ
		if (BattleCount > 999) {
			BattleCount = 999;
		}
		if (BattleCount < 0) {
			BattleCount = 0;
		}
	}
	
	//入ったバトル数
	public int getBattleCount ()
	{
		return BattleCount;
	}

	//倒したエネミーコードを吐き出す
	public string[] getDestroyEnemyCode ()
	{
		//空でないデータ数
		int EnemyCodeSize = 0;
		// Two passes: the first counts non-empty slots to size the result, the second copies them
		// in slot order, so the returned array has no gaps.
		for (int i = 0; i < DestroyEnemyCode.Length; i++) {
			if (DestroyEnemyCode [i] != string.Empty) {
				EnemyCodeSize++;
			}
		}

		string[] getEnemyCode = new string[EnemyCodeSize];
		
		EnemyCodeSize = 0;
		for (int i = 0; i < DestroyEnemyCode.Length; i++) {
			if (DestroyEnemyCode [i] != string.Empty) {
				getEnemyCode [EnemyCodeSize] = DestroyEnemyCode [i];
				EnemyCodeSize++;
			}
		}
		
		return getEnemyCode;
	}
	
	//倒したエネミーコードを吐き出す
	public string getDestroyEnemyCode (int index)
	{
		return DestroyEnemyCode [index];
	}
	
	//倒したエネミーコードを代入する
	public void setAddDestroyEnemyCode (string code)
	{
		//リスト代入
		this.setAddDestroyEnemyCodeByOne (code);
	}
	
	//倒したエネミーコードを代入する
	public void setAddDestroyEnemyCode (string[] code)
	{
		//リスト代入
		for (int i = 0; i < code.Length; i++) {
			this.setAddDestroyEnemyCodeByOne (code [i]);
		}
	}
	
	//1体ずつコードのリストを作る
	private void setAddDestroyEnemyCodeByOne (string code)
	{
		bool isFull = true;
		//空枠があったらそこに入れスルー
		for (int i = 0; i < DestroyEnemyCode.Length; i++) {
			// The first empty slot takes the code, so codes stay in arrival order.
			if (DestroyEnemyCode [i] == string.Empty) {
				DestroyEnemyCode [i] = code;
				isFull = false;
				break;
			}
		}
		
		//なかったら要素変換
		if (isFull) {
			// When all 30 slots are full, the entry at index 0 is dropped, the rest shift down one
			// and the new code goes last, so a 31st code removes the 1st.
			string[] tmpDestroyEnemyCode = new string[DestroyEnemySaveNum];
			for (int i = 0; i < tmpDestroyEnemyCode.Length - 1; i++) {
				tmpDestroyEnemyCode [i] = DestroyEnemyCode [i + 1];
			}
			tmpDestroyEnemyCode [tmpDestroyEnemyCode.Length - 1] = code;
			//代入
			DestroyEnemyCode = tmpDestroyEnemyCode;
		}
	}
	
	//アイテム画像
	public void CreateItemIcon (string ItemCode)
	{
		this.GeneratorItemIcon.GetComponent <ItemIconGenerator> ().CreateItemIcon (ItemCode);
	}

	//生成物の終了フラグ
	public bool getMotionEndItemIcon ()
	{
		return this.GeneratorItemIcon.GetComponent <ItemIconGenerator> ().getMotionEnd ();
	}
	
	//バックパックの中身
	public void setHaveItemIndex (int index, string itemCode)
	{
		// Indices at or above the array length are logged and ignored.
		if (index < this.HaveItem.Length) {
			this.HaveItem [index] = itemCode;
		} else {
			Debug.LogError ("Item index error " + index);
		}
	}
	
	//バックパックの中身
	public string[] getHaveItem ()
	{
		// Returns the array itself, so callers writing into it change this object's items.
		return this.HaveItem;
	}
	
	//バックパックの中身
	public string getHaveItem (int index)
	{
		if (index < this.HaveItem.Length) {
			return HaveItem [index];
		} else {
			Debug.LogError ("Item index error " + index);
		}
		// An index at or past the end logs an error and yields string.Empty.
		return string.Empty;
	}
	
	//コインの保持数
	public int getMoney ()
	{
		return this.Money;
	}

	//コインの保持数
	public void setMoney (int getValue)
	{
		Money = getValue;
		//最大には逝かないやつ
		if (Money > MoneyMax) {
			Money = MoneyMax;
		}
		MoneyHUD.GetComponent <GUINumberViewer> ().updateNumber (Money);
	}

	//クイーンのモーション開始
	public void setMotionLaunchQueen (string name)
	{
		// QueenMotionManager decides whether to accept the request, and it ignores new motions
		// while a one-shot motion is still running.
		Queen.GetComponent <QueenMotionManager> ().setLaunchMotion (name);
	}
	
	//終了フラグ
	public bool getMotionEndQueen ()
	{
		return Queen.GetComponent <QueenMotionManager> ().getMotionEnd ();
	}

}
