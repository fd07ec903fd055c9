/*
 * Builds the stage-select scene from code and registers Build under the name "StageSelect". Build
 * sets up databases, camera, stage data and the two sound players, then puts
 * StageSelectGameManager on one SelectManager object. Each Build* helper makes a root viewer
 * object and fills its frame component with child GUI objects. x and y give the centre and the
 * last two numbers the size, as fractions of the screen. The manager receives the four viewer
 * roots, the tab buttons and their textures, and the four handler components all point back to
 * that same SelectManager object.
 */
using UnityEngine;

public static partial class SceneRegistry
{
	static partial void AddStageSelect()
	{
		// Assigning through the indexer stores Build as the builder for "StageSelect" under that
		// key. Being a partial void method, this hook only runs because this body is compiled in;
		// without it, calls to it vanish.
		Host.Scenes["StageSelect"] = StageSelectScene.Build;
	}
}

/// <summary>
/// ステージ選択: SelectManager (StageSelectGameManager と四つのハンドラ) と四つのフレーム (ステージ、ガチャ、ショップ、エクストラ)、
/// 下段のタブボタン、効果音と BGM。ボタンは同じフレームの中で重ならないように並べる (タブは下端 y 0.01..0.09)。
/// </summary>
public static class StageSelectScene
{
	public static void Build()
	{
		Kit.Databases(null, "DbChara", "DbSkill", "DbItem", "DbSE", "DbStage");
		Kit.Camera("MainCamera", null, "MainCamera");
		Kit.StageData(null);
		// The returned players are kept only so the manager can store their GameObjects below.
		SoundEffectPlayer se = Kit.SoundEffect(null);
		SoundBackPlayer bgm = Kit.Bgm(null);

		GameObject manager = Kit.Obj("SelectManager");
		StageSelectGameManager gm = manager.AddComponent<StageSelectGameManager>();
		gm.SoundEffect = se.gameObject;
		gm.BGMPlayer = bgm.gameObject;
		// Each helper returns the root object, not the frame component; the component lives on
		// that root.
		gm.ViewerStage = BuildStage();
		gm.ViewerGatya = BuildGatya();
		gm.ViewerShop = BuildShop();
		gm.ViewerExtra = BuildExtra();
		// The four tabs are 0.24 wide with centres 0.25 apart. The first spans x 0.005..0.245 and
		// the second 0.255..0.495, so neighbours keep a 0.01 gap.
		gm.TabButtonStage = Kit.Button("TabButtonStage", null, 0.125f, 0.05f, 0.24f, 0.08f);
		gm.TabButtonGatya = Kit.Button("TabButtonGatya", null, 0.375f, 0.05f, 0.24f, 0.08f);
		gm.TabButtonItem = Kit.Button("TabButtonItem", null, 0.625f, 0.05f, 0.24f, 0.08f);
		gm.TabButtonExtra = Kit.Button("TabButtonExtra", null, 0.875f, 0.05f, 0.24f, 0.08f);
		// Four textures in each set, the same count as the tab buttons.
		gm.TabButtonOn = Kit.Texs("TabButtonOn", 4);
		gm.TabButtonOff = Kit.Texs("TabButtonOff", 4);
		// Every handler gets the SelectManager GameObject itself, not the gm component, so all
		// five components share one object.
		manager.AddComponent<SelecterHandlerStage>().GameManager = manager;
		manager.AddComponent<SelecterHandlerGatya>().GameManager = manager;
		manager.AddComponent<SelecterHandlerShop>().GameManager = manager;
		manager.AddComponent<SelecterHandlerExtra>().GameManager = manager;
	}

	/// <summary>ステージのフレーム: 左右の矢印、決定、ステージ名、空と地面 (回る StageCube)、30 のチップとエンカウント板</summary>
	static GameObject BuildStage()
	{
		GameObject go = Kit.Obj("ViewerStage");
		SelecterFrameStage f = go.AddComponent<SelecterFrameStage>();
		f.PolyStageBackTexture = Kit.Gui("PolyStageBackTexture", go, 0.5f, 0.6f, 1f, 0.8f);
		f.StageName = Kit.Text("StageName", go, 0.5f, 0.9f);
		f.OccupFlag = Kit.Gui("OccupFlag", go, 0.85f, 0.9f);
		f.ButtonStageArrowLeft = Kit.Button("ButtonStageArrowLeft", go, 0.1f, 0.5f, 0.15f, 0.1f);
		f.ButtonStageArrowRight = Kit.Button("ButtonStageArrowRight", go, 0.9f, 0.5f, 0.15f, 0.1f);
		f.ButtonStageEnter = Kit.Button("ButtonStageEnter", go, 0.5f, 0.2f, 0.4f, 0.08f);
		// Sky and ground are created as children of StageCube, so whatever StageCubeRoller does to
		// that object carries both.
		GameObject cube = Kit.Obj("StageCube", go);
		cube.AddComponent<StageCubeRoller>();
		// Only the materials are kept, so the frame reaches sky and ground through them.
		f.StageSky = Kit.Poly("StageSky", cube).renderer.material;
		f.StageGround = Kit.Poly("StageGround", cube).renderer.material;
		f.StageChip = new GameObject[30];
		f.EncountPlate = new GameObject[30];
		for (int i = 0; i < 30; i++) {
			// Chips form 6 columns by 5 rows: i % 6 picks the column and i / 6 the row. For i = 7
			// that gives x 0.32 and y 0.78; i = 29 gives x 0.8 and y 0.66.
			f.StageChip[i] = Kit.Gui("StageChip" + i, go, 0.2f + (i % 6) * 0.12f, 0.82f - (i / 6) * 0.04f, 0.03f, 0.03f);
			// All 30 plates share one position and size, so they stack on one another; the array
			// is index-aligned with StageChip.
			f.EncountPlate[i] = Kit.Gui("EncountPlate" + i, go, 0.5f, 0.32f, 0.3f, 0.1f);
		}
		// The pointer starts over chip 0 (0.2, 0.82) and is slightly larger than a chip (0.04
		// against 0.03).
		f.StagePointer = Kit.Gui("StagePointer", go, 0.2f, 0.82f, 0.04f, 0.04f);
		return go;
	}

	/// <summary>ガチャのフレーム: レバー、魂と墓場、引いたキャラクタ (CharacterBase はプレハブ、複製は PolyStage の下)、四つの窓</summary>
	static GameObject BuildGatya()
	{
		GameObject go = Kit.Obj("ViewerGatya");
		SelecterFrameGatya f = go.AddComponent<SelecterFrameGatya>();
		f.NumSoul = Kit.Number("NumSoul", go, 0.1f, 0.95f).gameObject;
		f.NumGatyaChicket = Kit.Number("NumGatyaChicket", go, 0.4f, 0.95f).gameObject;
		f.NumMoney = Kit.Number("NumMoney", go, 0.7f, 0.95f).gameObject;
		f.PolyStage = Kit.Obj("PolyStage", go);
		f.CharacterCreateAddres = Kit.Obj("CharacterCreateAddres", f.PolyStage);
		f.Hakaba = new GameObject[8];
		// Eight grave polys under PolyStage, all built from the same "hakaba" texture.
		for (int i = 0; i < f.Hakaba.Length; i++) f.Hakaba[i] = Kit.Poly("Hakaba" + i, f.PolyStage, Kit.Tex("hakaba"));
		// The character template has no parent, and its fall settings are set before it is handed
		// to Kit.Prefab.
		GameObject chara = Kit.Poly("CharacterBase", null);
		GatyaFallMotion fall = chara.AddComponent<GatyaFallMotion>();
		fall.FallDistance = 3f;
		fall.BoundDistance = 0.5f;
		fall.FallTime = 0.5f;
		fall.BoundTime = 0.2f;
		f.CharacterBase = Kit.Prefab(chara);
		f.TextCharacterName = Kit.Text("TextCharacterName", go, 0.5f, 0.58f);
		f.TextCharacterPrice = Kit.Text("TextCharacterPrice", go, 0.5f, 0.53f);
		f.ReberAnimeTexture = Kit.Texs("reber", 4);
		// The lever button starts with frame 0 of the four lever textures.
		f.ButtonReber = Kit.Button("ButtonReber", go, 0.85f, 0.45f, 0.2f, 0.15f, f.ReberAnimeTexture[0]);
		f.ButtonReset = Kit.Button("ButtonReset", go, 0.15f, 0.15f, 0.2f, 0.06f);

		f.WindowBuy = Kit.Obj("WindowBuy", go);
		f.ButtonStates = Kit.Button("ButtonStates", f.WindowBuy, 0.5f, 0.35f, 0.2f, 0.06f);
		f.ButtonBuy = Kit.Button("ButtonBuy", f.WindowBuy, 0.25f, 0.25f, 0.2f, 0.06f);
		f.ButtonBuyCancel = Kit.Button("ButtonBuyCancel", f.WindowBuy, 0.6f, 0.25f, 0.2f, 0.06f);

		f.WindowStates = Kit.Obj("WindowStates", go);
		f.TextureStatesCharacter = Kit.Gui("TextureStatesCharacter", f.WindowStates, 0.25f, 0.6f, 0.3f, 0.3f);
		f.TextureStatesSkill = Kit.Gui("TextureStatesSkill", f.WindowStates, 0.25f, 0.4f);
		// The order here fixes the field mapping below. Index 3 ("SPD") gets y 0.85 - 0.12 = 0.73
		// and becomes StateInfoSPD; "CRI" at index 7 lands at 0.57.
		string[] info = { "HP", "SP", "ATK", "SPD", "DEF", "MDEF", "HIT", "CRI" };
		GUIText[] infoText = new GUIText[info.Length];
		for (int i = 0; i < info.Length; i++) infoText[i] = Kit.Text("StateInfo" + info[i], f.WindowStates, 0.6f, 0.85f - i * 0.04f).guiText;
		f.StateInfoHP = infoText[0]; f.StateInfoSP = infoText[1]; f.StateInfoATK = infoText[2]; f.StateInfoSPD = infoText[3];
		f.StateInfoDEF = infoText[4]; f.StateInfoMDEF = infoText[5]; f.StateInfoHIT = infoText[6]; f.StateInfoCRI = infoText[7];
		f.StateInfoSkill = Kit.Text("StateInfoSkill", f.WindowStates, 0.5f, 0.45f).guiText;
		f.CharacterInfomation = Kit.Text("CharacterInfomation", f.WindowStates, 0.5f, 0.35f);
		f.ButtonStatesWindow = Kit.Button("ButtonStatesWindow", f.WindowStates, 0.5f, 0.72f, 0.3f, 0.06f);

		f.WindowChange = Kit.Obj("WindowChange", go);
		// texts[c][s] holds column c (from col) and row s (from stat). Columns sit at x 0.125,
		// 0.375, 0.625 and 0.875, and rows step down from 0.84 by 0.03 to 0.66. For example, c = 2
		// and s = 3 is the object "StateChangeATK_02".
		GUIText[][] texts = new GUIText[4][];
		GUITexture[] tex = new GUITexture[4];
		string[] col = { "New", "01", "02", "03" };
		string[] stat = { "Name", "Hp", "Sp", "ATK", "SPD", "DEF", "MDEF" };
		for (int c = 0; c < 4; c++) {
			float x = 0.125f + c * 0.25f;
			tex[c] = Kit.Gui("StateChangeTex_" + col[c], f.WindowChange, x, 0.9f, 0.15f, 0.1f).guiTexture;
			texts[c] = new GUIText[stat.Length];
			for (int s = 0; s < stat.Length; s++) texts[c][s] = Kit.Text("StateChange" + stat[s] + "_" + col[c], f.WindowChange, x, 0.84f - s * 0.03f).guiText;
		}
		f.StateChangeTex_New = tex[0]; f.StateChangeTex_01 = tex[1]; f.StateChangeTex_02 = tex[2]; f.StateChangeTex_03 = tex[3];
		f.StateChangeName_New = texts[0][0]; f.StateChangeHp_New = texts[0][1]; f.StateChangeSp_New = texts[0][2]; f.StateChangeATK_New = texts[0][3];
		f.StateChangeSPD_New = texts[0][4]; f.StateChangeDEF_New = texts[0][5]; f.StateChangeMDEF_New = texts[0][6];
		f.StateChangeName_01 = texts[1][0]; f.StateChangeHp_01 = texts[1][1]; f.StateChangeSp_01 = texts[1][2]; f.StateChangeATK_01 = texts[1][3];
		f.StateChangeSPD_01 = texts[1][4]; f.StateChangeDEF_01 = texts[1][5]; f.StateChangeMDEF_01 = texts[1][6];
		f.StateChangeName_02 = texts[2][0]; f.StateChangeHp_02 = texts[2][1]; f.StateChangeSp_02 = texts[2][2]; f.StateChangeATK_02 = texts[2][3];
		f.StateChangeSPD_02 = texts[2][4]; f.StateChangeDEF_02 = texts[2][5]; f.StateChangeMDEF_02 = texts[2][6];
		f.StateChangeName_03 = texts[3][0]; f.StateChangeHp_03 = texts[3][1]; f.StateChangeSp_03 = texts[3][2]; f.StateChangeATK_03 = texts[3][3];
		f.StateChangeSPD_03 = texts[3][4]; f.StateChangeDEF_03 = texts[3][5]; f.StateChangeMDEF_03 = texts[3][6];
		// The three change buttons sit under columns 01..03 (x 0.375, 0.625, 0.875); the "New"
		// column has none. These fields keep the ButtonRequester component of the button object,
		// not the object itself.
		f.StateChangeButton01 = Kit.Button("StateChangeButton01", f.WindowChange, 0.375f, 0.6f, 0.2f, 0.06f).GetComponent<ButtonRequester>();
		f.StateChangeButton02 = Kit.Button("StateChangeButton02", f.WindowChange, 0.625f, 0.6f, 0.2f, 0.06f).GetComponent<ButtonRequester>();
		f.StateChangeButton03 = Kit.Button("StateChangeButton03", f.WindowChange, 0.875f, 0.6f, 0.2f, 0.06f).GetComponent<ButtonRequester>();
		f.ButtonCharaChangeCancel = Kit.Button("ButtonCharaChangeCancel", f.WindowChange, 0.4f, 0.45f, 0.2f, 0.06f);

		f.WindowCheckReset = Kit.Obj("WindowCheckReset", go);
		f.GetChicketText = Kit.Text("GetChicketText", f.WindowCheckReset, 0.5f, 0.65f);
		f.ButtonResetYes = Kit.Button("ButtonResetYes", f.WindowCheckReset, 0.45f, 0.15f, 0.15f, 0.06f);
		f.ButtonResetNo = Kit.Button("ButtonResetNo", f.WindowCheckReset, 0.65f, 0.15f, 0.15f, 0.06f);
		return go;
	}

	/// <summary>ショップのフレーム: 15 の商品枠 (最後は改築)、4 の手持ち枠、買う窓と売る窓</summary>
	static GameObject BuildShop()
	{
		GameObject go = Kit.Obj("ViewerShop");
		SelecterFrameShop f = go.AddComponent<SelecterFrameShop>();
		f.ShopLevelUpTexture = Kit.Tex("shoplevelup");
		f.NumMoney = Kit.Number("NumMoney", go, 0.1f, 0.95f).gameObject;
		// Items form 5 columns by 3 rows, and each button shares its image's rectangle so it lies
		// over it. i = 7 gives column 2 and row 1, so x 0.5 and y 0.75. ShopItemTexture,
		// ShopButton, HaveItemTexture and HaveItemButton are indexed without being created here,
		// so the frame must already hold arrays of at least 15 and 4.
		for (int i = 0; i < 15; i++) {
			float x = 0.1f + (i % 5) * 0.2f, y = 0.85f - (i / 5) * 0.1f;
			f.ShopItemTexture[i] = Kit.Gui("ShopItemTexture" + i, go, x, y, 0.15f, 0.08f);
			f.ShopButton[i] = Kit.Button("ShopButton" + i, go, x, y, 0.15f, 0.08f);
		}
		for (int i = 0; i < 4; i++) {
			// Held-item slots sit in one row at y 0.5, x 0.2 to 0.8.
			f.HaveItemTexture[i] = Kit.Gui("HaveItemTexture" + i, go, 0.2f + i * 0.2f, 0.5f, 0.15f, 0.08f);
			f.HaveItemButton[i] = Kit.Button("HaveItemButton" + i, go, 0.2f + i * 0.2f, 0.5f, 0.15f, 0.08f);
		}
		f.PolyItemPlane = Kit.Poly("PolyItemPlane", go);
		f.TextItemInfo = Kit.Text("TextItemInfo", go, 0.5f, 0.38f);
		f.WindowBuy = Kit.Obj("WindowBuy", go);
		// Buy buttons sit at y 0.28 and sell buttons at 0.18, each under its own window object.
		f.ButtonBuy = Kit.Button("ButtonBuy", f.WindowBuy, 0.3f, 0.28f, 0.3f, 0.06f);
		f.ButtonBuyCancel = Kit.Button("ButtonBuyCancel", f.WindowBuy, 0.7f, 0.28f, 0.3f, 0.06f);
		f.WindowSell = Kit.Obj("WindowSell", go);
		f.ButtonSell = Kit.Button("ButtonSell", f.WindowSell, 0.3f, 0.18f, 0.3f, 0.06f);
		f.ButtonSellCancel = Kit.Button("ButtonSellCancel", f.WindowSell, 0.7f, 0.18f, 0.3f, 0.06f);
		return go;
	}

	/// <summary>エクストラのフレーム: BGM、SE、タイトル省略のスイッチと説明書 (Manual01..10 をめくる窓)</summary>
	static GameObject BuildExtra()
	{
		GameObject go = Kit.Obj("ViewerExtra");
		SelecterFrameExtra f = go.AddComponent<SelecterFrameExtra>();
		f.TabOnTex = Kit.Tex("TabOnTex");
		f.TabOffTex = Kit.Tex("TabOffTex");
		// The four switches step down by 0.1 with height 0.07, leaving a 0.03 gap between them.
		f.ButtonBGM = Kit.Button("ButtonBGM", go, 0.5f, 0.85f, 0.4f, 0.07f);
		f.ButtonSE = Kit.Button("ButtonSE", go, 0.5f, 0.75f, 0.4f, 0.07f);
		f.ButtonTitleCut = Kit.Button("ButtonTitleCut", go, 0.5f, 0.65f, 0.4f, 0.07f);
		f.ButtonManual = Kit.Button("ButtonManual", go, 0.5f, 0.55f, 0.4f, 0.07f);
		f.ManualWindow = Kit.Obj("ManualWindow", go);
		// The page spans y 0.2..0.9. The page-turn and cancel buttons span 0.12..0.18, so they sit
		// below it.
		f.ManualPage = Kit.Gui("ManualPage", f.ManualWindow, 0.5f, 0.55f, 0.9f, 0.7f);
		f.ButtonManualLeft = Kit.Button("ButtonManualLeft", f.ManualWindow, 0.15f, 0.15f, 0.2f, 0.06f);
		f.ButtonManualCancel = Kit.Button("ButtonManualCancel", f.ManualWindow, 0.5f, 0.15f, 0.2f, 0.06f);
		f.ButtonManualRight = Kit.Button("ButtonManualRight", f.ManualWindow, 0.85f, 0.15f, 0.2f, 0.06f);
		return go;
	}
}
