/*
 * Runs the game-over sequence one step per frame: show the game-over tag with its sound, wait for
 * the tag motion, fade the screen and field lights for FeedTime seconds, then ask retry or give
 * up. updateHandler returns false while working and true once a choice is made. Both choices first
 * save owner money, items, tickets and option settings through WriteDate; retry clears enemies,
 * resets party textures and slot level and goes to Initialize, while giving up goes to StageEnd.
 */
using UnityEngine;

/// <summary>
/// ゲームオーバー時のハンドラ
/// </summary>
public class HandlerGameOver : MonoBehaviour
{
    // 定数宣言
    private const float FeedTime = 1.0f;//背景を暗転させる時間
    /// <summary>
    /// Darkest alpha the overlay reaches at the end of the fade.
    /// </summary>
    private const float GUIFeedAlpha = 0.4f;//GUIの暗転具合

    // 変数宣言
    private int Phase;
    private float Timer;

    // オブジェクト類
    private GameManager GM;
    public GameObject GameOverTagGenerator;//看板演出
    private GUIMotionGenerator GEN;
    private SoundBackPlayer BGM;
    private TabViewManager TAB;
    private SoundEffectPlayer SE;
    private PolyFieldViewManager FIELD;
    private PartyManager PARTY;
    private SlotReelManager SLOT;
    private OwnerManager OWNER;
    private OptionParameter OPTION;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        GEN = GameOverTagGenerator.GetComponent<GUIMotionGenerator>();
        BGM = GM.BGM.GetComponent<SoundBackPlayer>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
        FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
        PARTY = GM.Party.GetComponent<PartyManager>();
        SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
        OWNER = GM.Owner.GetComponent<OwnerManager>();
        OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
        
    }

    /// <summary>
    /// ゲームオーバーハンドラ更新
    /// 画面を暗転させたり、〇〇パーティは全滅しました
    /// のような文字を出す処理
    /// </summary>
    /// <returns>終了判定フラグ</returns>
    public bool updateHandler()
    {


        switch (Phase)
        {
            case 0://ゲームオーバー看板出現
                GEN.CreateMotion();
                BGM.StopSound();
                SE.PlaySE("gameover");
                Phase++;
                break;
            case 1://効果が終わるまで待機

                bool isEndMotion = GEN.getEndMotion();
                if (isEndMotion == true)
                {
                    Phase++;
                }

                break;
            case 2://演出
                // Timer is tested first, so the fade steps run only on frames that begin under
                // FeedTime; the retry panel appears on the frame after.
                if (Timer > FeedTime)//暗転時間経過
                {
                    Phase++;//フェイズ移行
                    Timer = 0f;
                    TAB.ShowStyleRetry(true);

                }
                else
                {
                    // Timer is advanced before the fade steps, so the first frame already draws a
                    // slightly darkened state.
                    Timer += Time.deltaTime;
                    updateGUIFeed();
                    updateFieldLight();
                }
                break;
            case 3://諦める、チャレンジの問いかけ
                bool isTouchRetryYes = TAB.updateStyleRetryYesButton();//リトライを選択したなら再戦させる
                if (isTouchRetryYes == true)
                {
                    // Saving comes before the reset, so the stored data reflects the state at game
                    // over.
                    WriteDate();
                    Phase = 0;//リセット
                    FIELD.DestroyAllEnemy();

                    for (int i=0;i<PARTY.Player.Length;i++)
                    {
                        FIELD.setCharaTexureStyle(true, i, "stand");
                    }

                    // Slot level goes back to 0 and its HUD is redrawn so the retried stage starts
                    // from the base reel state.
                    SLOT.setSlotLV(0);//スロットの状態をもとに戻す
                    SLOT.HUDSlotLvUpdate();
                    GM.setFlowByName("Initialize");
                    return true;//終了
                }
                else
                {
                    bool isTouchRetryNo = TAB.updateStyleRetryNoButton();
                    if (isTouchRetryNo == true)
                    {
                        WriteDate();
                        Phase = 0;
                        GM.setFlowByName("StageEnd");
                        return true;//終了
                    }
                }
                break;
            // Any phase past 3 resets and reports done without changing flow.
            default://リトライ手前の状態に戻ることを知らせる
                Phase = 0;
                return true;//終了
        }
        return false;//処理中
    }

    /// <summary>
    /// 作成したファイルへデータを書き込む
    /// </summary>
    private void WriteDate()
    {
        // Looks up the save object by tag on each call, copies owner and option values into it,
        // then writes once at the end.
        SaveDataShip save = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        //データの保存
        save.setMoney(OWNER.getMoney());//トコの保存
        save.setHaveItemCode(OWNER.getHaveItem());//アイテムの保存
        save.setGatyaChikectNum(OWNER.getGatyaChicket());

        //オプション設定の保存
        save.setOptionSpeed(OPTION.getSpeedLv());
        save.setOptionPlaySE(OPTION.getSoundEffect());
        save.setOptionPlayBGM(OPTION.getSoundBGM());

        save.SaveDateWrite();
    }

    /// <summary>
    /// 背景を暗転させる
    /// </summary>
    private void updateGUIFeed()
    {
        //時間で精査
        float ratio = Timer / FeedTime;

        //原点からの比率に変換
        ratio = 1 - ratio;

        //指定の既定値で引いた値で透過While
        float whiteAlpha = GUIFeedAlpha - (GUIFeedAlpha * ratio);

        // Alpha works out to GUIFeedAlpha * Timer / FeedTime: at Timer 0.25 the ratio becomes 0.75
        // and alpha 0.4 - 0.3 = 0.1, rising toward 0.4. Once Timer reaches FeedTime nothing is
        // written, so the last value set stays.
        if (Timer < FeedTime)
        {
            TAB.FeedPaper.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, whiteAlpha);
        }
        
    }

    /// <summary>
    /// ライトの明るさを変える
    /// </summary>
    private void updateFieldLight()
    {
        //時間で精査
        float ratio = Timer / FeedTime;

        //原点からの比率に変換
        ratio = 1 - ratio;

        // Intensity is each light's stored base times (1 - Timer / FeedTime): at Timer 0.25 a base
        // of 2 gives 1.5. At or past FeedTime the lights keep their last value.
        if (Timer < FeedTime)
        {
            for (int i = 0; i < FIELD.FieldLight.Length; i++)
            {
                FIELD.FieldLight[i].light.intensity = FIELD.getFIeldLightIntensity(i) * ratio;
            }
        }

    }

}
