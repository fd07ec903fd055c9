/*
 * Coordinates the three slot reels held in SlotReel, where index 1 is the centre reel, along with
 * the slot level, price and slot HUD objects. Awake and setSlotLV both look up the
 * StageData-tagged object and load that level's reel code lists into each reel's SlotReelList,
 * which keeps the level and the reel contents in step. A spin starts with setReelRoll, advances
 * through updateReelRoll, and is read with getReelCombination once getReelRoll reports that all
 * reels have stopped. The HUD methods only forward calls to the level and button HUD components.
 */
using UnityEngine;

public class SlotReelManager : MonoBehaviour {

    private void Awake() {
        // The StageData-tagged object supplies the price and the per-level reel codes; if no such
        // object is found, the GetComponent call below throws.
        GameObject StageDataObj = GameObject.FindGameObjectWithTag( "StageData" );
        StageDataTemplate stageData = StageDataObj.GetComponent<StageDataTemplate>();

        // The level starts at 1, and the reel lists loaded below belong to that level.
        SlotLV = 1;

        Price = stageData.getSlotPrice();

        SlotReel[0].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 0 ) );
        SlotReel[1].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 1 ) );
        SlotReel[2].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 2 ) );
    }

    #region [========== public section ==========]
    public GameObject	HUDButton;
    public GameObject	HUDSlotLv;
    public int	SlotLV;
    public int	Price;

    public GameObject   PushEffectGenerator;
    public GameObject   DoronEffectGenerator;

    #region [========== Slot Relogic Function ==========]
    public void CreatePushEffect() {
        this.PushEffectGenerator.GetComponent<GUIMotionGenerator>().CreateMotion();
    }
    public void CreateDoronEffect() {
        this.DoronEffectGenerator.GetComponent<GUIMotionGenerator>().CreateMotion();
    }
    public int getSlotLV() {
        return SlotLV;
    }
    public int getCenterReelListLength() {
        return SlotReel[1].GetComponent<SlotReelList>().getReelListLength();
    }
    /// <summary>
    /// Clamps the request to the range 1 to the stage's reel level count and then reloads all three
    /// reels with that level's code lists. With a count of 5, a request of 7 becomes 5 and a
    /// request of 0 becomes 1.
    /// </summary>
    public void setSlotLV( int getValue ) {
        GameObject StageDataObj = GameObject.FindGameObjectWithTag( "StageData" );
        StageDataTemplate stageData = StageDataObj.GetComponent<StageDataTemplate>();

        int reelLength = stageData.getReelLevelLength();
        int setValue = getValue;

        if ( setValue > reelLength ) {
            setValue = reelLength;
        }
        // The lower bound is checked second, so it wins if the stage reports fewer than one level.
        if ( setValue < 1 ) {
            setValue = 1;
        }

        SlotLV = setValue;

        SlotReel[0].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 0 ) );
        SlotReel[1].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 1 ) );
        SlotReel[2].GetComponent<SlotReelList>().setReelListCode( stageData.getReelListCodes( SlotLV, 2 ) );
    }
    public void setSlotReelList( int index, string[] reelCode ) {
        SlotReel[index].GetComponent<SlotReelList>().setReelListCode( reelCode );
    }
    public string[] getSlotReelList( int index ) {
        return SlotReel[index].GetComponent<SlotReelList>().getReelListCode();
    }
    /// <summary>
    /// Adds getValue to the centre reel's SlotReelLV level, so a negative value lowers it; no range
    /// check is made here.
    /// </summary>
    public void setMinusReelSpeed( int getValue ) {
        int value = SlotReel[1].GetComponent<SlotReelLV>().getLV();
        SlotReel[1].GetComponent<SlotReelLV>().setLV( value + getValue );
    }
    /// <summary>
    /// Sums the three reels' SlotReelBoxManager states and treats any non-zero total as rolling.
    /// For states 0, 1, 0 the sum is 1 and the result is true.
    /// </summary>
    public bool getReelRoll() {
        int stateA = SlotReel[0].GetComponent<SlotReelBoxManager>().getState();
        int stateB = SlotReel[1].GetComponent<SlotReelBoxManager>().getState();
        int stateC = SlotReel[2].GetComponent<SlotReelBoxManager>().getState();
        
        int state = stateA + stateB + stateC;

        if(state == 0) {
            return false;
        } else {
            return true;
        }
    }
    /// <summary>
    /// Returns null while any reel is rolling. A count of 2 needs the centre code to equal one of
    /// the side codes, so x, x, y gives "2" and "x", while x, y, x gives "1" and "y".
    /// </summary>
    public string[] getReelCombination() {
        bool isReelRolling = this.getReelRoll();
        if ( isReelRolling == true ) {
            return null;
        }
        
        string getA = SlotReel[0].GetComponent<SlotReelBoxManager>().getReelCenterCode();
        string getB = SlotReel[1].GetComponent<SlotReelBoxManager>().getReelCenterCode();
        string getC = SlotReel[2].GetComponent<SlotReelBoxManager>().getReelCenterCode();
        int quantity;

        if (getA == getB && getB == getC) {
            quantity = 3;
        } else if(getB == getA || getB == getC){
            quantity = 2;
        } else {
            quantity = 1;
        }

        // Concatenating with an empty string turns the int count into text; element 0 is that
        // count and element 1 is the centre reel's code.
        return new string[] { string.Empty + quantity, getB };
    }
    /// <summary>
    /// Forwards to the SlotReelAutoStop on this same GameObject, not to a reel.
    /// </summary>
    public void updateAutoStopReel() {
        GetComponent<SlotReelAutoStop>().updateAutoStop();
    }
    public void updateReelRoll() {
        SlotReel[0].GetComponent<SlotReelBoxManager>().updateReelRoll();
        SlotReel[1].GetComponent<SlotReelBoxManager>().updateReelRoll();
        SlotReel[2].GetComponent<SlotReelBoxManager>().updateReelRoll();
    }
    /// <summary>
    /// Starts all three reels only when none is rolling and reports whether it did. A second start
    /// during a spin returns false and changes nothing.
    /// </summary>
    public bool setReelRoll() {
        bool isReelRolling = this.getReelRoll();

        if ( isReelRolling == true ) {
            return false;
        } else {
            SlotReel[0].GetComponent<SlotReelBoxManager>().setRolling(true);
            SlotReel[1].GetComponent<SlotReelBoxManager>().setRolling(true);
            SlotReel[2].GetComponent<SlotReelBoxManager>().setRolling(true);

            return true;
        }
    }
    /// <summary>
    /// Stops only the centre reel; the two side reels keep their rolling flag.
    /// </summary>
    public void StopCenterReel() {
        this.SlotReel[1].GetComponent<SlotReelBoxManager>().setRolling( false );
    }
    
    #endregion

    #region [========== Slot HUD Function ==========]
    public void HUDSlotLvSetAllFlag(){
        this.HUDSlotLv.GetComponent<SlotLvHUDManager>().setAllFlagHUD();
    }
    public void HUDSlotLvShow( bool flag ) {
        if (flag == true) {
            this.HUDSlotLv.GetComponent<SlotLvHUDManager>().ShowGameObject();
        } else {
            this.HUDSlotLv.GetComponent<SlotLvHUDManager>().HideGameObject();
        }
    }
    /// <summary>
    /// Pushes the current SlotLV to the level HUD, so call it after setSlotLV for the display to
    /// match.
    /// </summary>
    public void HUDSlotLvUpdate() {
        this.HUDSlotLv.GetComponent<SlotLvHUDManager>().updateHUD( SlotLV );
    }
    public void HUDSlotButtonShow( bool flag ) {
        if ( flag == true ) {
            this.HUDButton.GetComponent<SlotButtonHUDManager>().ShowView();
        } else {
            this.HUDButton.GetComponent<SlotButtonHUDManager>().HideView();
        }
    }
    public bool HUDSlotButtonUpdateRoll() {
        return this.HUDButton.GetComponent<SlotButtonHUDManager>().updateRollButton();
    }
    public bool HUDSlotButtonUpdateStop() {
        return this.HUDButton.GetComponent<SlotButtonHUDManager>().updateStopButton();
    }
    #endregion

    #region [========== Slot Instance Variable ==========]
    /// <summary>
    /// Holds the three reel objects. Each needs SlotReelList and SlotReelBoxManager, index 1 also
    /// needs SlotReelLV, and index 1 is treated as the centre reel throughout.
    /// </summary>
    public GameObject[] SlotReel = new GameObject[3];
    #endregion
    #endregion
}
