/*
 * Builds the first two scenes in code. The boot scene creates one SaveData object that carries all
 * four save components, and each component is given that same object as its link. It queues
 * SaveData to wake first, then adds Font, the main camera and a SceneInitializeManager. The title
 * scene creates the character database, a camera and a TitleManager filled with five
 * RollerCharacter objects made through Kit.Poly.
 */
using UnityEngine;

/// <summary>
/// 起動シーン SceneInitialize: 残り続ける SaveData と Font を作り、SceneInitializeManager がタイトルかステージ選択へ進める
/// </summary>
public static class BootScene
{
	public static void Build()
	{
		GameObject save = Kit.Obj("SaveData", null, "SaveData");
		save.AddComponent<SaveDataVariable>();
		save.AddComponent<SaveDateWriter>().SaveDataVariable = save;
		save.AddComponent<SaveDataAccesser>().SaveDataVariable = save;
		SaveDataShip ship = save.AddComponent<SaveDataShip>();
		ship.SaveDateWriterObject = save;
		ship.SaveDateAccesserObject = save;
		// Queued so that, once the build ends, LoadLevelNow wakes SaveData before any other object
		// in the scene.
		Host.AwakeFirst(save);

		Kit.Obj("Font", null, "Font").AddComponent<FontResizer>();
		Kit.Camera("MainCamera", null, "MainCamera");
		Kit.Obj("Boot").AddComponent<SceneInitializeManager>();
	}
}

/// <summary>
/// タイトル: キャラクターがランダムな職業の立ち絵で並び、どこかをタップするとステージ選択へ
/// </summary>
public static class TitleScene
{
	public static void Build()
	{
		Kit.Databases(null, "DbChara");
		Kit.Camera("MainCamera", null, "MainCamera");
		TitleManager title = Kit.Obj("TitleManager").AddComponent<TitleManager>();
		title.RollerCharacter = new GameObject[5];
		for (int i = 0; i < title.RollerCharacter.Length; i++) {
			title.RollerCharacter[i] = Kit.Poly("RollerCharacter" + (i + 1), title.gameObject);
		}
	}
}
