/*
 * Drives the lobby each frame while the game waits for input. Every updateHandler call first polls
 * the tab buttons, then runs the input step for the tab held in TabState, and last advances the
 * reels while IsRoll is set; when the reels report stopped, the flow switches to ReelResult.
 * IsRoll is shared state: it is set when a roll starts and blocks the skill, item and option tab
 * buttons until the roll ends. The skill and item tabs remember the last touched entry and pass
 * it, with the current flow name, to the matching use handler through setLaunch before switching
 * flow.
 */
using UnityEngine;

/// <summary>
/// ロビーで待機中のハンドラ
/// </summary>
public class HandlerByWaitLobby : MonoBehaviour
{
    /// <summary>
    /// タブ状態番号
    /// </summary>
    public int TabState = (int)TabViewManager.TabState.Slot;

    // 変数宣言
    private int ViewItemIndex;
    /// <summary>
    /// Party index of the last skill whose info was shown; the OK button casts with it, and it
    /// keeps the int default of 0 until a skill is touched.
    /// </summary>
    private int ViewSkillIndex;
    /// <summary>
    /// Set from the return of setReelRoll when a roll starts and cleared only when SLOT.getReelRoll
    /// turns false in updateHandler.
    /// </summary>
    private bool IsRoll;//リール実行フラグ

    // オブジェクト類
    private GameManager GM;
    /// <summary>
    /// All manager references are filled in Start from the object tagged GameManager, so Start must
    /// run before updateHandler.
    /// </summary>
    private PartyManager PARTY;
    private TabViewManager TAB;
    private OwnerManager OWNER;
    private SlotReelManager SLOT;
    private HandlerManager HM;
    private SoundEffectPlayer SE;

    /// <summary>
    /// 待機ハンドラ更新
    /// </summary>
    public void updateHandler()
    {
        //タブのボタン受付処理
        updateTabButton();

        //ステータスにより以下の処理
        switch (TabState)
        {
            // TabState is compared as an int against the TabViewManager.TabState values; any other
            // value runs no tab step.
            case (int)TabViewManager.TabState.Skill:
                //スキルタブの処理
                updateBySkillTab();
                break;
            case (int)TabViewManager.TabState.Item:
                //アイテムタブの処理
                updateByItemTab();
                break;
            case (int)TabViewManager.TabState.Slot:
                //スロットタブの処理
                updateBySlotTab();
                break;
            case (int)TabViewManager.TabState.Option:
                //オプションタブの処理
                updateByOptionTab();
                break;
        }

        //リール実行中の時は行う処理
        if (IsRoll == true)
        {
            // Runs after the tab step, so a stop touched on the slot tab this frame is already
            // seen by getReelRoll below.
            SLOT.updateReelRoll();//リール更新
            SLOT.updateAutoStopReel();//タイマー経過判定
            if (SLOT.getReelRoll() == false)//プレイヤー操作によりリール停止
            {
                // Clearing the flag before the flow change means the lobby starts idle, with all
                // tab buttons live, when it is entered again.
                IsRoll = false;
                GM.setFlowByName("ReelResult");

            }


        }


    }

    /// <summary>
    /// スキルタブの操作受付
    /// </summary>
    private void updateBySkillTab()
    {
        //スキルタッチ判定
        int touchSkill = TAB.updateStyleSkillTouchSkill();
        
        // -1 means no skill was touched; a touch shows that skill's info and skips the OK check
        // for this frame.
        if (touchSkill != -1)
        {
            SE.PlaySE("select");
            ViewSkillIndex = touchSkill;
            string skillCode = PARTY.getPlayerAccesser(touchSkill).getSkillCode();
            TAB.ShowStyleSkillInfomation(skillCode, PARTY.getPlayerAccesser(touchSkill));
        }
        else
        {
            //OKボタンタッチ判定
            bool isTouchOKButton = TAB.updateStyleSkillOkButton();
            if (isTouchOKButton == true)
            {
                SE.PlaySE("select");
                int castIndex = ViewSkillIndex;//発動者

                //ハンドラへ渡す
                string returnFlowName = GM.getFlowName();//戻りフロー名
                // setLaunch must run before setFlowByName so the skill handler has its caster and
                // return flow set on its first update.
                HM.SkillUseLobby.GetComponent<HandlerSkillUseLobby>().setLaunch(castIndex, returnFlowName);

                //スキル使用フローへ移行
                GM.setFlowByName("SkillUseLobby");
            }

        }

    }

    /// <summary>
    /// アイテムタブの操作受付
    /// </summary>
    private void updateByItemTab()
    {
        //アイテム選択
        int viewIndex = TAB.updateTouchItemIcon();
        // -1 means no item icon was touched; otherwise the slot index is kept for the use button.
        if (viewIndex != -1)
        {
            SE.PlaySE("select");
            ViewItemIndex = viewIndex;
            string itemCode = OWNER.getHaveItem(viewIndex);
            TAB.ShowStyleItemInfomation(true, itemCode);
        }
        else
        {
            //使用ボタン確定
            if (TAB.updateTouchItemOK() == true)
            {
                SE.PlaySE("select");
                // Uses the slot index from the last icon touch, with the same
                // setLaunch-then-switch order as the skill tab.
                HM.ItemUseLobby.GetComponent<HandlerItemUseLobby>().setLaunch(ViewItemIndex,GM.getFlowName());
                GM.setFlowByName("ItemUseLobby");
    
            }
        }

    }

    /// <summary>
    /// スロットタブの操作受付
    /// </summary>
    private void updateBySlotTab()
    {
        //リール停止中であれば、リール回転開始
        if (IsRoll == false)
        {
            //ボタンタッチでリール回転
            bool isTouch = SLOT.HUDSlotButtonUpdateRoll();
            if (isTouch == true)
            {
                // IsRoll takes the return of setReelRoll, so if it returns false the lobby stays
                // idle even though the touch was taken.
                IsRoll = SLOT.setReelRoll();//リール回転開始フラグ
                SE.PlaySE("slotrebar");

                //リール回転数をカウント
                OWNER.setSlotRollCount(OWNER.getSlotRollCount() + 1);
            }

        }
        else
        {
            //ボタンタッチでストップさせる
            bool isTouch = SLOT.HUDSlotButtonUpdateStop();
            if (isTouch == true)
            {
                SE.PlaySE("slotbutton");
                // Only the centre reel is stopped here; the roll as a whole ends when
                // updateHandler sees getReelRoll return false.
                SLOT.StopCenterReel();//中段リールを停止させる
                SLOT.CreatePushEffect();//押したエフェクトの表示
            }

        }

    }

    /// <summary>
    /// オプションタブ
    /// </summary>
    private void updateByOptionTab()
    {
        GameObject retGiveupWindow = TAB.StyleOptionHUD.GetComponent<StyleOptionHUDManager>().WindowRetGiveup;
        // An active confirm window means a give-up is pending; while it is shown the speed, SE,
        // BGM and give-up touches are not polled.
        if (retGiveupWindow.active == false)//効果処理無しの状態
        {
            TAB.updateStyleOptionSpeedTouch();//速度変更タッチ
            TAB.updateStyleOptionSETouch();//SE効果タッチ
            TAB.updateStyleOptionBGMTouch();//BGM効果タッチ
            TAB.updateStyleOptionGiveupTouch();//ギブアップボタン
        }
        else//効果処理中
        {
            //YESNO確認
            bool isYes = TAB.updateStyleOptionRetGiveupYes();
            bool isNo = TAB.updateStyleOptionRetGiveupNo();
            // Both answers are polled each frame and Yes wins if both register; it writes the save
            // data before moving to StageEnd.
            if (isYes == true)
            {
                SaveDataShip save = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                save.SaveDateWrite();
                GM.setFlowByName("StageEnd");//スタートに遷移

            }
            else if (isNo == true)
            {
                //ウインドウを無効化
                TAB.StyleOptionHUD.GetComponent<StyleOptionHUDManager>().WindowRetGiveup.SetActiveRecursively(false);
            }

        }
    }

    /// <summary>
    /// タブボタンのタッチ受付
    /// </summary>
    private bool updateTabButton()
    {
        //table変数
        bool isTouchSkillButton = false;
        bool isTouchItemButton = false;
        // Polled even during a roll so the player can return to the slot tab mid-roll; the other
        // three stay false while IsRoll is set.
        bool isTouchSlotButton = TAB.updateTabButtonSlot();//スロットのタブボタンが常時無効なので先行で判定をとる
        bool isTouchOptionButton = false;
        if (IsRoll == false)
        {
            isTouchSkillButton = TAB.updateTabButtonSkill();//スキル
            isTouchItemButton = TAB.updateTabButtonItem();//アイテム
            isTouchOptionButton = TAB.updateTabButtonOption();//オプション
        }

        //タッチ判定
        bool isHit = true;
        // At most one tab change per frame, checked in the order skill, item, slot, option; isHit
        // is true whenever one of them was touched.
        if (isTouchSkillButton == true)
        {
            if (IsRoll == false)//リール実行でない場合
            {
                int prevTabState = TabState;
                TabState = (int)TabViewManager.TabState.Skill;
                ShowStyleSwitch(prevTabState);
            }

        }
        else if (isTouchItemButton == true)
        {
            if (IsRoll == false)//リール実行でない場合
            {
                int prevTabState = TabState;
                TabState = (int)TabViewManager.TabState.Item;
                ShowStyleSwitch(prevTabState);
            }

        }
        else if (isTouchSlotButton == true)
        {
            int prevTabState = TabState;
            TabState = (int)TabViewManager.TabState.Slot;
            ShowStyleSwitch(prevTabState);
        }
        else if (isTouchOptionButton == true)
        {
            if (IsRoll == false)//リール実行でない場合
            {
                int prevTabState = TabState;
                TabState = (int)TabViewManager.TabState.Option;
                ShowStyleSwitch(prevTabState);
            }
        }
        else
        {
            isHit = false;
        }

        //結果を返す
        return isHit;

    }

    /// <summary>
    /// ハンドラのタブ状態に応じてTabViewの見た目を切り替える
    /// </summary>
    /// <param name="prevTabState">遷移前ステータス番号</param>
    private void ShowStyleSwitch(int prevTabState)
    {
        // A touch on the tab already shown does nothing. Switching to the slot tab only hides the
        // other panels, since its buttons stay on screen.
        if (TabState != prevTabState)
        {
            TAB.HideAllStyleHUD();
            switch (TabState)
            {
                case (int)TabViewManager.TabState.Skill:
                    TAB.ShowStyleSkill(true);
                    break;
                case (int)TabViewManager.TabState.Item:
                    TAB.ShowStyleItem(true);
                    break;
                case (int)TabViewManager.TabState.Slot:
                    //スロットボタンは常時表示しておく
                    break;
                case (int)TabViewManager.TabState.Option:
                    TAB.ShowStyleOption(true);
                    break;
            }

        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        // HM is a second component on the same GameManager object, found by the same tag.
        GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
        PARTY = GM.Party.GetComponent<PartyManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        OWNER = GM.Owner.GetComponent<OwnerManager>();
        HM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
    }

}
