/*
 * Shows the stage's talk pages in a frame, typing one character at a time, and signals through
 * updateHandler once the player pages past the end or skips. Initialize loads the pages from the
 * stage data. updateTalk types the current page and updateButton handles the next and skip
 * buttons. After the talk ends, updateHandler hides the frame and returns true on each later call.
 */
using UnityEngine;
public class HandlerTalk : MonoBehaviour {
const float NEXT_TIME =0.03f;
/// <summary>
/// Number of characters at the start of each page that are typed without the talk sound.
/// </summary>
const int TALK_CALL_SE_NUM =3;
private int talkCallSE;
#region inner variable
					private int Phase;
					private int ScrollCount;
					private int ScrollMax;
					private string[] TalkText;
					private int TalkCount;
					private string NowViewText;
					private float Timer;
#endregion
#region Cache Component
					private GameManager GM;
					private TalkManager TALK;
                    private SoundEffectPlayer SE;
#endregion

public bool updateHandler() {
    switch(Phase){
    case 0:
        Initialize();
        Phase ++;
        break;
    case 1:
        updateTalk();
        if(updateButton()) {
            Phase ++;
        }
        break;
    default:
        TALK.ShowFrame(false);
        return true;
    }
    return false;
}
private void updateTalk() {
    if(Timer > NEXT_TIME){
        Timer = 0.0f;
        // Adds at most one character per call, and only once NEXT_TIME has passed; '@' becomes a
        // line break. The sound counter lets the first three characters of a page pass silently,
        // and every later character plays the talk sound.
        if(TalkCount < TalkText[ScrollCount].Length) {
            if(talkCallSE >= TALK_CALL_SE_NUM) {
                SE.PlaySE("talk");
            }
                            else {
                                talkCallSE ++;
                            }
            bool  newLine = false;
            char nextChar =TalkText[ScrollCount][TalkCount];
            if( nextChar == '@' ) {
                newLine = true;
            }
            if(newLine) {
                NowViewText += "\n";
            }
                                                                                                                                                    else {
                NowViewText += nextChar.ToString();                
            }
            TALK.setTalkText( NowViewText );
            TalkCount ++;
        }
    }
    else {
        Timer += Time.deltaTime;
    }
}
private bool updateButton() {
    if(TALK.updateButtonByNext()) {
        // Next moves to the following page even while the current one is still typing, and clears
        // the text and typing state; on the last page it ends the talk. Skip ends it at once.
        if(ScrollCount+1 < ScrollMax) {
                                                                        talkCallSE = 0;
            ScrollCount ++;
            Timer = 0.0f;
            TalkCount = 0;
            NowViewText = string.Empty;
            TALK.setTalkText(NowViewText);
            return false;
        }
        else {
            return true;
        }
    }
    if(TALK.updateButtonBySkip()) {
        return true;
    }
    return false;
}
/// <summary>
/// Assumes the stage supplies at least one page, since updateTalk indexes the first page directly.
/// </summary>
private void Initialize() {
    StageDataTemplate STAGE =GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
    TALK.ShowFrame(true);
    Timer = 0.0f;
    TalkText = STAGE.TalkData;
    ScrollCount = 0;
    ScrollMax = TalkText.Length;
    TalkCount = 0;
    NowViewText= string.Empty;
    TALK.setTalkText(NowViewText);
                talkCallSE = 0;
}
#region call Start
void Start() {
    GM      = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    TALK = GM.Talk.GetComponent<TalkManager>();
    SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
}
#endregion
}
