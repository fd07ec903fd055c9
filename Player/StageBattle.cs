/*
 * Fills the empty battle, game-over, clear, result and retry objects that StageScene.Build makes,
 * through the partial hook BuildBattle. Build adds handler components to the HandlerManager
 * children and HUD components to the TabView style objects, then gives BossPaper its texture.
 * Battle sub-handlers are child objects stored in fields of their parent handler, and each is
 * pointed back at that parent. Item and skill variants come from small factories and are stored
 * into numbered fields by reflection. StageRefs must already hold Handlers and TabView.
 */
using UnityEngine;

/// <summary>
/// ステージシーンのバトル、ボス、ゲームオーバー、クリア、リザルトの部品。
/// 値はデータベースの説明文 (DatabaseSkill/DatabaseItem) が言うものを、言わないものは一番素直な値を入れる。
/// </summary>
public static partial class StageScene
{
	/// <summary>
	/// This implements the partial declaration in StageScene. By C# partial-method rules, without
	/// an implementation the call in Build would compile to nothing.
	/// </summary>
	static partial void BuildBattle(StageRefs r) { StageBattle.Build(r); }
}

/// <summary>BuildBattle の中身</summary>
public static class StageBattle
{
	public static void Build(StageRefs r)
	{
		BuildBattleHandlers(r.Handlers.Battle);
		// Game over and game clear each get their own signboard generator under their handler
		// object, using the signboard_gameover and signboard_gameclear textures.
		r.Handlers.GameOver.AddComponent<HandlerGameOver>().GameOverTagGenerator = StageScene.Signboard("GameOverTagGenerator", r.Handlers.GameOver, "signboard_gameover");
		r.Handlers.GameClear.AddComponent<HandlerGameClear>().GameStartTagGenerator = StageScene.Signboard("GameClearTagGenerator", r.Handlers.GameClear, "signboard_gameclear");
		HandlerResult result = r.Handlers.Result.AddComponent<HandlerResult>();
		result.FeedTime = 1f;
		result.ResultNumReloadTime = 0.3f;

		BuildBattleHUD(r.TabView);
		BuildResultHUD(r.TabView.StyleResult);
		RetryTabManager retry = r.TabView.StyleRetryHUD.AddComponent<RetryTabManager>();
		// Yes and No share row 0.4, at 0.3 and 0.7 of screen width, each 0.25 by 0.08.
		retry.YesButton = Kit.Button("YesButton", r.TabView.StyleRetryHUD, 0.3f, 0.4f, 0.25f, 0.08f);
		retry.NoButton = Kit.Button("NoButton", r.TabView.StyleRetryHUD, 0.7f, 0.4f, 0.25f, 0.08f);

		// BossPaper was created inactive in TabView. Here it becomes a full-width strip, 0.1 of
		// screen height, centred at y 0.9.
		GameObject boss = r.TabView.BossPaper;
		boss.transform.position = new Vector3(0.5f, 0.9f, 0);
		boss.transform.localScale = new Vector3(1f, 0.1f, 1);
		boss.AddComponent<GUITexture>().texture = Kit.Tex("BossPaper");
	}

	/// <summary>HandlerBattle と、その下位ハンドラ (Battle の子オブジェクト、フィールド名で)</summary>
	static void BuildBattleHandlers(GameObject battle)
	{
		HandlerBattle b = battle.AddComponent<HandlerBattle>();
		// Each sub-handler is a child of battle and gets battle as its parent reference. The start
		// handler's field is spelt parentObject, in lower case, while the others use ParentObject.
		b.HandlerStart = Sub<HandlerBattleStart>("HandlerStart", battle).gameObject;
		b.HandlerStart.GetComponent<HandlerBattleStart>().parentObject = battle;
		b.HandlerWaitActivate = Sub<HandlerBattleActivate>("HandlerWaitActivate", battle).gameObject;
		b.HandlerWaitActivate.GetComponent<HandlerBattleActivate>().ParentObject = battle;
		b.HandlerAttackEffect = Sub<HandlerBattleAttackEffect>("HandlerAttackEffect", battle).gameObject;
		b.HandlerAttackEffect.GetComponent<HandlerBattleAttackEffect>().ParentObject = battle;
		b.HandlerDamageEffect = Sub<HandlerBattleDamageEffect>("HandlerDamageEffect", battle).gameObject;
		b.HandlerDamageEffect.GetComponent<HandlerBattleDamageEffect>().ParentObject = battle;
		b.HandlerDeadCheck = Sub<HandlerBattleDeadCheck>("HandlerDeadCheck", battle).gameObject;
		b.HandlerDeadCheck.GetComponent<HandlerBattleDeadCheck>().ParentObject = battle;
		b.HandlerWin = Sub<HandlerBattleWin>("HandlerWin", battle).gameObject;
		b.HandlerWin.GetComponent<HandlerBattleWin>().ParentObject = battle;

		// 攻撃の処理: 対象の選択とダメージ計算
		HandlerBattleAttackProccess atk = Sub<HandlerBattleAttackProccess>("HandlerAttackProccess", battle);
		// The attack process is itself a parent: its two sub-handlers are children of
		// atk.gameObject and point back at it, not at battle.
		atk.ParentObject = battle;
		b.HandlerAttackProccess = atk.gameObject;
		atk.HandlerGetAttackIndex = Sub<HandlerBattleAttackProccessGetTargetIndex>("HandlerGetAttackIndex", atk.gameObject).gameObject;
		atk.HandlerGetAttackIndex.GetComponent<HandlerBattleAttackProccessGetTargetIndex>().ParentObject = atk.gameObject;
		atk.HandlerGetDamage = Sub<HandlerBattleAttackProccessGetDamage>("HandlerGetDamage", atk.gameObject).gameObject;
		atk.HandlerGetDamage.GetComponent<HandlerBattleAttackProccessGetDamage>().ParentObject = atk.gameObject;
		// DamageCalculator sits on the damage sub-handler's own object.
		atk.HandlerGetDamage.AddComponent<DamageCalculator>();

		// アイテム: 回復 (ポーション HP、エーテル SP、ふっかつそう きぜつ) と ぬり/ホーン
		HandlerBattleItemUse item = Sub<HandlerBattleItemUse>("HandlerItemUse", battle);
		item.ParentObject = battle;
		b.HandlerItemUse = item.gameObject;
		// Potion n and Etel n read HealPercent[n - 1], so both Potion3 and Etel3 heal 70 percent.
		// The index shift maps level 1..5 to slots 0..4.
		for (int i = 1; i <= 5; i++) {
			// Set looks up the field by its name. If no field named, for example, Potion6 existed,
			// GetField would return null and the call would throw while the scene is being built.
			Set(item, "Potion" + i, HealItem("Potion" + i, item.gameObject, StageScene.HealPercent[i - 1], true, false, false));
			Set(item, "Etel" + i, HealItem("Etel" + i, item.gameObject, StageScene.HealPercent[i - 1], false, true, false));
		}
		// The revive item restores 30 percent and sets only the death flag.
		item.Rezarect = HealItem("Rezarect", item.gameObject, 30, false, false, true);	// きぜつをかいふく
		// All four enchant items use the same component type. Only the flag set on each one
		// differs.
		item.Horn = Sub<BattleItemHandlerByEnchant>("Horn", item.gameObject).gameObject;
		item.Horn.GetComponent<BattleItemHandlerByEnchant>().ENCHANT_SKILLUSE = true;	// こうげきのときスキルをつかう
		item.Assasin = Sub<BattleItemHandlerByEnchant>("Assasin", item.gameObject).gameObject;
		item.Assasin.GetComponent<BattleItemHandlerByEnchant>().ENCHANT_ASSASIN = true;	// こうげきをクリティカルにする
		item.Eagle = Sub<BattleItemHandlerByEnchant>("Eagle", item.gameObject).gameObject;
		item.Eagle.GetComponent<BattleItemHandlerByEnchant>().ENCHANT_EAGLE = true;	// こうげきをひっちゅうにする
		item.Magic = Sub<BattleItemHandlerByEnchant>("Magic", item.gameObject).gameObject;
		item.Magic.GetComponent<BattleItemHandlerByEnchant>().ENCHANT_MAGIC = true;	// こうげきをまほうぞくせいにする

		// スキル: 選択器と DamageCalculator を同じオブジェクトに (BattleSkillByAttack.Start がそこを見る)
		HandlerBattleSkillEffect effect = Sub<HandlerBattleSkillEffect>("HandlerSkillEffect", battle);
		effect.ParentObject = battle;
		b.HandlerSkillEffect = effect.gameObject;
		HandlerBattleSkillEffectSelecter sel = Sub<HandlerBattleSkillEffectSelecter>("HandlerSkill", effect.gameObject);
		sel.ParentObject = effect.gameObject;
		sel.gameObject.AddComponent<DamageCalculator>();
		effect.HandlerSkill = sel.gameObject;
		// For i = 3, Bash3 and Arrow3 add 3 ATK, and Heal3, Cure3 and Rezarect3 heal 90. Nagiharai
		// and Burst add 1 at every level, so their levels differ only in name.
		for (int i = 1; i <= 5; i++) {
			Set(sel, "Bash" + i, AttackSkill("Bash" + i, sel.gameObject, i, false, false));	// ATKをアップしこうげき
			Set(sel, "Arrow" + i, AttackSkill("Arrow" + i, sel.gameObject, i, true, false));	// ATKをアップしぜんたいこうげき
			Set(sel, "Nagiharai" + i, AttackSkill("Nagiharai" + i, sel.gameObject, 1, true, false));	// てきぜんたいをこうげき
			Set(sel, "Burst" + i, AttackSkill("Burst" + i, sel.gameObject, 1, false, true));	// まほうのちからでこうげき
			// Level 5 of Heal gets 999 instead of 30 * 5 = 150, while Cure5 keeps 150.
			Set(sel, "Heal" + i, HealSkill("Heal" + i, sel.gameObject, i == 5 ? 999 : 30 * i, false, false));	// V はかんぜんかいふく
			Set(sel, "Cure" + i, HealSkill("Cure" + i, sel.gameObject, 30 * i, true, false));	// ぜんいんのHPをかいふく
			Set(sel, "Rezarect" + i, HealSkill("Rezarect" + i, sel.gameObject, 30 * i, false, true));	// きぜつをかいふくする
		}
		// The single skills below reuse AttackSkill with ATK +1 and a single target, then set one
		// extra field on the component.
		sel.Enburst = AttackSkill("Enburst", sel.gameObject, 1, false, true);	// こうげきをまほうぞくせいにする
		sel.Assasin = AttackSkill("Assasin", sel.gameObject, 1, false, false);
		sel.Assasin.GetComponent<BattleSkillByAttack>().CRITICAL_VALUE = 100;	// こうげきがクリティカル
		sel.Eagle = AttackSkill("Eagle", sel.gameObject, 1, false, false);
		sel.Eagle.GetComponent<BattleSkillByAttack>().HIT_VALUE = 100;	// こうげきがかならずあたる
		sel.Haisui = AttackSkill("Haisui", sel.gameObject, 1, false, false);
		sel.Haisui.GetComponent<BattleSkillByAttack>().HAISUI = true;	// HPがすくないとATKアップ
	}

	static T Sub<T>(string name, GameObject parent) where T : Component, new()
	{
		// Creates a child object named name under parent and returns the added component. Callers
		// use .gameObject to get the child back for the handler's GameObject fields.
		return Kit.Obj(name, parent).AddComponent<T>();
	}

	/// <summary>同じ型の番号付きフィールド (Potion1..5 など) に入れる</summary>
	static void Set(object o, string field, object value) { o.GetType().GetField(field).SetValue(o, value); }

	/// <summary>
	/// The hp, sp and death flags are independent, and every caller in this file sets exactly one
	/// of them.
	/// </summary>
	static GameObject HealItem(string name, GameObject parent, int percent, bool hp, bool sp, bool death)
	{
		BattleItemHandlerByHeal h = Sub<BattleItemHandlerByHeal>(name, parent);
		h.HEAL_VALUE_PERCENT = percent;
		h.HEAL_HP = hp;
		h.HEAL_SP = sp;
		h.HEAL_DEATH = death;
		return h.gameObject;
	}

	/// <summary>
	/// addAtk goes to ADD_ATK_VALUE unchanged. all sets RANGE_ALL and magic sets ELEMENT_MDEF.
	/// </summary>
	static GameObject AttackSkill(string name, GameObject parent, int addAtk, bool all, bool magic)
	{
		BattleSkillByAttack s = Sub<BattleSkillByAttack>(name, parent);
		s.ADD_ATK_VALUE = addAtk;
		s.RANGE_ALL = all;
		s.ELEMENT_MDEF = magic;
		return s.gameObject;
	}

	static GameObject HealSkill(string name, GameObject parent, int value, bool all, bool rezarect)
	{
		BattleSkillByHeal h = Sub<BattleSkillByHeal>(name, parent);
		// value is stored as a plain HEAL_VALUE, not as a percentage, unlike the item factory
		// above.
		h.HEAL_VALUE = value;
		h.RANGE_ALL = all;
		h.REZARECT = rezarect;
		return h.gameObject;
	}

	/// <summary>バトル HUD: アイテムアイコン4つと、仲間3人の顔、行動ゲージ、HP/SP</summary>
	static void BuildBattleHUD(TabViewManager tab)
	{
		// Fills the StyleBattleHUD object that TabView already created.
		GameObject hud = tab.StyleBattleHUD;
		StyleBattleHUDManager m = hud.AddComponent<StyleBattleHUDManager>();
		m.Manager = tab.gameObject;
		m.ItemIcon = new GameObject[4];
		// Four item buttons are spaced 0.2 apart: i = 0..3 gives x 0.2, 0.4, 0.6 and 0.8, all at y
		// 0.035.
		for (int i = 0; i < 4; i++) m.ItemIcon[i] = Kit.Button("ItemIcon" + i, hud, 0.2f + 0.2f * i, 0.035f, 0.15f, 0.05f);
		for (int i = 0; i < 3; i++) {
			// Rows step down by 0.055, so member 0 is at y 0.2, member 1 at 0.145 and member 2 at
			// 0.09.
			float y = 0.2f - 0.055f * i;
			BattleHUDManager b = Sub<BattleHUDManager>("BattleHUD" + i, hud);
			// m.BattleHUD is written by index and is not created here, so StyleBattleHUDManager
			// must already hold at least three slots.
			m.BattleHUD[i] = b.gameObject;
			b.BoxCharacter = Kit.Gui("BoxCharacter" + i, b.gameObject, 0.08f, y, 0.1f, 0.05f);
			b.ActBar = Kit.Gui("ActBar" + i, b.gameObject, 0.75f, y, 0.4f, 0.02f);
			// Each row has four number viewers at x 0.18, 0.3, 0.42 and 0.5, for HP, max HP, SP
			// and max SP.
			b.HpViewer = Kit.Number("HpViewer" + i, b.gameObject, 0.18f, y).gameObject;
			b.HpMaxViewer = Kit.Number("HpMaxViewer" + i, b.gameObject, 0.3f, y).gameObject;
			b.SpViewer = Kit.Number("SpViewer" + i, b.gameObject, 0.42f, y).gameObject;
			b.SpMaxViewer = Kit.Number("SpMaxViewer" + i, b.gameObject, 0.5f, y).gameObject;
		}
	}


	/// <summary>リザルト: 一枚目は数字とランクと Next、二枚目は魂のアイコンが飛ぶ先と OK</summary>
	static void BuildResultHUD(GameObject res)
	{
		StyleResultManager m = res.AddComponent<StyleResultManager>();
		m.FeedPaper = Kit.Gui("FeedPaper", res, 0.5f, 0.5f, 1f, 1f);
		// The full-screen paper starts as dark grey with alpha 0, so it is invisible at first.
		m.FeedPaper.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, 0f);
		// TotalNum is a child of res itself, outside both result pages.
		m.TotalNum = Kit.Text("TotalNum", res, 0.6f, 0.35f);
		// The two pages are sibling children of res. Each page's texts and buttons are parented to
		// its own page object.
		m.ResultView01 = Kit.Obj("ResultView01", res);
		m.BaseNum = Kit.Text("BaseNum", m.ResultView01, 0.6f, 0.7f);
		m.SlotNum = Kit.Text("SlotNum", m.ResultView01, 0.6f, 0.6f);
		m.SlotRank = Kit.Text("SlotRank", m.ResultView01, 0.8f, 0.6f);
		m.BattleNum = Kit.Text("BattleNum", m.ResultView01, 0.6f, 0.5f);
		m.BattleRank = Kit.Text("BattleRank", m.ResultView01, 0.8f, 0.5f);
		m.NextButton = Kit.Button("NextButton", m.ResultView01, 0.5f, 0.2f, 0.3f, 0.08f);
		m.ResultView02 = Kit.Obj("ResultView02", res);
		m.GatyaIcon = Kit.Gui("GatyaIcon", m.ResultView02, 0.8f, 0.7f);
		m.OkButton = Kit.Button("OkButton", m.ResultView02, 0.5f, 0.1f, 0.3f, 0.08f);
		// The two pins are bare positions at x 0.2 and x 0.8, both at y 0.5.
		m.CharaIconPin1 = Kit.Obj("CharaIconPin1", res);
		m.CharaIconPin1.transform.position = new Vector3(0.2f, 0.5f, 0);
		m.CharaIconPin2 = Kit.Obj("CharaIconPin2", res);
		m.CharaIconPin2.transform.position = new Vector3(0.8f, 0.5f, 0);
		m.StartTimeBase = 0.3f;
		m.StartTimerBetween = 0.1f;
		// The character icon template has no parent and only its prefab is stored. Its motion
		// length, UseTime, is set to 0.5.
		GameObject icon = Kit.Gui("CharaIconBase", null, 0.5f, 0.5f);
		icon.AddComponent<ResultIconMotion>().UseTime = 0.5f;
		m.CharaIconBase = Kit.Prefab(icon);
	}
}
