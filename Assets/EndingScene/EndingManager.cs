/*
 * Plays the ending as a frame-driven script: Update steps an integer Phase through numbered cases,
 * each either starting an action (fade, motion, dialogue line, texture or object switch) and
 * moving on at once, or waiting until that action's flag clears or PhaseTimer passes a limit. The
 * fade, motion and talk helpers are ticked from Update and report completion through
 * FeedIn/FeedOut, MotionDoing and updateTalk's return value. PhaseTimer is shared by the wait
 * steps and the fade. A credit roll runs on its own timer alongside. After the last scene a saved
 * value picks a happy path that saves and loads StageSelect, or a bad path that waits for a
 * button.
 */
using UnityEngine;

public class EndingManager : MonoBehaviour {
	
	//ロール情報
	private const float RollBetweenTime = 2.85f;	//テロップ表示間隔
	
	//モーション
	private const float MotionJumpDistance = 8f;		//飛距離
	/// <summary>
	/// Each half of the jump takes this long: 0.07 s up and 0.07 s down, 0.14 s in all.
	/// </summary>
	private const float MotionJumpTime = 0.07f;		//移動時間
	/// <summary>
	/// The 180-degree turn completes in 0.2 s.
	/// </summary>
	private const float MotionKururiTime = 0.2f;		//転時間
	private const float MotionWalkTime = 1.1f;		//歩行時間
	
	//会話情報
	private float FeedOutTime = 3f;			//暗転時間
	/// <summary>
	/// updateTalk reveals one character each time TalkTimer goes past this value.
	/// </summary>
	private const float NEXT_TIME = 0.03f;		//次へ進む時間
	/// <summary>
	/// With 1, the talk sound plays on every second character: the counter goes from 0 to 1
	/// silently, then at 1 it reaches the limit, plays and resets to 0.
	/// </summary>
	private const int TALK_CALL_SE_NUM = 1;		//Talk効果音を鳴らす間隔
	
	//font
	public Font SmallFont;
	public Font LargeFont;
	
	//アタッチ
	public GameObject CameraGUI;		//カメラGUI
	public GameObject CameraPoly;		//カメラPoly
	public GameObject Talk;			//会話枠
	public GameObject SlotReel;		//スロットリール
	public GameObject Owner;			//オーナー
	public GameObject Party;			//パーティ
	public GameObject Enemy;			//敵キャラ
	public GameObject PolyField;		//マップステージ
	public GameObject TabView;		//タブビュー
	public GameObject BackGroundMusic;//BGM
	public GameObject SoundEffect;	//SE
	
	//システム
	private OwnerManager OWNER;
	private SlotReelManager SLOT;
	private TabViewManager TAB;
	private SoundBackPlayer BGM;	
	private SoundEffectPlayer SE;
	private TalkManager TALK;
	private DatabaseCharacter DBCHARA;
	
	//キャラクター
	public GameObject Rui;			//主人公ルイ
	public GameObject Hei;			//女王ヘイ
	public GameObject Marie;			//大臣マリエ
	public GameObject Girotion;		//大さん
	public GameObject Excuter;		//どうぎめん
	public GameObject Queen;		//しゅんめいす
	public GameObject Enemy1;		//おにばるさん
	public GameObject Enemy2;		//ぷーず
	public GameObject Enemy3;		//おしぺ
	public GameObject Enemy4;		//よっぱま
	public GameObject Enemy5;		//ページちゃん
	
	//背景パーツ
	public GameObject SkyMaterial;
	public GameObject GroundMaterial;
	
	//演出パーツ
	public GameObject StaffRollText;	//スタッフロールテキスト
	public Texture QueenStandRed;			//クイーン赤
	public Texture QueenStandBlue;		//クイーン青
	public Texture QueenStandUtumuki;	//クイーンうつむき
	public Texture QueenStandOrz;		//クイーンOrz
	public Texture SwordBlood;				//血まみれ剣
	public GameObject Kuromaku;			//黒幕
	
	//ライトパーツ
	public GameObject LightSpot;		//スポットライト
	public GameObject LightFront;		//ライト前方
	public GameObject LightUpper;		//ライト上方
	
	//メニュー
	public GameObject BadEndResult;	//バッドエンドリザルト
	public GameObject BadEndEnter;	//バッドエンドEnter
	
	//エンド進行状況
	private int Phase;				//エンド段階
	/// <summary>
	/// Shared by the timed wait steps and by updateFeed, which advances it during a fade and resets
	/// it to 0 when the fade ends, so a wait step that follows a fade starts counting from zero.
	/// </summary>
	private float PhaseTimer;			//段階のタイマー
	/// <summary>
	/// Seconds since the scene began, used only by updateStaffCredit; it stops growing once past
	/// 62.7.
	/// </summary>
	private float RollTimer;			//ロールタイマー
	/// <summary>
	/// Set through setFeed and cleared by updateFeed when the fade is done; the waiting phases poll
	/// these flags.
	/// </summary>
	private bool FeedOut;			//フェードアウト情報
	private bool FeedIn;			//フェードイン情報
	
	//モーション情報
	private bool MotionDoing;			//モーション中か
	private GameObject MotionObject;	//モーション対象
	/// <summary>
	/// Captured by setMotion so each motion is computed from, and ends at, the pose held when it
	/// began.
	/// </summary>
	private Vector3 MotionRecordPosition;//動かす前の位置情報
	private Vector3 MotionRecordRotation;//動かす前の回転情報
	private float MotionTimer;			//モーションタイマー
	/// <summary>
	/// 1 is the jump, 2 the half turn.
	/// </summary>
	private int MotionKind;			//モーション種類
	
	//会話情報
	private int talkCallSE;			//効果音を鳴らす間隔
	
	//会話データ
	string TalkText;			//会話文
	/// <summary>
	/// Index of the next character of TalkText to reveal.
	/// </summary>
	private int TalkCount;		//会話文カウント
	/// <summary>
	/// Text revealed so far and pushed to the talk window; an '@' in TalkText becomes a newline
	/// here.
	/// </summary>
	string NowViewText;			//表示中テキスト
	private float TalkTimer;		//次文章のタイマー
	private float TalkAfterTimer;	//終了後のタイマー
	
	// Use this for initialization
	void Start () {
		// Caches the components the phases use. DBCHARA is found by the "DbChara" tag, so an
		// object with that tag must exist when Start runs.
		OWNER 		= Owner.GetComponent<OwnerManager>();
		SLOT 		= SlotReel.GetComponent<SlotReelManager>();
		TAB			= TabView.GetComponent<TabViewManager>();
		BGM 		= BackGroundMusic.GetComponent<SoundBackPlayer>();
		SE 			= SoundEffect.GetComponent<SoundEffectPlayer>();
		TALK 		= Talk.GetComponent<TalkManager>();
		DBCHARA 	= GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
	}
	
	
	/// <summary>
	/// Run from phase 0 of Update instead of Start, so it happens on the first frame, after every
	/// Start has run.
	/// </summary>
	private void Initialize(){
		OWNER.setMoney(0);	//報酬画面を出さないように、所持金を0にする
		SLOT.HUDSlotButtonShow(true);	//スロットボタンを表示
		SLOT.HUDSlotLvShow(true);		//スロットLVを表示
		
		BGM.PlaySound();				//音楽再生
		
		TALK.TextTalk.SetActiveRecursively(true);	//Textを有効化
	}
	
	// Update is called once per frame
	void Update () {
		// Motion and fade are ticked before the phase switch, so a phase waiting on MotionDoing or
		// FeedIn/FeedOut sees this frame's result.
		updateMotion();		//モーション更新
		updateFeed();		//暗転更新
		
		switch(Phase){	
		// Each start step fires once and increments Phase; each wait step repeats every frame
		// until its flag clears or PhaseTimer exceeds its limit, then resets PhaseTimer to 0 and
		// increments.
		case 0:
			Initialize();	//初期化
			Phase++;
		break;
		
		case 1:
			setFeed(2);		//画面明転開始
			Phase++;
		break;
		
		case 2:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 3:
			// Kind 2 adds 180 degrees to the current facing; with the second turn in phase 6 the
			// character ends facing the way it started.
			setMotion(Rui,2);//ルイ、プロローグ開始位置へ移動
			Phase++;
		break;
		
		case 4:
			if (MotionDoing == false){
				Phase++;		//移動が終わったら
			}
		break;
		
		case 5:
			if (PhaseTimer > 0.5f){
				PhaseTimer = 0f;
				Phase++;		//0.5秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 6:
			setMotion(Rui,2);//ルイ、移動
			Phase++;
		break;
		
		case 7:
			if (MotionDoing == false){
				Phase++;		//移動が終わったら
			}
		break;
		
		case 8:
			if (PhaseTimer > 0.5f){
				PhaseTimer = 0f;
				Phase++;		//0.5秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 9:
			setMotion(Rui,1);//ルイ、ぴょん
			Phase++;
		break;
		
		case 10:
			if (MotionDoing == false){
				Phase++;		//終わったら
			}
		break;
		
		case 11:
			if (PhaseTimer > 0.5f){
				PhaseTimer = 0f;
				Phase++;		//0.5秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 12:
			setTalkText("ぼうどうか!?");//会話
			Phase++;
		break;
		
		case 13:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 14:
			setMotion(Hei,1);//ヘイ、ぴょん
			Phase++;
		break;
		
		case 15:
			if (MotionDoing == false){
				Phase++;		//終わったら
			}
		break;
		
		case 16:
			// An '@' in talk text is turned into a line break by updateTalk.
			setTalkText("いえへいか これはぼうどう@ではございません");//会話
			Phase++;
		break;
		
		case 17:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 18:
			setTalkText("かくめいでございます");//会話
			Phase++;
		break;
		
		case 19:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 20:
			setFeed(1);		//画面暗転開始
			Phase++;
		break;
		
		case 21:
			if (FeedOut == false){
				// Jumps to the next scene block; the actors are switched off only now, while the
				// screen is fully dark.
				Phase = 100;		//画面暗転が終わったら
				//登場人物OFF
				Rui.SetActiveRecursively(false);
				Hei.SetActiveRecursively(false);
			}
		break;
		
//_デルフィヌス農園マリエ_//		
		case 100:
			//登場人物ON
			Marie.SetActiveRecursively(true);
			Girotion.SetActiveRecursively(true);
			Excuter.SetActiveRecursively(true);
			
			
			setFeed(2);		//画面明転開始
			
			// These swaps happen in the same frame the fade-in starts, while the overlay is still
			// almost opaque.
			SkyMaterial.renderer.material.mainTexture = 
			(Texture)Resources.Load("MapChip/mapchip_sky_greenland_red");
					
			GroundMaterial.renderer.material.mainTexture =
			(Texture)Resources.Load("MapChip/mapchip_ground_greenland_red");
			
			Phase++;
		break;
		
		case 101:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 102:
			
			// Marie is placed at three x positions (50.58, 44.3, 38.9) with 1.4 s pauses, so she
			// steps across the scene instead of moving smoothly.
			Marie.transform.position = new Vector3(50.58f,40.7f,-9.8f);
			Phase++;
		break;
		
		case 103:
			if (PhaseTimer > 1.4f){
				PhaseTimer = 0f;
				Phase++;		//1.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 104:
			Marie.transform.position = new Vector3(44.3f,40.7f,-9.8f);
			Phase++;
		break;
		
		case 105:
			if (PhaseTimer > 1.4f){
				PhaseTimer = 0f;
				Phase++;		//1.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 106:
			Marie.transform.position = new Vector3(38.9f,40.7f,-9.8f);
			Phase++;
		break;
		
		case 107:
			if (PhaseTimer > 1.4f){
				PhaseTimer = 0f;
				Phase++;		//1.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;	
		
		case 108:
			setTalkText("あら ごめんなさいね@わざとではありませんのよ");//会話
			Phase++;
		break;
		
		case 109:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 110:
			setTalkText("でもクツがよごれなくて@よかった");//会話
			Phase++;
		break;
		
		case 111:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 112:
			setFeed(1);		//画面暗転開始
			Phase++;
		break;
		
		case 113:
			if (FeedOut == false){
				Phase = 200;		//画面暗転が終わったら
				//登場人物OFF
				Marie.SetActiveRecursively(false);
				Excuter.SetActiveRecursively(false);
				Girotion.SetActiveRecursively(false);
			}
		break;
		
//_最終回_//			
		case 200:
			// The Queen switched on here is not switched off in any later block.
			Queen.SetActiveRecursively(true);	//ON
			
			LightSpot.SetActiveRecursively(true);//ライトスポットON
			LightUpper.SetActiveRecursively(false);
			LightFront.SetActiveRecursively(false);
			
			//テクスチャ設定
			//クイーン舞台
			SkyMaterial.renderer.material.mainTexture = 
			(Texture)Resources.Load("MapChip/mapchip_sky_toridenaibu");
					
			GroundMaterial.renderer.material.mainTexture =
			(Texture)Resources.Load("MapChip/mapchip_ground_isidatami2");
			
			setFeed(2);		//画面明転開始
			Phase++;
		break;
		
		case 201:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 202:
			if (PhaseTimer > 2.4f){
				PhaseTimer = 0f;
				Phase++;		//2.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;	
		
		case 203:
			setFeed(1);		//画面暗転開始
			Phase++;
		break;
		
		case 204:
			if (FeedOut == false){
				Phase = 300;		//画面暗転が終わったら
			}
		break;
		
//_デルフィヌス農園ヘイ_//
		case 300:
			LightSpot.SetActiveRecursively(false);//ライトOFF
			LightUpper.SetActiveRecursively(true);
			LightFront.SetActiveRecursively(true);
			
			Excuter.SetActiveRecursively(true);	//ON
			Excuter.transform.position = new Vector3(-23.9f,40.54f,-24.3f);

			setFeed(2);		//画面明転開始
			Phase++;
		break;
		
		case 301:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 302:
			if (PhaseTimer > 2.4f){
				PhaseTimer = 0f;
				Phase++;		//2.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 303:
			setFeed(1);		//画面暗転開始
			Phase++;
		break;
		
		case 304:
			if (FeedOut == false){
				Phase = 400;		//画面暗転が終わったら
			}
		break;
		
		
//_デルフィヌス農園全体_//		
		case 400:
			LightSpot.SetActiveRecursively(true);//ライトスポットON
			LightUpper.SetActiveRecursively(false);
			LightFront.SetActiveRecursively(false);
			
			//テクスチャ設定
			SkyMaterial.renderer.material.mainTexture = 
			(Texture)Resources.Load("MapChip/mapchip_sky_greenland");
					
			GroundMaterial.renderer.material.mainTexture =
			(Texture)Resources.Load("MapChip/mapchip_ground_greenland");
			
			setFeed(2);		//画面明転開始
			Phase++;
		break;
		
		case 401:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 402:
			if (PhaseTimer > 2.4f){
				PhaseTimer = 0f;
				Phase++;		//2.4秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 403:
			setFeed(1);		//画面暗転開始
			Phase++;
		break;
		
		case 404:
			if (FeedOut == false){
				// Excuter, switched on at 300, stays visible through the 400 block and is switched
				// off only here.
				Excuter.SetActiveRecursively(false);	//OFF
				Phase = 500;		//画面暗転が終わったら
			}
		break;
		
//_おしぺ先生のアドバイス_//
		case 500:
			LightSpot.SetActiveRecursively(false);//ライトOFF
			LightUpper.SetActiveRecursively(true);
			LightFront.SetActiveRecursively(true);
			
			//テクスチャ設定	
			//クイーン舞台
			SkyMaterial.renderer.material.mainTexture = 
			(Texture)Resources.Load("MapChip/mapchip_sky_castle");
					
			GroundMaterial.renderer.material.mainTexture =
			(Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
			
			setFeed(2);		//画面明転開始
			//パーティ表示
			SaveDataShip Data = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			string codeMember1 = Data.getPlayerCodeByIndex(0);
			string codeMember2 = Data.getPlayerCodeByIndex(1);
			string codeMember3 = Data.getPlayerCodeByIndex(2);
			
			//画像読み込み
			Enemy1.renderer.material.mainTexture =  DBCHARA.getTexStand(codeMember1);
			Enemy2.renderer.material.mainTexture =  DBCHARA.getTexStand(codeMember2);
			Enemy3.renderer.material.mainTexture =  DBCHARA.getTexStand(codeMember3);
			
			Enemy1.SetActiveRecursively(true);
			Enemy2.SetActiveRecursively(true);
			Enemy3.SetActiveRecursively(true);
			Enemy4.SetActiveRecursively(true);
			Enemy5.SetActiveRecursively(true);
			
			//クイーン赤
			Queen.renderer.material.mainTexture = QueenStandRed;
			
			Phase++;
		break;
		
		case 501:
			if (FeedIn == false){
				Phase++;		//画面明転が終わったら
			}
		break;
		
		case 502:
			if (PhaseTimer > 0.6f){
				PhaseTimer = 0f;
				Phase++;		//0.6秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		//クイーンうつむいて
		case 503:
			Queen.renderer.material.mainTexture = QueenStandUtumuki;
			Phase++;
		break;
		
		case 504:
			if (PhaseTimer > 4.2f){
				PhaseTimer = 0f;
				Phase++;		//4.2秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		//クイーン見つめて
		case 505:
			Queen.renderer.material.mainTexture = QueenStandRed;
			Phase++;
		break;
		
		case 506:
			if (PhaseTimer > 1.3f){
				PhaseTimer = 0f;
				Phase++;		//1.3秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 507:
			// Blacks out the screen instantly, without updateFeed, before the ending is chosen.
			Kuromaku.renderer.material.color = 
				new Color (0.12f,0.12f,0.12f,1f);	//hitoto暗転させておく
			BGM.StopSound();					//BGMを止めておく
			
			//破壊率見てエンド分岐
			SaveDataShip DataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			// A value of 14 or less (for example 14) goes to the happy path at 700; anything
			// higher (for example 15) goes to the bad path at 600.
			int destroyRate = DataShip.getDestoroyBody();
			
			if (destroyRate <= 14){
				Phase = 700;	//ハッピーエンド
			}else{
				Phase = 600;	//バッドエンド
			}
		break;
		
		case 700:
			if (PhaseTimer > 1.3f){
				PhaseTimer = 0f;
				Phase++;		//1.3秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 701:
			SE.PlaySE("clear");			//SE
			Phase++;
		break;
		
		case 702:
			if (PhaseTimer > 1.3f){
				PhaseTimer = 0f;
				Phase++;		//1.3秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 703:
			Kuromaku.renderer.material.color = 
				new Color (0.12f,0.12f,0.12f,0f);	//HITOTO暗転解除
			Phase++;
		break;
		
		case 704:
			setTalkText("Go to Next@Stage!");//会話
			Phase++;
		break;
		
		case 705:
			if (updateTalk()){
				Phase++;		//会話が終わったら
			}
		break;
		
		case 706:
//セーブしてステージ選択へ_//			
			SaveDataShip DataSave = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			// Raises the saved clear stage to 29 only if it is lower, leaving a higher value
			// alone, then writes the save and loads StageSelect.
			int stage = DataSave.getClearStage();
			
			if (stage < 29 ){	//エンディング突入
				DataSave.setClearStage(29); 
			}
			
			DataSave.SaveDateWrite();	//セーブ
			Application.LoadLevel("StageSelect");
		break;
		
//		_バッドエンド_//
		case 600:
			if (PhaseTimer > 1.3f){
				PhaseTimer = 0f;
				Phase++;		//1.3秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 601:
			SE.PlaySE("skillNagiharai");			//SE
			Phase++;
		break;
		
		case 602:
			if (PhaseTimer > 1.3f){
				PhaseTimer = 0f;
				Phase++;		//1.3秒経過したら
			}else{
				PhaseTimer += Time.deltaTime;
			}
		break;
		
		case 603:
			// The bad-end result stays up until the button below is pressed.
			BadEndResult.SetActiveRecursively(true);
			Phase++;
		break;
		
		case 604:
			// Polled every frame; the scene stays in this phase until the button reports a press.
			bool isPush = BadEndEnter.GetComponent<ButtonRequester>().updateRequest();
			if (isPush){
				Application.LoadLevel("StageSelect");
			}
		break;
		}
		
		updateStaffCredit();	//ロール更新
	}
	
	//_ロールを更新
	
	
	private void updateStaffCredit(){
		// The roll depends only on RollTimer, not on Phase, and lasts 62.7 s from scene start;
		// after that the text is cleared and this method does nothing more.
		if (RollTimer < 62.7f){
			RollTimer += Time.deltaTime;
			
			// Captions are picked by counting back from 62.7 in steps of 2.85 s: 62.7 − 21 × 2.85
			// = 2.85, so the title shows for the first 2.85 s, "-Credit-" from 2.85 to 5.7 s, and
			// so on up to "... and" from 59.85 to 62.7 s. The step from 5 to 7 intervals holds one
			// caption for 5.7 s.
			if (RollTimer > 62.7f){
				StaffRollText.guiText.text = string.Empty;
			}else if (RollTimer > 62.7f - RollBetweenTime){
				StaffRollText.guiText.text = "... and";
			}else if (RollTimer > 62.7f - RollBetweenTime * 2f){
				StaffRollText.guiText.text = "for Playing";
			}else if (RollTimer > 62.7f - RollBetweenTime * 3f){
				StaffRollText.guiText.text = "Thank you";
			}else if (RollTimer > 62.7f - RollBetweenTime * 4f){
				StaffRollText.guiText.text = "RaltaRio";
			}else if (RollTimer > 62.7f - RollBetweenTime * 5f){
				StaffRollText.guiText.text = "Presented by";
			}else if (RollTimer > 62.7f - RollBetweenTime * 7f){
				StaffRollText.guiText.text = "PANICPUMPKIN";
			}else if (RollTimer > 62.7f - RollBetweenTime * 8f){
				StaffRollText.guiText.text = "SoundEffect";
			}else if (RollTimer > 62.7f - RollBetweenTime * 9f){
				StaffRollText.guiText.text = "PANICPUMPKIN";
			}else if (RollTimer > 62.7f - RollBetweenTime * 10f){
				StaffRollText.guiText.text = "B.G.Music";
			}else if (RollTimer > 62.7f - RollBetweenTime * 11f){
				StaffRollText.guiText.text = "Nekomaru";
			}else if (RollTimer > 62.7f - RollBetweenTime * 12f){
				StaffRollText.guiText.text = "FontDesign";
			}else if (RollTimer > 62.7f - RollBetweenTime * 13f){
				StaffRollText.guiText.text = "WoditorChipSet";
			}else if (RollTimer > 62.7f - RollBetweenTime * 14f){
				StaffRollText.guiText.text = "MapChip";
			}else if (RollTimer > 62.7f - RollBetweenTime * 15f){
				StaffRollText.guiText.text = "raltario";
			}else if (RollTimer > 62.7f - RollBetweenTime * 16f){
				StaffRollText.guiText.text = "CharacterDesign";
			}else if (RollTimer > 62.7f - RollBetweenTime * 17f){
				StaffRollText.guiText.text = "raltario";
			}else if (RollTimer > 62.7f - RollBetweenTime * 18f){
				StaffRollText.guiText.text = "Program ";
			}else if (RollTimer > 62.7f - RollBetweenTime * 19f){
				StaffRollText.guiText.text = "raltario";
			}else if (RollTimer > 62.7f - RollBetweenTime * 20f){
				StaffRollText.guiText.text = "GameDesign";
			}else if (RollTimer > 62.7f - RollBetweenTime * 21f){
				StaffRollText.guiText.text = "-Credit-";
			}else if (RollTimer > 0f){
				StaffRollText.guiText.text = "KuruPonAvenger";
			}
		}		
	}
	
	//_暗転をセット_//
	
	private void setFeed(int kind){
		// Kind 1 starts a fade to black, kind 2 a fade from black; any other value is ignored.
		if (kind == 1){
			//フェードアウトをセット
			FeedOut = true;
		}else if (kind == 2){
			//フェードインをセット
			FeedIn = true;
		}
	}
	
	/// <summary>
	/// Fades the Kuromaku overlay over FeedOutTime (3 s) using PhaseTimer: at 1.5 s alpha is 0.5 in
	/// either direction. At the end it sets alpha exactly to 1 or 0, resets PhaseTimer and clears
	/// the flag. If both flags are set, the fade-out runs first and the fade-in only after it.
	/// </summary>
	private void updateFeed(){
		
		if (FeedOut == true){
			PhaseTimer += Time.deltaTime;	//feedタイマーを進行させる
			
			//フェードアウトする
			if (PhaseTimer < FeedOutTime){
				float ratio = PhaseTimer / FeedOutTime;	//時間割合
				float alpha = 1 * ratio;				//不透明度割合
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,alpha);
			}else{
				PhaseTimer = 0f;
				Kuromaku.renderer.material.color = 
				new Color (0.12f,0.12f,0.12f,1f);
				FeedOut = false;
			}
			
		}else if (FeedIn == true){
			PhaseTimer += Time.deltaTime;	//feedタイマーを進行させる
						
			//フェードインする
			if (PhaseTimer < FeedOutTime){
				float ratio = PhaseTimer / FeedOutTime;	//時間割合
				float alpha = 1 - 1 * ratio;				//不透明度割合
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,alpha);
			}else{
				PhaseTimer = 0f;
				Kuromaku.renderer.material.color = 
				new Color (0.12f,0.12f,0.12f,0f);
				FeedIn = false;
			}	
		}
	}

	//_モーション_//
	
	private void setMotion(GameObject getObject,int kind){
		// Ignored while a motion is running, so a new motion cannot cut one short. updateMotion
		// handles only kinds 1 and 2; any other kind leaves MotionDoing true, so later setMotion
		// calls are ignored and phases waiting on it never advance.
		if (MotionDoing == false){
			//初期化
			MotionKind = kind;
			MotionTimer = 0f;
			
			MotionDoing = true;
			MotionObject = getObject;
			
			MotionRecordPosition = getObject.transform.position;
			MotionRecordRotation = getObject.transform.rotation.eulerAngles;
		}
	}
	
	private void updateMotion(){
		if (MotionDoing == true){
			switch (MotionKind){
			case 1:
				updateMotionPyon();				//ぴょん
			break;
			case 2:
				updateMotionKururi();			//ぐるーり
			break;
			}
		}
	}
	
	//回転
	private void updateMotionKururi(){
		// Turns about Y by 180 × MotionTimer / 0.2, so at 0.1 s the object has turned 90 degrees.
		// The final frame sets exactly +180 from the recorded angle.
		if (MotionDoing == true){
			MotionTimer += Time.deltaTime;
				
				
				
			if (MotionTimer < MotionKururiTime){
				float ratio = MotionTimer / MotionKururiTime;
				
				float rotX = MotionRecordRotation.x;
				float rotY = MotionRecordRotation.y + (180f * (ratio));
				float rotZ = MotionRecordRotation.z;
				
				MotionObject.transform.rotation = Quaternion.Euler(new Vector3(rotX,rotY,rotZ));
				
			}else{
				MotionTimer = 0f;
				MotionDoing = false;
				MotionObject.transform.rotation = Quaternion.Euler(new Vector3(MotionRecordRotation.x,MotionRecordRotation.y + 180f,MotionRecordRotation.z));
			}
		}
	}
	
	
		
	//プルキュアジャンプっぽく
	private void updateMotionPyon(){
		// Rises MotionJumpDistance (8) linearly over 0.07 s, then falls back over another 0.07 s;
		// at 0.035 s the object is 4 units up. The last frame restores the recorded position
		// exactly.
		if (MotionDoing == true){
			MotionTimer += Time.deltaTime;
			
			if (MotionTimer < MotionJumpTime){
				//上に上昇する
				
				float ratio = MotionTimer / MotionJumpTime;
				float shouldMove = MotionJumpDistance * (ratio);
				
				
				float posX = MotionRecordPosition.x;
				float posY = MotionRecordPosition.y + shouldMove;
				float posZ = MotionRecordPosition.z;
				
				MotionObject.transform.position = new Vector3(posX,posY,posZ);
				
			}else if (MotionTimer < MotionJumpTime * 2f){
				//下に下降する
				float ratio = (MotionTimer - MotionJumpTime)/ MotionJumpTime;
				float shouldMove = MotionJumpDistance * (ratio);
				
				
				float posX = MotionRecordPosition.x;
				float posY = MotionRecordPosition.y + MotionJumpDistance;
				float posZ = MotionRecordPosition.z;
				
				MotionObject.transform.position = new Vector3(posX,posY - shouldMove,posZ);			
			}else{
				MotionTimer = 0f;
				MotionDoing = false;
				MotionObject.transform.position = MotionRecordPosition;
			}
		}
	}
		
	//_会話テキスト_//	

	private void setTalkText(string getText){
		// Only resets state; the window keeps its old text until updateTalk reveals characters. It
		// must be called before updateTalk, which reads TalkText.
		TalkText = getText;
		TalkTimer = 0f;
		NowViewText = string.Empty;
		TalkCount = 0;
	}
	
	//会話テキスト更新

	private bool updateTalk(){
		
		// Returns false while revealing or pausing and true once at the end. Each frame either
		// adds deltaTime to TalkTimer or, when it is above 0.03 s, resets it and acts, so every
		// character takes at least two frames.
		if (TalkTimer > NEXT_TIME){
			TalkTimer = 0f;
			if (TalkCount < TalkText.Length ){
				if (talkCallSE >= TALK_CALL_SE_NUM){
					talkCallSE = 0;
					SE.PlaySE("talk");		//SE
				}else{
					talkCallSE++;
				}
				
				bool isReturn = false;
				
				char getChar = TalkText[TalkCount];
				
				if (getChar == '@'){
					isReturn = true;
				}
				
				if (isReturn == true){
					NowViewText = NowViewText + "\n";
				}else{
					NowViewText = NowViewText + getChar.ToString();
				}
				
				TALK.setTalkText(NowViewText);
				TalkCount++;
				
			}else{
				// Only frames that pass the NEXT_TIME check add their delta here, so the pause
				// after the last character lasts longer than 0.4 s in real time.
				TalkAfterTimer += Time.deltaTime;
				
				if (TalkAfterTimer > 0.4f){
					TalkAfterTimer = 0f;
					// Resets the counters so the next setTalkText starts fresh, clears the window
					// and reports that the line is done.
					talkCallSE = 0;
					TalkTimer = 0f;
					TalkCount = 0;
					NowViewText = string.Empty;
					TALK.setTalkText(NowViewText);	//会話消去
					return true;					//会話を終了
				}
			}
		}else{
			TalkTimer += Time.deltaTime;
		}
		return false;
	}	
}
