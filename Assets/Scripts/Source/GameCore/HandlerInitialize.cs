/*
 * Prepares the stage before play: phase 0 refreshes the money text, shows the slot HUD, resets the
 * tab panels and reloads each party member from the save data's player codes; phase 1 brightens
 * the overlay and field lights over FeedTime seconds; the next call resets Phase and switches the
 * flow to GameStart. Start must run before updateHandler since it resolves all manager references.
 */
using UnityEngine;

/// <summary>
/// ゲームスタート前に初期化を行うハンドラ
/// </summary>
public class HandlerInitialize : MonoBehaviour
{
    // 定数宣言
    private const float FeedTime = 1f;//背景を明転させる時間
    private const float GUIFeedAlpha = 0.4f;//GUIの暗転具合

    // 変数宣言
    private int Phase;
    private float Timer;

    // オブジェクト類
    private GameManager GM;
    private SlotReelManager SLOT;
    private TabViewManager TAB;
    private PolyFieldViewManager FIELD;
    private OwnerManager OWNER;
    private GameObject GameStartPrefab;
    private PartyManager PARTY;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        //タグで参照してくる
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
        OWNER = GM.Owner.GetComponent<OwnerManager>();
        PARTY = GM.Party.GetComponent<PartyManager>();
    }

    /// <summary>
    /// Initializeハンドラ
    /// </summary>
    public void updateHandler()
    {
        switch (Phase)
        {
            case 0://可変的な表示をリセットしたり設定を行う

                //所持金テキストの更新
                OWNER.setMoney(OWNER.getMoney());

                //スロットと操作ボタンの表示
                SLOT.HUDSlotButtonShow(true);
                SLOT.HUDSlotLvShow(true);

                //タブのステータスぶん消したりする
                TAB.HideAllStyleHUD();
                TAB.setTabButtonSlot();

                //初期プレイヤーパラメータを物理記録から読み込んで書き込み
                SaveDataShip save = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                // playerCode is read by party slot, so it must hold at least as many entries as
                // PARTY.Player or the loop throws.
                string[] playerCode = save.getPlayerCode();
                for (int i = 0; i < PARTY.Player.Length; i++)
                {
                    CharacterFunction chara = PARTY.getPlayerFunction(i);
                    chara.ParameterInitFromDB(playerCode[i], true, false);
                }

                Phase++;
                break;
            case 1://画面の明転
                // Timer is advanced before drawing, so the fade starts one frame in.
                Timer += Time.deltaTime;
                updateGUIFeed();
                updateFieldLight();

                // When Timer reaches FeedTime the fade functions have already written their end
                // values this frame.
                if (Timer >= FeedTime)
                {
                    Phase++;
                    Timer = 0f;
                }

                break;
            default:
                Phase = 0;
                // Phase is reset before the flow switch so the next initialize starts at phase 0.
                GM.setFlowByName("GameStart");
                break;
        }

    }

    /// <summary>
    /// 背景を明転させる
    /// </summary>
    private void updateGUIFeed()
    {
        //時間で精査
        float ratio = Timer / FeedTime;

        //指定の既定値で引いた値で透過While
        float whiteAlpha = GUIFeedAlpha - (GUIFeedAlpha * ratio);

        // Alpha falls linearly from GUIFeedAlpha to 0: at Timer 0.25 it is 0.4 - 0.1 = 0.3. The
        // else branch sets exactly 0 on the last frame.
        if (Timer < FeedTime)
        {
            TAB.FeedPaper.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, whiteAlpha);
        }
        else
        {
            TAB.FeedPaper.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, 0f);
        }

    }

    /// <summary>
    /// ライトの明るさを変える
    /// </summary>
    private void updateFieldLight()
    {
        //時間で精査
        float ratio = Timer / FeedTime;

        // Each light rises from 0 to its stored base intensity: at Timer 0.25 a base of 2 gives
        // 0.5; at or past FeedTime the full base is written.
        if (Timer < FeedTime)
        {
            for (int i = 0; i < FIELD.FieldLight.Length; i++)
            {
                FIELD.FieldLight[i].light.intensity = FIELD.getFIeldLightIntensity(i) * ratio;
            }
        }
        else
        {
            for (int i = 0; i < FIELD.FieldLight.Length; i++)
            {
                FIELD.FieldLight[i].light.intensity = FIELD.getFIeldLightIntensity(i);
            }
        }
    }

}
