/*
 * Runs the game as a per-frame state machine. GameFlowID indexes a fixed table of flow names, and
 * each Update looks up the current name and hands the frame to the matching handler component on
 * the HandlerManager. Some handlers only run. For GameStart, Talk and GameClear, the manager reads
 * the handler's return value and picks the next flow itself. ReelEndCheck is done inline by
 * editing the centre slot reel and going back to WaitLobby. Every flow change goes through
 * setFlowByName, so a new flow needs both a GameFlowName entry and a branch in Update.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public GameObject	CameraGUI;
	public GameObject	CameraPoly;
	public GameObject	Talk;
	public GameObject	SlotReel;
	public GameObject	Owner;
	public GameObject	Party;
	public GameObject	Enemy;
	public GameObject	PolyField;
	public GameObject	TabView;
	public GameObject	BGM;
	public GameObject	SoundEffect;
	
	/// <summary>
	/// Index into GameFlowName. It starts at 0 ("Initialize") and is only written by setFlowByName,
	/// which only stores indices of existing entries.
	/// </summary>
	private int	GameFlowID;
	
	private  HandlerManager HM;
	
	/// <summary>
	/// Names are matched as exact strings in setFlowByName and again in Update. A name that exists
	/// here but is misspelled in Update is accepted, yet its frames do nothing.
	/// </summary>
	private string[]	GameFlowName = new string[] {
	"Initialize",   //初期化
	"Talk",			//ネタトーク
	"GameStart",	//ゲーム開始準備
	"WaitLobby",	//リール選択への準備
	"SkillUseLobby", //技の使用を選択するリール選択
	"ItemUseLobby", //手持ちアイテムの選択
	"ReelResult",	//コンバット結果
	"WaitBattle",	//ダンジョン主戦闘
	"ReelEndCheck",	//リール、スロットの種類を切り替える
	"SlotEnd",		//最後のリールを処理してタブを終了
	"Result",		//戦績処理
	"GameOver",		//ゲームオーバ
	"GameClear",		//ゲームクリア、報酬獲得
	"StageEnd"		//ステージ終了、報酬画面に移動
	};
	

	
	void Start () 
	{//初期化
		// Cached once here and used every frame in Update, so the HandlerManager must be on this
		// same GameObject and Start must run before the first Update.
		HM = gameObject.GetComponent<HandlerManager>();
		setFlowByName("Initialize");		
	}
	
	void Update () 
	{
		string currntFlow = getFlowName();
		
		// Return values of the handlers in this switch are not read here, so leaving these flows
		// has to happen outside this method.
		switch (currntFlow) {
		case "Initialize":	
			HM.Initialize.GetComponent<HandlerInitialize>().updateHandler();
			break;
		case "ItemUseLobby":			//アイテム使用選択
			HM.ItemUseLobby.GetComponent<HandlerItemUseLobby>().updateHandler();
			break;
		case "WaitLobby":
			HM.WaitLobby.GetComponent<HandlerByWaitLobby>().updateHandler();
			break;
		case "SkillUseLobby"://リール選択中
			HM.SkillUseLobby.GetComponent<HandlerSkillUseLobby>().updateHandler();
			break;
		case "ReelResult":	//リール選択を受け付けてスロットを回してバトル
			HM.ReelResult.GetComponent<HandlerReelResult>().updateHandler();
			break;
		case "WaitBattle"://ダンジョン戦闘コマンド選択中


			HM.Battle.GetComponent<HandlerBattle>().updateHandler();

			
			break;
		
		}
		
		// The flow name is read once at the top of Update, so a change made in any branch takes
		// effect next frame; for example, GameStart finishing sets Talk, and HandlerTalk first
		// runs on the following frame.
		if (currntFlow == "GameStart")	
		{//ゲーム開始準備_フロー
			bool isEnd = HM.GameStart.GetComponent<HandlerGameStart>().updateHandler();
			if (isEnd) {
				
				// The stage data is looked up by tag only when the start handler reports it is
				// done. Its IsTalk flag decides whether Talk runs before the lobby.
				StageDataTemplate data = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
				if (data.IsTalk) { 
					setFlowByName("Talk");
				}else{
					setFlowByName("WaitLobby");
					
				}
				
				
			}
		}
		
		if (currntFlow == "Talk")	
		{//トーク_フロー
			
			
			bool isEnd = HM.Talk.GetComponent<HandlerTalk>().updateHandler();
			if (isEnd) {	 
				
				
					setFlowByName("WaitLobby");
				
			}
		}
		
		if (currntFlow == "GameClear")	
		{//ゲームクリア_フロー
			
			int code =  HM.GameClear.GetComponent<HandlerGameClear>().updateHandler();
			// Code 1 goes to Result and 2 goes to WaitBattle. Any other value keeps GameClear, so
			// the handler is called again next frame.
			switch(code) {
			case 1: 
				setFlowByName("Result");
				break;
			case 2: 
				setFlowByName("WaitBattle");
				break;
				
			}
			
		}
		
		if (currntFlow == "GameOver")
		{//ゲームオーバ_フロー
			
			bool isEnd = HM.GameOver.GetComponent<HandlerGameOver>().updateHandler();
			if (isEnd) {

			}
		}
		
		if (currntFlow == "ReelEndCheck")
		{//リール位置を巻き戻すかのチェックを行う

			SlotReelManager	SlotReelMng = SlotReel.GetComponent<SlotReelManager>();
			// Index 1 of the SlotReel array is used as the centre reel in both branches below.
			GameObject		SlotReelCenter = SlotReelMng.SlotReel[1];
			
			
			// With more than five entries on the centre list, the Doron effect plays and
			// setRemoveReelListByIndex is called with the index of the box now at the centre.
			// Otherwise the list length is left alone.
			if (SlotReelMng.getCenterReelListLength() > 5) {
						SlotReelMng.CreateDoronEffect();
			
				int targetIndex = SlotReelCenter.GetComponent<SlotReelBoxManager>().getReelCenterBoxIndex();
				string[] DebugCode00 = SlotReelCenter.GetComponent<SlotReelList>().getReelListCode();
				
				SlotReelCenter.GetComponent<SlotReelList>().setRemoveReelListByIndex(targetIndex);
				string[] DebugCode01 = SlotReelCenter.GetComponent<SlotReelList>().getReelListCode();
				
				string DebugStr = string.Empty;
				for(int i=0;i<DebugCode00.Length;i++) {
					DebugStr = DebugStr + DebugCode00[i] + " - " ;
				}
				DebugStr = string.Empty;
				for(int i=0;i<DebugCode01.Length;i++) {
					DebugStr = DebugStr + DebugCode01[i] + " - " ;
				}
			}else{
				
				// setSukaReelListByIndex is called on the centre box only when the middle of the
				// current combination is not already "suka".
				string[] comb = SlotReelMng.getReelCombination();
				if (comb[1] != "suka") {
					int targetIndex = SlotReelCenter.GetComponent<SlotReelBoxManager>().getReelCenterBoxIndex();
					SlotReelCenter.GetComponent<SlotReelList>().setSukaReelListByIndex(targetIndex);
				}
				
				string[] DebugCode01 = SlotReelCenter.GetComponent<SlotReelList>().getReelListCode();
				string DebugStr = string.Empty;
				for(int i=0;i<DebugCode01.Length;i++) {
					DebugStr = DebugStr + DebugCode01[i] + " - " ;
					
				}
				
			}

			// Both branches end here, so ReelEndCheck lasts exactly one frame before returning to
			// WaitLobby.
			TabView.GetComponent<TabViewManager>().HideInfobar();
			setFlowByName("WaitLobby");
		}
		
		if (currntFlow == "Result")
		{//戦績処理
			GetComponent<HandlerManager>().Result.GetComponent<HandlerResult>().updateHandler();
			
		}
		
		if (currntFlow == "StageEnd") 
		{
			Debug.Log("STAGE END");
			// Application.LoadLevel loads by scene name, so "StageSelect" must be in the build
			// settings.
			Application.LoadLevel("StageSelect");
			
			
		}
		
	}



	public string getFlowName () 
	{
		return GameFlowName[GameFlowID];
	}
	
	
	/// <summary>
	/// Linear search for the first exact match. On success it stores the index, logs and returns
	/// true. For an unknown name it logs an error, keeps the current flow and returns false; the
	/// calls in this class ignore that result.
	/// </summary>
	public bool setFlowByName (string name) 
	{
		for(int i=0;i<GameFlowName.Length;i++) {
			if (name == GameFlowName[i]) {
				GameFlowID = i;
				Debug.Log("GameFlow : " + name);
				return true;
			}
		}
		
		//例外処理・データ欠如により、該当フローなし
		Debug.LogError( gameObject.name + "Not Found GameFlowName : " + name);
		return false;
	
	}
	
	
}
