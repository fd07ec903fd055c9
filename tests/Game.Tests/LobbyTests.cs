/*
 * Uses skills and items from the lobby tabs of Stage1 and checks snapshots, GameFlow logs and the
 * save. Lobby writes the prefs into a fresh save, enters Stage1, skips the talk and then runs the
 * test's commands from WaitLobby. Each test splits its output on "scene: Stage1" so that each
 * index after 0 is one snapshot. After checks that log markers appear in order, and Digits reads
 * the number viewers.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>ロビーでのスキルとアイテムの使用 (スキルタブ、アイテムタブ)</summary>
public class LobbyTests
{
	/// <summary>保存を作り、prefs を書いてから Stage1 に入り、トークを飛ばしてロビー (WaitLobby) から commands を流す</summary>
	static string Lobby(PlayerRun run, string[] prefs, params string[] commands)
	{
		// The empty Play creates the save, so SetPref can edit it before the stage run starts.
		run.Play();
		// Prefs are read as key, value pairs; an odd last entry is ignored.
		for (int i = 0; i + 1 < prefs.Length; i += 2) run.SetPref(prefs[i], prefs[i + 1]);
		// These waits are shorter than those of BattleTests' Start, and they leave the commands
		// running in the lobby before any roll.
		string[] start = { "load Stage1", "wait 74", "click ButtonSkip", "wait 1" };
		string[] all = new string[start.Length + commands.Length];
		start.CopyTo(all, 0);
		commands.CopyTo(all, start.Length);
		return run.Play(all);
	}

	static string After(string output, string marker)
	{
		int i = output.IndexOf(marker);
		// A missing marker fails the test with its name. The returned text starts right after the
		// first occurrence, so nested calls check the order of markers.
		Assert.True(i >= 0, "missing: " + marker);
		return output.Substring(i + marker.Length);
	}

	/// <summary>look に映る数字表示 name の桁 (複製) を並べた数</summary>
	static string Digits(string look, string name)
	{
		string n = "";
		// Each match adds one digit in printed order; with no matches the result is "".
		foreach (Match m in Regex.Matches(look, "texture " + name + "Digit\\(Clone\\): number(\\d)")) n += m.Groups[1].Value;
		return n;
	}

	[Fact]
	public void SkillInTheLobbySpendsSpAndHarvestsGold()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DatePlayerCode0", "farmer1", "DateMoney", "100" },
			"click TabButtonSkill", "click SkillIcon0", "look", "click SkillOkButton", "wait 40", "look", "wait 14", "look", "wait 10", "look");
		// Index 0 is the text before the first look, so looks[1] to looks[4] are the four
		// snapshots.
		string[] looks = output.Split("scene: Stage1");
		// The doubled backslash matches a literal backslash-n in the printed text, not a line
		// break.
		Assert.Contains("text SkillText: しゅうかくI SP:6\\n200ゴールドをゲット", looks[1]);
		Assert.Contains("texture SkillOkButton: ", looks[1]);
		Assert.Equal("100", Digits(looks[1], "MoneyHUD"));
		Assert.Contains("text InfomationText: スキル しゅうかくI", looks[2]);
		Assert.Contains("texture ItemIcon(Clone): item_coin", looks[2]);
		Assert.Contains("texture ItemIcon(Clone): item_coin", looks[3]);	// 上がって下がった後もしばらく見せる
		Assert.Equal("4", Digits(looks[4], "SpViewer0"));	// SP 10 - 6
		Assert.Equal("300", Digits(looks[4], "MoneyHUD"));	// + 200G
		// The nested After calls require LaunchLobbySkill, then SkillUseLobby, then a return to
		// WaitLobby, in that order.
		Assert.Contains("GameFlow : WaitLobby", After(After(output, "LaunchLobbySkill"), "GameFlow : SkillUseLobby"));
	}

	[Fact]
	public void ItemInTheLobbyEmptiesTheSlotAndAddsToTheCentreReel()
	{
		PlayerRun run = new PlayerRun();
		// After the item is used the run gives up the stage, and the save is read only after that.
		string output = Lobby(run, new[] { "DateHaveItemCode0", "weapon" },
			"click TabButtonItem", "click ItemIcon0", "look", "click ItemOkButton", "wait 40", "look",
			"click TabButtonOption", "click ButtonGiveup", "click ButtonGiveupYes", "wait 1");
		string[] looks = output.Split("scene: Stage1");
		Assert.Contains("text ItemInfo: ブキクーポン\\nスロットにぶきやをついか", looks[1]);
		Assert.Contains("texture ItemOkButton: ", looks[1]);
		// Box 3 of the centre reel holds reel_smallmoney before the item is used.
		Assert.Contains("texture SlotReelCenterBox3: reel_smallmoney", looks[1]);
		Assert.Contains("GameFlow : ItemUseLobby", looks[1]);
		Assert.Contains("texture SlotReelCenterBox3: reel_weapon", looks[2]);	// 中段に足された
		Assert.Contains("texture ItemIcon0: -", looks[2]);
		Assert.DoesNotContain("ItemOkButton", looks[2]);
		Assert.Equal("", run.Pref("DateHaveItemCode0"));	// 保存の持ち物も空く
	}

	[Fact]
	public void SkillOkIsOnlyForLobbySkillsWithEnoughSp()
	{
		PlayerRun run = new PlayerRun();	// excuter (bash1)、farmer1、farmer1
		// With no prefs, the party is the default one written at the first boot.
		string output = Lobby(run, new string[0],
			"click TabButtonSkill", "click SkillIcon0", "look",
			"click SkillIcon1", "click SkillOkButton", "wait 64",
			"click SkillOkButton", "wait 2", "click SkillIcon1", "look");
		string[] looks = output.Split("scene: Stage1");
		Assert.Contains("text SkillText: バッシュI SP:2\\nATKをアップしこうげき", looks[1]);
		Assert.DoesNotContain("SkillOkButton", looks[1]);
		// This slice starts at the next LaunchLobbySkill after the return to WaitLobby, which is
		// the second OK press, and that press must be refused.
		string again = After(After(looks[1], "GameFlow : WaitLobby"), "LaunchLobbySkill");
		Assert.Contains("isCheck : False", again);
		Assert.Contains("can not lobby skill", again);
		Assert.Equal("4", Digits(looks[2], "SpViewer1"));	// 二度目は減らない
		Assert.DoesNotContain("SkillOkButton", looks[2]);	// SP 4 < 6
	}

	[Fact]
	public void EtherItemRestoresTheLowestSp()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "etel1" },
			"click TabButtonSkill", "click SkillIcon1", "click SkillOkButton", "wait 64",
			"click TabButtonItem", "click ItemIcon0", "click ItemOkButton", "wait 46",
			"click TabButtonSkill", "click SkillIcon1", "look");
		// Only one look is taken, so index 1 is the snapshot after both the skill and the ether.
		string back = output.Split("scene: Stage1")[1];
		Assert.Equal("7", Digits(back, "SpViewer1"));	// 4 + 30% of 10
		// Slot 2 is still at its full 10, showing that only the lowest SP was raised.
		Assert.Equal("10", Digits(back, "SpViewer2"));
		Assert.Contains("texture SkillOkButton: ", back);
	}

	[Fact]
	public void EmptySlotAndBattleItemCannotBeUsed()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "horn" },
			"click TabButtonItem", "click ItemIcon1", "look", "click ItemIcon0", "look");
		string[] looks = output.Split("scene: Stage1");
		// Here the newline is a real line break: the empty slot leaves the info text blank.
		Assert.Contains("text ItemInfo: \n", looks[1]);
		Assert.Contains("texture ItemSample: -", looks[1]);
		Assert.Contains("text ItemInfo: とつげきホーン\\nこうげきのときスキルをつかう", looks[2]);
		// Neither slot offers an OK button, and no item-use state is ever entered.
		Assert.DoesNotContain("ItemOkButton", output);
		Assert.DoesNotContain("GameFlow : ItemUseLobby", output);
	}

	[Fact]
	public void StepItemTurnsSideEncountersIntoMisses()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "stepshoose" },
			"click TabButtonItem", "look", "click ItemIcon0", "click ItemOkButton", "wait 40", "look");
		string[] looks = output.Split("scene: Stage1");
		// Box 1 of the left reel shows an encounter before the item; after it, box 1 of both side
		// reels shows a miss.
		Assert.Contains("texture SlotReelLeftBox1: reel_encount", looks[1]);
		Assert.Contains("texture SlotReelLeftBox1: reel_suka", looks[2]);
		Assert.Contains("texture SlotReelRightBox1: reel_suka", looks[2]);
		Assert.Contains("texture SlotReelCenterBox2: reel_encount", looks[2]);	// 中段はそのまま
	}

	[Fact]
	public void AfterABattleTheHerbRevivesAndTheHealSkillHealsTheWeakest()
	{
		PlayerRun run = new PlayerRun();
		// Two level-1 mages, a level-5 cleric and a revive herb in slot 0.
		string output = Lobby(run, new[] { "DatePlayerCode0", "mage1", "DatePlayerCode1", "mage1", "DatePlayerCode2", "healer5", "DateHaveItemCode0", "rase" },
			"click ButtonRoll", "wait 16", "click ButtonStop", "wait 1300",	// エンカウント、mage1 がひとり倒れて勝つ
			"click TabButtonItem", "click ItemIcon0", "look", "click ItemOkButton", "wait 46",
			"click TabButtonSkill", "look", "click SkillIcon2", "click SkillOkButton", "wait 80", "look");
		string[] looks = output.Split("scene: Stage1");
		// looks[1] is after the battle with one mage down, looks[2] after the herb, and looks[3]
		// after the heal skill.
		Assert.Contains("renderer Front: mage1_death", looks[1]);
		Assert.Contains("text ItemInfo: ふっかつそう\\nきぜつをかいふく", looks[1]);
		Assert.DoesNotContain("mage1_death", looks[2]);
		Assert.Equal("18", Digits(looks[2], "HpViewer0"));	// 60 の 30%
		Assert.Equal("60", Digits(looks[3], "HpViewer0"));	// ヒールV はいちばん減った者をかんぜんかいふく
		Assert.DoesNotContain("Exception", output);
	}
}
