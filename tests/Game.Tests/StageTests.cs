/*
 * Plays Stage1 through PlayerRun command scripts (load, wait frames, click, key, look) and checks
 * the returned log text for flow markers, textures, sounds and messages, plus prefs read back
 * afterwards. Helpers build the scripts: Lobby gets past the intro and talk, Spin rolls and stops
 * the reel after a set frame count, ToLv2 and ToLv3 chain level-up spins, and Watch adds periodic
 * looks. Cmds flattens all of these into one string array. Looks, Last, Digits and Plates cut the
 * log into per-look segments and pull values out of them. Tests that need saved data call Play
 * once with no commands, set prefs, and then play the stage on the same run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// ステージ (Player の load で Stage1 を直接): 導入、トーク、スロット、リールの出目、オプション、開発用の D キーと FPS
/// </summary>
public class StageTests
{
	// 読み込み、導入 (Initialize → GameStart → Talk)、トークを飛ばしてロビーへ
	static readonly string[] Lobby = { "load Stage1", "wait 75", "click ButtonSkip", "wait 2" };
	// 種 1 でリールを回し、n フレーム後に中段を止める。n と出目:
	// 一段目 suka 1, etel 3, levelup 5, gatya 7, weapon 8, shield 10, potionshop 12, encount 16, smallmoney 17, potion 19
	// 二段目 chapel 3, shoose 5, meet 7, leveldown 10, etelshop 12, bigmoney 17, yadoya 19
	// 三段目 clear 5, magic 12
	static string[] Spin(int n, int after) { return new[] { "click ButtonRoll", "wait " + n, "click ButtonStop", "wait " + after }; }
	/// <summary>
	/// A levelup stop (5 frames on the first tier) followed by 130 frames, so the level-up effect
	/// and reel reload finish before the next spin is clicked.
	/// </summary>
	static readonly string[] ToLv2 = Spin(5, 130);
	/// <summary>
	/// Appends a second 8-frame spin with the same 130-frame settle after ToLv2; tests use it to
	/// reach the third tier, where a 5-frame stop gives clear.
	/// </summary>
	static readonly string[] ToLv3 = ToLv2.Concat(Spin(8, 130)).ToArray();
	/// <summary>5 フレームごとに look を n 回</summary>
	static string[] Watch(int n) { return Enumerable.Repeat(new[] { "wait 5", "look" }, n).SelectMany(c => c).ToArray(); }
	/// <summary>
	/// The last look's segment; Watch ends with a look, so after Watch this is the final snapshot.
	/// </summary>
	static string Last(string output) { return Looks(output).Last(); }
	/// <summary>
	/// Quits through the option tab and confirms; the item tests end with it before they read the
	/// bag prefs back.
	/// </summary>
	static readonly string[] GiveUp = { "click TabButtonOption", "click ButtonGiveup", "click ButtonGiveupYes", "wait 1" };

	/// <summary>
	/// Flattens a mix of single commands and command arrays, in order, into one script; any other
	/// argument type fails at the string cast.
	/// </summary>
	static string[] Cmds(params object[] parts)
	{
		List<string> list = new List<string>();
		foreach (object p in parts) {
			if (p is string[]) list.AddRange((string[])p); else list.Add((string)p);
		}
		return list.ToArray();
	}

	/// <summary>look ごとの出力 (0 番目は最初の look の前)</summary>
	static string[] Looks(string output) { return output.Split(new[] { "scene:" }, StringSplitOptions.None); }

	/// <summary>数字表示の桁を左から読む</summary>
	static string Digits(string look, string viewer)
	{
		string head = "  texture " + viewer + "Digit(Clone): number";
		// Each digit is its own texture line whose name ends in the digit after "number", so
		// joining the suffixes in line order gives the value, e.g. lines ending 1, 2, 3, 4 read as
		// "1234".
		return string.Concat(look.Split('\n').Where(l => l.StartsWith(head)).Select(l => l.Substring(head.Length).Trim()));
	}

	[Fact]
	public void IntroRunsTheFlowsWithTheSavedPartyMoneyAndTickets()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		// Prefs are written after an empty Play and before load, so the stage reads them when it
		// starts; the party, money HUD and ticket counter below reflect these values.
		run.SetPref("DatePlayerCode0", "samurai2");
		run.SetPref("DateMoney", "1234");
		run.SetPref("DateChicket", "7");
		string o = run.Play("load Stage1", "wait 40", "look", "wait 35", "look", "click ButtonSkip", "wait 1");
		// IndexOf gives -1 for a missing marker; the chain below starts from init >= 0, so it also
		// proves that every marker appeared, and in this order.
		int init = o.IndexOf("GameFlow : Initialize"), start = o.IndexOf("GameFlow : GameStart");
		int talk = o.IndexOf("GameFlow : Talk"), lobby = o.IndexOf("GameFlow : WaitLobby");
		Assert.True(init >= 0 && init < start && start < talk && talk < lobby);
		// Segment 0 is the log before the first look; each later segment starts at a look's dump
		// and also holds everything logged up to the next look, so looks[1] is the snapshot at 40
		// frames and looks[2] at 75.
		string[] looks = Looks(o);
		Assert.Contains("texture signboard_gamestart(Clone)", looks[1]);
		Assert.Contains("sound FieldPlayer: field_theme", looks[2]);
		Assert.Contains("renderer Front: samurai2_stand", looks[2]);
		Assert.Contains("renderer Front: farmer1_stand", looks[2]);
		Assert.Equal("1234", Digits(looks[2], "MoneyHUD"));
		Assert.Equal("7", Digits(looks[2], "GatyaChicketNumViewer"));
	}

	[Fact]
	public void TalkTypesEachLineNextShowsTheNextAndSkipEnds()
	{
		string o = new PlayerRun().Play("load Stage1", "wait 110", "look", "click ButtonNext", "wait 6", "look", "wait 40", "look", "click ButtonSkip", "wait 1", "look");
		string[] looks = Looks(o);
		// The stored text holds a literal backslash-n, hence \\n in the expected string, while the
		// real newline ends the log line.
		Assert.Contains("text TextTalk: スロットをまわして\\nすすみましょう\n", looks[1]);
		// Six frames after Next the second line is only partly typed: it has begun, but it does
		// not yet reach the boss sentence.
		Assert.Matches("text TextTalk: クリ[^\\n]*\\n", looks[2]);
		Assert.DoesNotContain("ボスとのたたかいです", looks[2]);
		Assert.Contains("text TextTalk: クリアがでたら\\nボスとのたたかいです\n", looks[3]);
		Assert.Contains("sound SoundEffect talk: talk", o);
		Assert.Contains("GameFlow : WaitLobby", looks[3]);
		Assert.DoesNotContain("TextTalk", looks[4]);
	}

	[Fact]
	public void RollSpinsUntilStopThenTheSidesStopByThemselves()
	{
		// The stop click is followed directly by a look, so looks[3] holds everything logged in
		// the 70 frames after Stop.
		string o = new PlayerRun().Play(Cmds(Lobby, "click ButtonRoll", "wait 4", "look", "wait 60", "look", "click ButtonStop", "look", "wait 70"));
		string[] looks = Looks(o);
		Assert.Contains("sound SoundEffect slotrebar: slotrebar", looks[1]);
		// No result is logged while the reel spins, even after 64 frames; it only arrives after
		// Stop.
		Assert.DoesNotContain("GameFlow : ReelResult", looks[0] + looks[1] + looks[2]);
		Assert.Contains("sound SoundEffect slotbutton: slotbutton", looks[3]);
		Assert.Contains("GameFlow : ReelResult", looks[3]);
		Assert.Contains("GameFlow : ReelEndCheck", looks[3]);
	}

	[Fact]
	public void SukaIsShownAndTheCentreSymbolIsUsedUp()
	{
		// The look before the spin shows the centre symbol that a 1-frame stop lands on; Watch(14)
		// then samples every 5 frames for 70 frames.
		string o = new PlayerRun().Play(Cmds(Lobby, "look", Spin(1, 0), Watch(14)));
		Assert.Contains("texture SlotReelCenterBox1: reel_suka", Looks(o)[1]);
		Assert.Contains("text InfomationText: スカ", o);
		Assert.Contains("GameFlow : ReelEndCheck", o);
		// Once the suka result is processed, the centre box no longer shows suka and shows encount
		// instead.
		Assert.Contains("texture SlotReelCenterBox1: reel_encount", Last(o));
	}

	[Fact]
	public void EncountMakesEnemiesAndStartsTheBattle()
	{
		string o = new PlayerRun().Play(Cmds(Lobby, Spin(16, 0), Watch(14)));
		Assert.Contains("text InfomationText: エンカウント！", o);
		// The regex accepts either enemy type, so the test does not depend on which one is
		// created.
		Assert.Matches("CreateEnemyCodeList : (bandit1|archer1) - ", o);
		Assert.Contains("GameFlow : WaitBattle", o);
	}

	[Fact]
	public void MoneyReelsDropCoinsAndPayPriceTimesMultiplier()
	{
		string o = new PlayerRun().Play(Cmds(Lobby, Spin(17, 0), Watch(20)));
		Assert.Contains("renderer Front: fielditem_coin", o);
		Assert.Contains("text InfomationText: きんかゲット!", o);
		Assert.Equal("20", Digits(Last(o), "MoneyHUD"));	// 10G x 2 (ふたつそろい)
		// Level 2 comes first, then a 17-frame stop gives bigmoney; 100 frames plus one look give
		// the coins time to land.
		o = new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(17, 100), "look"));
		Assert.Equal("60", Digits(Last(o), "MoneyHUD"));	// 10G x 6
	}

	[Fact]
	public void HealReelsShowTheirMessageAndHeal()
	{
		string potion = new PlayerRun().Play(Cmds(Lobby, Spin(19, 0), Watch(20)));
		Assert.Contains("text InfomationText: HPをちょっぴりかいふく", potion);
		Assert.Contains("renderer Front: fielditem_potion", potion);
		Assert.Contains("sound SoundEffect powerup: powerup", potion);
		Assert.Contains("text InfomationText: SPをちょっぴりかいふく", new PlayerRun().Play(Cmds(Lobby, Spin(3, 0), Watch(20))));
		Assert.Contains("text InfomationText: HPとSPをちょっぴりかいふく", new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(19, 0), Watch(20))));
		// At level 2 a 3-frame stop lands on chapel, which is watched longer (24 looks, 120
		// frames) before ReelEndCheck.
		string chapel = new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(3, 0), Watch(24)));
		Assert.Contains("text InfomationText: たおれたなかまをちょっぴりかいふく", chapel);
		Assert.Contains("GameFlow : ReelEndCheck", chapel);
	}

	[Fact]
	public void LevelUpGivesTicketsAndReloadsTheReelsAndLevelDownGoesBack()
	{
		string o = new PlayerRun().Play(Cmds(Lobby, Spin(5, 0), Watch(26)));
		Assert.Contains("text InfomationText: しんげき!", o);
		Assert.Equal("4", Digits(Last(o), "GatyaChicketNumViewer"));
		Assert.Contains("texture SlotReelCenterBox3: reel_bigmoney", Last(o));
		// Plates returns one entry per OverTexture line; the overplayer plate moves from the first
		// to the second entry on level-up and back again after leveldown (10 frames at level 2).
		Assert.Equal(new[] { "-", "slot_overplayer", "-" }, Plates(Last(o)));
		o = new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(10, 0), Watch(16)));
		Assert.Contains("text InfomationText: てったい", o);
		Assert.Equal(new[] { "slot_overplayer", "-", "-" }, Plates(Last(o)));
	}

	static string[] Plates(string look)
	{
		// 23 is the length of the "  texture OverTexture: " prefix, so Substring leaves just the
		// texture name, or "-".
		return look.Split('\n').Where(l => l.StartsWith("  texture OverTexture: ")).Select(l => l.Substring(23).Trim()).ToArray();
	}

	[Fact]
	public void StatReelsRaiseTheLivingMembers()
	{
		string weapon = new PlayerRun().Play(Cmds(Lobby, Spin(8, 0), Watch(20)));
		Assert.Contains("text InfomationText: こうげき +10%", weapon);
		// The stat boost also shows a heal damage plane.
		Assert.Contains("renderer DamagePlane(Clone): heal", weapon);
		Assert.Contains("text InfomationText: ぼうぎょ +10%", new PlayerRun().Play(Cmds(Lobby, Spin(10, 0), Watch(20))));
		Assert.Contains("text InfomationText: すばやさ +10%", new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(5, 0), Watch(20))));
		Assert.Contains("text InfomationText: さいだいHP +20%", new PlayerRun().Play(Cmds(Lobby, ToLv2, Spin(7, 0), Watch(20))));
		Assert.Contains("text InfomationText: さいだいSP +30%", new PlayerRun().Play(Cmds(Lobby, ToLv3, Spin(12, 0), Watch(20))));
	}

	[Fact]
	public void ItemShopReelsPutTheItemInTheFirstEmptySlot()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		run.SetPref("DateHaveItemCode0", "horn");
		// Horn already fills slot 0, so the potion from potionshop (12 frames) has to land in slot
		// 1.
		string o = run.Play(Cmds(Lobby, Spin(12, 80), "look", "wait 20", GiveUp));
		Assert.Contains("text InfomationText: ポーションI ゲット！", o);	// アイコンの演出が終わるまで待つ
		Assert.Contains("texture ItemIcon(Clone): item_potion1", o);
		Assert.Equal("horn", run.Pref("DateHaveItemCode0"));
		Assert.Equal("potion1", run.Pref("DateHaveItemCode1"));
		// The same run keeps the prefs from the first play, so at level 2 etelshop puts etel1 into
		// slot 2, after horn and potion1.
		run.Play(Cmds(Lobby, ToLv2, Spin(12, 100), GiveUp));
		Assert.Equal("etel1", run.Pref("DateHaveItemCode2"));
	}

	[Fact]
	public void ItemShopWithAFullBagAddsNothing()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		// Slots 0 to 3 all hold horn, filling the bag; the shop result must neither throw nor
		// overwrite any of them.
		for (int i = 0; i < 4; i++) run.SetPref("DateHaveItemCode" + i, "horn");
		string o = run.Play(Cmds(Lobby, Spin(12, 100), GiveUp));
		Assert.DoesNotContain("Exception", o);
		for (int i = 0; i < 4; i++) Assert.Equal("horn", run.Pref("DateHaveItemCode" + i));
	}

	[Fact]
	public void GatyaGivesTicketsAndClearEndsTheStage()
	{
		string o = new PlayerRun().Play(Cmds(Lobby, Spin(7, 0), Watch(20)));
		Assert.Contains("text InfomationText: ガチャチケット ゲット！", o);
		Assert.Equal("4", Digits(Last(o), "GatyaChicketNumViewer"));
		// Clear sits on the third tier at 5 frames, so ToLv3 has to come first.
		o = new PlayerRun().Play(Cmds(Lobby, ToLv3, Spin(5, 60)));
		Assert.Contains("GameFlow : GameClear", o);
	}

	[Fact]
	public void SpeedButtonsChangeTheWaits()
	{
		string[] slow = { "click TabButtonOption", "click ButtonSpeedNormal", "click TabButtonSlot" };
		string[] fast = { "click TabButtonOption", "click ButtonSpeedHighest", "click TabButtonSlot" };
		// With Normal speed, a 1-frame suka stop has not reached ReelEndCheck 65 frames later;
		// with Highest it has.
		Assert.DoesNotContain("ReelEndCheck", new PlayerRun().Play(Cmds(Lobby, slow, Spin(1, 65))));
		Assert.Contains("ReelEndCheck", new PlayerRun().Play(Cmds(Lobby, fast, Spin(1, 65))));
	}

	[Fact]
	public void OptionsSwitchMusicAndSoundAndGiveUpAsks()
	{
		PlayerRun run = new PlayerRun();
		// BGM is toggled twice and SE once, leaving BGM on and SE off; looks[3] is taken with the
		// give-up confirmation open, and looks[4] after No, whose segment also logs the later Yes.
		string o = run.Play(Cmds(Lobby, "click TabButtonOption", "click ButtonBGMOnOff", "look", "click ButtonBGMOnOff", "look",
			"click ButtonSEOnOff", "click ButtonGiveup", "look", "click ButtonGiveupNo", "look", "click ButtonGiveup", "click ButtonGiveupYes", "wait 1", "look"));
		string[] looks = Looks(o);
		Assert.DoesNotContain("sound FieldPlayer", looks[1]);
		Assert.Contains("texture ButtonBGMOnOff: option_off", looks[1]);
		Assert.Contains("sound FieldPlayer: field_theme", looks[2]);
		Assert.Contains("texture ButtonSEOnOff: option_off", looks[3]);
		Assert.Contains("texture ButtonGiveupYes", looks[3]);
		Assert.DoesNotContain("ButtonGiveupYes", looks[4]);
		Assert.Contains("GameFlow : StageEnd", looks[4]);
		// The log after STAGE END must contain the final look in StageSelect; if the marker is
		// missing, IndexOf returns -1 and Substring throws, failing the test.
		Assert.Contains("scene: StageSelect", o.Substring(o.IndexOf("STAGE END")));
		Assert.Equal(0, run.PrefInt("DateOptionSE"));
		Assert.Equal(1, run.PrefInt("DateOptionBGM"));
	}

	[Fact]
	public void SavedOptionsAreTakenByTheStage()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		run.SetPref("DateOptionBGM", "0");
		// A saved BGM of 0 makes a single toggle show "on", and a saved speed of 0 keeps the reel
		// from reaching ReelEndCheck within 65 frames.
		run.SetPref("DateOptionSpeed", "0");
		string o = run.Play(Cmds(Lobby, "click TabButtonOption", "click ButtonBGMOnOff", "look", "click TabButtonSlot", Spin(1, 65)));
		Assert.Contains("texture ButtonBGMOnOff: option_on", Looks(o)[1]);
		Assert.DoesNotContain("ReelEndCheck", o);
	}

	[Fact]
	public void StopAndTabsDoNothingWhenTheyDoNotApply()
	{
		// Stop before any roll must not produce a result, and the option tab clicked during a spin
		// must not open the option panel.
		string o = new PlayerRun().Play(Cmds(Lobby, "click ButtonStop", "wait 40", "click ButtonRoll", "click TabButtonOption", "look"));
		Assert.DoesNotContain("ReelResult", o);
		Assert.DoesNotContain("ButtonGiveup", Looks(o)[1]);
	}

	[Fact]
	public void DKeyDropsNothingOutsideADebugBuildAndTheCounterShowsARate()
	{
		// Key D is pressed in the lobby; no yadoya item may appear, and the FPS counter must show
		// a number.
		string o = new PlayerRun().Play(Cmds(Lobby, "key D", "wait 20", "look"));
		Assert.DoesNotContain("fielditem_yadoya", o);	// 開発用のキー
		Assert.Matches("text FPSCounter: [0-9.]+\\n", o);
	}
}
