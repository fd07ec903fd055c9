/*
 * Runs one item use from the lobby. The lobby calls setLaunch with a slot index and its own flow
 * name; this takes the item out of that slot, looks up its name and element in the item database
 * and accepts only the recovery or slot elements, putting anything else back. updateHandler then
 * advances per frame: go to cleanup if nothing usable was taken, show the item icon with a sound,
 * wait for its motion, and call the per-item handler chosen by code until it reports done. Cleanup
 * clears state, hides the item info and returns to the stored flow.
 */
using UnityEngine;

/// <summary>
/// ロビー画面におけるアイテム使用フロー
/// アイテムの番地へ各アイテム処理へ飛ばす
/// </summary>
public class HandlerItemUseLobby : MonoBehaviour
{
	// 変数宣言

    private string ItemCode = string.Empty;//使用アイテム                                
    /// <summary>
    /// Item name from the database, used only in the unknown-code log.
    /// </summary>
    private string ItemName = string.Empty;

    /// <summary>
    /// Flow to switch back to during cleanup, set by setLaunch.
    /// </summary>
    private string ReturnFlowName;//遷移前フロー
    /// <summary>
    /// True only when setLaunch accepted the item's element; phase 0 reads it.
    /// </summary>
    private bool ItemCheck;//存在判定

    private int Phase;


    // オブジェクト類
    private GameManager GM;
    private TabViewManager TAB;
    private OwnerManager OWNER;
    private SoundEffectPlayer SE;

    // アイテム動作類
    public GameObject Potion1;//ヒール系
    public GameObject Potion2;
    public GameObject Potion3;
    public GameObject Potion4;
    public GameObject Potion5;
    public GameObject Etel1;
    public GameObject Etel2;
    public GameObject Etel3;
    public GameObject Etel4;
    public GameObject Etel5;
    /// <summary>
    /// Serves the item code "rase".
    /// </summary>
    public GameObject Rezarect;
    /// <summary>
    /// The reel item objects are picked by code in updateItemHandler, and names differ from codes:
    /// ReelByShield serves "deffence", ReelBySlow "timer" and ReelByStep "stepshoose".
    /// </summary>
    public GameObject ReelByWeapon;//リール
    public GameObject ReelByShield;
    public GameObject ReelByShoose;
    public GameObject ReelByMeet;
    public GameObject ReelByMagic;
    public GameObject ReelByCoin;
    public GameObject ReelBySlow;
    public GameObject ReelByStep;

    /// <summary>
    /// ロビーでのアイテム使用フローのために初期化を行う
    /// </summary>
    /// <param name="itemIndex">アイテムの位置</param>
    /// <param name="getBackFlowName">戻すフロー名</param>
    public void setLaunch(int itemIndex,string getBackFlowName)
    {

        //フラグセット
        ReturnFlowName = getBackFlowName;

        //アイテムの参照
        ItemCode = OWNER.getHaveItem(itemIndex);
        // The slot is emptied and the icons redrawn before the element check, so an accepted item
        // is consumed at once.
        OWNER.setHaveItemIndex(itemIndex, string.Empty);
        TAB.updateTextureItemIcon();

        //参照する
        DatabaseItem dItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
        ItemName = dItem.getName(ItemCode);
        string elementCache = dItem.getElement(ItemCode);

        /*存在確認*/
        if (elementCache == "回復")//回復
        {
            ItemCheck = true;
        }
        else if (elementCache == "スロット")//スロット操作
        {
            ItemCheck = true;
        }
        else
        {
            ItemCheck = false;
            // A rejected item goes back into the same slot, and ItemCheck false sends
            // updateHandler straight to cleanup.
            OWNER.setHaveItemIndex(itemIndex, ItemCode);//使えないアイテムは戻す
            TAB.updateTextureItemIcon();
        }

    }

    /// <summary>
    /// ロビーアイテム使用フローの更新
    /// </summary>
    public void updateHandler()
    {
        switch (Phase)
        {
            case 0:
                // An empty code, such as from an empty slot, also goes to cleanup.
                if (ItemCode != string.Empty && ItemCheck == true)//使用できるアイテムなら次へ進む
                {
                    Phase++;
                }
                else
                {
                    Phase = 99;
                }

                break;
            case 1://使用者にマーキング
                OWNER.CreateItemIcon(ItemCode);
                SE.PlaySE("useitem");
                Phase++;
                break;
            case 2:
                if (OWNER.getMotionEndItemIcon() == true)
                {
                    Phase++;
                }
                break;
            case 3://テーブルによって飛び先が異なる
                // Called every frame until the item handler returns true.
                bool isEnd = updateItemHandler();//アイテム操作ハンドラ
                if (isEnd == true)
                {
                    Phase++;
                }

                break;
            case 4://ロビーに戻る
            // Phase 4 (normal end) and 99 (nothing used) share the same reset, so the handler is
            // ready for the next setLaunch.
            case 99:
                Phase = 0;
                ItemCode = string.Empty;
                ItemCheck = false;
                TAB.ShowStyleItemInfomation(false, string.Empty);
                GM.setFlowByName(ReturnFlowName);
                break;


        }

    }

    /// <summary>
    /// アイテムが持つ属性ごとにテーブル分岐を行う
    /// </summary>
    private bool updateItemHandler()
    {
        bool isEnd = false;

        // Recovery codes go to LobbyItemHandlerByHealing and reel codes to
        // LobbyItemHandlerByAddReel, each on its own inspector object.
        switch (ItemCode)
        {
            case "potion1":
                isEnd = Potion1.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "potion2":
                isEnd = Potion2.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "potion3":
                isEnd = Potion3.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "potion4":
                isEnd = Potion4.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "potion5":
                isEnd = Potion5.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "etel1":
                isEnd = Etel1.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "etel2":
                isEnd = Etel2.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "etel3":
                isEnd = Etel3.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "etel4":
                isEnd = Etel4.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "etel5":
                isEnd = Etel5.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "rase":
                isEnd = Rezarect.GetComponent<LobbyItemHandlerByHealing>().updateHandler();
                break;
            case "weapon":
                isEnd = ReelByWeapon.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "deffence":
                isEnd = ReelByShield.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "shoose":
                isEnd = ReelByShoose.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "meet":
                isEnd = ReelByMeet.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "magic":
                isEnd = ReelByMagic.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "coin":
                isEnd = ReelByCoin.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "stepshoose":
                isEnd = ReelByStep.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            case "timer":
                isEnd = ReelBySlow.GetComponent<LobbyItemHandlerByAddReel>().updateHandler();
                break;
            default:
                // An unmatched code logs the item name and ends at once; the slot emptied in
                // setLaunch stays empty.
                Debug.LogError("no item handler : " + ItemName);
                isEnd = true;

                break;
        }

        return isEnd;


    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        // setLaunch uses OWNER and TAB, so Start must have run before the lobby calls it.
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        OWNER = GM.Owner.GetComponent<OwnerManager>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
    }
}
