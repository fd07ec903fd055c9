using UnityEngine;

public class HandlerWaitRoll : MonoBehaviour {
public int TabState =3;
public void updateHandler() {
    updateTabButton();
    GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    SlotReelManager SLOT =GM.SlotReel.GetComponent<SlotReelManager>();
    SLOT.updateAutoStopReel();
    SLOT.updateReelRoll();
    if(TabState == 1) {
        int getSkillIndex =GM.TabView.GetComponent<TabViewManager>().updateStyleSkillTouchSkill();
        if(getSkillIndex != -1) {
            int cacheIndex =getSkillIndex;
            string returnCacheFlow =GM.getFlowName();
            HandlerManager HL =GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>();
            HL.SkillUseLobby.GetComponent<HandlerSkillUseLobby>().setLaunch(cacheIndex ,returnCacheFlow );
            GM.setFlowByName( "SkillUseLobby");
        }
    }
    if(TabState == 3) {
        bool isTouchStop =SLOT.HUDSlotButtonUpdateStop();
        if(isTouchStop ) {
            SLOT.StopCenterReel();
            SLOT.CreatePushEffect();
        }
        if(!SLOT.getReelRoll()) {
                        
                        
                        
            GM.setFlowByName("ReelCheck");
        }
    }
}
private bool updateTabButton() {
    GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    TabViewManager TAB =GM.TabView.GetComponent<TabViewManager>();
    bool skillD =TAB.updateTabButtonSkill();
    bool itemD =TAB.updateTabButtonItem();
    bool slotD =TAB.updateTabButtonSlot();
    bool optionD =TAB.updateTabButtonOption();
    bool result = true;
    if(skillD){
        int cache =TabState;
        TabState=1;
        ShowStyleSwitch(cache);
    }
    else if(itemD) {
        int cache =TabState;
        TabState=2;
        ShowStyleSwitch(cache);
    }
    else if(slotD) {
        int cache =TabState;
        TabState=3;
        ShowStyleSwitch(cache);
    }
    else if(optionD) {
        int cache =TabState;
        TabState=4;
        ShowStyleSwitch(cache);
    }
    else{
        result = false;
    }
    return result;
}
private void ShowStyleSwitch(int cache) {
    if(TabState != cache) {
        GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        TabViewManager TAB =GM.TabView.GetComponent<TabViewManager>();
        TAB.HideAllStyleHUD();
        switch(TabState) {
        case 1:
            TAB.ShowStyleSkill(true);
            break;
        case 2:
            TAB.ShowStyleItem(true);
            break;
        case 3:
            break;
        case 4:
            TAB.ShowStyleOption(true);
            break;
        }
    }
}
}
