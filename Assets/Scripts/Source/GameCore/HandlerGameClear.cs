/*
 * Plays the stage-clear sequence one step per frame and reports when it is done. updateHandler
 * returns 0 while running, 1 after a normal clear has finished its motions and jingle, and 2 once
 * a boss stage has spawned the boss and armed the battle handler. Phase 0 picks the branch from
 * the stage data; phases 1 to 5 wait on the queen and tag motions, and 100 to 102 run the boss
 * intro. Phase is reset to 0 before any nonzero return, so the next clear starts from the top.
 */
using UnityEngine;

/// <summary>
/// ゲームクリア時に呼ばれるハンドラ
/// </summary>
public class HandlerGameClear : MonoBehaviour
{
    // 変数宣言
    private int Phase;
    /// <summary>
    /// Seconds counted during the boss alarm pause; reset to 0 when the pause ends.
    /// </summary>
    private float Timer;

    // オブジェクト類
    private GameManager GM;
    public GameObject GameStartTagGenerator;//看板演出
    private GUIMotionGenerator GEN;
    private OwnerManager OWNER;
    private TabViewManager TAB;
    private SoundEffectPlayer SE;
    private SoundBackPlayer BGM;
    private PolyFieldViewManager FIELD;
    private PartyManager PARTY;
    private EnemyManager ENEMY;

    /// <summary>
    /// ゲームクリアハンドラ
    /// 本体に演出が用意されていないので行う演出の制御もかねる
    /// </summary>
    /// <returns>int(0;無、1;遷移、2;発動)</returns>
    public int updateHandler()
    {
        switch (Phase)
        {
            case 0://ボスならば特殊処理へ
                StageDataTemplate stageData = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
                bool isBoss = stageData.getBoss();

                if (isBoss == true)
                {
                    Phase = 100;//違う処理へ
                }
                else
                {
                    Phase++;
                }

                break;
            case 1://キャラクターの勝利演出を設定
                OWNER.setMotionLaunchQueen("jump");
                SE.PlaySE("pyoko");
                for (int i = 0; i < PARTY.Player.Length;i++)
                {
                    // Only living party members get the spin motion.
                    if (PARTY.getPlayerFunction(i).getIsDead() == false)
                    {
                        FIELD.setMotionKururi(true, i);
                    }
                }
                Phase++;
                break;
            case 2:
                // Each of these steps waits for the queen motion from the previous step to finish
                // before starting the next.
                if (OWNER.getMotionEndQueen() == true)
                {
                    Phase++;
                    SE.PlaySE("pyoko");
                    OWNER.setMotionLaunchQueen("attack");
                }
                break;
            case 3:
                if (OWNER.getMotionEndQueen() == true)
                {
                    
                    TAB.ShowInfobar("ステージクリア!");
                    BGM.StopSound();
                    SE.PlaySE("clear");
                    Phase++;
                }

                break;
            case 4:
                //看板CG
                GEN.CreateMotion();
                Phase++;
                break;
            case 5:
                if (GEN.getEndMotion() == true)
                {
                    // Phase 6 falls to default on the next call, which returns 1 for the result
                    // transition.
                    Phase++;
                }
                break;
            case 100://ボス
                BGM.StopSound();
                SE.PlaySE("alarm");
                TAB.ShowInfobar("ボスバトル");
                TAB.BossPaper.SetActiveRecursively(true);
                Phase++;
                break;
            case 101:
                // Timer is tested before it is added to, so at 60 fps (about 0.0167 s a frame) the
                // test first passes on roughly the 38th call of this phase.
                if (Timer > 0.6f)
                {
                    Timer = 0;
                    Phase++;
                }
                Timer += Time.deltaTime;
                break;
            case 102:
                //敵の生成
                ENEMY.CreateBoss();//敵キャラクター初期化
                //bgm
                BGM.PlaySound();
                BGM.CrossFeedPlaySound(true, true);

                //バトル更新
                HandlerManager hm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>();
                // The boss flag is set on the battle handler before returning 2, along with
                // switching the tab view to the battle panel.
                hm.Battle.GetComponent<HandlerBattle>().BossBattle = true;
                TAB.HideAllStyleHUD();
                TAB.ShowStyleBattle(true);

                Phase = 0;
                return 2;//戦闘遷移
            default:
                Phase = 0;
                return 1;//リザルト遷移
        }
        return 0;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        GEN = GameStartTagGenerator.GetComponent<GUIMotionGenerator>();
        OWNER = GM.Owner.GetComponent<OwnerManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
        BGM = GM.BGM.GetComponent<SoundBackPlayer>();
        FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
        PARTY = GM.Party.GetComponent<PartyManager>();
        ENEMY = GM.Enemy.GetComponent<EnemyManager>();
    }


}
