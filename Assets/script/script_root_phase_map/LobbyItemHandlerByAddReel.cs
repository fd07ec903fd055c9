/*
 * Applies an item's effect to the slot reels. It inserts the configured symbols into each of the
 * three reel lists, can swap encounter symbols on the outer reels, and can lower reel speed.
 * updateHandler applies the change and sound on its first call and may create the doron effect on
 * its second. On the third call it returns true and resets Phase, so the item can run again.
 */
using UnityEngine;
public class LobbyItemHandlerByAddReel : MonoBehaviour {
#region inspector setting
public string[] ADD_REELCODE_LEFT;
public string[] ADD_REELCODE_CENTER;
public string[] ADD_REELCODE_RIGHT;
public int ADD_SLOTSPEED;
public bool ENCOUNT_STEP;
#endregion
#region inner variable
private int Phase;
#endregion
#region Cache Component
private GameManager GM;
private SlotReelManager SLOT;
private SoundEffectPlayer SE;
#endregion
/// <summary>
/// Only logs a message when all three add lists are empty; the item still runs.
/// </summary>
void Awake() {
    if(ADD_REELCODE_LEFT.Length == 0 && ADD_REELCODE_CENTER.Length == 0 && ADD_REELCODE_RIGHT.Length == 0) {
        Debug.Log("need reel value ");
    }
}
public bool updateHandler() {
    switch(Phase) {
    case 0:
        SkillProccess();
        SE.PlaySE("skillSlot");
        Phase ++;
        break;
    case 1:
        // The effect is created only for items that neither change speed nor remove encounters.
        if(ADD_SLOTSPEED < 1 ) {
            if(!ENCOUNT_STEP) {
                SLOT.CreateDoronEffect();
            }
        }
        Phase ++;
        break;
    default:
        Phase = 0;
        return true;
    }
    return false;
}
private void SkillProccess() {
    string[] got_list_L =SLOT.getSlotReelList(0);
    string[] got_list_C =SLOT.getSlotReelList(1);
    string[] got_list_R =SLOT.getSlotReelList(2);
    setReelList(0 ,got_list_L ,ADD_REELCODE_LEFT);
    setReelList(1 ,got_list_C ,ADD_REELCODE_CENTER);
    setReelList(2 ,got_list_R ,ADD_REELCODE_RIGHT);
    if(ENCOUNT_STEP) {
        setEncountRemove(0 ,SLOT.getSlotReelList(0));
        setEncountRemove(2 ,SLOT.getSlotReelList(2));
    }
    if(ADD_SLOTSPEED > 0) {
        SLOT.setMinusReelSpeed( ADD_SLOTSPEED );
    }
}
/// <summary>
/// Replaces every "encount" symbol with "suka" in the given reel list. SkillProccess runs this
/// after insertion and only on reels 0 and 2, so inserted symbols on those reels are replaced too.
/// </summary>
private void setEncountRemove(int index ,string[] baseListArray) {
    string[] baseReels =baseListArray;
    string[] newReels =new string[baseReels.Length];
    for(int i =0;i < baseReels.Length;i ++) {
        if(baseReels[i] == "encount") {
            newReels[i] = "suka";
        }
                        else {
            newReels[i] = baseReels[i];
        }
    }
    SLOT.setSlotReelList(index ,newReels);
}
/// <summary>
/// Inserts the add list after the first two base symbols and keeps the rest in order. Example: base
/// a,b,c,d with add X,Y gives a,b,X,Y,c,d. A non-empty add list needs a base list of at least two
/// symbols; an empty add list writes the base list back unchanged.
/// </summary>
private void setReelList(int index ,string[] baseListArray ,string[] addListArray) {
    const int ADD_START =2;
    string[] addReels =addListArray;
    string[] baseReels =baseListArray;
    if(addReels.Length > 0) {
        string[] newReels =new string[ baseReels.Length +addReels.Length ];
        int count =ADD_START;
        int baseRightReel =baseReels.Length;
        for(int i =0;i < addReels.Length;i ++) {
            newReels[count] = addReels[i];
            count ++;
        }
        for(int i =0;i < ADD_START;i ++){
            newReels[i]=baseReels[i];
            baseRightReel --;
        }
        count = addReels.Length +ADD_START;
        int baseIndex =ADD_START;
        for(;baseRightReel > 0;baseRightReel --) {
            newReels[count] =baseReels[baseIndex];
            baseIndex ++;
            count ++;
        }
        SLOT.setSlotReelList(index ,newReels);
    }
                else {
        SLOT.setSlotReelList(index ,baseReels);
    }
}
#region call Start
    void Start(){
        GM      = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
    }
#endregion Start
}
