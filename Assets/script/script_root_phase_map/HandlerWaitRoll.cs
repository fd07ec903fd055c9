/*
 * Handles the slot screen each frame while the reels spin. It reads the tab buttons, advances reel
 * rolling and auto-stop, and starts a field skill when one is touched on the skill tab. On the
 * slot tab it stops the centre reel when the stop button is pressed. Once no reel is rolling, it
 * switches to the ReelCheck flow.
 */
using UnityEngine;

public class HandlerWaitRoll : MonoBehaviour {
/// <summary>
/// Selected tab, stored as a TabViewManager.TabState value cast to int; starts on the slot tab.
/// </summary>
public int TabState =(int)TabViewManager.TabState.Slot;
public void updateHandler() {
    updateTabButton();
    GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    SlotReelManager SLOT =GM.SlotReel.GetComponent<SlotReelManager>();
    SLOT.updateAutoStopReel();
    SLOT.updateReelRoll();
    if(TabState == (int)TabViewManager.TabState.Skill) {
        int getSkillIndex =GM.TabView.GetComponent<TabViewManager>().updateStyleSkillTouchSkill();
        if(getSkillIndex != -1) {
            // The current flow name is passed to setLaunch so that the skill handler returns here
            // when it finishes.
            string returnCacheFlow =GM.getFlowName();
            HandlerManager HL =GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>();
            HL.SkillUseLobby.GetComponent<HandlerSkillUseLobby>().setLaunch(getSkillIndex ,returnCacheFlow );
            GM.setFlowByName( "SkillUseLobby");
        }
    }
    if(TabState == (int)TabViewManager.TabState.Slot) {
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
/// <summary>
/// Only the first pressed button, in the order skill, item, slot, option, is applied in a frame.
/// Returns whether any of them was pressed.
/// </summary>
private bool updateTabButton() {
    GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    TabViewManager TAB =GM.TabView.GetComponent<TabViewManager>();
    bool isTouchSkillButton =TAB.updateTabButtonSkill();
    bool isTouchItemButton =TAB.updateTabButtonItem();
    bool isTouchSlotButton =TAB.updateTabButtonSlot();
    bool isTouchOptionButton =TAB.updateTabButtonOption();
    bool result = true;
    if(isTouchSkillButton){
        int cache =TabState;
        TabState=(int)TabViewManager.TabState.Skill;
        ShowStyleSwitch(cache);
    }
    else if(isTouchItemButton) {
        int cache =TabState;
        TabState=(int)TabViewManager.TabState.Item;
        ShowStyleSwitch(cache);
    }
    else if(isTouchSlotButton) {
        int cache =TabState;
        TabState=(int)TabViewManager.TabState.Slot;
        ShowStyleSwitch(cache);
    }
    else if(isTouchOptionButton) {
        int cache =TabState;
        TabState=(int)TabViewManager.TabState.Option;
        ShowStyleSwitch(cache);
    }
    else{
        result = false;
    }
    return result;
}
/// <summary>
/// Redraws only when the tab actually changed. All style views are hidden and the new tab's view is
/// shown; the slot tab shows no extra view.
/// </summary>
private void ShowStyleSwitch(int cache) {
    if(TabState != cache) {
        GameManager GM =GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        TabViewManager TAB =GM.TabView.GetComponent<TabViewManager>();
        TAB.HideAllStyleHUD();
        switch(TabState) {
        case (int)TabViewManager.TabState.Skill:
            TAB.ShowStyleSkill(true);
            break;
        case (int)TabViewManager.TabState.Item:
            TAB.ShowStyleItem(true);
            break;
        case (int)TabViewManager.TabState.Slot:
            break;
        case (int)TabViewManager.TabState.Option:
            TAB.ShowStyleOption(true);
            break;
        }
    }
}
}
