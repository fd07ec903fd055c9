/*
 * Takes the slot result after the reels stop and routes it. Phase 0 reads the combination from
 * SlotReelManager, its first entry parsed as the hit count and its second the result code; phase 1
 * calls the effect handler for that code each frame until it reports done; phase 2 resets Phase
 * and picks the next flow from the code. Encounters go to WaitBattle with the battle panel shown,
 * level-ups back to WaitLobby, clears to GameClear and everything else to ReelEndCheck.
 */
using UnityEngine;

/// <summary>
/// 結果を初めに受けるフロー
/// </summary>
public class HandlerReelResult : MonoBehaviour
{
    // 変数宣言
    private int ReelHitNum;
    /// <summary>
    /// Result code read in phase 0; both updateReelResultEffect and the phase 2 switch key on it.
    /// </summary>
    private string ReelHitCode = string.Empty;
    private int Phase;

    // オブジェクト類
    public GameObject ReelResultHandler;//リール演出
    public GameObject HealPotion;
    public GameObject HealEtel;
    public GameObject HealYadoya;
    public GameObject HealChapel;
    public GameObject GetCoinSmall;//GetCoin
    public GameObject GetCoinBig;
    public GameObject ShopWeapon;
    public GameObject ShopDeffence;
    public GameObject ShopShoose;
    public GameObject ShopMeet;
    public GameObject ShopMagic;
    public GameObject ShopPotion;
    public GameObject ShopEtel;
    private GameManager GM;
    private SlotReelManager SLOT;
    private TabViewManager TAB;
    
    /// <summary>
    /// ReelResultハンドラ更新
    /// </summary>
    public void updateHandler()
    {
        switch (Phase)
        {
            case 0://結果状態を得る
                string[] result = SLOT.getReelCombination();
                // int.Parse throws if the first entry is not a plain integer, so the combination
                // must carry a numeric hit count.
                ReelHitNum = int.Parse(result[0]);
                ReelHitCode = result[1];

                //減速処理を起動させて値を与えない
                SLOT.setMinusReelSpeed(-99);

                Phase++;
                break;
            case 1:
                bool isActionEnd = updateReelResultEffect();//リール結果の振り分けハンドラ
                if (isActionEnd == true)
                {
                    Phase++;
                }

                break;
            case 2://振り分け
                // Phase is reset before the flow change so the next reel result starts by reading
                // a new combination.
                Phase = 0;

                switch (ReelHitCode)
                {
                    case "encount":
                        // The battle panel is shown here, before the flow switch to WaitBattle.
                        TAB.HideAllStyleHUD();
                        TAB.ShowStyleBattle(true);
                        GM.setFlowByName("WaitBattle");//エンカウント
                        break;
                    case "levelup":
                        GM.setFlowByName("WaitLobby");
                        break;
                    case "clear":
                        GM.setFlowByName("GameClear");
                        break;
                    default:
                        GM.setFlowByName("ReelEndCheck");//メインに戻る
                        break;
                }

                break;
        }


    }

    /// <summary>
    /// Looks up the handler for ReelHitCode and passes the hit count; true means its effect is
    /// finished. Several codes share the ReelResultHandler object, each through a different
    /// component, while coin, heal and shop codes have one object each. Cases that return directly
    /// and cases that set isEnd yield the same handler result.
    /// </summary>
    public bool updateReelResultEffect()
    {
        //次の演出に渡す分は乾燥に渡す分は、ここでくくる
        int hitNum = ReelHitNum;
        bool isEnd = false;

        switch (ReelHitCode)
        {
            case "suka":
                isEnd = ReelResultHandler.GetComponent<ReelBySuka>().updateHandler(hitNum);
                break;
            case "encount":
                isEnd = ReelResultHandler.GetComponent<ReelByEncount>().updateHandler(hitNum);
                break;
            case "smallmoney":
                return GetCoinSmall.GetComponent<ReelResultHandlerByGetCoin>().updateHandler(ReelHitNum);
            case "bigmoney":
                return GetCoinBig.GetComponent<ReelResultHandlerByGetCoin>().updateHandler(ReelHitNum);
            case "potion":
                return HealPotion.GetComponent<ReelResultHandlerByHeal>().updateHandler(ReelHitNum);
            case "etel":
                return HealEtel.GetComponent<ReelResultHandlerByHeal>().updateHandler(ReelHitNum);
            case "yadoya":
                return HealYadoya.GetComponent<ReelResultHandlerByHeal>().updateHandler(ReelHitNum);
            case "chapel":
                return HealChapel.GetComponent<ReelResultHandlerByHeal>().updateHandler(ReelHitNum);
            case "levelup":
                isEnd = ReelResultHandler.GetComponent<ReelByLevelUp>().updateHandler(hitNum);
                break;
            case "clear":
                // ReelByClear returns true on its first call, so a clear reaches phase 2 and
                // switches to GameClear on the next frame.
                isEnd = ReelResultHandler.GetComponent<ReelByClear>().updateHandler(hitNum);
                break;
            case "leveldown":
                isEnd = ReelResultHandler.GetComponent<ReelByRout>().updateHandler(hitNum);
                break;
            case "weapon":
                return ShopWeapon.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "shield":
                return ShopDeffence.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "shoose":
                return ShopShoose.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "meet":
                return ShopMeet.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "magic":
                return ShopMagic.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "potionshop":
                return ShopPotion.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "etelshop":
                return ShopEtel.GetComponent<ReelResultHandlerByShop>().updateHandler(ReelHitNum);
            case "gatya":
                isEnd = ReelResultHandler.GetComponent<ReelByGatya>().updateHandler(hitNum);
                break;
            default:
                // An unknown code logs and ends the effect at once; the phase 2 default then sends
                // the flow to ReelEndCheck.
                isEnd = true;//デバッグ用
                Debug.LogError("not found reelHandler : " + ReelHitCode);

                break;
        }

        return isEnd;
    }


    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        // updateHandler relies on GM, SLOT and TAB, so Start must run before the first reel
        // result.
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
    }

}
