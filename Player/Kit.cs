/*
 * Builds scene objects in code, so larger builders only chain calls that create, parent and fit
 * out GameObjects. Every helper starts from Obj, which creates the object and sets its tag and
 * parent. GUI helpers put the screen-fraction position in transform.position and the size in
 * localScale, and textures and clips are made from a name alone. Templates that get copied later
 * go through Host.Prefab. Database objects go to Host.AwakeFirst only after their arrays are set,
 * and the static code tables give the texture names in table order.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// シーン組み立ての道具: インスペクタが作っていたオブジェクトをコードで作る。
/// GUI の位置と大きさは画面比 (0..1)。テクスチャと音は名前だけの空のプレースホルダー。
/// </summary>
public static class Kit
{
	/// <summary>
	/// Walks up from AppContext.BaseDirectory one parent at a time and returns the first directory
	/// that has Assets/Resources under it. If the walk reaches the filesystem root with no match,
	/// it returns the relative path instead.
	/// </summary>
	public static string ResourcesRoot()
	{
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent) {
			string r = Path.Combine(d.FullName, "Assets", "Resources");
			if (Directory.Exists(r)) return r;
		}
		return "Assets/Resources";
	}

	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		// A null tag keeps the default tag. A null parent leaves the object at scene root, because
		// only a non-null parent is written to transform.parent.
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>GUITexture の付いたオブジェクト</summary>
	public static GameObject Gui(string name, GameObject parent, float x, float y, float w = 0.1f, float h = 0.1f, Texture tex = null)
	{
		GameObject go = Obj(name, parent);
		// z stays 0 and x, y are screen fractions, so 0.5, 0.5 is the centre. The sizes w and h go
		// into localScale as fractions of screen width and height.
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		// With no explicit texture, the placeholder is named after the object, so Gui("Queen",
		// ...) with no tex gets a texture named Queen.
		go.AddComponent<GUITexture>().texture = tex ?? Tex(name);
		return go;
	}

	/// <summary>押せるボタン (GUITexture + ButtonRequester)</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, float w = 0.1f, float h = 0.06f, Texture tex = null)
	{
		GameObject go = Gui(name, parent, x, y, w, h, tex);
		go.AddComponent<ButtonRequester>();
		return go;
	}

	/// <summary>文字 (GUIText + FontPatch: FontResizer が選んだフォントを使う)</summary>
	public static GameObject Text(string name, GameObject parent, float x, float y, string text = "")
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<GUIText>().text = text;
		// FontPatch is put on the same object as the GUIText it serves.
		go.AddComponent<FontPatch>();
		return go;
	}

	/// <summary>板ポリ (Renderer)</summary>
	public static GameObject Poly(string name, GameObject parent, Texture tex = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Renderer>().material.mainTexture = tex;
		return go;
	}

	public static GameObject Camera(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.AddComponent<Camera>();
		return go;
	}

	/// <summary>
	/// All templates that are copied at runtime pass through here: number digits, sound effects,
	/// signboards, motions and field items.
	/// </summary>
	public static GameObject Prefab(GameObject go) { return Host.Prefab(go); }

	public static Texture Tex(string name) { return new Texture2D(name); }

	public static Texture[] Texs(params string[] names)
	{
		Texture[] t = new Texture[names.Length];
		for (int i = 0; i < names.Length; i++) t[i] = Tex(names[i]);
		return t;
	}

	/// <summary>prefix0 .. prefix(n-1)</summary>
	public static Texture[] Texs(string prefix, int n)
	{
		// Names run from prefix0 to prefix(n-1), so Texs("number", 10) gives number0..number9.
		// With n of 0 the result is an empty array.
		Texture[] t = new Texture[n];
		for (int i = 0; i < n; i++) t[i] = Tex(prefix + i);
		return t;
	}

	public static AudioClip Clip(string name, float seconds) { return new AudioClip(name, seconds); }

	/// <summary>数字表示 (GUINumberViewer): 桁ごとに BaseObject を複製する。桁はプレハブなので複製は有効で出る</summary>
	public static GUINumberViewer Number(string name, GameObject parent, float x, float y)
	{
		// The viewer sits on its own object. Its digit template is a separate GUI object named
		// name+Digit, made under the same parent at x, y with a 0.03 square size, then turned into
		// a prefab.
		GUINumberViewer v = Obj(name, parent).AddComponent<GUINumberViewer>();
		v.BaseObject = Prefab(Gui(name + "Digit", parent, x, y, 0.03f, 0.03f));
		// Slot i of the array holds the texture named number+i, so index and digit match.
		v.NumberTexture = Texs("number", 10);
		return v;
	}

	/// <summary>効果音 (SoundEffectPlayer): SE_BASE は鳴り終わると消えるプレハブ</summary>
	public static SoundEffectPlayer SoundEffect(GameObject parent)
	{
		SoundEffectPlayer p = Obj("SoundEffect", parent).AddComponent<SoundEffectPlayer>();
		// SE_BASE is created without a parent, so the template is not placed under the player's
		// object.
		GameObject se = Obj("SE_BASE");
		se.AddComponent<AudioSource>();
		se.AddComponent<SoundEffectBase>();
		p.SE_BASE = Prefab(se);
		return p;
	}

	/// <summary>BGM (SoundBackPlayer): フィールドとバトルの二つのプレイヤー</summary>
	public static SoundBackPlayer Bgm(GameObject parent)
	{
		GameObject go = Obj("BGM", parent);
		SoundBackPlayer p = go.AddComponent<SoundBackPlayer>();
		// Both child players loop their AudioSource, and the fade between them is set to 1.
		p.CrossFeedTime = 1f;
		p.FieldPlayer = Obj("FieldPlayer", go);
		p.FieldPlayer.AddComponent<AudioSource>().loop = true;
		p.BattlePlayer = Obj("BattlePlayer", go);
		p.BattlePlayer.AddComponent<AudioSource>().loop = true;
		return p;
	}

	/// <summary>StageData: 配列はすべて空で始める (null だと Awake が落ちる)</summary>
	public static StageDataTemplate StageData(GameObject parent)
	{
		StageDataTemplate s = Obj("StageData", parent, "StageData").AddComponent<StageDataTemplate>();
		// Reflection covers every public string[] field, so any such field, including one added
		// later, starts as an empty array. BossElement is a bool[] and is set by hand on the next
		// line.
		foreach (FieldInfo f in typeof(StageDataTemplate).GetFields()) {
			if (f.FieldType == typeof(string[])) f.SetValue(s, new string[0]);
		}
		s.BossElement = new bool[0];
		s.FieldTheme = Clip("field_theme", 60f);
		s.BattleTheme = Clip("battle_theme", 60f);
		s.BossTheme = Clip("boss_theme", 60f);
		return s;
	}

	/// <summary>
	/// The position of a code in each table becomes the index of its texture or clip in the
	/// database array built from it.
	/// </summary>
	static readonly string[] ReelCodes = { "none", "suka", "encount", "smallmoney", "bigmoney", "yadoya", "chapel", "potion", "etel", "levelup", "clear", "leveldown", "weapon", "shield", "shoose", "meet", "magic", "gatya", "potionshop", "etelshop" };
	static readonly string[] SkillKinds = { "none", "heal", "slow", "farm", "bash", "rain", "burst", "enburst", "eagle", "nagi", "assasin", "etel", "potion", "weapon", "defence", "provoc", "step", "cure", "reza", "haisui" };
	static readonly string[] ItemCodes = { "potion1", "potion2", "potion3", "potion4", "potion5", "horn", "etel1", "etel2", "etel3", "etel4", "etel5", "rase", "weapon", "deffence", "shoose", "meet", "magic", "coin", "stepshoose", "magicenchant", "ninjaenchant", "eagleenchant", "timer" };
	static readonly string[] FieldItemCodes = { "coin", "yadoya", "potion", "etel", "weapon", "deffence", "shoose", "nikuya", "magic", "chapel", "potionshop", "etelshop", "gatya" };
	static readonly string[] SoundCodes = { "pyoko", "useitem", "select", "coin", "skillAssasin", "skillNagiharai", "skillEagle", "skillSlow", "skillSlot", "skillBash", "clear", "powerup", "heal", "rout", "critical", "miss", "attack", "poyon", "occup", "slotrebar", "slotbutton", "skillBurst", "gameover", "alarm", "talk" };

	/// <summary>データベースのオブジェクト (タグ DbChara/DbSkill/DbItem/DbSE/DbReel/DbFieldItem/DbStage) を作る</summary>
	public static void Databases(GameObject parent, params string[] tags)
	{
		foreach (string tag in tags) {
			// The tag is both the object's name and its tag. An unknown tag throws after this
			// object is created, leaving it and the objects of earlier tags in the scene.
			GameObject go = Obj(tag, parent, tag);
			switch (tag) {
			case "DbChara": go.AddComponent<DatabaseCharacter>(); break;
			case "DbStage": go.AddComponent<DatabaseStage>(); break;
			case "DbSkill": go.AddComponent<DatabaseSkill>().SKILLTEXTURE = Named("skill_", SkillKinds); break;
			case "DbItem": go.AddComponent<DatabaseItem>().TextureItem = Named("item_", ItemCodes); break;
			case "DbFieldItem": go.AddComponent<DatabaseFieldItem>().FieldItemTexture = Named("fielditem_", FieldItemCodes); break;
			case "DbReel":
				DatabaseReel reel = go.AddComponent<DatabaseReel>();
				reel.ReelTexture = Named("reel_", ReelCodes);
				// The reel database gets an empty item texture array rather than null.
				reel.TextureItem = new Texture[0];
				break;
			case "DbSE":
				AudioClip[] clips = new AudioClip[SoundCodes.Length];
				// Every sound effect is a 0.5-length clip named after its SoundCodes entry, in
				// table order.
				for (int i = 0; i < clips.Length; i++) clips[i] = Clip(SoundCodes[i], 0.5f);
				go.AddComponent<DatabaseSE>().SoundEffect = clips;
				break;
			default: throw new ArgumentException("unknown database tag " + tag);
			}
			// Each database object goes to AwakeFirst separately, right after its own arrays are
			// assigned.
			Host.AwakeFirst(go);
		}
	}

	/// <summary>
	/// Named("skill_", SkillKinds) gives skill_none, skill_heal and so on, each at the same index
	/// as its code.
	/// </summary>
	static Texture[] Named(string prefix, string[] codes)
	{
		Texture[] t = new Texture[codes.Length];
		for (int i = 0; i < codes.Length; i++) t[i] = Tex(prefix + codes[i]);
		return t;
	}
}
