/*
 * Registers Stage22, builds it as a staged story scene, and holds helpers that EndingScene also
 * uses. System creates the parts every stage shares for a given stage number and hides the seven
 * HUD tabs. FieldCamera, Actor, Curtain and Stand place the camera, the board actors and the dark
 * curtain. Build wires these parts, six actor boards and the curtain into a new EngekiManager.
 */
using UnityEngine;

public static partial class SceneRegistry
{
	static partial void AddStory()
	{
		Host.Scenes["Stage22"] = StoryScene.Build;
	}
}

/// <summary>
/// 物語のステージ Stage22 「はじまりのひ」: スロットの代わりに EngekiManager が処刑の場面を演じる
/// (処刑人、農民ふたり、女王。このパーティで新しいゲームが始まる)
/// </summary>
public static class StoryScene
{
	public static void Build()
	{
		StageRefs r = System(22);
		EngekiManager engeki = Kit.Obj("EngekiManager").AddComponent<EngekiManager>();
		engeki.CameraGUI = r.CameraGUI;
		engeki.CameraPoly = FieldCamera(r.CameraPoly, new Vector3(140f, 69.7f, -499f), new Vector3(6.18f, -15f, 0f));
		engeki.Talk = r.Talk.gameObject;
		engeki.SlotReel = r.SlotReel.gameObject;
		engeki.Owner = r.Owner.gameObject;
		engeki.TabView = r.TabView.gameObject;
		engeki.BackGroundMusic = r.Bgm.gameObject;
		engeki.SoundEffect = r.SoundEffect.gameObject;

		engeki.QueenStandRed = Kit.Tex("QueenStandRed");
		engeki.QueenStandBlue = Kit.Tex("QueenStandBlue");
		engeki.QueenStandUtumuki = Kit.Tex("QueenStandUtumuki");
		engeki.QueenStandOrz = Kit.Tex("QueenStandOrz");
		engeki.SwordBlood = Kit.Tex("SwordBlood");
		// The queen's board shares the texture object handed over as QueenStandRed.
		engeki.Queen = Actor("Queen", engeki.QueenStandRed, 0f, -40f);
		engeki.Camereon = Actor("Camereon", Stand("camereon"), 40f, -30f);
		engeki.Excuter = Actor("Excuter", Stand("excuter"), -40f, -30f);
		engeki.Farmer1 = Actor("Farmer1", Kit.Tex("Farmer1"), -60f, -47.28f);
		engeki.Farmer2 = Actor("Farmer2", Kit.Tex("Farmer2"), 30f, -47.28f);
		engeki.Sword = Actor("Sword", Kit.Tex("Sword"), -9.87f, -45.2f);
		engeki.Kuromaku = Curtain();
	}

	/// <summary>
	/// 物語のステージとエンディングに共通の部品 (ステージと同じもの): タグの付いたシステムのもの (データベース、StageData、
	/// Option、GUI とフィールドのカメラ)、Talk、SlotReel、Owner、TabView、BGM、効果音
	/// </summary>
	public static StageRefs System(int stage)
	{
		StageRefs r = new StageRefs();
		r.Stage = stage;
		// StageScene.System fills the tagged system objects into r before the other parts are
		// made. TabView is passed r.Owner.gameObject, so Owner must be created before it.
		StageScene.System(r);
		r.SoundEffect = Kit.SoundEffect(null);
		r.Bgm = Kit.Bgm(null);
		r.Talk = StageScene.Talk(null);
		r.SlotReel = StageScene.SlotReel(null);
		r.Owner = StageScene.Owner(null);
		r.TabView = StageScene.TabView(null, r.Owner.gameObject, null);
		// タブの中身は出さない (ステージでは HandlerInitialize が隠す)
		foreach (GameObject hud in new[] { r.TabView.StyleBattleHUD, r.TabView.StyleSkillHUD, r.TabView.StyleItemHUD, r.TabView.StyleSlotHUD, r.TabView.StyleOptionHUD, r.TabView.StyleResult, r.TabView.StyleRetryHUD }) hud.SetActive(false);
		return r;
	}

	/// <summary>フィールドを映すカメラを置く</summary>
	public static GameObject FieldCamera(GameObject cam, Vector3 position, Vector3 euler)
	{
		cam.transform.position = position;
		// Angles are in degrees. For example, (6.18, -15, 0) tilts slightly about x and turns 15
		// degrees about y, with no roll.
		cam.transform.rotation = Quaternion.Euler(euler);
		return cam;
	}

	/// <summary>役者の板ポリ (地面の高さに立つ)</summary>
	public static GameObject Actor(string name, Texture tex, float x, float z)
	{
		GameObject go = Kit.Poly(name, null, tex);
		// Every actor stands at height 36.88, so only x (sideways) and z (depth) differ between
		// boards.
		go.transform.position = new Vector3(x, 36.88f, z);
		return go;
	}

	/// <summary>暗転の黒幕 (色のアルファで暗さを決める。初めは真っ暗)</summary>
	public static GameObject Curtain()
	{
		GameObject go = Kit.Poly("Kuromaku", null);
		// Dark grey at full alpha, so the screen starts fully covered until something lowers the
		// alpha.
		go.renderer.material.color = new Color(0.12f, 0.12f, 0.12f, 1f);
		return go;
	}

	public static Texture Stand(string code)
	{
		// Loads CharacterTexture/<code>_stand from Resources. For example, the code excuter gives
		// CharacterTexture/excuter_stand.
		return (Texture)Resources.Load("CharacterTexture/" + code + "_stand");
	}
}
