/*
 * Fills the lobby skill and item handlers and the skill and item tabs, through the partial hook
 * BuildLobby. Part creates one child per skill or item level and writes it by reflection into the
 * handler's public field of the same name, so child names and field names must match. Variants
 * that change the reels start with all three reel-code arrays empty, then get one code or one
 * flag. Level values come from the FarmGold and HealPercent tables and from the level number n.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// ロビーのスキルとアイテム: HandlerManager.SkillUseLobby/ItemUseLobby の処理と部品、TabView の StyleSkillHUD/StyleItemHUD の中身。
/// 値はデータベースの説明文から (しゅうかく 200..5000G、スロウ N、ポーション 30..100% など)。
/// </summary>
public static partial class StageScene
{
	/// <summary>
	/// FarmGold[n - 1] is the gold for Farm n, so Farm3 gives 1500.
	/// </summary>
	static readonly int[] FarmGold = { 200, 600, 1500, 3000, 5000 };	// しゅうかくI..V の説明文
	/// <summary>
	/// This table is internal because StageBattle reads it for battle items too. Slot 0..4 matches
	/// item level 1..5.
	/// </summary>
	internal static readonly int[] HealPercent = { 30, 50, 70, 90, 100 };	// ちょっぴり、そこそこ、すごく、かなり、かんぜん

	static partial void BuildLobby(StageRefs r)
	{
		BuildSkillUseLobby(r.Handlers.SkillUseLobby);
		BuildItemUseLobby(r.Handlers.ItemUseLobby);
		BuildSkillHUD(r.TabView.StyleSkillHUD, r.TabView.gameObject);
		BuildItemHUD(r.TabView.StyleItemHUD);
	}

	/// <summary>HandlerSkillUseLobby と、スキルごとの子 (Heal1..5、Cure1..5、Rezarect1..5、Farm1..5、Slow1..5、Potion1..5、Etel1..5、Weapon1..5、Deffence1..5、Provoc1..5、Step)</summary>
	static void BuildSkillUseLobby(GameObject go)
	{
		HandlerSkillUseLobby h = go.AddComponent<HandlerSkillUseLobby>();
		// For n = 2, Heal2, Cure2 and Rezarect2 heal 60, Farm2 gives 600, and Slow2 adds 2 to slot
		// speed.
		for (int n = 1; n <= 5; n++) {
			LobbySkillHandlerByHealing heal = Part<LobbySkillHandlerByHealing>(h, "Heal" + n);
			heal.HEAL_VALUE = n == 5 ? 999 : 30 * n;	// ヒールV は「かんぜんかいふく」
			LobbySkillHandlerByHealing cure = Part<LobbySkillHandlerByHealing>(h, "Cure" + n);
			cure.HEAL_VALUE = 30 * n;
			cure.RANGE_ALL = true;
			LobbySkillHandlerByHealing reza = Part<LobbySkillHandlerByHealing>(h, "Rezarect" + n);
			reza.HEAL_VALUE = 30 * n;
			reza.REZARECT = true;
			Part<LobbySkillHandlerByGetgold>(h, "Farm" + n).GET_MONEY_VALUE = FarmGold[n - 1];
			SkillReel(h, "Slow" + n).ADD_SLOTSPEED = n;
			// Each of these puts a single code in the centre reel only. The left and right reels
			// keep the empty arrays from SkillReel.
			SkillReel(h, "Potion" + n).ADD_REELCODE_CENTER = new[] { "potion" };
			SkillReel(h, "Etel" + n).ADD_REELCODE_CENTER = new[] { "etel" };
			SkillReel(h, "Weapon" + n).ADD_REELCODE_CENTER = new[] { "weapon" };
			SkillReel(h, "Deffence" + n).ADD_REELCODE_CENTER = new[] { "shield" };
			SkillReel(h, "Provoc" + n).ADD_REELCODE_CENTER = new[] { "encount" };
		}
		// Step has no level and sets only the encounter-step flag.
		SkillReel(h, "Step").ENCOUNT_STEP = true;
	}

	/// <summary>HandlerItemUseLobby と、アイテムごとの子 (Potion1..5、Etel1..5、Rezarect、ReelByWeapon..ReelByStep)</summary>
	static void BuildItemUseLobby(GameObject go)
	{
		HandlerItemUseLobby h = go.AddComponent<HandlerItemUseLobby>();
		for (int n = 1; n <= 5; n++) {
			LobbyItemHandlerByHealing potion = Part<LobbyItemHandlerByHealing>(h, "Potion" + n);
			potion.HEAL_HP = true;
			// Potion n and Etel n share HealPercent[n - 1], so level 5 of either gives 100.
			potion.HEAL_VALUE_PERCENT = HealPercent[n - 1];
			LobbyItemHandlerByHealing etel = Part<LobbyItemHandlerByHealing>(h, "Etel" + n);
			etel.HEAL_SP = true;
			etel.HEAL_VALUE_PERCENT = HealPercent[n - 1];
		}
		// Rezarect gets no percent value; only its death flag is set.
		Part<LobbyItemHandlerByHealing>(h, "Rezarect").HEAL_DEATH = true;
		ItemReel(h, "ReelByWeapon").ADD_REELCODE_CENTER = new[] { "weapon" };
		ItemReel(h, "ReelByShield").ADD_REELCODE_CENTER = new[] { "shield" };
		ItemReel(h, "ReelByShoose").ADD_REELCODE_CENTER = new[] { "shoose" };
		ItemReel(h, "ReelByMeet").ADD_REELCODE_CENTER = new[] { "meet" };
		ItemReel(h, "ReelByMagic").ADD_REELCODE_CENTER = new[] { "magic" };
		// Coin adds bigmoney to the centre reel, not a code named after the item.
		ItemReel(h, "ReelByCoin").ADD_REELCODE_CENTER = new[] { "bigmoney" };
		ItemReel(h, "ReelBySlow").ADD_SLOTSPEED = 1;	// すなどけい「はやさを１さげる」
		ItemReel(h, "ReelByStep").ENCOUNT_STEP = true;
	}

	/// <summary>スキルタブ: メンバーごとの SkillHUD0..2 (SkillIconN、BoxCharacterN、HP/SP の数字)、SkillSampleIcon、SkillText、SkillOkButton</summary>
	static void BuildSkillHUD(GameObject go, GameObject tabView)
	{
		StyleSkillHUDManager m = go.AddComponent<StyleSkillHUDManager>();
		m.Manager = tabView;
		for (int i = 0; i < 3; i++) {
			string n = i.ToString();
			// Three columns 0.33 apart are centred at 0.17, 0.5 and 0.83. The icon, portrait and
			// number viewers are offset from each centre.
			float x = 0.17f + 0.33f * i;
			GameObject hud = Kit.Obj("SkillHUD" + n, go);
			hud.AddComponent<SkillHUDManager>().SkillIcon = Kit.Button("SkillIcon" + n, hud, x + 0.08f, 0.17f, 0.1f, 0.07f);
			// SkillHUDManager and StateHUDManager share one hud object per member. m.SkillHUD must
			// already have three slots.
			StateHUDManager state = hud.AddComponent<StateHUDManager>();
			state.BoxCharacter = Kit.Gui("BoxCharacter" + n, hud, x - 0.06f, 0.17f, 0.1f, 0.08f);
			state.HpViewer = Kit.Number("HpViewer" + n, hud, x - 0.1f, 0.12f).gameObject;
			state.HpMaxViewer = Kit.Number("HpMaxViewer" + n, hud, x + 0.02f, 0.12f).gameObject;
			state.SpViewer = Kit.Number("SpViewer" + n, hud, x - 0.1f, 0.09f).gameObject;
			state.SpMaxViewer = Kit.Number("SpMaxViewer" + n, hud, x + 0.02f, 0.09f).gameObject;
			m.SkillHUD[i] = hud;
		}
		m.SkillSampleIcon = Kit.Gui("SkillSampleIcon", go, 0.07f, 0.04f, 0.08f, 0.05f);
		m.SkillText = Kit.Text("SkillText", go, 0.14f, 0.06f);
		m.SkillOkButton = Kit.Button("SkillOkButton", go, 0.87f, 0.035f, 0.2f, 0.05f);
	}

	/// <summary>アイテムタブ: ItemIcon0..3、ItemSample、ItemInfo、ItemOkButton</summary>
	static void BuildItemHUD(GameObject go)
	{
		StyleItemHUDManager m = go.AddComponent<StyleItemHUDManager>();
		for (int i = 0; i < 4; i++) {
			// x = 0.14 + 0.24i gives 0.14, 0.38, 0.62 and 0.86. m.ItemIcon must already hold four
			// slots.
			m.ItemIcon[i] = Kit.Button("ItemIcon" + i, go, 0.14f + 0.24f * i, 0.16f, 0.14f, 0.08f);
		}
		m.ItemSample = Kit.Gui("ItemSample", go, 0.07f, 0.04f, 0.08f, 0.05f);
		m.ItemInfo = Kit.Text("ItemInfo", go, 0.14f, 0.06f);
		m.ItemOkButton = Kit.Button("ItemOkButton", go, 0.87f, 0.035f, 0.2f, 0.05f);
	}


	/// <summary>処理の子オブジェクトを作り、同じ名前のフィールドに入れる</summary>
	static T Part<T>(MonoBehaviour handler, string field) where T : Component, new()
	{
		GameObject go = Kit.Obj(field, handler.gameObject);
		// Only public instance fields are searched. If the name matches none, GetField returns
		// null and SetValue throws, after the child object has already been created.
		handler.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(handler, go);
		return go.AddComponent<T>();
	}

	static LobbySkillHandlerByAddReel SkillReel(MonoBehaviour handler, string field)
	{
		LobbySkillHandlerByAddReel a = Part<LobbySkillHandlerByAddReel>(handler, field);
		// All three arrays start empty rather than null. Callers then overwrite at most the centre
		// array or set a flag.
		a.ADD_REELCODE_LEFT = new string[0];
		a.ADD_REELCODE_CENTER = new string[0];
		a.ADD_REELCODE_RIGHT = new string[0];
		return a;
	}

	static LobbyItemHandlerByAddReel ItemReel(MonoBehaviour handler, string field)
	{
		// This mirrors SkillReel with the item component type, so item variants also start with
		// three empty reel arrays.
		LobbyItemHandlerByAddReel a = Part<LobbyItemHandlerByAddReel>(handler, field);
		a.ADD_REELCODE_LEFT = new string[0];
		a.ADD_REELCODE_CENTER = new string[0];
		a.ADD_REELCODE_RIGHT = new string[0];
		return a;
	}
}
