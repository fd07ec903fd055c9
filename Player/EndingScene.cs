/*
 * Registers and builds the Ending scene. It reuses StoryScene's shared parts for stage 29 and
 * hands them to a new EndingManager. It then adds the ending's own sky and ground boards, actor
 * boards, stand textures, staff-roll text, curtain, three lights and the bad-end panel. Most
 * actors and the spot light start inactive, and EndingManager holds the references that turn them
 * on. Until Host wakes them after the build, the objects only exist as wired data.
 */
using UnityEngine;

public static partial class SceneRegistry
{
	/// <summary>
	/// Called from SceneRegistry.Register through the partial method. Without this body, Ending is
	/// missing from Host.Scenes, so loading it logs an error and stays on the current scene.
	/// </summary>
	static partial void AddEnding()
	{
		Host.Scenes["Ending"] = EndingScene.Build;
	}
}

/// <summary>
/// エンディング (Stage29 のリザルトのあと): EndingManager が場面を替えながら演じ、スタッフロールを流し、
/// 倒した魂の数でハッピーエンド (クリア 29 でセーブしてステージ選択へ) かバッドエンド (BadEndEnter 待ち) に分かれる
/// </summary>
public static class EndingScene
{
	public static void Build()
	{
		StageRefs r = StoryScene.System(29);
		EndingManager ending = Kit.Obj("EndingManager").AddComponent<EndingManager>();
		ending.CameraGUI = r.CameraGUI;
		ending.CameraPoly = StoryScene.FieldCamera(r.CameraPoly, new Vector3(0f, 69.7f, -430f), new Vector3(6.18f, 0f, 0f));
		// 会話枠は出ていて、文字は EndingManager が有効にする。ボタンと顔は使わない
		ending.Talk = r.Talk.gameObject;
		ending.Talk.SetActive(true);
		r.Talk.TextTalk.SetActive(false);
		r.Talk.ButtonNext.SetActive(false);
		r.Talk.ButtonSkip.SetActive(false);
		r.Talk.CharacterTexture.SetActive(false);
		ending.SlotReel = r.SlotReel.gameObject;
		ending.Owner = r.Owner.gameObject;
		ending.TabView = r.TabView.gameObject;
		ending.BackGroundMusic = r.Bgm.gameObject;
		ending.SoundEffect = r.SoundEffect.gameObject;

		ending.SkyMaterial = Kit.Poly("SkyMaterial", null, (Texture)Resources.Load("MapChip/mapchip_sky_castle"));
		ending.GroundMaterial = Kit.Poly("GroundMaterial", null, (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1"));

		ending.QueenStandRed = Kit.Tex("QueenStandRed");
		ending.QueenStandBlue = Kit.Tex("QueenStandBlue");
		ending.QueenStandUtumuki = Kit.Tex("QueenStandUtumuki");
		ending.QueenStandOrz = Kit.Tex("QueenStandOrz");
		ending.SwordBlood = Kit.Tex("SwordBlood");
		ending.Rui = StoryScene.Actor("Rui", Kit.Tex("Rui"), -20f, -30f);
		ending.Hei = StoryScene.Actor("Hei", Kit.Tex("Hei"), 20f, -30f);
		ending.Marie = Hidden(StoryScene.Actor("Marie", Kit.Tex("Marie"), 56.8f, -9.8f));
		ending.Girotion = Hidden(StoryScene.Actor("Girotion", Kit.Tex("Girotion"), 0f, -20f));
		ending.Excuter = Hidden(StoryScene.Actor("Excuter", StoryScene.Stand("excuter"), -30f, -20f));
		// The queen's board uses the same texture object that is handed over as QueenStandRed.
		ending.Queen = Hidden(StoryScene.Actor("Queen", ending.QueenStandRed, 0f, -40f));
		// These three enemy boards get no texture at build time.
		ending.Enemy1 = Hidden(StoryScene.Actor("Enemy1", null, -40f, -20f));
		ending.Enemy2 = Hidden(StoryScene.Actor("Enemy2", null, -20f, -20f));
		ending.Enemy3 = Hidden(StoryScene.Actor("Enemy3", null, 20f, -20f));
		ending.Enemy4 = Hidden(StoryScene.Actor("Enemy4", Kit.Tex("Enemy4"), 40f, -20f));
		ending.Enemy5 = Hidden(StoryScene.Actor("Enemy5", Kit.Tex("Enemy5"), 60f, -20f));

		ending.StaffRollText = Kit.Text("StaffRollText", null, 0.5f, 0.6f);
		ending.Kuromaku = StoryScene.Curtain();
		ending.LightSpot = Hidden(Kit.Obj("LightSpot"));
		ending.LightSpot.AddComponent<Light>();
		ending.LightFront = Kit.Obj("LightFront");
		ending.LightFront.AddComponent<Light>();
		ending.LightUpper = Kit.Obj("LightUpper");
		ending.LightUpper.AddComponent<Light>();

		ending.BadEndResult = Kit.Gui("BadEndResult", null, 0.5f, 0.5f, 1f, 1f);
		ending.BadEndEnter = Kit.Button("BadEndEnter", ending.BadEndResult, 0.5f, 0.2f, 0.3f, 0.08f);
		ending.BadEndResult.SetActive(false);
	}

	/// <summary>
	/// Deactivates the object and returns it, so the call can wrap a creation inline. Because
	/// SetActive(false) wakes nothing and LoadLevelNow only wakes objects active in the hierarchy,
	/// these objects skip Awake until something activates them.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
