/*
 * Runs the item tab: a grid of four icon slots, plus a detail view with a sample texture, a name
 * and description text, and an OK button. The caller passes the owned item code list to both the
 * icon poll and the texture update, then picks an item by index before calling ShowItemInfomation.
 * Whether OK can be pressed follows the item's element, because updateTouchItemOK only polls the
 * button while it is active. Start hides the detail view so the tab opens empty.
 */
using UnityEngine;

public class StyleItemHUDManager : MonoBehaviour {
    private const int ItemNumMax = 4;
    private const int NoItemID = -1;

    void Start() {
        this.HideItemInfomation();
    }

    #region [========== HUD update ==========]
    /// <summary>
    /// Fills the detail view and shows OK only for the second and third element names. The first
    /// name and unknown elements hide it, so updateTouchItemOK then returns false.
    /// </summary>
    public void ShowItemInfomation( string itemCode ) {
        DatabaseItem DbItem = GameObject.FindGameObjectWithTag( "DbItem" ).GetComponent<DatabaseItem>();

        string name = DbItem.getName( itemCode );
        string element = DbItem.getElement( itemCode );
        string info = DbItem.getInfo( itemCode );
        ItemSample.guiTexture.texture = DbItem.getTexture( itemCode );
        // The name and the description go into one text, separated by a line break.
        ItemInfo.guiText.text = name + "\n" + info;

        switch ( element ) {
        case "戦闘":
            ItemOkButton.SetActiveRecursively( false );
            break;
        case "回復":
            ItemOkButton.SetActiveRecursively( true );
            break;
        case "スロット":
            ItemOkButton.SetActiveRecursively( true );
            break;
        default:
            ItemOkButton.SetActiveRecursively( false );
            break;
        }
    }
    /// <summary>
    /// Clears the texture and text and hides OK, which is the same state Start leaves.
    /// </summary>
    public void HideItemInfomation() {
        ItemSample.guiTexture.texture = null;
        ItemInfo.guiText.text = string.Empty;
        ItemOkButton.SetActiveRecursively( false );
    }
    /// <summary>
    /// The button's requester is polled only while the button is active, so a hidden OK never
    /// reports a touch.
    /// </summary>
    public bool updateTouchItemOK() {
        if ( ItemOkButton.active == true ) {
            if ( ItemOkButton.GetComponent<ButtonRequester>().updateRequest() == true ){
                return true;
            }
            return false;
        } else {
            return false;
        }

    }
    /// <summary>
    /// Touches on empty slots are ignored and polling moves on, so the first touched non-empty slot
    /// wins. ItemCodeList needs at least as many entries as ItemIcon.
    /// </summary>
    public int updateTouchItemIcon( string[] ItemCodeList ) {
        for ( int loop = 0; loop < ItemIcon.Length; loop++ ) {
            bool getRequest = ItemIcon[ loop ].GetComponent<ButtonRequester>().updateRequest();

            if ( getRequest == true && ItemCodeList[loop] != string.Empty ) {
                return loop;
            }
        }
        return NoItemID;
    }
    public void updateTextureItemIcon( string[] ItemCodeList ) {
        DatabaseItem DbItem = GameObject.FindGameObjectWithTag( "DbItem" ).GetComponent<DatabaseItem>();
        
        // Any length other than four logs an error and leaves every icon unchanged.
        if ( ItemCodeList.Length == ItemNumMax ) {
            for ( int loop = 0; loop < ItemCodeList.Length; loop++ ) {
                string code = ItemCodeList[ loop ];

                // An empty code clears the texture but keeps the earlier tint.
                if ( code == string.Empty ) {
                    ItemIcon[ loop ].guiTexture.texture = null;
                    continue;
                }

                ItemIcon[ loop ].guiTexture.texture = DbItem.getTexture( code );

                string element = DbItem.getElement( code );
                // Here the first element name is faded and the second and third are full alpha,
                // the reverse of the battle HUDs for the first name; unknown elements are faded.
                switch ( element ) {
                case "戦闘":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 0.25f );
                    break;
                case "回復":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
                    break;
                case "スロット":
                    ItemIcon[ loop ].guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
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
    #endregion

    #region [========== Manager Structure ==========]
    public GameObject ItemSample;
    public GameObject ItemInfo;
    public GameObject ItemOkButton;
    public GameObject[] ItemIcon = new GameObject[ ItemNumMax ];
    #endregion
}
