/*
 * Runs the end-of-stage result screen as a phase machine, advanced by one updateHandler call per
 * frame. It first darkens the overlay and the field lights over FeedTime. It then reveals the
 * reward one step per ResultNumReloadTime: a base of the reel price times three, multiplied by a
 * slot-roll rank and then a battle rank, with the total added to the owner's money. After the
 * player taps through the defeated-enemy icons and confirms, it fades again, writes to the save
 * data and switches the flow to StageEnd.
 */
using UnityEngine;

public class HandlerResult : MonoBehaviour {
#region const
					/// <summary>
					/// Final alpha of the dark overlay; both fades scale it by Timer / FeedTime.
					/// </summary>
					const float GUIFeedAlpha = 0.4f;
					/// <summary>
					/// Reward multipliers shared by the slot-roll and battle ranks; rank D (0.8)
					/// lowers the total.
					/// </summary>
					const float SUBRICT_RANK_S = 2.0f;
					const float SUBRICT_RANK_A = 1.5f;
					const float SUBRICT_RANK_B = 1.2f;
					const float SUBRICT_RANK_C = 1.0f;
					const float SUBRICT_RANK_D = 0.8f;
#endregion

#region inspector setting
					public float FeedTime;
					public float ResultNumReloadTime;
#endregion
#region inner variable
					/// <summary>
					/// Seconds spent in the current timed phase; reset to zero each time such a
					/// phase advances.
					/// </summary>
					private float Timer;
					/// <summary>
					/// Running reward; starts at BaseNum and is multiplied by each rank multiplier
					/// in turn.
					/// </summary>
					private int TotalNum;
					private int BaseNum;
					private float SlotRankLv;
					private float BattleRankLv;
					/// <summary>
					/// Current step of the result sequence; it starts at zero and the shown code
					/// only ever increments it.
					/// </summary>
					private int Phase;
#endregion
#region Cache Component
					private GameManager GM;
					private TabViewManager TAB;
					private PolyFieldViewManager FIELD;
					private OwnerManager OWNER;
					private SlotReelManager SLOT;
					private OptionParameter OPTION;
#endregion

public void updateHandler() {
					switch(Phase) {
    case 0:
        Timer += Time.deltaTime;
        updateGUIFeed();
        updateFieldLight();
        if(Timer >= FeedTime) {
            Timer = 0.0f;
            Phase ++;
        }
        break;
    case 1:
        TAB.ShowResult(true);
        Phase ++;
        break;
    case 2:////REEL RESULT
        Timer += Time.deltaTime;
        if(Timer > ResultNumReloadTime) {
            Timer = 0.0f;
            // Example: a price of 10 gives a base, and a starting total, of 30.
            BaseNum = SLOT.Price *3;
            TotalNum = BaseNum;
            TAB.setBaseNum( BaseNum);
            TAB.setTotalNum(BaseNum);
            Phase ++;
        }
        break;
    case 3:
        Timer += Time.deltaTime;
        if(Timer > ResultNumReloadTime) {
            Timer = 0.0f;
            // Shows the raw roll count first; the rank letter and multiplier follow in the next
            // phase.
            TAB.setSlotNumAndRank(OWNER.getSlotRollCount());
            Phase ++;
        }
        break;
    case 4:
        Timer += Time.deltaTime;
        if(Timer > ResultNumReloadTime) {
            Timer = 0.0f;
            setSlotRollRank();
            // The cast truncates and the clamp keeps the reward at least 1. Continuing the
            // example, rank A turns 30 into 45.
            TotalNum =(int) ( TotalNum *SlotRankLv );
            if(TotalNum < 1) TotalNum = 1;
            TAB.setTotalNum(TotalNum);
            Phase ++;
        }
        break;
    case 5:
        Timer += Time.deltaTime;
        if(Timer > ResultNumReloadTime) {
            Timer = 0.0f;
            TAB.setBattleNumAndRank(OWNER.getBattleCount());
            Phase ++;
        }
        break;
    case 6:
        Timer += Time.deltaTime;
        if(Timer > ResultNumReloadTime) {
            Timer = 0.0f;
            setBattleRank();
            // Continuing the example, rank B turns 45 into 54. This final total is then added to
            // the owner's money.
            TotalNum =(int) ( TotalNum *BattleRankLv );
            if(TotalNum < 1) TotalNum = 1;
            TAB.setTotalNum(TotalNum);
            OWNER.setMoney( OWNER.getMoney() +TotalNum );
            Phase ++;
        }
        break;
    case 7:
        if(TAB.updateTouchNextResultView()) {
            TAB.ShowResultViewNext();
            Phase ++;
        }
        break;
    case 8:
        TAB.StyleResultCreateResultIcon(OWNER.getDestroyEnemyCode());
        Phase ++;
        break;
    case 9:
        if(TAB.getMotionEndResultIcon()) {
            Phase ++;
        }
        break;
    case 10:
        if(TAB.updateTouchResultOK()) {
            Phase ++;
        }
        break;
    case 11:
        Timer += Time.deltaTime;
        updateGUIResultFeed();
        if(Timer > FeedTime) {
            Timer = 0.0f;
            Phase ++;
        }
        break;
    default:
        SaveDataShip SDS =GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        // On play stage 29 with a cleared stage of at most 28, the save is written, the cleared
        // stage is set to 28, the save is written again and the Ending scene is loaded. In the
        // other branches only the write happens. Every branch ends by switching the flow to
        // StageEnd.
        if( SDS.getPlayStage() == 29 ) {
            if(SDS.getClearStage() <= 28) {
                WriteDate();
                SDS.setClearStage(28);
                SDS.SaveDateWrite();
                Application.LoadLevel("Ending");
            }
            else {
                WriteDate();
            }
        }
                        else if( SDS.getPlayStage() == 30 ) {
                                                                                                                                                                                                                                                                                                                                                                        WriteDate();
                        }
        else {
            WriteDate();
            ////SAVE
        }
        GM.setFlowByName("StageEnd");
        break;
    }
}
/// <summary>
/// Copies money, items, tickets, option settings and defeated-enemy codes into the save data. It
/// raises the cleared stage to the played stage only when the played stage is higher, then writes
/// the save.
/// </summary>
private void WriteDate() {
    SaveDataShip SDS =GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
    SDS.setMoney( OWNER.getMoney());
    SDS.setHaveItemCode( OWNER.getHaveItem());
    SDS.setGatyaChikectNum( OWNER.getGatyaChicket());
    SDS.setOptionSpeed( OPTION.getSpeedLv() );
    SDS.setOptionPlaySE( OPTION.getSoundEffect() );
    SDS.setOptionPlayBGM( OPTION.getSoundBGM() );
    SDS.setGatyaCodelistAdd( OWNER.getDestroyEnemyCode() );
    int getStage =SDS.getPlayStage();
    int getClear =SDS.getClearStage();
    if(getStage > getClear ) {
        SDS.setClearStage( getStage ) ;
    }
    SDS.SaveDateWrite();
}
/// <summary>
/// Ranks by how few reel rolls the stage took, with limits offset by the slot level. Example: level
/// 2 gives S for up to 3 rolls, A up to 5, B up to 11, C up to 20, and D above that.
/// </summary>
private void setSlotRollRank() {
    int getRollNum =OWNER.getSlotRollCount();
    int S =SLOT.getSlotLV() +1;
    int A =SLOT.getSlotLV() +3;
    int B =SLOT.getSlotLV() +9;
    int C =SLOT.getSlotLV() +18;
    if(getRollNum <= S){
        TAB.setSlotNumAndRank("S");
        SlotRankLv = SUBRICT_RANK_S;
    }
    else if(getRollNum <= A) {
        TAB.setSlotNumAndRank("A");
        SlotRankLv = SUBRICT_RANK_A;
    }
    else if(getRollNum <= B) {
        TAB.setSlotNumAndRank("B");
        SlotRankLv = SUBRICT_RANK_B;
    }
    else if(getRollNum <= C) {
        TAB.setSlotNumAndRank("C");
        SlotRankLv = SUBRICT_RANK_C;
    }
    else {
        TAB.setSlotNumAndRank("D");
        SlotRankLv = SUBRICT_RANK_D;
    }
}
/// <summary>
/// Ranks battles fought against the stage's encounter maximum, truncating each fraction. Example: a
/// maximum of 10 gives S at 10 or more, A at 7, B at 5, C at 2, and D below; a maximum of 0 ranks
/// every count S.
/// </summary>
private void setBattleRank() {
    StageDataTemplate STAGE =GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
    int battleCount =OWNER.getBattleCount();
    int encountMax =STAGE.getEncountMax();
    int S =encountMax;
    int A =((int)((encountMax *0.75f)));
    int B =(int)(encountMax *0.5f);
    int C =(int)(encountMax *0.25f);
    if(battleCount >= S){
        TAB.setBattleNumAndRank("Ｓ");
        BattleRankLv = SUBRICT_RANK_S;
    }
    else if(battleCount >= A) {
        TAB.setBattleNumAndRank("Ａ");
        BattleRankLv = SUBRICT_RANK_A;
    }
    else if(battleCount >= B) {
        TAB.setBattleNumAndRank("Ｂ");
        BattleRankLv = SUBRICT_RANK_B;
    }
    else if(battleCount >= C) {
        TAB.setBattleNumAndRank("Ｃ");
        BattleRankLv = SUBRICT_RANK_C;
    }
    else {
        TAB.setBattleNumAndRank("Ｄ");
        BattleRankLv = SUBRICT_RANK_D;
    }
}
/// <summary>
/// Ramps the overlay alpha linearly with time and pins it at GUIFeedAlpha once Timer reaches
/// FeedTime. Example: FeedTime 2 and Timer 1 give 0.2.
/// </summary>
private void updateGUIFeed() {
    float _timeRate =Timer /FeedTime;
    float _guiAlpha =GUIFeedAlpha *_timeRate;
    if(Timer < FeedTime) {
        TAB.FeedPaper.guiTexture.color = new Color(0.2f ,0.2f ,0.2f ,_guiAlpha);
    }
    else {
        TAB.FeedPaper.guiTexture.color = new Color(0.2f ,0.2f ,0.2f ,GUIFeedAlpha);
    }
}
private void updateGUIResultFeed() {
    float _timeRate =Timer /FeedTime;
    float _guiAlpha =GUIFeedAlpha *_timeRate;
    if(Timer < FeedTime) {
        TAB.StyleResult.GetComponent<StyleResultManager>().FeedPaper.guiTexture.color = new Color(0.2f ,0.2f ,0.2f ,_guiAlpha);
    }
    else {
        TAB.StyleResult.GetComponent<StyleResultManager>().FeedPaper.guiTexture.color = new Color(0.2f ,0.2f ,0.2f ,GUIFeedAlpha);
    }
}
/// <summary>
/// Dims each light from the base intensity the field manager reports. Because that base is read
/// again every frame, the fade does not compound. Example: base 1.0 at a quarter of FeedTime gives
/// 0.75.
/// </summary>
private void updateFieldLight() {
    float _timeRate =Timer /FeedTime;
    if(Timer < FeedTime) {
        for(int i =0;i < FIELD.FieldLight.Length;i ++) {
            float _newIntensity =FIELD.getFIeldLightIntensity(i) - (FIELD.getFIeldLightIntensity(i) *_timeRate);
            FIELD.FieldLight[i].light.intensity = _newIntensity;
        }
    }
    else {
        for(int i =0;i < FIELD.FieldLight.Length;i ++) {
            FIELD.FieldLight[i].light.intensity = 0.0f;
        }
    }
}
#region call Start
    /// <summary>
    /// Caches the managers that every phase uses, so updateHandler depends on Start having run.
    /// </summary>
    void Start(){
        GM           = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        TAB          = GM.TabView.GetComponent<TabViewManager>();
        FIELD        = GM.PolyField.GetComponent<PolyFieldViewManager>();
        OWNER        = GM.Owner.GetComponent<OwnerManager>();
        SLOT         = GM.SlotReel.GetComponent<SlotReelManager>();
        OPTION       =GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
    }
#endregion
}
