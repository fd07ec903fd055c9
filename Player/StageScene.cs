using UnityEngine;

/// <summary>
/// ステージシーン (Stage1..Stage30、物語のステージ Stage22 を除く) の部品。
/// 他の部品 (バトル、ロビーのスキルとアイテム) の組み立てはここから参照する。
/// </summary>
public class StageRefs
{
	public int Stage;
	public GameManager GameManager;
	public HandlerManager Handlers;
	public TabViewManager TabView;
	public OwnerManager Owner;
	public PartyManager Party;
	public EnemyManager Enemy;
	public PolyFieldViewManager PolyField;
	public SlotReelManager SlotReel;
	public TalkManager Talk;
	public SoundBackPlayer Bgm;
	public SoundEffectPlayer SoundEffect;
	public StageDataTemplate StageData;
}

public static partial class SceneRegistry
{
	static partial void AddStages()
	{
		for (int i = 1; i <= 30; i++) {
			if (i == 22) continue;	// 物語のステージ (EngekiManager)
			int stage = i;
			Host.Scenes["Stage" + stage] = () => StageScene.Build(stage);
		}
	}
}

public static partial class StageScene
{
	public static void Build(int stage)
	{
		StageRefs r = new StageRefs();
		r.Stage = stage;
		// TODO (stage scene issue): build the scene into r, with bare objects for the HandlerManager
		// fields and TabView style HUDs that the hooks below fill.
		BuildBattle(r);
		BuildLobby(r);
	}

	/// <summary>バトル、ボス、ゲームオーバー、クリア、リザルト (HandlerManager.Battle/GameOver/GameClear/Result と StyleBattleHUD/StyleResult/StyleRetryHUD の中身)</summary>
	static partial void BuildBattle(StageRefs r);
	/// <summary>ロビーのスキルとアイテム (HandlerManager.SkillUseLobby/ItemUseLobby と StyleSkillHUD/StyleItemHUD の中身)</summary>
	static partial void BuildLobby(StageRefs r);
}
