/*
 * Runs Program.Run in the test process with a chosen seed, the instance's own prefs file and the
 * commands joined by line breaks, and captures the console output. Between runs, Pref, PrefInt and
 * SetPref read and edit the tab-separated prefs file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Player を新しい保存ファイルと決まった乱数の種で起動し、コマンドを流して、出力と保存値を読む
/// </summary>
public sealed class PlayerRun
{
	public readonly string PrefsPath;
	public string Output { get; private set; }

	public PlayerRun()
	{
		// The GUID makes each instance's file unique, so runs share save state only through the
		// same PlayerRun.
		PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	/// <summary>一度起動して新しい保存を作り、続けて保存値を key,value の順に書く</summary>
	public static PlayerRun Saved(params string[] keyValues)
	{
		PlayerRun run = new PlayerRun();
		run.Play();
		for (int i = 0; i + 1 < keyValues.Length; i += 2) run.SetPref(keyValues[i], keyValues[i + 1]);
		return run;
	}

	/// <summary>コマンドを一行ずつ流す (同じ保存ファイルで何度でも起動し直せる)</summary>
	public string Play(params string[] commands)
	{
		return PlaySeed(1, commands);
	}

	public string PlaySeed(int seed, params string[] commands)
	{
		// Console output is redirected for the run and restored in finally even if Run throws.
		// Console.Out is process-wide, which is why the assembly turns off parallel tests.
		TextWriter old = Console.Out;
		StringWriter captured = new StringWriter();
		Console.SetOut(captured);
		try {
			Program.Run(new[] { "--seed", seed.ToString(), "--prefs", PrefsPath }, new StringReader(string.Join("\n", commands)));
		} finally {
			Console.SetOut(old);
		}
		Output = captured.ToString();
		return Output;
	}

	/// <summary>保存ファイルの値 (キーが無ければ null)</summary>
	public string Pref(string key)
	{
		foreach (string line in File.ReadAllLines(PrefsPath)) {
			int tab = line.IndexOf('\t');
			// The condition tab > 0 skips lines with no key, and the first matching line wins.
			if (tab > 0 && line.Substring(0, tab) == key) return line.Substring(tab + 1);
		}
		return null;
	}

	/// <summary>
	/// A missing key counts as 0; a value that is not a number makes int.Parse throw.
	/// </summary>
	public int PrefInt(string key) { return int.Parse(Pref(key) ?? "0"); }

	/// <summary>保存ファイルの値を書く (起動の前に、前回の保存を作る)</summary>
	public void SetPref(string key, string value)
	{
		List<string> lines = new List<string>();
		if (File.Exists(PrefsPath)) lines.AddRange(File.ReadAllLines(PrefsPath));
		// Existing lines for the key are removed before the new line is appended, so each key
		// appears once.
		lines.RemoveAll(l => l.StartsWith(key + "\t"));
		lines.Add(key + "\t" + value);
		File.WriteAllLines(PrefsPath, lines);
	}
}
