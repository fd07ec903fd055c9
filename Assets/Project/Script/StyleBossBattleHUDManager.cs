/*
 * Drives the boss battle HUD, which adds four command buttons to the item icons and character
 * panels found on the plain battle HUD. Every command poll goes through updateTouchCommand, so a
 * command only registers while CommandSelectWindow is active. Item icons are polled and tinted
 * from the item database, and each character panel i is refreshed from party member i. Textures,
 * HP and SP reach the party through ParentObject's TabViewManager, and the action bar reaches it
 * through the GameManager-tagged object.
 */
using UnityEngine;

public class StyleBossBattleHUDManager : MonoBehaviour {
    private const int ItemNum = 4;
    private const int NoItemID = -1;

    #region [========== HUD update ==========]
    /// <summary>
    /// The four command touch methods differ only in which button they hand to updateTouchCommand.
    /// </summary>
    public bool updateTouchAttack() {
        return updateTouchCommand( ButtonAttack );
    }
    public bool updateTouchDeffence() {
        return updateTouchCommand( ButtonDeffence );
    }
    public bool updateTouchRest() {
        return updateTouchCommand( ButtonRest );
    }
    public bool updateTouchSkill() {
        return updateTouchCommand( ButtonSkill );
    }
    /// <summary>
    /// While the command window is inactive, the button's ButtonRequester is not polled and false
    /// is returned; otherwise the request result is passed through.
    /// </summary>
    private bool updateTouchCommand( GameObject button ) {
        if ( CommandSelectWindow.active == true ) {
            if ( button.GetComponent<ButtonRequester>().updateRequest() == true ) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first touched icon's index or -1 and stops polling at the first hit. Unlike the
    /// commands, the icons are polled whatever the command window's state.
    /// </summary>
    public int updateTouchItemIcon() {
        for ( int loop = 0; loop < ItemIcon.Length; loop++ ) {
            bool getRequest = ItemIcon[ loop ].GetComponent<ButtonRequester>().updateRequest();

            if ( getRequest == true ) {
                return loop;
            }
        }
        return NoItemID;
    }
    public void updateTextureItemIcon( string[] ItemCodeList ) {
        DatabaseItem DbItem = GameObject.FindGameObjectWithTag( "DbItem" ).GetComponent<DatabaseItem>();
        
        // Exactly four codes are required; any other length logs an error and leaves every icon
        // unchanged.
        if ( ItemCodeList.Length == ItemNum ) {
            for ( int loop = 0; loop < ItemCodeList.Length; loop++ ) {
                string code = ItemCodeList[ loop ];

                // For an empty slot the texture is cleared and the tint is left as it was before.
                if ( code == string.Empty ) {
                    ItemIcon[ loop ].guiTexture.texture = null;
                    continue;
                }

                ItemIcon[ loop ].guiTexture.texture = DbItem.getTexture( code );

                string element = DbItem.getElement( code );
                // The tints match the plain battle HUD: full alpha for the first two element
                // names, and alpha 0.25 for the third name and for unknown elements.
                switch ( element ) {
                case "戦闘":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
                    break;
                case "回復":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
                    break;
                case "スロット":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 0.25f );
                    break;
                default:
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 0.25f );
                    break;
                }
            }
        } else {
            Debug.LogError( "Item Error" );
        }
    }
    public void updateCharaTex() {
        PartyManager party = ParentObject.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
        // The loop runs over BattleHUD, so the panel count sets which party indices are requested;
        // three panels ask for members 0, 1 and 2.
        for ( int loop = 0; loop < this.BattleHUD.Length; loop++ ) {
            CharacterAccesser accesser = party.getPlayerAccesser( loop );
            BattleHUD[ loop ].GetComponent<BattleHUDManager>().updateCharaTex( accesser );
        }
    }
    public void updateBarSP() {
        PartyManager party = ParentObject.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();

        for ( int loop = 0; loop < this.BattleHUD.Length; loop++ ) {
            CharacterAccesser accesser = party.getPlayerAccesser( loop );
            BattleHUD[ loop ].GetComponent<BattleHUDManager>().updateSP( accesser );
        }
    }
    public void updatBarHP() {
        PartyManager party = ParentObject.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
        
        for ( int loop = 0; loop < this.BattleHUD.Length; loop++ ) {
            CharacterAccesser accesser = party.getPlayerAccesser( loop );
            BattleHUD[ loop ].GetComponent<BattleHUDManager>().updateHP( accesser );
        }
    }
    /// <summary>
    /// The party here comes from the GameManager-tagged object, not from ParentObject as in the
    /// other panel refreshes.
    /// </summary>
    public void updateBarAct() {
        GameManager gameMgr = GameObject.FindGameObjectWithTag( "GameManager" ).GetComponent<GameManager>();
        PartyManager party = gameMgr.Party.GetComponent<PartyManager>();

        for ( int loop = 0; loop < this.BattleHUD.Length; loop++ ) {
            CharacterAccesser accesser = party.getPlayerAccesser( loop );
            BattleHUD[ loop ].GetComponent<BattleHUDManager>().updateBarAct( accesser );
        }
    }
    #endregion

    #region [========== Manager Structure ==========]
    public GameObject ParentObject;
    public GameObject[] ItemIcon;
    public GameObject[] BattleHUD = new GameObject[ 3 ];

    /// <summary>
    /// Its active flag gates all four command buttons through updateTouchCommand.
    /// </summary>
    public GameObject CommandSelectWindow;
    public GameObject ButtonAttack;
    public GameObject ButtonDeffence;
    public GameObject ButtonSkill;
    public GameObject ButtonRest;
    #endregion
}
