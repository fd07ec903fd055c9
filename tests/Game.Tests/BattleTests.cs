/*
 * Plays scripted command lists through PlayerRun and checks the printed output and the saved
 * preferences for battles, items, the boss, game over, stage clear and the result screen. Each
 * test first writes a save with Save. It then builds its commands from Start, Roll, Watch and the
 * fixed sequences, joined by Cmds. The output is read back three ways: Flows gives the order of
 * GameFlow states, LastLook gives the final snapshot and Digits reads number displays. Each test
 * makes its own prefs file, and every run except one uses seed 1, so the frame counts given to
 * Roll decide which reel face stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// バトル、アイテム、ボス、ゲームオーバー、クリアとリザルト。Stage1 を直に読み、種 1 でリールを止める間合いで出目を決める
/// (スカから: 16 フレームでエンカウント、5 でしんげき、7 でガチャチケット)。勝ち負けは保存したパーティーで決まる。
/// </summary>
public class BattleTests
{
	/// <summary>
	/// Loads Stage1, runs 100 frames, skips its talk and runs 5 more frames. Every frame count
	/// passed to Roll in this class is counted from the end of this lead-in, so changing a wait
	/// here moves every reel result.
	/// </summary>
	static readonly string[] Start = { "load Stage1", "wait 100", "click ButtonSkip", "wait 5" };

	/// <summary>レバーを引き、frames フレーム後に止め、結果の出るまで待つ</summary>
	static string[] Roll(int frames, int after = 150)
	{
		// The result depends on how many frames the reel spins before the stop click, and after
		// gives the game time to play it out. For example, Roll(16, 0) yields click ButtonRoll,
		// wait 16, click ButtonStop, wait 0, which after Start lands on an encounter.
		return new[] { "click ButtonRoll", "wait " + frames, "click ButtonStop", "wait " + after };
	}

	/// <summary>しんげき、しんげき、クリア (ボス) の順に出す</summary>
	static readonly string[] ToClear = Roll(5).Concat(Roll(8)).Concat(Roll(5, 0)).ToArray();

	/// <summary>クリアのあと、リザルトの Next と OK を押してステージ選択へ</summary>
	static readonly string[] ThroughResult = { "wait 550", "click NextButton", "wait 50", "click OkButton", "wait 40" };

	/// <summary>step フレームごとに look して frames フレーム進める</summary>
	static string[] Watch(int frames, int step)
	{
		// Each loop pass adds one wait of step frames and one look, so Watch(500, 5) yields 100
		// snapshots. When frames is not a multiple of step, the last pass still runs, so Watch(25,
		// 10) covers 30 frames.
		List<string> c = new List<string>();
		for (int i = 0; i < frames; i += step) { c.Add("wait " + step); c.Add("look"); }
		return c.ToArray();
	}

	/// <summary>
	/// Flattens the parts in the order given; an empty part adds nothing.
	/// </summary>
	static string[] Cmds(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }

	/// <summary>新しい保存を作り、パーティーと値を入れる</summary>
	static PlayerRun Save(string party, params string[] keyValues)
	{
		// Saved boots once, so a save exists before any value is written. The party is written
		// afterwards, so party codes passed in keyValues would be overwritten.
		PlayerRun run = PlayerRun.Saved(keyValues);
		string[] p = party.Split(' ');
		// The first three space-separated codes fill party slots 0 to 2; a party string with fewer
		// than three codes makes p[i] throw.
		for (int i = 0; i < 3; i++) run.SetPref("DatePlayerCode" + i, p[i]);
		return run;
	}

	/// <summary>流れのログ (GameFlow : X) を順に</summary>
	static List<string> Flows(string output)
	{
		// Eleven is the length of "GameFlow : ", so only the state name is kept, and Trim drops
		// any trailing carriage return. States stay in output order, duplicates included, which
		// the Skip-based comparisons below rely on.
		return output.Split('\n').Where(l => l.StartsWith("GameFlow : ")).Select(l => l.Substring(11).Trim()).ToList();
	}

	/// <summary>
	/// Returns the text from the last look marker to the end. If the output has no look,
	/// LastIndexOf gives -1 and Substring throws.
	/// </summary>
	static string LastLook(string output) { return output.Substring(output.LastIndexOf("scene: ")); }

	/// <summary>数字表示 (GUINumberViewer) の桁を左から読む</summary>
	static string Digits(string look, string viewer)
	{
		string head = "texture " + viewer + "Digit(Clone): number";
		// Lines are trimmed before matching, and the digit suffixes are joined in printed order.
		// Lines ending number2 then number0 read as "20"; a viewer with no digit lines reads as
		// "".
		return string.Concat(look.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(head)).Select(l => l.Substring(head.Length)));
	}

	[Fact]
	public void BattleEnemiesDropInBothSidesActAndAWinReturnsToTheField()
	{
		// Three ninjas win the first encounter. Roll(16, 0) triggers it at once, and Watch follows
		// 500 frames in 5-frame steps so that the damage, miss, critical, death and coin motions
		// each appear in some snapshot.
		PlayerRun run = Save("ninja1 ninja1 ninja1");
		string output = run.Play(Cmds(Start, Roll(16, 0), Watch(500, 5)));
		Assert.Contains("CreateEnemyCodeList : bandit1 - archer1", output);
		Assert.Contains("renderer Front: bandit1_stand", output);
		Assert.Contains("text InfomationText: スキル あんさつ", output);	// ニンジャのスキル
		Assert.Contains("renderer Front: archer1_action", output);	// 敵の番
		Assert.Contains("renderer DamagePlane(Clone): damage", output);
		Assert.Contains("renderer MissMotion(Clone)", output);
		Assert.Contains("renderer CriticalMotion(Clone)", output);
		Assert.Contains("renderer Front: bandit1_death", output);
		Assert.Contains("renderer CoinMotion(Clone)", output);
		Assert.Contains("sound SoundEffect coin: coin", output);
		List<string> flows = Flows(output);
		// The list is cut at the first WaitBattle and must end with exactly the return to the
		// lobby. If WaitBattle were missing, IndexOf would give -1, Skip would keep the whole list
		// and the comparison would fail on the extra states.
		Assert.Equal(new[] { "WaitBattle", "ReelEndCheck", "WaitLobby" }, flows.Skip(flows.IndexOf("WaitBattle")));
		Assert.DoesNotContain("texture ItemIcon0", LastLook(output));	// バトルの HUD は閉じた
		Assert.Equal("20", Digits(LastLook(output), "MoneyHUD"));	// 10G x 2 体
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void EnemiesStandFromTheFirstPinToTheSecond()
	{
		Save("ninja1 ninja1 ninja1").Play(Cmds(Start, Roll(16, 30)));
		// The order of SceneObjects decides the order of the array, and Assert.Equal compares
		// arrays element by element. Exactly two enemies are expected, the first at x 1 and the
		// second at x 4.
		float[] x = UnityEngine.Host.SceneObjects.Where(g => g.name == "PolyEnemyBase(Clone)").Select(g => g.transform.position.x).ToArray();
		Assert.Equal(new[] { 1f, 4f }, x);	// EnemyPin1 と EnemyPin2 の間に二体
	}

	/// <summary>命中とクリティカルは出目 (0..99) が率より小さいときだけ起きる</summary>
	[Fact]
	public void HitAndCriticalHappenOnlyBelowTheirRates()
	{
		// Start only builds the scene and its party objects; the hit and critical methods are then
		// called directly rather than through commands.
		new PlayerRun().Play(Start);
		UnityEngine.GameObject p = UnityEngine.Host.SceneObjects.First(g => g.name == "Parameter1");
		p.GetComponent<CharacterAccesser>().setHit(50);
		p.GetComponent<CharacterAccesser>().setCri(50);
		CharacterFunction f = p.GetComponent<CharacterFunction>();
		// The seed is set again before every draw, so the reference Range(0, 100) and each of the
		// two checks read the same first number. With both rates at 50, a roll of 49 must succeed
		// and a roll of 50 must fail.
		for (int seed = 0; seed < 300; seed++) {
			UnityEngine.Random.seed = seed;
			int roll = UnityEngine.Random.Range(0, 100);
			UnityEngine.Random.seed = seed;
			Assert.Equal(roll < 50, f.SycoloFromHit());
			UnityEngine.Random.seed = seed;
			Assert.Equal(roll < 50, f.SycoloFormCitical());
		}
	}

	[Fact]
	public void ItemTappedWhileTheGaugesFillIsUsedAndItsSlotEmptied()
	{
		// Roll(16, 100) leaves the battle running for 100 frames, and then the tap on slot 0 falls
		// between two looks.
		PlayerRun run = Save("excuter farmer1 farmer1", "DateHaveItemCode0", "potion1");
		string output = run.Play(Cmds(Start, Roll(16, 100), new[] { "look", "click ItemIcon0", "wait 3", "look" }, Watch(30, 10)));
		Assert.Contains("texture ItemIcon0: item_potion1", output);
		Assert.Contains("TouchItem : 0", output);
		// Slicing from the TouchItem log keeps the checks below on what happened after the tap,
		// because the earlier look still shows the potion in slot 0.
		string used = output.Substring(output.IndexOf("TouchItem : 0"));
		Assert.Contains("texture ItemIcon0: -", used);
		Assert.Contains("texture ItemIcon(Clone): item_potion1", used);
		Assert.Contains("sound SoundEffect useitem: useitem", used);
		Assert.Contains("renderer DamagePlane(Clone): heal1", used);	// 15 = ファーマーの HP 50 の 30%
		// The healed amount is drawn one digit per plane, so 15 shows as heal1 and heal5.
		Assert.Contains("renderer DamagePlane(Clone): heal5", used);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ANormalAttackThatMissesLeavesTheTargetsHp()
	{
		// 種 3、クレリックLv1 の三人: 傷ついた先頭にアーチャーのこうげきが外れる
		PlayerRun run = Save("healer1 healer1 healer1");
		// Seed 3 instead of 1 changes the hit roll. Splitting on the look marker leaves the
		// pre-look output at index 0 and the three snapshots at 1 to 3, taken 440, 450 and 465
		// frames after the stop.
		string[] looks = run.PlaySeed(3, Cmds(Start, Roll(16, 0), new[] { "wait 440", "look", "wait 10", "look", "wait 15", "look" }))
			.Split(new[] { "scene: " }, StringSplitOptions.None);
		// HP reads 53 before the attack and 53 after it, with the miss motion in between, so the
		// missed normal attack took nothing.
		Assert.Equal("53", Digits(looks[1], "HpViewer0"));
		Assert.Contains("renderer MissMotion(Clone)", looks[2]);
		Assert.Contains("renderer Front: archer1_action", looks[2]);
		Assert.Equal("53", Digits(looks[3], "HpViewer0"));
	}

	[Fact]
	public void SlotItemsAndEmptySlotsAreRefusedInBattle()
	{
		// The slot item sits in slot 1 and slot 2 is left empty, so both refusals are tapped in
		// one battle.
		PlayerRun run = Save("excuter farmer1 farmer1", "DateHaveItemCode1", "weapon");
		string output = run.Play(Cmds(Start, Roll(16, 100), new[] { "click ItemIcon1", "click ItemIcon2", "wait 30", "look" }));
		Assert.Contains("TouchItem : 1", output);
		Assert.Contains("TouchItem : 2", output);
		Assert.Contains("texture ItemIcon1: item_weapon", LastLook(output));
		// Neither tap may use an item, and neither may fall through to a missing-handler log.
		Assert.DoesNotContain("useitem", output);
		Assert.DoesNotContain("no launch item handler", output);
		Assert.DoesNotContain("no item handler", output);
	}

	[Fact]
	public void ClearWithABossShowsTheBossPaperFightsItsPatternThenClears()
	{
		// ToClear has no battle roll, so the clear face is reached directly, and three level-3
		// lancers then beat the boss within the 760 watched frames.
		PlayerRun run = Save("lancer3 lancer3 lancer3");
		string output = run.Play(Cmds(Start, ToClear, Watch(760, 10)));
		// The boss checks are run only on the output from the first GameClear onward.
		string boss = output.Substring(output.IndexOf("GameFlow : GameClear"));
		Assert.Contains("text InfomationText: ボスバトル", boss);
		Assert.Contains("texture BossPaper: BossPaper", boss);
		Assert.Contains("sound SoundEffect alarm: alarm", boss);
		Assert.Contains("renderer Front: bandithead_stand", boss);
		Assert.Contains("text InfomationText: スキル バッシュII", boss);	// 行動パターン attack, bash2, wait
		Assert.Contains("text InfomationText: バンディットヘッドはようすをみている", boss);
		Assert.Contains("sound SoundEffect coin: coin", boss);
		List<string> flows = Flows(output);
		// The first GameClear starts the boss fight, the win returns to GameClear, and only then
		// does Result follow.
		Assert.Equal(new[] { "GameClear", "WaitBattle", "GameClear", "Result" }, flows.Skip(flows.IndexOf("GameClear")));
		// Cutting at the last GameClear isolates the final clear, after which the boss paper must
		// be gone.
		string clear = output.Substring(output.LastIndexOf("GameFlow : GameClear"));
		Assert.Contains("text InfomationText: ステージクリア!", clear);
		Assert.Contains("texture signboard_gameclear(Clone)", clear);
		Assert.DoesNotContain("BossPaper", clear);
		Assert.DoesNotContain("Exception", output);
	}

	/// <summary>メイジLv1 (ATK 1) の三人: ガチャチケットを取り、次のエンカウントで全滅する</summary>
	static readonly string[] ToGameOver = Cmds(Start, Roll(7), Roll(14, 1000));

	[Fact]
	public void GameOverShowsTheRetryWindowAndNoSavesAndReturnsToStageSelect()
	{
		PlayerRun run = Save("mage1 mage1 mage1");
		// The look before NoButton shows the retry window, and the look two frames after it must
		// already be on StageSelect.
		string output = run.Play(Cmds(ToGameOver, new[] { "look", "click NoButton", "wait 2", "look" }));
		string over = output.Substring(output.IndexOf("GameFlow : GameOver"));
		Assert.Contains("renderer Front: mage1_death", over);
		Assert.Contains("texture YesButton: YesButton", over);
		Assert.Contains("texture NoButton: NoButton", over);
		Assert.Contains("GameFlow : StageEnd", over);
		Assert.Contains("scene: StageSelect", LastLook(output));
		Assert.Equal(4, run.PrefInt("DateChicket"));	// ガチャチケット 3 + 1 を保存した
	}

	[Fact]
	public void GameOverSignboardAndRetryYesSavesAndStartsTheStageAgain()
	{
		PlayerRun run = Save("mage1 mage1 mage1");
		// Here the second roll waits only 850 frames, and Watch adds 200 frames of snapshots
		// before YesButton is clicked.
		string output = run.Play(Cmds(Start, Roll(7), Roll(14, 850), Watch(200, 10), new[] { "click YesButton", "wait 100", "look" }));
		string over = output.Substring(output.IndexOf("GameFlow : GameOver"));
		Assert.Contains("texture signboard_gameover(Clone): signboard_gameover", over);
		Assert.Contains("sound SoundEffect gameover: gameover", over);
		List<string> flows = Flows(output);
		// A retry must go straight from GameOver through Initialize to GameStart; Take(3) ignores
		// the later states of the new run.
		Assert.Equal(new[] { "GameOver", "Initialize", "GameStart" }, flows.Skip(flows.IndexOf("GameOver")).Take(3));
		// The final snapshot shows the fresh stage: mages standing, no retry window and no
		// leftover bandit.
		Assert.Contains("renderer Front: mage1_stand", LastLook(output));
		Assert.DoesNotContain("YesButton", LastLook(output));
		Assert.DoesNotContain("renderer Front: bandit1", LastLook(output));
		// The ticket picked up before losing is still saved after a retry, just as after NoButton.
		Assert.Equal(4, run.PrefInt("DateChicket"));
	}

	[Fact]
	public void ABossMetAgainAfterARetryWaitsBehindItsWarningAgain()
	{
		PlayerRun run = Save("mage1 mage1 mage1");	// ボスに負けて、リトライでもう一度クリアを出す
		// Three level-1 mages lose to the boss within 1500 frames. YesButton restarts the stage,
		// ToClear is replayed, and a look is taken 55 frames after the second clear.
		string output = run.Play(Cmds(Start, ToClear, new[] { "wait 1500", "click YesButton", "wait 100" }, ToClear, new[] { "wait 55", "look" }));
		string again = output.Substring(output.LastIndexOf("GameFlow : GameClear"));
		// Splitting on the marker gives two pieces only when GameOver occurred exactly once, so
		// the second boss must not have ended the run yet.
		Assert.Equal(2, output.Split("GameFlow : GameOver").Length);
		Assert.Contains("texture BossPaper: BossPaper", again);
		Assert.DoesNotContain("CREATE CODE : bandithead", again);	// 0.6 秒の警告をまた待つ
	}

	[Fact]
	public void StageClearResultAddsMoneyRecordsSoulsRaisesTheClearStageAndSaves()
	{
		// サムライLv5 の三人: バンディットとアーチャーに勝ち、しんげき二回、クリア、ボスに勝つ
		PlayerRun run = Save("samurai5 samurai5 samurai5", "DateMoney", "100");
		// Roll(16, 400) wins the battle, and three more rolls follow as the comment above lists.
		// After 400 frames the result is shown, and then Next and OK are clicked with a look after
		// each step.
		string output = run.Play(Cmds(Start, Roll(16, 400), Roll(3), Roll(8), Roll(5), new[] { "wait 400", "look", "click NextButton", "wait 10", "look", "wait 40", "click OkButton", "wait 40", "look" }));
		// looks[1] is the first result page, looks[2] the page after Next, and looks[3] the scene
		// after OK.
		string[] looks = output.Split(new[] { "scene: " }, StringSplitOptions.None);
		string first = looks[1];
		Assert.Contains("text BaseNum: 30", first);	// 10G x 3
		Assert.Contains("text SlotNum: 4", first);
		Assert.Contains("text SlotRank: S", first);
		Assert.Contains("text BattleNum: 2", first);
		Assert.Contains("text BattleRank: Ａ", first);
		Assert.Contains("text TotalNum: + 90G", first);	// 30 x 2.0 x 1.5
		Assert.Contains("texture NextButton", first);
		Assert.DoesNotContain("OkButton", first);
		Assert.Contains("texture OkButton", looks[2]);
		Assert.Contains("texture CharaIconBase(Clone): bandit1_stand", looks[2]);
		Assert.Contains("texture CharaIconBase(Clone): bandithead_stand", looks[2]);
		Assert.StartsWith("StageSelect", looks[3]);
		Assert.Equal(220, run.PrefInt("DateMoney"));	// 100 + 10x2 (バトル) + 10 (ボス) + 90
		Assert.Equal("bandit1", run.Pref("DateGatyaCodeList0"));
		Assert.Equal("archer1", run.Pref("DateGatyaCodeList1"));
		// Souls are stored in the order they were met: the two battle enemies, then the boss.
		Assert.Equal("bandithead", run.Pref("DateGatyaCodeList2"));
		// Clearing Stage1 saves 1 as the highest cleared stage.
		Assert.Equal(1, run.PrefInt("DateClearStage"));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ClearingStage29LoadsTheEndingAndKeepsTheClearStageAt28()
	{
		PlayerRun run = Save("samurai5 samurai5 samurai5", "DatePlayStage", "29", "DateClearStage", "28");
		// Stage29 replaces the first command of Start, and Start's remaining waits and skip are
		// reused. ThroughResult then leaves the result screen, which for this save leads to the
		// Ending scene.
		string output = run.Play(Cmds(new[] { "load Stage29" }, Start.Skip(1).ToArray(), ToClear, ThroughResult, new[] { "look" }));
		Assert.Contains("scene: Ending", output);
		Assert.Equal(28, run.PrefInt("DateClearStage"));
		Assert.Equal("bandithead", run.Pref("DateGatyaCodeList0"));
	}

	[Fact]
	public void ReplayingStage29AfterTheEndingSavesTheResultWithoutTheEnding()
	{
		// With DateClearStage already at 29, the same clear must return to StageSelect instead of
		// the Ending.
		PlayerRun run = Save("samurai5 samurai5 samurai5", "DatePlayStage", "29", "DateClearStage", "29", "DateMoney", "100");
		string output = run.Play(Cmds(new[] { "load Stage29" }, Start.Skip(1).ToArray(), ToClear, ThroughResult, new[] { "look" }));
		Assert.DoesNotContain("scene: Ending", output);
		Assert.StartsWith("scene: StageSelect", LastLook(output));
		Assert.Equal(182, run.PrefInt("DateMoney"));	// 100 + 10 (ボス) + 72 (リザルト)
		Assert.Equal("bandithead", run.Pref("DateGatyaCodeList0"));
		Assert.Equal(29, run.PrefInt("DateClearStage"));
	}

	[Fact]
	public void AFullSoulListDropsOnlyAsManyOldSoulsAsNewOnesCome()
	{
		// Ninety-nine soul entries fill DateGatyaCodeList0 to 98. Slot 0 holds bandit1 and every
		// other slot archer1, so the oldest entry can be told apart.
		string[] prefs = new string[2 * 99];
		for (int i = 0; i < 99; i++) { prefs[2 * i] = "DateGatyaCodeList" + i; prefs[2 * i + 1] = i == 0 ? "bandit1" : "archer1"; }
		PlayerRun run = Save("samurai5 samurai5 samurai5", prefs);
		// ToClear has no battle, so the boss is the only new soul.
		run.Play(Cmds(Start, ToClear, ThroughResult));
		Assert.Equal("archer1", run.Pref("DateGatyaCodeList0"));	// いちばん古い一つだけが消える
		Assert.Equal("archer1", run.Pref("DateGatyaCodeList97"));
		// The list moves up by one and the boss lands in the last index, 98.
		Assert.Equal("bandithead", run.Pref("DateGatyaCodeList98"));
	}

	[Fact]
	public void TheBattleSpeedOptionSetsHowSoonTheGaugesFill()
	{
		// Indexed by the speed value; only indices 0 and 2 are filled.
		int[] firstAction = new int[3];
		foreach (int speed in new[] { 0, 2 }) {
			PlayerRun run = Save("excuter farmer1 farmer1", "DateOptionSpeed", speed.ToString());
			string[] looks = run.Play(Cmds(Start, Roll(16, 0), Watch(300, 5))).Split(new[] { "scene: " }, StringSplitOptions.None);
			// Gives the index of the first snapshot showing an action frame. Index 0 is the text
			// before any look, so a value above 0 means an action was seen, and -1 means none
			// appeared in 300 frames.
			firstAction[speed] = Array.FindIndex(looks, l => l.Contains("_action"));
		}
		Assert.True(firstAction[2] > 0);
		// Looks are 5 frames apart, so being more than 8 looks later means speed 0 acts over 40
		// frames after speed 2.
		Assert.True(firstAction[0] > firstAction[2] + 8, "speed 0 acts at look " + firstAction[0] + ", speed 2 at " + firstAction[2]);
	}
}
