/*
 * Drives the game headlessly from text commands. Run resets Host with a save file, a seed and the
 * Resources root, registers every scene builder, loads SceneInitialize and steps two frames. It
 * then reads one command per line until input ends, quit is read or the game asks to quit. Input
 * commands only set Host's input state, and the Frames call that follows is what lets scripts see
 * it, because Step clears input at the end of the frame. SceneRegistry gathers builders that other
 * files supply through partial methods.
 */
using System;
using System.IO;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 起動: SceneInitialize から始め、標準入力のコマンド (click/tap/key/wait/look/load/quit) でフレームを進める
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		return Run(args, Console.In);
	}

	public static int Run(string[] args, TextReader input)
	{
		int seed = 1;
		string prefs = "playerprefs.txt";
		// Options are read in name/value pairs, and unknown names are skipped. A trailing name
		// without a value is ignored. For example, "--seed 7 --prefs a.txt" sets both.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
			else if (args[i] == "--prefs") prefs = args[i + 1];
		}
		Host.Reset(prefs, seed, Kit.ResourcesRoot());
		SceneRegistry.Register();
		Host.LoadLevelNow("SceneInitialize");
		Frames(2);
		string line;
		while (!Host.QuitRequested && (line = input.ReadLine()) != null) {
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped, so a command script can hold its
			// own comments.
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			switch (words[0]) {
			case "click": Click(words.Length > 1 ? words[1] : ""); break;
			case "tap": Host.Tap(Num(words[1]), Num(words[2])); Frames(1); break;
			case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Frames(1); break;
			case "wait": Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
			case "look": Look(); break;
			case "load": Application.LoadLevel(words[1]); Frames(1); break;	// シーンを直接読む (テスト用): LoadLevel して 1 フレーム
			case "quit": return 0;
			default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		return 0;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Stops early once the game asks to quit, so a long wait ends at the frame where quitting was
	/// requested.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n && !Host.QuitRequested; i++) Host.Step();
	}

	/// <summary>名前の有効なオブジェクトの中心を、ButtonRequester と同じ計算でタップする</summary>
	static void Click(string name)
	{
		// Among active objects with this name, the last match wins. If a match carries a
		// ButtonRequester, the search stops there and that match is used.
		GameObject target = null;
		foreach (GameObject go in Host.SceneObjects) {
			if (go.name == name && go.activeInHierarchy) {
				target = go;
				if (go.GetComponent<ButtonRequester>() != null) break;
			}
		}
		if (target == null) {
			Console.WriteLine("click: no active object " + name);
			return;
		}
		GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
		// Without an active MainCamera, the whole screen is used as the rect.
		Rect r = cam != null && cam.camera != null ? cam.camera.rect : new Rect(0, 0, 1, 1);
		Vector3 p = target.transform.position;
		// The position is treated as a viewport fraction and mapped to pixels through the camera
		// rect. For example, on a screen 800 wide and 600 high with the full rect, position (0.5,
		// 0.2) taps at (400, 120).
		Host.Tap(p.x * Screen.width * r.width + Screen.width * r.x, p.y * Screen.height * r.height + Screen.height * r.y);
		Frames(1);
	}

	/// <summary>画面に映るはずのものを書き出す</summary>
	static void Look()
	{
		Console.WriteLine("scene: " + Host.SceneName);
		foreach (GameObject go in Host.SceneObjects) {
			if (!go.activeInHierarchy) continue;
			GUITexture gt = go.guiTexture;
			// Only enabled components on objects active in the hierarchy are printed. A texture
			// component with no texture shows "-".
			if (gt != null && gt.enabled) Console.WriteLine("  texture " + go.name + ": " + (gt.texture != null ? gt.texture.name : "-"));
			GUIText tx = go.guiText;
			// Newlines are escaped so each text stays on one output line.
			if (tx != null && tx.enabled) Console.WriteLine("  text " + go.name + ": " + tx.text.Replace("\n", "\\n"));
			Renderer rd = go.renderer;
			if (rd != null && rd.material.mainTexture != null) Console.WriteLine("  renderer " + go.name + ": " + rd.material.mainTexture.name);
			AudioSource au = go.audio;
			if (au != null && au.isPlaying) Console.WriteLine("  sound " + go.name + ": " + au.clip.name);
		}
	}
}

/// <summary>シーン名 → 組み立て処理。各シーンのファイルが自分の分を登録する</summary>
public static partial class SceneRegistry
{
	/// <summary>
	/// Each Add method is a partial declared below. If no file supplies its body, the call compiles
	/// away and that method's scenes stay unregistered.
	/// </summary>
	public static void Register()
	{
		Host.Scenes["SceneInitialize"] = BootScene.Build;
		Host.Scenes["Title"] = TitleScene.Build;
		AddStageSelect();
		AddStages();
		AddStory();
		AddEnding();
	}
	static partial void AddStageSelect();
	static partial void AddStages();
	static partial void AddStory();
	static partial void AddEnding();
}
