/*
 * Boots the game on fresh prefs files and checks the title screen and the routes from it to
 * StageSelect. The first start must write a new save with the starting party, three tickets and
 * shop rank 1, and an existing save must be loaded instead. Escape must end the run.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstStartInitialisesTheSaveAndShowsTheTitle()
	{
		PlayerRun run = new PlayerRun();
		// The first Play on a new file writes the initial save before the look is printed.
		string output = run.Play("look");
		Assert.Contains("scene: Title", output);
		Assert.Contains("renderer RollerCharacter1: ", output);
		Assert.Equal("1", run.Pref("DateIsSave"));
		Assert.Equal("excuter", run.Pref("DatePlayerCode0"));
		Assert.Equal("farmer1", run.Pref("DatePlayerCode1"));
		Assert.Equal("farmer1", run.Pref("DatePlayerCode2"));
		Assert.Equal(3, run.PrefInt("DateChicket"));
		Assert.Equal(1, run.PrefInt("DateShopRank"));
	}

	[Fact]
	public void TapOnTheTitleLoadsStageSelect()
	{
		PlayerRun run = new PlayerRun();
		string output = run.Play("tap 160 240", "wait 1", "look");
		Assert.Contains("scene: StageSelect", output);
	}

	[Fact]
	public void TitleCutStartGoesStraightToStageSelect()
	{
		PlayerRun run = new PlayerRun();
		// A Play with no commands only boots, so the title-cut flag is written into an existing
		// save before the next start reads it.
		run.Play();
		run.SetPref("DateTitleCut", "1");
		Assert.Contains("scene: StageSelect", run.Play("look"));
	}

	[Fact]
	public void SavedGameIsLoadedRatherThanANewOne()
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		run.SetPref("DateMoney", "1234");
		run.SetPref("DatePlayerCode0", "samurai2");
		string output = run.Play("tap 160 240", "wait 1", "click TabButtonGatya", "look", "key Escape");
		Assert.Equal("1234", StageSelectTests.Number(output, "NumMoney"));
		Assert.Equal(1234, run.PrefInt("DateMoney"));
		Assert.Equal("samurai2", run.Pref("DatePlayerCode0"));
	}

	[Fact]
	public void EscapeQuits()
	{
		PlayerRun run = new PlayerRun();
		// Escape ends the run before the look runs, so no snapshot is printed at all.
		string output = run.Play("key Escape", "look");
		Assert.DoesNotContain("scene:", output);
	}
}
