/*
 * Runs the summon screen as a state machine keyed by strings. Each updateHandler call branches on
 * Phase to one handler, which polls the SelecterFrameGatya buttons, updates the save data and
 * moves Phase on. From GatyaWait, pulling the lever spends a ticket and plays a timed lever
 * animation. The animation ends by creating a character and entering ChoiceBuy, where the player
 * may view its stats or, with enough money, pick a party slot to replace. GatyaWait can also open
 * ResetMessage, which blanks the stored code list in exchange for tickets. Awake must run before
 * the first updateHandler call, since every handler uses GM, FRAME and SE.
 */
using UnityEngine;

public class SelecterHandlerGatya : MonoBehaviour {

    public GameObject GameManager;
    private StageSelectGameManager GM;
    private SelecterFrameGatya FRAME;
    private SoundEffectPlayer SE;

    /// <summary>
    /// Seconds gathered since the last animation step. It only grows while the lever animation runs
    /// and is reset to zero at each step.
    /// </summary>
    private float Timer;

    /// <summary>
    /// Index of the next lever animation step, from 0 to 12. Step 12 ends the animation and puts
    /// the index back to 0.
    /// </summary>
    private int reberAnimeCount = 0;
    /// <summary>
    /// True while the lever animation plays. While set, GatyaWait ignores the lever, reset and tab
    /// buttons.
    /// </summary>
    private bool isReber;

    private string[] PhaseName = new string[]{"GatyaWait","ResetMessage","ChoiceBuy","ViewStates","ChangeParty"};
    /// <summary>
    /// Current screen state. updateHandler compares it with these literal strings, so a misspelt
    /// value leaves every handler idle.
    /// </summary>
    private string Phase = "GatyaWait";

    /// <summary>
    /// Minimum seconds between animation steps. With the 0.1 default, the 13 steps take a little
    /// over 1.3 seconds, because the frame that crosses the limit adds no time.
    /// </summary>
    public float AnimeTime = 0.1f;

	// Use this for initialization
	void Awake () {
        //各メンバの初期化
        GM = GameManager.GetComponent<StageSelectGameManager>();
        // GameManager must be assigned in the inspector; FRAME and SE are reached through the
        // ViewerGatya and SoundEffect objects it exposes.
        FRAME = GameManager.GetComponent<StageSelectGameManager>().ViewerGatya.GetComponent<SelecterFrameGatya>();
        SE = GameManager.GetComponent<StageSelectGameManager>().SoundEffect.GetComponent<SoundEffectPlayer>();
	}

    //フレーム毎のハンドラを呼び出すメソッド
    public void updateHandler()
    {
        if (Phase == "ChoiceBuy")
        {
            updateChoiceBuy();
        }
        else if (Phase == "ResetMessage")
        {
            updateResetMessage();
        }
        else if (Phase == "GatyaWait")
        {
            updateGatyaWait();
        }
        else if (Phase == "ViewStates")
        {
            updateViewStates();
        }
        else if (Phase == "ChangeParty")
        {
            updateChangeParty();
        }
    }
    //パーティの交代処理
    private void updateChangeParty()
    {
        // isChange joins the three slot branches, so the payment and save below run once whichever
        // slot was picked.
        bool isChange = false;
        if (FRAME.updateButtonByCharaChange1())
        {
            SaveDataShip saveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            // Slot 0, 1 or 2 of the saved party is overwritten with the summoned character's code,
            // replacing the member who was there.
            saveDataShip.setPlayerCode(0, FRAME.getCreateCharacterCode());
            isChange = true;
        }
        else if (FRAME.updateButtonByCharaChange2())
        {
            SaveDataShip saveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            saveDataShip.setPlayerCode(1, FRAME.getCreateCharacterCode());
            isChange = true;
        }
        else if (FRAME.updateButtonByCharaChange3())
        {
            SaveDataShip saveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            saveDataShip.setPlayerCode(2, FRAME.getCreateCharacterCode());
            isChange = true;
        }
        else if (FRAME.updateButtonByCharaChangeCancel())
        {
            // Cancelling returns to the buy window with the summoned character still shown and no
            // money taken.
            FRAME.ShowGatyaFrameByWindowBuy(true);
            FRAME.ShowGatyaFrameByWindowChange(false);
            FRAME.updateHakaba();
            Phase = "ChoiceBuy";
            SE.PlaySE("select");
        }

        if (isChange)
        {
            //セーブ
            SaveDataShip saveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            // Money is taken only here, after a slot is picked; ChoiceBuy already checked that it
            // covers the price. Example: 800 money and a price of 500 leave 300.
            saveDataShip.setMoney(saveDataShip.getMoney() - FRAME.getCreateCharacterPrice());
            FRAME.updateMoneyNum();
            FRAME.DestroyPolyCharacter();
            FRAME.ShowGatyaFrameByWindowChange(false);
            FRAME.updateHakaba();
            // The write comes after money, party and display are all updated, so the saved file
            // holds the whole change.
            saveDataShip.SaveDateWrite();
            Phase = "GatyaWait";
            SE.PlaySE("coin");
        }
    }
    //ステータスを確認しているときの処理
    private void updateViewStates()
    {
        if (FRAME.updateButtonByStatesWindow())
        {
            //ウィンドウを消しての設定に戻る
            FRAME.ShowGatyaFrameByWindowBuy(true);
            FRAME.ShowGatyaFrameByWindowStates(false);
            FRAME.updateHakaba();
            Phase = "ChoiceBuy";
            SE.PlaySE("select");
        }
    }
    //ビッキーを購入するかどうかを選択している時のハンドラ
    private void updateChoiceBuy()
    {
        if (FRAME.updateButtonByBuy())
        {
            //ビッキーを購入する
            SaveDataShip saveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            int cPrice = FRAME.getCreateCharacterPrice();
            int hMoney = saveDataShip.getMoney();
            // Equal amounts pass: a price of 500 with 500 money moves on and leaves 0 once a slot
            // is chosen.
            if (cPrice <= hMoney)
            {
                FRAME.ShowGatyaFrameByWindowBuy(false);
                FRAME.ShowGatyaFrameByWindowChange(true);
                Phase = "ChangeParty";
                SE.PlaySE("select");
            }
            else
            {
                //お金が足りない
                SE.PlaySE("miss");
            }
        }
        else if (FRAME.updateButtonByBuyCancel())
        {
            //おことわり
            FRAME.DestroyPolyCharacter();
            FRAME.ShowGatyaFrameByWindowBuy(false);
            FRAME.updateHakaba();
            Phase = "GatyaWait";
            SE.PlaySE("select"); 
        }
        else if (FRAME.updateButtonByStates())
        {
            //ステータス確認
            FRAME.ShowGatyaFrameByWindowBuy(false);
            FRAME.ShowGatyaFrameByWindowStates(true);
            Phase = "ViewStates";
            SE.PlaySE("select");
        }
    }
    //リセットが行なわれるとき
    private void updateResetMessage()
    {
        if (FRAME.updateButtonByResetYes())
        {
            //リセットを行う
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            // The list length is read before the entries are blanked below, so both the
            // DestoroyBody total and the ticket reward use the list as it was.
            int rHoneNum = sDataShip.getGatyaCodelistLength();
            sDataShip.setDestoroyBody(sDataShip.getDestoroyBody() + rHoneNum);
            // Example: 40 entries add 40 to DestoroyBody and give 3 tickets through
            // getDoResetGetChicketNum.
            int rChicket = getDoResetGetChicketNum();
            sDataShip.setGatyaChikectNum(sDataShip.getGatyaChikectNum() + rChicket);
            string[] CLIST = sDataShip.getGatyaCodelist();
            // Entries are blanked rather than removed, so the array keeps its size when stored
            // back with setGatyaCodelist.
            for (int i = 0; i < CLIST.Length; i++)
            {
                CLIST[i] = string.Empty;
            }
            sDataShip.setGatyaCodelist(CLIST);

            //UIの更新

            FRAME.updateSoulNum();
            FRAME.updateGatyaChicketNum();
            FRAME.ShowGatyaFrameByWindowCheckReset(false);
            // Saving before returning to GatyaWait keeps the new ticket count and the blanked list
            // together on disk.
            sDataShip.SaveDateWrite();
            Phase = "GatyaWait";
            SE.PlaySE("slotrebar");
            FRAME.updateHakaba();
        }
        else if (FRAME.updateButtonByResetNo())
        {
            //リセットを行わない
            FRAME.ShowGatyaFrameByWindowCheckReset(false);
            FRAME.updateHakaba();
            Phase = "GatyaWait";
            SE.PlaySE("select"); 
        }
    }

    //リセットすると得られるチケットの数を取得する
    private int getDoResetGetChicketNum()
    {
        SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        int rHoneNum = sDataShip.getGatyaCodelistLength();
        // Reward tiers are tested from highest to lowest: 99 or more give 12, 50 to 98 give 5, 30
        // to 49 give 3, 15 to 29 give 1, and fewer than 15 give none.
        if (rHoneNum >= 99)
        {
            return 12;
        }
        else if (rHoneNum >= 50)
        {
            return 5;
        }
        else if (rHoneNum >= 30)
        {
            return 3;
        }
        else if (rHoneNum >= 15)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    //パーティーメンバを召喚する
    private void updateGatyaWait()
    {
        // While the animation runs, all button input is skipped, so a second lever pull or a tab
        // change cannot start partway through.
        if (!isReber)
        {
            if (FRAME.updateButtonByReber())
            {
                SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                // A pull needs both a ticket and a list length above zero. Otherwise only the miss
                // sound plays and nothing is spent.
                if (sDataShip.getGatyaChikectNum() > 0 && sDataShip.getGatyaCodelistLength() > 0)
                {
                    // The ticket is spent at once, but the save is only written when the animation
                    // finishes.
                    sDataShip.setGatyaChikectNum(sDataShip.getGatyaChikectNum() - 1);
                    FRAME.updateGatyaChicketNum();
                    isReber = true;
                }
                else
                {
                    SE.PlaySE("miss");
                }
            }
            else if (FRAME.updateButtonByReset())
            {
                FRAME.ShowGatyaFrameByWindowCheckReset(true);
                Phase = "ResetMessage";
                int rChicket = getDoResetGetChicketNum();
                // The prompt shows the threshold of 15 and the number of tickets the current list
                // would give.
                FRAME.GetChicketText.guiText.text = "15いじょうでチケットゲット\n" + "ゲットできるチケット:"+rChicket;
                SE.PlaySE("select");
            }
            else
            {
                // Tabs are only polled here, when neither the lever nor the reset button was
                // pressed. In every other phase the player stays on this screen.
                GM.updateTabButton();
            }
        }
        else
        {
            // One step per AnimeTime: Timer climbs by frame time, and the step runs on the first
            // frame that finds it above the limit.
            if (Timer > AnimeTime)
            {
                Timer = 0;
                switch(reberAnimeCount)
                {
                    // Steps 0 to 6 show textures 0, 1 and 2, then hold texture 3 for four steps.
                    // Steps 7 to 11 run 0 to 3 once more and end on 0. The lever sound plays at
                    // steps 0 and 7.
                    case 0:
                        SE.PlaySE("slotrebar");
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[0];
                        break;
                    case 1:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[1];
                        break;
                    case 2:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[2];
                        break;
                    case 3:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[3];
                        break;
                    case 4:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[3];
                        break;
                    case 5:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[3];
                        break;
                    case 6:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[3];
                        break;
                    //２週目
                    case 7:
                        SE.PlaySE("slotrebar");
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[0];
                        break;
                    case 8:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[1];
                        break;
                    case 9:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[2];
                        break;
                    case 10:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[3];
                        break;
                    case 11:
                        FRAME.ButtonReber.guiTexture.texture = FRAME.ReberAnimeTexture[0];
                        break;
                    //最終処理
                    default:
                        // Step 12 finishes the pull: the character is created, the buy window
                        // opens, and the save holding the spent ticket is written.
                        FRAME.CreatePolyCharacter();
                        FRAME.updateSoulNum();
                        // Set to -1 because the increment after the switch still runs, leaving 0
                        // ready for the next pull.
                        reberAnimeCount = -1;
                        Phase = "ChoiceBuy";
                        FRAME.ShowGatyaFrameByWindowBuy(true);
                        isReber = false;
                        SE.PlaySE("pyoko");
                        SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                        sDataShip.SaveDateWrite();
                        break;
                }
                reberAnimeCount++;
            }
            else
            {
                Timer += Time.deltaTime;
            }
        }
    }
}
