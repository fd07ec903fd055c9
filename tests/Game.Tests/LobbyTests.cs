using System.Text.RegularExpressions;
using Xunit;

/// <summary>ロビーでのスキルとアイテムの使用 (スキルタブ、アイテムタブ)</summary>
public class LobbyTests
{
	/// <summary>保存を作り、prefs を書いてから Stage1 に入り、トークを飛ばしてロビー (WaitLobby) から commands を流す</summary>
	static string Lobby(PlayerRun run, string[] prefs, params string[] commands)
	{
		run.Play();
		for (int i = 0; i + 1 < prefs.Length; i += 2) run.SetPref(prefs[i], prefs[i + 1]);
		string[] start = { "load Stage1", "wait 74", "click ButtonSkip", "wait 1" };
		string[] all = new string[start.Length + commands.Length];
		start.CopyTo(all, 0);
		commands.CopyTo(all, start.Length);
		return run.Play(all);
	}

	static string After(string output, string marker)
	{
		int i = output.IndexOf(marker);
		Assert.True(i >= 0, "missing: " + marker);
		return output.Substring(i + marker.Length);
	}

	/// <summary>look に映る数字表示 name の桁 (複製) を並べた数</summary>
	static string Digits(string look, string name)
	{
		string n = "";
		foreach (Match m in Regex.Matches(look, "texture " + name + "Digit\\(Clone\\): number(\\d)")) n += m.Groups[1].Value;
		return n;
	}

	[Fact]
	public void SkillInTheLobbySpendsSpAndHarvestsGold()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DatePlayerCode0", "farmer1" },
			"click TabButtonSkill", "click SkillIcon1", "look", "click SkillOkButton", "wait 40", "look", "wait 18", "look");
		string shown = After(output, "GameFlow : WaitLobby");
		Assert.Contains("text SkillText: しゅうかくI SP:6\\n200ゴールドをゲット", shown);
		Assert.Contains("texture SkillOkButton: ", shown);
		string used = After(shown, "GameFlow : SkillUseLobby");
		Assert.Contains("LaunchLobbySkill", shown);
		Assert.Contains("text InfomationText: スキル しゅうかくI", used);
		Assert.Contains("texture ItemIcon(Clone): item_coin", used);
		string back = After(used, "GameFlow : WaitLobby");
		Assert.Equal("4", Digits(back, "SpViewer1"));	// SP 10 - 6
	}

	[Fact]
	public void ItemInTheLobbyEmptiesTheSlotAndAddsToTheCentreReel()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "weapon" },
			"click TabButtonItem", "click ItemIcon1", "look", "click ItemOkButton", "wait 40", "look",
			"click TabButtonOption", "click ButtonGiveup", "click ButtonGiveupYes", "wait 1");
		string shown = After(output, "GameFlow : WaitLobby");
		Assert.Contains("text ItemInfo: ブキクーポン\\nスロットにぶきやをついか", shown);
		Assert.Contains("texture ItemOkButton: ", shown);
		Assert.Contains("texture SlotReelCenterBox3: reel_smallmoney", shown);
		string back = After(After(shown, "GameFlow : ItemUseLobby"), "GameFlow : WaitLobby");
		Assert.Contains("texture SlotReelCenterBox3: reel_weapon", back);	// 中段に足された
		Assert.Contains("texture ItemIcon1: -", back);
		Assert.DoesNotContain("ItemOkButton", back);
		Assert.Equal("", run.Pref("DateHaveItemCode0"));	// 保存の持ち物も空く
	}

	[Fact]
	public void SkillOkIsOnlyForLobbySkillsWithEnoughSp()
	{
		PlayerRun run = new PlayerRun();	// excuter (bash1)、farmer1、farmer1
		string output = Lobby(run, new string[0],
			"click TabButtonSkill", "click SkillIcon1", "look",
			"click SkillIcon2", "click SkillOkButton", "wait 58",
			"click SkillOkButton", "wait 2", "click SkillIcon2", "look");
		string battle = After(output, "GameFlow : WaitLobby");
		Assert.Contains("text SkillText: バッシュI SP:2\\nATKをアップしこうげき", battle);
		Assert.DoesNotContain("SkillOkButton", battle.Substring(0, battle.IndexOf("LaunchLobbySkill")));
		string again = After(After(battle, "GameFlow : WaitLobby"), "LaunchLobbySkill");
		Assert.Contains("isCheck : False", again);
		Assert.Contains("can not lobby skill", again);
		Assert.DoesNotContain("スキル しゅうかく", again);
		Assert.Equal("4", Digits(again, "SpViewer2"));	// 二度目は減らない
		Assert.DoesNotContain("SkillOkButton", again);	// SP 4 < 6
	}

	[Fact]
	public void EtherItemRestoresTheLowestSp()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "etel1" },
			"click TabButtonSkill", "click SkillIcon2", "click SkillOkButton", "wait 58",
			"click TabButtonItem", "click ItemIcon1", "click ItemOkButton", "wait 40",
			"click TabButtonSkill", "click SkillIcon2", "look");
		string back = After(After(output, "GameFlow : ItemUseLobby"), "GameFlow : WaitLobby");
		Assert.Equal("7", Digits(back, "SpViewer2"));	// 4 + 30% of 10
		Assert.Equal("10", Digits(back, "SpViewer3"));
		Assert.Contains("texture SkillOkButton: ", back);
	}

	[Fact]
	public void EmptySlotAndBattleItemCannotBeUsed()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "horn" },
			"click TabButtonItem", "click ItemIcon2", "look", "click ItemIcon1", "look");
		string[] looks = After(output, "GameFlow : WaitLobby").Split("scene: Stage1");
		Assert.Contains("text ItemInfo: \n", looks[1]);
		Assert.Contains("texture ItemSample: -", looks[1]);
		Assert.Contains("text ItemInfo: とつげきホーン\\nこうげきのときスキルをつかう", looks[2]);
		Assert.DoesNotContain("ItemOkButton", output);
		Assert.DoesNotContain("GameFlow : ItemUseLobby", output);
	}

	[Fact]
	public void StepItemTurnsSideEncountersIntoMisses()
	{
		PlayerRun run = new PlayerRun();
		string output = Lobby(run, new[] { "DateHaveItemCode0", "stepshoose" },
			"click TabButtonItem", "look", "click ItemIcon1", "click ItemOkButton", "wait 40", "look");
		string before = After(output, "GameFlow : WaitLobby");
		Assert.Contains("texture SlotReelLeftBox1: reel_encount", before);
		string back = After(before, "GameFlow : ItemUseLobby");
		Assert.Contains("texture SlotReelLeftBox1: reel_suka", back);
		Assert.Contains("texture SlotReelRightBox1: reel_suka", back);
		Assert.Contains("texture SlotReelCenterBox2: reel_encount", back);	// 中段はそのまま
	}
}
