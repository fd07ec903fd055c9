/*
 * Builds a full stage scene in code and registers a builder for each numbered stage. Build creates
 * the system objects first, then each manager, and collects the references in a StageRefs
 * instance. It then wires them into GameManager and creates the HandlerManager children. The
 * battle and lobby parts are filled last through partial methods that read r.Handlers and
 * r.TabView. The order of calls matters: System must set the cameras before PolyField, PolyField
 * must exist before Party, and Owner and Party before TabView. Templates copied at runtime are
 * built without a parent and passed through Kit.Prefab.
 */
using UnityEngine;

/// <summary>
/// ステージシーン (Stage1..Stage30、物語のステージ Stage22 を除く) で作った部品への参照。
/// BuildBattle (StageBattle.cs) と BuildLobby (StageLobby.cs) がこれを受け取り、HandlerManager の Battle/SkillUseLobby/ItemUseLobby/
/// GameOver/GameClear/Result と、TabView の StyleBattleHUD/StyleSkillHUD/StyleItemHUD/StyleResult/StyleRetryHUD/BossPaper の中身を作る
/// (ここではどれも空のオブジェクトで、BossPaper だけ無効で始める)。
/// </summary>
public class StageRefs
{
	/// <summary>
	/// Stage holds the stage number given to Build.
	/// </summary>
	public int Stage;
	public GameManager GameManager;
	public HandlerManager Handlers;
	public TabViewManager TabView;
	public OwnerManager Owner;
	public PartyManager Party;
	public EnemyManager Enemy;
	public PolyFieldViewManager PolyField;
	public SlotReelManager SlotReel;
	public TalkManager Talk;
	public SoundBackPlayer Bgm;
	public SoundEffectPlayer SoundEffect;
	public StageDataTemplate StageData;
	/// <summary>タグ Option の OptionParameter</summary>
	public OptionParameter Option;
	/// <summary>Party の三人 (PlayerManager の付いたオブジェクト、Party.Player と同じ)。各 Parameter に CharacterVariable/Accesser/Function</summary>
	public GameObject[] Players;
	/// <summary>GUI のカメラ (タグ MainCamera) と、フィールドのカメラ (PolyField.PolyFieldCamera)</summary>
	public GameObject CameraGUI, CameraPoly;
}

public static partial class SceneRegistry
{
	static partial void AddStages()
	{
		// This registers Stage1 to Stage30 except Stage22, 29 builders in all.
		for (int i = 1; i <= 30; i++) {
			if (i == 22) continue;	// 物語のステージ (EngekiManager)
			// i is copied into a fresh local so each lambda captures its own number. A for-loop
			// variable is a single shared variable, so capturing i directly would give every
			// builder the value 31.
			int stage = i;
			Host.Scenes["Stage" + stage] = () => StageScene.Build(stage);
		}
	}
}

public static partial class StageScene
{
	/// <summary>ステージ一つ: システム、音、トーク、スロット、オーナー、敵、フィールド、パーティー、タブ、FPS、GameManager とハンドラ、それからバトルとロビーの部品 (BuildBattle、BuildLobby)</summary>
	public static void Build(int stage)
	{
		StageRefs r = new StageRefs();
		r.Stage = stage;
		// System must come first. It fills r.CameraGUI and r.CameraPoly, which PolyField and
		// GameManager read below.
		System(r);
		// Each top-level part gets a null parent, so it sits at scene root.
		r.SoundEffect = Kit.SoundEffect(null);
		r.Bgm = Kit.Bgm(null);
		r.Talk = Talk(null);
		r.SlotReel = SlotReel(null);
		r.Owner = Owner(null);
		r.Enemy = Enemy(null);
		// PolyField gets the field camera created in System.
		r.PolyField = PolyField(null, r.CameraPoly);
		// Party stores a reference to the field object, so it is built after PolyField.
		r.Party = Party(null, r.PolyField.gameObject);
		r.Players = r.Party.Player;
		// PolyField's links to party and enemy can only be set once both exist, which is why this
		// wiring comes after Party.
		r.PolyField.PartyManager = r.Party.gameObject;
		r.PolyField.EnemyManager = r.Enemy.gameObject;
		// TabView needs the owner and party objects built above.
		r.TabView = TabView(null, r.Owner.gameObject, r.Party.gameObject);
		Fps(null);

		// The GameManager object is tagged GameManager, and the HandlerManager children are
		// created under it.
		GameObject gm = Kit.Obj("GameManager", null, "GameManager");
		r.GameManager = gm.AddComponent<GameManager>();
		r.GameManager.CameraGUI = r.CameraGUI;
		r.GameManager.CameraPoly = r.CameraPoly;
		r.GameManager.Talk = r.Talk.gameObject;
		r.GameManager.SlotReel = r.SlotReel.gameObject;
		r.GameManager.Owner = r.Owner.gameObject;
		r.GameManager.Party = r.Party.gameObject;
		r.GameManager.Enemy = r.Enemy.gameObject;
		r.GameManager.PolyField = r.PolyField.gameObject;
		r.GameManager.TabView = r.TabView.gameObject;
		r.GameManager.BGM = r.Bgm.gameObject;
		r.GameManager.SoundEffect = r.SoundEffect.gameObject;
		// Handlers runs before BuildBattle and BuildLobby, because both read r.Handlers.
		r.Handlers = Handlers(gm);
		BuildBattle(r);
		BuildLobby(r);
	}

	/// <summary>タグの付いたシステムのもの: Db*、StageData、Option、GUI カメラ (MainCamera)、フィールドのカメラと CameraViewportResizerFromDisplay</summary>
	public static void System(StageRefs r)
	{
		// Six database tags are built. DbStage is not among them.
		Kit.Databases(null, "DbChara", "DbSkill", "DbItem", "DbSE", "DbReel", "DbFieldItem");
		r.StageData = StageData(null);
		r.Option = Kit.Obj("Option", null, "Option").AddComponent<OptionParameter>();
		r.CameraGUI = Kit.Camera("CameraGUI", null, "MainCamera");
		r.CameraPoly = Kit.Camera("CameraPoly");
		// The viewport resizer gets references to both cameras created just above.
		CameraViewportResizerFromDisplay resizer = Kit.Obj("CameraViewport").AddComponent<CameraViewportResizerFromDisplay>();
		resizer.GUICameraViewer = r.CameraGUI;
		resizer.PolyCameraViewer = r.CameraPoly;
		// These five objects go to AwakeFirst together, after StageData, Option and the resizer's
		// camera fields are set.
		Host.AwakeFirst(r.StageData.gameObject, r.Option.gameObject, r.CameraGUI, r.CameraPoly, resizer.gameObject);
	}

	/// <summary>全ステージ共通の StageData (タグ StageData): リール LV1..3、敵 LV1..3、トーク、ボス。呼ぶたびに新しい配列 (リールはその場で書き換えられる)</summary>
	public static StageDataTemplate StageData(GameObject parent)
	{
		// The base call leaves every public string[] field as an empty array. Only the fields
		// assigned below get content; any other string[] stays empty.
		StageDataTemplate s = Kit.StageData(parent);
		// In each level the left and right reels have identical codes and the centre reel adds
		// more. Every code used here appears in Kit's reel table.
		s.LV1_REEL_LEFT = new string[] { "encount", "smallmoney", "potion", "suka", "gatya", "etel" };
		s.LV1_REEL_CENTER = new string[] { "suka", "encount", "smallmoney", "potion", "etel", "levelup", "gatya", "weapon", "shield", "potionshop" };
		s.LV1_REEL_RIGHT = new string[] { "encount", "smallmoney", "potion", "suka", "gatya", "etel" };
		s.LV2_REEL_LEFT = new string[] { "encount", "bigmoney", "yadoya", "suka", "meet" };
		s.LV2_REEL_CENTER = new string[] { "suka", "encount", "bigmoney", "yadoya", "chapel", "shoose", "meet", "levelup", "leveldown", "etelshop" };
		s.LV2_REEL_RIGHT = new string[] { "encount", "bigmoney", "yadoya", "suka", "meet" };
		s.LV3_REEL_LEFT = new string[] { "encount", "bigmoney", "magic", "suka", "clear" };
		s.LV3_REEL_CENTER = new string[] { "suka", "encount", "bigmoney", "magic", "leveldown", "clear" };
		s.LV3_REEL_RIGHT = new string[] { "encount", "bigmoney", "magic", "suka", "clear" };
		s.LV1_ENEMY_BOX1 = new string[] { "bandit1" };
		s.LV1_ENEMY_BOX2 = new string[] { "archer1" };
		s.LV2_ENEMY_BOX1 = new string[] { "bandit1", "archer1" };
		s.LV3_ENEMY_BOX1 = new string[] { "bandit1", "archer1", "mage1" };
		s.StagePlateIcon = Kit.Tex("stage_plate");
		s.IsTalk = true;
		s.TalkCharacter = Kit.Tex("talk_queen");
		// Each talk entry is one string.
		s.TalkData = new string[] { "スロットをまわして@すすみましょう", "クリアがでたら@ボスとのたたかいです" };
		s.Boss = true;
		s.BossCharacter = new string[] { "bandithead" };
		// BossElement has one entry, matching the single name in BossCharacter.
		s.BossElement = new bool[] { true };
		s.BossActionPatern = new string[] { "attack", "bash2", "wait" };
		return s;
	}

	/// <summary>HandlerManager と、そのフィールドごとのハンドラのオブジェクト (Battle ほか 6 つは空)</summary>
	public static HandlerManager Handlers(GameObject gm)
	{
		HandlerManager hm = gm.AddComponent<HandlerManager>();
		// The Initialize, GameStart, Talk, WaitLobby and ReelResult objects get their handler
		// components here.
		hm.Initialize = Kit.Obj("Initialize", gm);
		hm.Initialize.AddComponent<HandlerInitialize>();
		hm.GameStart = Kit.Obj("GameStart", gm);
		hm.GameStart.AddComponent<HandlerGameStart>().GameStartTagGenerator = Signboard("GameStartTagGenerator", hm.GameStart, "signboard_gamestart");
		hm.Talk = Kit.Obj("Talk", gm);
		hm.Talk.AddComponent<HandlerTalk>();
		hm.WaitLobby = Kit.Obj("WaitLobby", gm);
		hm.WaitLobby.AddComponent<HandlerByWaitLobby>();
		hm.ReelResult = ReelResult(gm);
		// The six objects from Battle to Result are created without components. StageBattle and
		// BuildLobby add their handlers later.
		hm.Battle = Kit.Obj("Battle", gm);
		hm.SkillUseLobby = Kit.Obj("SkillUseLobby", gm);
		hm.ItemUseLobby = Kit.Obj("ItemUseLobby", gm);
		hm.GameOver = Kit.Obj("GameOver", gm);
		hm.GameClear = Kit.Obj("GameClear", gm);
		hm.Result = Kit.Obj("Result", gm);
		return hm;
	}

	/// <summary>看板の演出 (GUIMotionGenerator): MotionBase は GUIMotionFallAndZerry の付いた、終わると消えるプレハブ</summary>
	public static GameObject Signboard(string name, GameObject parent, string texture)
	{
		GameObject gen = Kit.Obj(name, parent);
		// The board template has no parent, sits at 0.5, 0.6 with a 0.8 by 0.2 size, and is named
		// after the texture so Gui makes the placeholder with that name.
		GameObject board = Kit.Gui(texture, null, 0.5f, 0.6f, 0.8f, 0.2f);
		GUIMotionFallAndZerry m = board.AddComponent<GUIMotionFallAndZerry>();
		m.MoveDistance = 0.1f;
		m.MoveTime = 0.3f;
		m.ZerryXTime = 0.1f;
		m.ZerryXScale = 0.1f;
		m.ZerryYTime = 0.1f;
		m.ZerryYScale = 0.1f;
		m.AfterViewTime = 0.5f;
		// Only the board's prefab is stored on the generator. The generator object itself holds no
		// GUI component.
		gen.AddComponent<GUIMotionGenerator>().MotionBase = Kit.Prefab(board);
		return gen;
	}


	/// <summary>リール結果 (HandlerReelResult) と、それが名前で持つリールイベントのオブジェクト</summary>
	static GameObject ReelResult(GameObject gm)
	{
		GameObject go = Kit.Obj("ReelResult", gm);
		HandlerReelResult h = go.AddComponent<HandlerReelResult>();
		// The reel events that need no settings share one object, ReelResultHandler. The
		// configured events below each get their own child of go.
		h.ReelResultHandler = Kit.Obj("ReelResultHandler", go);
		h.ReelResultHandler.AddComponent<ReelBySuka>();
		h.ReelResultHandler.AddComponent<ReelByEncount>();
		h.ReelResultHandler.AddComponent<ReelByLevelUp>().GET_CHIKECT_NUM = new int[] { 1, 3, 10 };
		h.ReelResultHandler.AddComponent<ReelByClear>();
		h.ReelResultHandler.AddComponent<ReelByRout>();
		h.ReelResultHandler.AddComponent<ReelByGatya>();
		ReelResultHandlerByHeal heal;
		// Heal fills the shared tables. The caller then sets the flags and stores the object in
		// the matching HandlerReelResult field; HealYadoya sets both HP and SP.
		heal = Heal("HealPotion", go, "potion", "HPを"); heal.HEAL_HP = true; h.HealPotion = heal.gameObject;
		heal = Heal("HealEtel", go, "etel", "SPを"); heal.HEAL_SP = true; h.HealEtel = heal.gameObject;
		heal = Heal("HealYadoya", go, "yadoya", "HPとSPを"); heal.HEAL_HP = true; heal.HEAL_SP = true; h.HealYadoya = heal.gameObject;
		heal = Heal("HealChapel", go, "chapel", "たおれたなかまを"); heal.HEAL_DEATH = true; h.HealChapel = heal.gameObject;
		h.GetCoinSmall = Kit.Obj("GetCoinSmall", go);
		// The small and big coin events differ only in RETURN_MULTI: 1, 2, 3 against 3, 6, 10.
		h.GetCoinSmall.AddComponent<ReelResultHandlerByGetCoin>().RETURN_MULTI = new int[] { 1, 2, 3 };
		h.GetCoinBig = Kit.Obj("GetCoinBig", go);
		h.GetCoinBig.AddComponent<ReelResultHandlerByGetCoin>().RETURN_MULTI = new int[] { 3, 6, 10 };
		ReelResultHandlerByShop shop;
		shop = Shop("ShopWeapon", go, "weapon", "こうげき"); shop.ADD_PARAM_ATK = true; h.ShopWeapon = shop.gameObject;
		shop = Shop("ShopDeffence", go, "deffence", "ぼうぎょ"); shop.ADD_PARAM_DEF = true; h.ShopDeffence = shop.gameObject;
		shop = Shop("ShopShoose", go, "shoose", "すばやさ"); shop.ADD_PARAM_SPD = true; h.ShopShoose = shop.gameObject;
		// The meat shop uses the field item code nikuya, not meet.
		shop = Shop("ShopMeet", go, "nikuya", "さいだいHP"); shop.ADD_PARAM_HP = true; h.ShopMeet = shop.gameObject;
		shop = Shop("ShopMagic", go, "magic", "さいだいSP"); shop.ADD_PARAM_SP = true; h.ShopMagic = shop.gameObject;
		// The two item shops pass null for what, but they replace MESSAGE_LV right away with their
		// own three item messages and set GET_ITEM with three item codes.
		shop = Shop("ShopPotion", go, "potionshop", null); shop.GET_ITEM = true; h.ShopPotion = shop.gameObject;
		shop.GET_ITEMCODE_LV = new string[] { "potion1", "potion2", "potion3" };
		shop.MESSAGE_LV = new string[] { "ポーションI ゲット！", "ポーションII ゲット！", "ポーションIII ゲット！" };
		shop = Shop("ShopEtel", go, "etelshop", null); shop.GET_ITEM = true; h.ShopEtel = shop.gameObject;
		shop.GET_ITEMCODE_LV = new string[] { "etel1", "etel2", "etel3" };
		shop.MESSAGE_LV = new string[] { "エーテルI ゲット！", "エーテルII ゲット！", "エーテルIII ゲット！" };
		return go;
	}

	/// <summary>回復のリールイベント: 1..3 個そろいで 30/60/100% (フラグは呼び手が立てる)</summary>
	static ReelResultHandlerByHeal Heal(string name, GameObject parent, string fieldItem, string what)
	{
		ReelResultHandlerByHeal h = Kit.Obj(name, parent).AddComponent<ReelResultHandlerByHeal>();
		h.FALL_FIELDITEM_CODE = fieldItem;
		// The three arrays are parallel by index 0..2. For the potion event, index 1 holds 2, 0.6
		// and HPをそこそこかいふく.
		h.FALL_NUM = new int[] { 1, 2, 3 };
		h.HEAL_PERCENT = new float[] { 0.3f, 0.6f, 1.0f };
		h.SHOW_MESSAGE = new string[] { what + "ちょっぴりかいふく", what + "そこそこかいふく", what + "かんぜんかいふく" };
		return h;
	}

	/// <summary>お店のリールイベント: 1..3 個そろいで能力 +10/20/30% (フラグは呼び手が立てる)</summary>
	static ReelResultHandlerByShop Shop(string name, GameObject parent, string fieldItem, string what)
	{
		ReelResultHandlerByShop s = Kit.Obj(name, parent).AddComponent<ReelResultHandlerByShop>();
		s.FALL_FIELDITEM_CODE = fieldItem;
		// ADD_VALUE_LV and MESSAGE_LV are parallel. For the weapon shop, index 2 holds 0.3 and
		// こうげき +30%.
		s.ADD_VALUE_LV = new float[] { 0.1f, 0.2f, 0.3f };
		s.MESSAGE_LV = new string[] { what + " +10%", what + " +20%", what + " +30%" };
		return s;
	}

	/// <summary>開く演出 (GUIMotionGenerator): MotionBase は GUIMotionSpread と SpreadTexture1/2 の、終わると消えるプレハブ</summary>
	public static GameObject Spread(string name, GameObject parent, string texture, float x, float y)
	{
		GameObject gen = Kit.Obj(name, parent);
		// The root has no parent, so the prefab template carries both spread textures as its
		// children. GameObjectEntry lists them in order 1, 2.
		GameObject root = Kit.Obj(texture);
		GameObjectManager entries = root.AddComponent<GameObjectManager>();
		entries.GameObjectEntry = new GameObject[] {
			Kit.Gui("SpreadTexture1", root, x, y, 0.1f, 0.1f, Kit.Tex(texture + "1")),
			Kit.Gui("SpreadTexture2", root, x, y, 0.1f, 0.1f, Kit.Tex(texture + "2")) };
		GUIMotionSpread m = root.AddComponent<GUIMotionSpread>();
		m.MoveDistance = 0.1f;
		m.MoveTime = 0.2f;
		gen.AddComponent<GUIMotionGenerator>().MotionBase = Kit.Prefab(root);
		return gen;
	}

	/// <summary>トーク (TalkManager、無効で始まる): ButtonNext、ButtonSkip、TextTalk、CharacterTexture</summary>
	public static TalkManager Talk(GameObject parent)
	{
		GameObject go = Kit.Obj("TalkView", parent);
		TalkManager t = go.AddComponent<TalkManager>();
		t.CharacterTexture = Kit.Gui("CharacterTexture", go, 0.15f, 0.2f, 0.25f, 0.25f);
		t.TextTalk = Kit.Text("TextTalk", go, 0.3f, 0.25f);
		t.ButtonNext = Kit.Button("ButtonNext", go, 0.85f, 0.08f, 0.2f, 0.06f);
		t.ButtonSkip = Kit.Button("ButtonSkip", go, 0.85f, 0.16f, 0.2f, 0.06f);
		// The view is deactivated only after all its children are attached, so the whole talk view
		// starts hidden.
		go.SetActive(false);
		return t;
	}

	/// <summary>スロット (SlotReelManager + SlotReelAutoStop): 左・中・右のリール、ボタンの HUD、レベルの HUD、押した時とドロンの演出</summary>
	public static SlotReelManager SlotReel(GameObject parent)
	{
		GameObject go = Kit.Obj("SlotReel", parent);
		SlotReelManager m = go.AddComponent<SlotReelManager>();
		go.AddComponent<SlotReelAutoStop>();
		string[] names = { "SlotReelLeft", "SlotReelCenter", "SlotReelRight" };
		// The reels sit at x 0.35, 0.5 and 0.65. m.SlotReel must already hold three slots.
		for (int i = 0; i < 3; i++) m.SlotReel[i] = Reel(names[i], go, 0.35f + 0.15f * i);
		// All three reels go to AwakeFirst together, before the HUD and effects are built.
		Host.AwakeFirst(m.SlotReel);

		GameObject hud = Kit.Obj("HUDButton", go);
		SlotButtonHUDManager b = hud.AddComponent<SlotButtonHUDManager>();
		// The roll button starts with frame 0 of the three lever textures, slot_lever0 to
		// slot_lever2.
		b.ReverAnimeTexture = Kit.Texs("slot_lever", 3);
		b.ButtonRoll = Kit.Button("ButtonRoll", hud, 0.88f, 0.6f, 0.12f, 0.15f, b.ReverAnimeTexture[0]);
		b.ButtonStop = Kit.Button("ButtonStop", hud, 0.5f, 0.36f, 0.45f, 0.06f);
		m.HUDButton = hud;

		GameObject lv = Kit.Obj("HUDSlotLv", go);
		SlotLvHUDManager l = lv.AddComponent<SlotLvHUDManager>();
		l.Manager = go;
		l.PlateAreaBoard = Kit.Gui("PlateAreaBoard", lv, 0.5f, 0.84f, 0.6f, 0.04f);
		// The plate template has no parent. Both of its textures are made at 0, 0 with the same
		// size, one over the other.
		GameObject plate = Kit.Obj("PlateIcon");
		plate.AddComponent<GameObjectManager>().GameObjectEntry = new GameObject[] {
			Kit.Gui("PlateTexture", plate, 0, 0, 0.05f, 0.04f), Kit.Gui("OverTexture", plate, 0, 0, 0.05f, 0.04f) };
		l.PlateIconBase = Kit.Prefab(plate);
		l.OverFlag = Kit.Tex("slot_overflag");
		l.OverPlayer = Kit.Tex("slot_overplayer");
		m.HUDSlotLv = lv;

		// The push effect sits at y 0.36, the same row as the stop button. The doron effect sits
		// higher, at 0.55.
		m.PushEffectGenerator = Spread("PushEffectGenerator", go, "effect_push", 0.5f, 0.36f);
		m.DoronEffectGenerator = Spread("DoronEffectGenerator", go, "effect_doron", 0.5f, 0.55f);
		return m;
	}

	/// <summary>リール一本: 四つの箱 (上から SCROLL 0..3、2 が中段) が 0.1 ずつ下る</summary>
	static GameObject Reel(string name, GameObject parent, float x)
	{
		GameObject go = Kit.Obj(name, parent);
		go.AddComponent<SlotReelList>();
		SlotReelBoxManager m = go.AddComponent<SlotReelBoxManager>();
		go.AddComponent<SlotReelTimer>();
		go.AddComponent<SlotReelRoller>();
		// The checker and mover use the same 0.1 spacing as the boxes placed below.
		go.AddComponent<SlotReelChecker>().BetweenDistance = 0.1f;
		go.AddComponent<SlotReelMover>().BetweenDistance = 0.1f;
		go.AddComponent<SlotReelLV>();
		m.Manager = parent;
		for (int i = 0; i < 4; i++) {
			// From the top, the boxes sit at y 0.75, 0.65, 0.55 and 0.45 for i = 0..3, and are
			// named Box1 to Box4.
			GameObject box = Kit.Gui(name + "Box" + (i + 1), go, x, 0.75f - 0.1f * i, 0.14f, 0.1f);
			box.AddComponent<SlotReelBox>().Manager = go;
			m.ReelBox[i] = box;
		}
		return go;
	}

	/// <summary>オーナー (OwnerManager): 女王 (Queen) とそのモーション、お金・チケット・倒した数の表示、アイテムアイコンの演出</summary>
	public static OwnerManager Owner(GameObject parent)
	{
		GameObject go = Kit.Obj("Owner", parent);
		OwnerManager o = go.AddComponent<OwnerManager>();
		Texture stand = Kit.Tex("queen_stand");
		// The queen starts with the stand texture, and every motion below gets that same texture
		// object.
		GameObject queen = Kit.Gui("Queen", go, 0.12f, 0.45f, 0.2f, 0.2f, stand);
		QueenMotionManager q = queen.AddComponent<QueenMotionManager>();
		// The two idle motions differ only in name.
		q.MotionIdle = QueenIdle("MotionIdle", queen, stand);
		q.MotionIdleBattle = QueenIdle("MotionIdleBattle", queen, stand);
		// Ready is the only launch motion that does not return to the stand texture.
		q.MotionReady = QueenLaunch("MotionReady", queen, stand, "queen_ready", false);
		q.MotionAttack = QueenLaunch("MotionAttack", queen, stand, "queen_attack", true);
		q.MotionJump = QueenLaunch("MotionJump", queen, stand, "queen_jump", true);
		q.MotionWJump = QueenLaunch("MotionWJump", queen, stand, "queen_wjump", true);
		o.Queen = queen;
		// The three viewers share y 0.95 and sit at x 0.6, 0.35 and 0.1.
		o.MoneyHUD = Viewer("MoneyHUD", go, 0.6f);
		o.GatyaChicketNumViewer = Viewer("GatyaChicketNumViewer", go, 0.35f);
		o.DeathEnemyNumViewer = Viewer("DeathEnemyNumViewer", go, 0.1f);
		// The item icon template has no parent. Only its prefab is kept, on the generator.
		GameObject icon = Kit.Gui("ItemIcon", null, 0.12f, 0.5f, 0.08f, 0.08f);
		ItemIconMotion im = icon.AddComponent<ItemIconMotion>();
		im.UpDistance = 0.05f;
		im.DownDistance = 0.05f;
		im.UpTime = 0.2f;
		im.DownTime = 0.2f;
		im.AfterViewTime = 0.2f;
		o.GeneratorItemIcon = Kit.Obj("GeneratorItemIcon", go);
		o.GeneratorItemIcon.AddComponent<ItemIconGenerator>().MotionBase = Kit.Prefab(icon);
		return o;
	}

	/// <summary>お金などの数字表示</summary>
	static GameObject Viewer(string name, GameObject parent, float x)
	{
		GUINumberViewer v = Kit.Number(name, parent, x, 0.95f);
		// Between, the digit spacing of these top-row viewers, is set to 0.005.
		v.Between = 0.005f;
		return v.gameObject;
	}

	static GameObject QueenIdle(string name, GameObject queen, Texture stand)
	{
		QueenIdleMotion m = Kit.Obj(name, queen).AddComponent<QueenIdleMotion>();
		m.TargetGUI = queen;
		m.BetweenTime = 3f;
		m.BlinkTime = 0.1f;
		m.Stand = stand;
		m.Blink1 = Kit.Tex("queen_blink1");
		m.Blink2 = Kit.Tex("queen_blink2");
		return m.gameObject;
	}

	static GameObject QueenLaunch(string name, GameObject queen, Texture stand, string texture, bool returnToStand)
	{
		QueenLaunchMotion m = Kit.Obj(name, queen).AddComponent<QueenLaunchMotion>();
		m.TargetGUI = queen;
		m.AnimeTime = 0.1f;
		m.ReturnToStand = returnToStand;
		m.Stand = stand;
		// Motion frames are texture0 to texture2, for example queen_attack0 to queen_attack2.
		m.MotionTexture = Kit.Texs(texture, 3);
		return m.gameObject;
	}

	/// <summary>キャラクターのデータ (CharacterVariable + CharacterAccesser + CharacterFunction)</summary>
	static GameObject Character(string name, GameObject parent)
	{
		// The enemy template and each player's Parameter use this same set of three components.
		GameObject go = Kit.Obj(name, parent);
		go.AddComponent<CharacterVariable>();
		go.AddComponent<CharacterAccesser>();
		go.AddComponent<CharacterFunction>();
		return go;
	}

	/// <summary>敵 (EnemyManager): EnemyBase は有効なデータのひな型で、複製はその親 (Enemy) の下に出る</summary>
	public static EnemyManager Enemy(GameObject parent)
	{
		GameObject go = Kit.Obj("Enemy", parent);
		EnemyManager e = go.AddComponent<EnemyManager>();
		// The enemy template is a live child of Enemy, not a prefab.
		e.EnemyBase = Character("EnemyBase", go);
		return e;
	}

	/// <summary>パーティー (PartyManager): 三人の PlayerManager (Player1..3)、それぞれの Parameter はパーティーより先に Awake する</summary>
	public static PartyManager Party(GameObject parent, GameObject polyField)
	{
		GameObject go = Kit.Obj("Party", parent);
		PartyManager p = go.AddComponent<PartyManager>();
		p.PolyFieldView = polyField;
		for (int i = 0; i < 3; i++) {
			GameObject pl = Kit.Obj("Player" + (i + 1), go);
			PlayerManager pm = pl.AddComponent<PlayerManager>();
			pm.Manager = go;
			pm.Parameter = Character("Parameter" + (i + 1), pl);
			// Each Parameter goes to AwakeFirst right after it is created, before the next player
			// is built.
			Host.AwakeFirst(pm.Parameter);
			// p.Player must already have three slots. Build copies this array into r.Players.
			p.Player[i] = pl;
		}
		return p;
	}

	/// <summary>表と裏の板ポリ (PolyPlaneClip の Front/Back)</summary>
	static GameObject Plane(string name, GameObject parent)
	{
		GameObject go = Kit.Obj(name, parent);
		PolyPlaneClip c = go.AddComponent<PolyPlaneClip>();
		c.Front = Kit.Poly("Front", go);
		c.Back = Kit.Poly("Back", go);
		return go;
	}

	/// <summary>フィールド (PolyFieldViewManager + 敵とアイテムの生成 + カメラの制御): ライト、三人の板ポリ、敵のひな型、アイテムのプレハブ、数字・回復・ミス・クリティカル・スキルアイコン・コインの演出、背景のスクロール</summary>
	public static PolyFieldViewManager PolyField(GameObject parent, GameObject camera)
	{
		GameObject go = Kit.Obj("PolyField", parent);
		PolyFieldViewManager v = go.AddComponent<PolyFieldViewManager>();
		PolyFieldEnemyGenerator eg = go.AddComponent<PolyFieldEnemyGenerator>();
		PolyFieldDropItemGenerator dg = go.AddComponent<PolyFieldDropItemGenerator>();
		go.AddComponent<PolyFieldCameraController>();
		v.PolyFieldCamera = camera;
		// The lights are named FieldLight1 and FieldLight2.
		v.FieldLight = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			v.FieldLight[i] = Kit.Obj("FieldLight" + (i + 1), go);
			v.FieldLight[i].AddComponent<Light>();
		}
		for (int i = 0; i < 3; i++) {
			v.PolyPlayerBox[i] = Plane("PolyPlayerBox" + (i + 1), go);
			// The player planes sit at world x -3, -1.5 and 0, with each slot numbered i + 1 in
			// its name.
			v.PolyPlayerBox[i].transform.position = new Vector3(-3f + 1.5f * i, 0, 0);
			v.PolyPlayerBox[i].AddComponent<MotionPyonPyon>();
			v.PolyPlayerBox[i].AddComponent<MotionKururi>();
		}

		eg.EnemyPin1 = Kit.Obj("EnemyPin1", go);
		// The two enemy pins are at x 1 and x 4, both right of the players.
		eg.EnemyPin1.transform.position = new Vector3(1f, 0, 0);
		eg.EnemyPin2 = Kit.Obj("EnemyPin2", go);
		eg.EnemyPin2.transform.position = new Vector3(4f, 0, 0);
		// Unlike the item template, the enemy template is a live child of the field and is not
		// turned into a prefab.
		eg.EnemyBase = Plane("PolyEnemyBase", go);
		eg.EnemyBase.transform.position = new Vector3(0, -100f, 0);	// 見えない所
		MotionFall fall = eg.EnemyBase.AddComponent<MotionFall>();
		fall.DropDistance = 3f;
		fall.BoundDistance = 0.5f;
		fall.DropTime = 0.3f;
		fall.BoundTime = 0.2f;
		fall.AfterViewTime = 0.2f;
		eg.EnemyBase.AddComponent<MotionPyonPyon>();
		eg.EnemyBase.AddComponent<MotionKururi>();

		dg.ItemDropDistance = 3f;
		dg.ItemBoundDistance = 0.5f;
		dg.ItemDropTime = 0.3f;
		dg.ItemBoundTime = 0.2f;
		dg.LaunchTimeBetween = 0.1f;
		dg.CreateBasePin1 = Kit.Obj("CreateBasePin1", go);
		// The item creation pins sit at x -3 and 3 with z 1, while the players stand at z 0.
		dg.CreateBasePin1.transform.position = new Vector3(-3f, 0, 1f);
		dg.CreateBasePin2 = Kit.Obj("CreateBasePin2", go);
		dg.CreateBasePin2.transform.position = new Vector3(3f, 0, 1f);
		// The field item plane is built without a parent and turned into a prefab.
		GameObject item = Plane("FieldItem", null);
		item.AddComponent<MotionFieldItemFall>();
		dg.ItemBase = Kit.Prefab(item);

		CriticalGenerator crit = Kit.Obj("GeneratorByCritical", go).AddComponent<CriticalGenerator>();
		// Motion<T> builds each popup template as a parentless plane, named and textured after the
		// motion.
		crit.MotionBase = Motion<CriticalMotion>("CriticalMotion");
		crit.PopupDistance = 0.5f;
		crit.PopupTime = 0.3f;
		v.GeneratorByCritical = crit.gameObject;
		MissGenerator miss = Kit.Obj("GeneratorByMiss", go).AddComponent<MissGenerator>();
		miss.MotionBase = Motion<MissMotion>("MissMotion");
		miss.PopupDistance = 0.5f;
		miss.PopupTime = 0.3f;
		v.GeneratorByMiss = miss.gameObject;
		EffectIconGenerator icon = Kit.Obj("GeneratorBySkillIcon", go).AddComponent<EffectIconGenerator>();
		GameObject iconBase = Kit.Obj("EffectIconMotion");
		EffectIconMotion em = iconBase.AddComponent<EffectIconMotion>();
		em.Front = Kit.Poly("Front", iconBase);
		em.Back = Kit.Poly("Back", iconBase);
		icon.MotionBase = Kit.Prefab(iconBase);
		icon.MotionTime = 0.3f;
		icon.MotionDistance = 0.5f;
		icon.MotionNum = 1;
		icon.AfterViewTime = 0.3f;
		v.GeneratorBySkillIcon = icon.gameObject;
		// Damage and heal numbers each get their own DamagePlane prefab, with digits damage0 to
		// damage9 and heal0 to heal9.
		v.GeneratorByDamage = Damage("GeneratorByDamage", go, "damage");
		v.GeneratorByHeal = Damage("GeneratorByHeal", go, "heal");
		CoinGenerator coin = Kit.Obj("GeneratorByResultCoin", go).AddComponent<CoinGenerator>();
		coin.MotionBase = Motion<CoinMotion>("CoinMotion");
		coin.PopupDistance = 1f;
		coin.PopupTime = 0.3f;
		coin.AfterViewTime = 0.2f;
		coin.RotateNum = 1;
		v.GeneratorByResultCoin = coin.gameObject;
		// The scrolling background is created under the field object.
		Backyard(go);
		return v;
	}

	/// <summary>動く演出のプレハブ (板ポリ + モーション)</summary>
	static GameObject Motion<T>(string name) where T : Component, new()
	{
		// The texture name equals the object name, for example CriticalMotion.
		GameObject go = Kit.Poly(name, null, Kit.Tex(name));
		go.AddComponent<T>();
		return Kit.Prefab(go);
	}

	static GameObject Damage(string name, GameObject parent, string prefix)
	{
		DamageGenerator d = Kit.Obj(name, parent).AddComponent<DamageGenerator>();
		d.DamagePlaneBase = Motion<DamageMotion>("DamagePlane");
		d.NumberTextures = Kit.Texs(prefix, 10);
		return d.gameObject;
	}

	/// <summary>背景のスクロール (PolyFieldBackyardManager): 二枚の PolyFieldBackyardScroller が始点から終点へ流れる</summary>
	public static PolyFieldBackyardManager Backyard(GameObject parent)
	{
		GameObject go = Kit.Obj("Backyard", parent);
		PolyFieldBackyardManager m = go.AddComponent<PolyFieldBackyardManager>();
		m.ScrollStartPin = Kit.Obj("ScrollStartPin", go);
		// The scroll runs from x 10 to x -10, at y 2 and z 10.
		m.ScrollStartPin.transform.position = new Vector3(10f, 2f, 10f);
		m.ScrollEndPin = Kit.Obj("ScrollEndPin", go);
		m.ScrollEndPin.transform.position = new Vector3(-10f, 2f, 10f);
		m.ScrollObject = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject s = Kit.Poly("BackyardScroller" + (i + 1), go);
			// The two scrollers start at x 0 and x 10, so they are half of the 20-unit run apart.
			s.transform.position = new Vector3(10f * i, 2f, 10f);
			PolyFieldBackyardScroller sc = s.AddComponent<PolyFieldBackyardScroller>();
			sc.isUse = true;
			sc.AddPositionX = 0.1f;
			sc.UseTime = 0.1f;
			sc.LoadTexture = Kit.Tex("backyard");
			sc.ParentObject = go;
			m.ScrollObject[i] = s;
		}
		return m;
	}

	/// <summary>タブ (TabViewManager): 七つのスタイル HUD (Slot と Option は中身まで、ほかは空)、情報バー、フェードの紙、ボスの紙 (無効)、四つのタブボタン</summary>
	public static TabViewManager TabView(GameObject parent, GameObject owner, GameObject party)
	{
		GameObject go = Kit.Obj("TabView", parent);
		TabViewManager t = go.AddComponent<TabViewManager>();
		t.Owner = owner;
		t.Party = party;
		t.FeedPaper = Kit.Gui("FeedPaper", go, 0.5f, 0.5f, 1f, 1f);
		t.BossPaper = Kit.Obj("BossPaper", go);
		// BossPaper is inactive from the start. StageBattle later gives it its texture and
		// placement.
		t.BossPaper.SetActive(false);
		t.StyleBattleHUD = Kit.Obj("StyleBattleHUD", go);
		t.StyleSkillHUD = Kit.Obj("StyleSkillHUD", go);
		t.StyleItemHUD = Kit.Obj("StyleItemHUD", go);
		t.StyleResult = Kit.Obj("StyleResult", go);
		t.StyleRetryHUD = Kit.Obj("StyleRetryHUD", go);
		// Only the slot and option tabs are filled here. The other five style objects are filled
		// by the battle and lobby builders.
		t.StyleSlotHUD = SlotHUD(go);
		t.StyleOptionHUD = OptionHUD(go);
		t.InfomationBox = Kit.Gui("InfomationBox", go, 0.5f, 0.3f, 1f, 0.05f);
		t.InfomationText = Kit.Text("InfomationText", go, 0.05f, 0.31f);
		t.TabOnButtonTextureSkill = Kit.Tex("tab_skill_on");
		t.TabOnButtonTextureItem = Kit.Tex("tab_item_on");
		t.TabOnButtonTextureSlot = Kit.Tex("tab_slot_on");
		t.TabOnButtonTextureOption = Kit.Tex("tab_option_on");
		t.TabOffButtonTextureSkill = Kit.Tex("tab_skill_off");
		t.TabOffButtonTextureItem = Kit.Tex("tab_item_off");
		t.TabOffButtonTextureSlot = Kit.Tex("tab_slot_off");
		t.TabOffButtonTextureOption = Kit.Tex("tab_option_off");
		// The four tab buttons are 0.25 wide at x 0.125, 0.375, 0.625 and 0.875, so they tile the
		// screen width. Only Slot starts with its on texture.
		t.TabButtonSkill = Kit.Button("TabButtonSkill", go, 0.125f, 0.25f, 0.25f, 0.05f, t.TabOffButtonTextureSkill);
		t.TabButtonItem = Kit.Button("TabButtonItem", go, 0.375f, 0.25f, 0.25f, 0.05f, t.TabOffButtonTextureItem);
		t.TabButtonSlot = Kit.Button("TabButtonSlot", go, 0.625f, 0.25f, 0.25f, 0.05f, t.TabOnButtonTextureSlot);
		t.TabButtonOption = Kit.Button("TabButtonOption", go, 0.875f, 0.25f, 0.25f, 0.05f, t.TabOffButtonTextureOption);
		return t;
	}

	/// <summary>スロットタブの HP/SP 表示 (StyleSlotHUDManager、StateHUD1..3)。ゲームは隠すだけで呼ばない</summary>
	static GameObject SlotHUD(GameObject tab)
	{
		GameObject go = Kit.Obj("StyleSlotHUD", tab);
		StyleSlotHUDManager m = go.AddComponent<StyleSlotHUDManager>();
		m.Manager = tab;
		for (int i = 0; i < 3; i++) {
			// The column layout matches the skill tab (0.17, 0.5, 0.83), but here names are
			// numbered 1 to 3 instead of 0 to 2.
			float x = 0.17f + 0.33f * i;
			GameObject s = Kit.Obj("StateHUD" + (i + 1), go);
			StateHUDManager h = s.AddComponent<StateHUDManager>();
			h.BoxCharacter = Kit.Gui("BoxCharacter" + (i + 1), s, x, 0.15f, 0.1f, 0.1f);
			h.HpViewer = Kit.Number("HpViewer" + (i + 1), s, x + 0.05f, 0.12f).gameObject;
			h.HpMaxViewer = Kit.Number("HpMaxViewer" + (i + 1), s, x + 0.1f, 0.12f).gameObject;
			h.SpViewer = Kit.Number("SpViewer" + (i + 1), s, x + 0.05f, 0.08f).gameObject;
			h.SpMaxViewer = Kit.Number("SpMaxViewer" + (i + 1), s, x + 0.1f, 0.08f).gameObject;
			// m.StateHUD must already have three slots.
			m.StateHUD[i] = s;
		}
		return go;
	}

	/// <summary>オプションタブ (StyleOptionHUDManager): 速さ三つ、BGM、SE、ギブアップとその確認の窓 (ButtonGiveupYes/No)</summary>
	static GameObject OptionHUD(GameObject tab)
	{
		GameObject go = Kit.Obj("StyleOptionHUD", tab);
		StyleOptionHUDManager m = go.AddComponent<StyleOptionHUDManager>();
		m.ButtonOnTexture = Kit.Tex("option_on");
		m.ButtonOffTexture = Kit.Tex("option_off");
		m.ButtonSpeedNormal = Kit.Button("ButtonSpeedNormal", go, 0.2f, 0.18f, 0.25f, 0.05f);
		m.ButtonSpeedHigh = Kit.Button("ButtonSpeedHigh", go, 0.5f, 0.18f, 0.25f, 0.05f);
		m.ButtonSpeedHighest = Kit.Button("ButtonSpeedHighest", go, 0.8f, 0.18f, 0.25f, 0.05f);
		// The BGM and SE buttons start with the on texture. The speed buttons get the texture
		// named after each button.
		m.ButtonBGMOnOff = Kit.Button("ButtonBGMOnOff", go, 0.3f, 0.11f, 0.25f, 0.05f, m.ButtonOnTexture);
		m.ButtonSEOnOff = Kit.Button("ButtonSEOnOff", go, 0.7f, 0.11f, 0.25f, 0.05f, m.ButtonOnTexture);
		m.ButtonGiveup = Kit.Button("ButtonGiveup", go, 0.5f, 0.04f, 0.4f, 0.05f);
		m.WindowRetGiveup = Kit.Gui("WindowRetGiveup", go, 0.5f, 0.5f, 0.8f, 0.3f);
		// The yes and no buttons are children of the window, so deactivating the window also hides
		// them.
		m.ButtonGiveupYes = Kit.Button("ButtonGiveupYes", m.WindowRetGiveup, 0.3f, 0.45f, 0.25f, 0.06f);
		m.ButtonGiveupNo = Kit.Button("ButtonGiveupNo", m.WindowRetGiveup, 0.7f, 0.45f, 0.25f, 0.06f);
		return go;
	}

	/// <summary>フレームレートの表示 (FPSCounter on GUIText)</summary>
	public static FPSCounter Fps(GameObject parent)
	{
		// FPSCounter shares the GUIText object from Kit.Text, so that object also carries a
		// FontPatch.
		FPSCounter f = Kit.Text("FPSCounter", parent, 0.02f, 0.02f).AddComponent<FPSCounter>();
		f.FRAMERATE = 60;
		return f;
	}

	/// <summary>バトル、ボス、ゲームオーバー、クリア、リザルト (HandlerManager.Battle/GameOver/GameClear/Result と StyleBattleHUD/StyleResult/StyleRetryHUD の中身)</summary>
	static partial void BuildBattle(StageRefs r);
	/// <summary>ロビーのスキルとアイテム (HandlerManager.SkillUseLobby/ItemUseLobby と StyleSkillHUD/StyleItemHUD の中身)</summary>
	static partial void BuildLobby(StageRefs r);
}
