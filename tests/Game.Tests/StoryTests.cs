/*
 * Plays the Stage22 story and the Ending scene from prepared saves through PlayerRun, then checks
 * the log, the scene names, the prefs and a few scene object values read from Host.SceneObjects
 * after the run. Save builds a title-skipping save from key/value pairs. PlayStory moves the stage
 * choice from 21 to 22 and enters, so it needs DateChoiceStage 21. The Ending tests load the scene
 * directly and use DateDestoroy 14 for the happy ending and 15 for the bad one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>物語のステージ (Stage22、EngekiManager) とエンディング (EndingManager)</summary>
public class StoryTests
{
	/// <summary>新しいセーブをタイトル省略にして、続けて key,value の順に書く</summary>
	static PlayerRun Save(params string[] pairs)
	{
		PlayerRun run = PlayerRun.Saved(pairs);
		run.SetPref("DateTitleCut", "1");
		return run;
	}

	/// <summary>ステージ選択で 21 から矢印で 22 に進めて入り、続けてコマンドを流す</summary>
	static string PlayStory(PlayerRun run, params string[] commands)
	{
		return run.Play(new[] { "click ButtonStageArrowRight", "click ButtonStageEnter", "wait 1" }.Concat(commands).ToArray());
	}

	/// <summary>look ごとの出力 (scene: の後ろ)</summary>
	static string[] Looks(string output)
	{
		// Skip(1) drops the log before the first look, so unlike StageTests, index 0 is the first
		// look; each entry starts with the scene name, which StartsWith checks.
		return output.Split(new[] { "scene: " }, System.StringSplitOptions.None).Skip(1).ToArray();
	}

	[Fact]
	public void StoryTypesItsLinesAndSkipSavesTheClearAndReturnsToStageSelect()
	{
		PlayerRun run = Save("DateClearStage", "21", "DateChoiceStage", "21");
		string output = PlayStory(run, "wait 7", "look", "click ButtonNext", "look", "click ButtonNext", "wait 4", "look", "click ButtonSkip", "wait 1", "look");
		string[] looks = Looks(output);
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("LoadScene : Stage22", output);
		Assert.StartsWith("Stage22", looks[0]);
		Assert.Contains("text TextTalk: ・・\n", looks[0]);
		Assert.Contains("sound SoundEffect talk: talk", looks[0]);
		Assert.Contains("text TextTalk: ・・・つぎはこいつだ\n", looks[1]);
		Assert.Contains("text TextTalk: こ\n", looks[2]);
		Assert.StartsWith("StageSelect", looks[3]);
		// Skipping the story counts as clearing it: both the clear stage and the play stage become
		// 22.
		Assert.Equal(22, run.PrefInt("DateClearStage"));
		Assert.Equal(22, run.PrefInt("DatePlayStage"));
	}

	[Fact]
	public void ReplayedStoryPlaysToItsLastLineAndKeepsAHigherClearStage()
	{
		PlayerRun run = Save("DateClearStage", "25", "DateChoiceStage", "21");
		List<string> commands = new List<string>();
		// 75 rounds of 20 frames plus Next run past the last line and end back in StageSelect.
		for (int i = 0; i < 75; i++) { commands.Add("wait 20"); commands.Add("click ButtonNext"); }
		commands.Add("look");
		string output = PlayStory(run, commands.ToArray());
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("LoadScene : Stage22", output);
		Assert.StartsWith("StageSelect", Looks(output).Last());
		// A replay below the saved clear stage leaves 25 in place.
		Assert.Equal(25, run.PrefInt("DateClearStage"));
	}

	[Fact]
	public void TheSecondFarmerWaitsItsBeatBeforeTheNextLine()
	{
		PlayerRun run = Save("DateClearStage", "21", "DateChoiceStage", "21");
		List<string> commands = new List<string>();
		// 29 advances reach the second farmer's line; after one more Next and 20 frames the text
		// is still empty.
		for (int i = 0; i < 29; i++) { commands.Add("wait 20"); commands.Add("click ButtonNext"); }
		commands.AddRange(new[] { "wait 20", "look", "click ButtonNext", "wait 20", "look" });
		string[] looks = Looks(PlayStory(run, commands.ToArray()));
		Assert.Contains("text TextTalk: なっなんだ!?\n", looks[0]);
		Assert.Contains("text TextTalk: \n", looks[1]);	// ふたりめが変わってから 0.6 秒待つ
	}

	[Fact]
	public void QuickLinesDoNotRestartTheFadeIn()
	{
		PlayerRun run = Save("DateClearStage", "21", "DateChoiceStage", "21");
		List<string> commands = new List<string>();
		for (int i = 0; i < 80; i++) { commands.Add("click ButtonNext"); commands.Add("wait 1"); }	// 7 秒のフェードインの途中で BGM (phase 37) を過ぎる
		PlayStory(run, commands.ToArray());
		// First throws if there is no Kuromaku object; the alpha is read after the run has ended.
		float alpha = Host.SceneObjects.First(g => g.name == "Kuromaku").renderer.material.color.a;
		Assert.True(alpha < 0.3f, "Kuromaku alpha = " + alpha);	// 160 フレームで 1 - 160/210
	}

	[Fact]
	public void HappyEndingRollsTheCreditsSavesClear29AndStage30CanBeChosen()
	{
		PlayerRun run = Save("DateClearStage", "28", "DateChoiceStage", "29", "DatePlayStage", "29", "DateDestoroy", "14");
		// At 180 frames the talk and the staff roll are showing; about 1870 frames later the
		// executioner and the next-stage line appear, and 40 more frames return to StageSelect,
		// where the arrow now reaches the extra stage 30.
		string output = run.Play("load Ending", "wait 180", "look", "wait 1870", "look", "wait 40", "look",
			"click ButtonStageArrowRight", "look", "click ButtonStageEnter", "wait 1", "look");
		string[] looks = Looks(output);
		Assert.DoesNotContain("Exception", output);
		Assert.StartsWith("Ending", looks[0]);
		Assert.Contains("text TextTalk: ぼうどうか!?\n", looks[0]);
		Assert.Contains("text StaffRollText: GameDesign\n", looks[0]);
		Assert.Contains("renderer Enemy1: excuter_stand\n", looks[1]);
		Assert.Contains("text TextTalk: Go to Next\\nStage!\n", looks[1]);
		Assert.StartsWith("StageSelect", looks[2]);
		Assert.Equal(29, run.PrefInt("DateClearStage"));
		Assert.Contains("text StageName: エクストラステージ", looks[3]);
		Assert.StartsWith("Stage30", looks[4]);
	}

	[Fact]
	public void RuiTurnsHalfAroundTwiceAndFacesTheFrontAgain()
	{
		PlayerRun run = Save("DateClearStage", "28", "DateChoiceStage", "29", "DatePlayStage", "29");
		run.Play("load Ending", "wait 180");
		float y = Host.SceneObjects.First(g => g.name == "Rui").transform.rotation.eulerAngles.y;
		// eulerAngles.y lies in [0, 360), so facing the front can read just under 360; both ends
		// are accepted.
		Assert.True(y < 0.5f || y > 359.5f, "Rui y = " + y);	// 180 度ずつ二回
	}

	[Fact]
	public void BadEndingWaitsForBadEndEnterAndSavesNothing()
	{
		PlayerRun run = Save("DateClearStage", "28", "DateChoiceStage", "29", "DatePlayStage", "29", "DateDestoroy", "15");
		string output = run.Play("load Ending", "wait 2200", "tap 10 470", "wait 30", "look", "click BadEndEnter", "wait 1", "look");
		string[] looks = Looks(output);
		Assert.DoesNotContain("Exception", output);
		Assert.StartsWith("Ending", looks[0]);
		Assert.Contains("texture BadEndEnter: ", looks[0]);
		Assert.DoesNotContain("Go to Next", output);
		Assert.StartsWith("StageSelect", looks[1]);
		// The bad ending leaves the clear stage at 28 and never shows the next-stage line.
		Assert.Equal(28, run.PrefInt("DateClearStage"));
	}
}
