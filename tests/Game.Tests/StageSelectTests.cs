/*
 * Checks the StageSelect screen through saves that have the title cut set. The tests cover
 * choosing and entering a stage, the gacha lever spending tickets and souls, recruiting or
 * declining the drawn character, and resetting souls for a ticket. They also cover buying, selling
 * and the shop rank-up, the option switches, the manual pages and a purchase surviving a restart.
 * Each test runs clicks and looks, reads textures, texts, sounds and number digits from the
 * output, and compares the saved values.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class StageSelectTests
{
	/// <summary>新しい保存を作り、タイトル省略で StageSelect から始まるようにする。続けて保存値を key,value の順に書く</summary>
	static PlayerRun Save(params string[] prefs)
	{
		PlayerRun run = PlayerRun.Saved(prefs);
		// The title cut is written after the caller's prefs, so every run starts straight on
		// StageSelect whatever those prefs contain.
		run.SetPref("DateTitleCut", "1");
		return run;
	}

	/// <summary>最後の look で GUINumberViewer (NAME) が桁ごとに出した数字</summary>
	public static string Number(string output, string name)
	{
		StringBuilder s = new StringBuilder();
		// Only the last snapshot is searched, and each digit clone adds one character in printed
		// order, so money of 1500 reads as "1500".
		foreach (Match m in Regex.Matches(LastLook(output), name + @"Digit\(Clone\): number(\d)")) s.Append(m.Groups[1].Value);
		return s.ToString();
	}

	/// <summary>
	/// Unlike the marker in BattleTests, this one has no trailing space.
	/// </summary>
	static string LastLook(string output) { return output.Substring(output.LastIndexOf("scene:")); }

	/// <summary>
	/// This is a single string with an embedded line break. PlaySeed joins commands with line
	/// breaks, so it runs as a lever click followed by a 70-frame wait.
	/// </summary>
	const string Pull = "click ButtonReber\nwait 70";

	[Fact]
	public void TabsSwitchTheFrameAndTheTabTextures()
	{
		// Each Save call makes a separate fresh save, so the two halves of this test share no
		// state.
		string output = Save().Play("click TabButtonGatya", "look");
		Assert.Contains("texture TabButtonGatya: TabButtonOn1", output);
		Assert.Contains("texture TabButtonStage: TabButtonOff0", output);
		Assert.Contains("texture ButtonReber: ", output);
		Assert.DoesNotContain("ButtonStageEnter", output);
		output = LastLook(Save().Play("click TabButtonExtra", "click TabButtonItem", "look"));
		Assert.Contains("texture TabButtonItem: TabButtonOn2", output);
		Assert.Contains("texture ShopButton14: ", output);
		Assert.DoesNotContain("ButtonBGM", output);
	}

	[Fact]
	public void ArrowsChooseAStageUpToTheNextUnclearedAndEnterLoadsIt()
	{
		PlayerRun run = Save("DateClearStage", "1");
		// With stage 1 cleared, only stage 2 is reachable, so the second right click finds the
		// arrow inactive and Enter loads Stage2.
		string output = run.Play("click ButtonStageArrowRight", "look", "click ButtonStageArrowRight", "click ButtonStageEnter", "wait 1", "look");
		Assert.Contains("text StageName: みどりのむら", output);
		Assert.Contains("click: no active object ButtonStageArrowRight", output);
		Assert.Contains("LoadScene : Stage2\nLoadingPercent : 1\n", output);
		Assert.Contains("scene: Stage2", output);
	}

	[Fact]
	public void PullingTheLeverSpendsATicketAndShowsACharacterFromTheSouls()
	{
		PlayerRun run = Save("DateGatyaCodeList0", "bandit1");
		string output = run.Play("click TabButtonGatya", Pull, "look", "click ButtonStates", "look");
		Assert.Contains("text TextCharacterName: バンディットLv1", output);
		Assert.Contains("text TextCharacterPrice: 500G", output);
		Assert.Contains("renderer CharacterBase(Clone): bandit1_stand", output);
		Assert.Contains("text StateInfoATK: 22", output);
		// One of the three starting tickets is spent.
		Assert.Equal(2, run.PrefInt("DateChicket"));
		// The soul is taken from the list, and its key is left empty rather than removed.
		Assert.Equal("", run.Pref("DateGatyaCodeList0"));
	}

	[Fact]
	public void TheLeverMissesWithoutATicketOrWithoutSouls()
	{
		// In the first half a soul is present but there are no tickets; in the second half there
		// are tickets but no souls. Both pulls must miss and leave the ticket count as it was.
		PlayerRun run = Save("DateGatyaCodeList0", "bandit1", "DateChicket", "0");
		string output = run.Play("click TabButtonGatya", Pull, "click ButtonReber", "look");
		Assert.Contains("sound SoundEffect miss: miss", output);
		Assert.DoesNotContain("CharacterBase(Clone)", output);
		Assert.Equal("0", Number(output, "NumGatyaChicket"));
		run = Save();
		output = run.Play("click TabButtonGatya", Pull, "click ButtonReber", "look");
		Assert.Contains("sound SoundEffect miss: miss", output);
		Assert.DoesNotContain("CharacterBase(Clone)", output);
		Assert.Equal("3", Number(output, "NumGatyaChicket"));
	}

	[Fact]
	public void RecruitingReplacesThePartyMemberForItsPriceAndSaves()
	{
		PlayerRun run = Save("DateGatyaCodeList0", "bandit1", "DateMoney", "2000");
		// 2000 gold covers the 500G price. StateChangeButton02 swaps out the middle member, which
		// is saved as DatePlayerCode1.
		string output = run.Play("click TabButtonGatya", Pull, "click ButtonBuy", "look", "click StateChangeButton02", "wait 1", "look");
		Assert.Contains("text StateChangeName_02: ファーマーLv1[なか]", output);
		Assert.Equal("bandit1", run.Pref("DatePlayerCode1"));
		Assert.Equal(1500, run.PrefInt("DateMoney"));
		Assert.Equal("1500", Number(output, "NumMoney"));
		Assert.DoesNotContain("CharacterBase(Clone)", LastLook(output));
	}

	[Fact]
	public void StatesWindowOpensAndClosesAndDecliningLosesTheSoul()
	{
		PlayerRun run = Save("DateGatyaCodeList0", "bandit1", "DateMoney", "100");
		string output = run.Play("click TabButtonGatya", Pull, "click ButtonBuy", "click ButtonStates", "look",
			"click ButtonStatesWindow", "look", "click ButtonBuyCancel", "wait 1", "look");
		Assert.Contains("sound SoundEffect miss: miss", output);	// 500G に足りない
		Assert.Contains("texture ButtonStatesWindow: ", output);
		// The slice starts at the first snapshot after the window button first appears, so it is
		// the look taken after the window was clicked shut.
		string closed = output.Substring(output.IndexOf("scene:", output.IndexOf("ButtonStatesWindow")));
		Assert.DoesNotContain("StateInfoATK", closed);
		Assert.DoesNotContain("CharacterBase(Clone)", LastLook(output));
		// Cancelling keeps the party and the money, but the soul is still used up.
		Assert.Equal("excuter", run.Pref("DatePlayerCode0"));
		Assert.Equal("farmer1", run.Pref("DatePlayerCode1"));
		Assert.Equal(100, run.PrefInt("DateMoney"));
		Assert.Equal("", run.Pref("DateGatyaCodeList0"));
	}

	[Fact]
	public void ResettingFifteenSoulsGivesATicketEmptiesTheListAndRaisesAGrave()
	{
		string[] prefs = new string[30];
		// Fifteen identical souls fill slots 0 to 14.
		for (int i = 0; i < 15; i++) { prefs[2 * i] = "DateGatyaCodeList" + i; prefs[2 * i + 1] = "bandit1"; }
		PlayerRun run = Save(prefs);
		string output = run.Play("click TabButtonGatya", "click ButtonReset", "look", "click ButtonResetYes", "look");
		Assert.Contains("ゲットできるチケット:1", output);
		// Three starting tickets plus the one earned.
		Assert.Equal(4, run.PrefInt("DateChicket"));
		Assert.Equal(15, run.PrefInt("DateDestoroy"));
		Assert.Equal("", run.Pref("DateGatyaCodeList0"));
		Assert.Equal("", run.Pref("DateGatyaCodeList14"));
		// The reset raises exactly one grave.
		Assert.Contains("renderer Hakaba0: hakaba", LastLook(output));
		Assert.DoesNotContain("Hakaba1", output);
		Assert.Equal("0", Number(output, "NumSoul"));
	}

	[Fact]
	public void BuyingPutsTheItemInTheFirstEmptySlotAndSaves()
	{
		// Slot 0 is already taken, so the bought potion must go into slot 1.
		PlayerRun run = Save("DateMoney", "100", "DateHaveItemCode0", "etel1");
		string output = run.Play("click TabButtonItem", "click ShopButton0", "look", "click ButtonBuy", "look");
		Assert.Contains("text TextItemInfo: ポーションI\\n", output);
		Assert.Equal("potion1", run.Pref("DateHaveItemCode1"));
		Assert.Equal("etel1", run.Pref("DateHaveItemCode0"));
		Assert.True(run.PrefInt("DateMoney") < 100);
		Assert.Contains("texture HaveItemTexture1: item_potion1", LastLook(output));
	}

	[Fact]
	public void NothingIsBoughtWithTooLittleMoneyOrNoEmptySlot()
	{
		PlayerRun run = Save("DateMoney", "0");
		string output = run.Play("click TabButtonItem", "click ShopButton0", "click ButtonBuy", "look");
		Assert.Contains("sound SoundEffect miss: miss", output);
		Assert.Equal("", run.Pref("DateHaveItemCode0"));
		// All four slots hold horns and there are 5000 gold, so both shop buttons must fail on the
		// full inventory.
		run = Save("DateMoney", "5000", "DateHaveItemCode0", "horn", "DateHaveItemCode1", "horn", "DateHaveItemCode2", "horn", "DateHaveItemCode3", "horn");
		output = run.Play("click TabButtonItem", "click ShopButton0", "click ButtonBuy", "look", "click ShopButton1", "click ButtonBuy", "look");
		Assert.Contains("sound SoundEffect miss: miss", output);
		Assert.Equal("5000", Number(output, "NumMoney"));
		Assert.Contains("texture ButtonBuy: ", LastLook(output));	// 窓は開いたまま
	}

	[Fact]
	public void TheLevelUpSlotRaisesTheShopRankAndChangesTheStock()
	{
		PlayerRun run = Save("DateMoney", "1500");
		string output = run.Play("click TabButtonItem", "look", "click ShopButton14", "look", "click ButtonBuy", "look");
		Assert.Contains("text TextItemInfo: かいちく\\n1000 G", output);
		Assert.Equal(2, run.PrefInt("DateShopRank"));
		// 1500 - 1000 = 500.
		Assert.Equal(500, run.PrefInt("DateMoney"));
		// Before the rank-up, slot 0 of the shop sells potion1; after it, slot 0 sells potion2 and
		// slot 2 sells a horn.
		Assert.Contains("texture ShopItemTexture0: item_potion1", output);
		Assert.Contains("texture ShopItemTexture0: item_potion2", LastLook(output));
		Assert.Contains("texture ShopItemTexture2: item_horn", LastLook(output));
	}

	[Fact]
	public void SellingPaysThePriceAndClosesUpTheSlots()
	{
		// Selling slot 0 must move the horn up into slot 0.
		PlayerRun run = Save("DateMoney", "0", "DateHaveItemCode0", "potion2", "DateHaveItemCode1", "horn");
		string output = run.Play("click TabButtonItem", "click HaveItemButton0", "click ButtonSell", "look");
		Assert.Equal("50", Number(output, "NumMoney"));
		Assert.Contains("texture HaveItemTexture0: item_horn", output);
		Assert.Contains("texture HaveItemTexture1: -", output);
		Assert.Equal(50, run.PrefInt("DateMoney"));	// 売ったことも保存された
		Assert.Equal("horn", run.Pref("DateHaveItemCode0"));
		Assert.Equal("", run.Pref("DateHaveItemCode1"));
	}

	[Fact]
	public void ExtraSwitchesFlipTheFlagsAndTitleCutSkipsTheTitleNextTime()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		run.SetPref("DateMoney", "100");
		// The run starts on the title, taps into StageSelect, turns BGM and SE off and the title
		// cut on, and looks. It then turns BGM on and looks, and finally turns BGM off again
		// before a purchase.
		string output = run.Play("tap 160 240", "wait 1", "click TabButtonExtra", "click ButtonBGM", "click ButtonSE", "click ButtonTitleCut", "look",
			"click ButtonBGM", "look", "click ButtonBGM", "click TabButtonItem", "click ShopButton0", "click ButtonBuy");
		string off = output.Substring(output.IndexOf("scene: StageSelect"));
		Assert.Contains("texture ButtonSE: TabOffTex", off);
		Assert.Contains("texture ButtonTitleCut: TabOnTex", off);
		Assert.Contains("texture ButtonBGM: TabOffTex", off);
		// Up to the second snapshot, no FieldPlayer sound is printed while BGM is off.
		Assert.DoesNotContain("sound FieldPlayer", off.Substring(0, off.IndexOf("scene:", 1)));
		Assert.Contains("texture ButtonBGM: TabOnTex", LastLook(output));
		Assert.Contains("sound FieldPlayer: field_theme", LastLook(output));
		// The third BGM click turns it off again, and that is the value found in the save.
		Assert.Equal(0, run.PrefInt("DateOptionBGM"));
		Assert.Equal(0, run.PrefInt("DateOptionSE"));
		Assert.Equal(1, run.PrefInt("DateTitleCut"));
		// A fresh start on the same save must read the title cut and skip the title.
		Assert.StartsWith("scene: StageSelect", LastLook(run.Play("look")));
	}

	[Fact]
	public void TheManualPagesThroughManual01To10AndCloses()
	{
		string output = Save().Play("click TabButtonExtra", "click ButtonManual", "look",
			"click ButtonManualRight", "click ButtonManualRight", "click ButtonManualRight", "click ButtonManualRight", "click ButtonManualRight",
			"click ButtonManualRight", "click ButtonManualRight", "click ButtonManualRight", "click ButtonManualRight", "look",
			"click ButtonManualLeft", "look", "click ButtonManualCancel", "look");
		// looks[1] is the opened manual, looks[2] the page after nine right clicks, looks[3] the
		// page after one left click, and looks[4] the screen after cancel.
		string[] looks = output.Split(new[] { "scene:" }, System.StringSplitOptions.None);
		Assert.Contains("texture ManualPage: Manual01", looks[1]);
		Assert.DoesNotContain("ButtonManualLeft", looks[1]);
		Assert.Contains("texture ManualPage: Manual10", looks[2]);
		Assert.DoesNotContain("ButtonManualRight", looks[2]);
		Assert.Contains("texture ManualPage: Manual09", looks[3]);
		Assert.Contains("texture ButtonManualRight", looks[3]);
		Assert.DoesNotContain("ManualPage", looks[4]);
		Assert.Contains("texture ButtonManual: ", looks[4]);
	}

	[Fact]
	public void APurchaseSurvivesARestart()
	{
		PlayerRun run = Save("DateMoney", "100");
		// quit ends the first run after the purchase; the next Play boots again on the same file.
		run.Play("click TabButtonItem", "click ShopButton0", "click ButtonBuy", "quit");
		string output = run.Play("click TabButtonItem", "look");
		Assert.Contains("texture HaveItemTexture0: item_potion1", output);
		// After the restart, the money display matches the saved money and differs from the
		// starting 100.
		Assert.Equal(run.PrefInt("DateMoney").ToString(), Number(output, "NumMoney"));
		Assert.NotEqual("100", Number(output, "NumMoney"));
	}
}
