/*
 * Acts as the single entry point for the in-stage tab view. It holds references to every style
 * HUD, the tab buttons with their on and off textures, and the information bar. Most public
 * methods forward to the component on one HUD object, so callers only need this component. The tab
 * button polls return whether a tab was touched and, on a touch, repaint all four tab textures so
 * only that tab looks selected. The item and battle views read the owned item list from Owner on
 * each call, and the battle HUD managers reach the party through the Party field.
 */
using UnityEngine;

public class TabViewManager : MonoBehaviour {
    /// <summary>
    /// These kind values are passed to setTabButtonTex: 1 to 4 for the skill, item, slot and option
    /// tabs.
    /// </summary>
    private const int BUTTON_KIND_SKILL = 1;
    private const int BUTTON_KIND_ITEM = 2;
    private const int BUTTON_KIND_SLOT = 3;
    private const int BUTTON_KIND_OPTION = 4;
    public enum TabState { Skill = 1, Item = 2, Slot = 3, Option = 4 }

    /// <summary>
    /// The feed paper and the information text start active while the box starts hidden, so the bar
    /// appears only through ShowInfobar.
    /// </summary>
    private void Awake() {
        FeedPaper.SetActiveRecursively( true );

        InfomationText.SetActiveRecursively( true );

        InfomationBox.gameObject.SetActiveRecursively( false );
    }

    #region [========== public section ==========]

    #region [========== Style Retry Function ==========]
    /// <summary>
    /// Retry HUD visibility is set directly through activation, with no state reset.
    /// </summary>
    public void ShowStyleRetry( bool flag ) {
        StyleRetryHUD.SetActiveRecursively( flag );
    }
    /// <summary>
    /// Both retry polls return the RetryTabManager's touch result.
    /// </summary>
    public bool updateStyleRetryYesButton() {
        return StyleRetryHUD.GetComponent<RetryTabManager>().updateYesButton();
    }
    public bool updateStyleRetryNoButton() {
        return StyleRetryHUD.GetComponent<RetryTabManager>().updateNoButton();
    }
    #endregion

    #region [========== Style Option Function ==========]
    public void updateStyleOptionSpeedTouch() {
        StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchSpeed();
    }
    public void updateStyleOptionBGMTouch() {
        StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchBGM();
    }
    public void updateStyleOptionSETouch() {
        StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchSE();
    }
    /// <summary>
    /// Giveup and its yes or no confirmation return the manager's touch result, while the speed,
    /// BGM and SE touches return nothing.
    /// </summary>
    public bool updateStyleOptionGiveupTouch() {
        return StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchGiveup();
    }
    public bool updateStyleOptionRetGiveupYes() {
        return StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchRetGiveupYes();
    }
    public bool updateStyleOptionRetGiveupNo() {
        return StyleOptionHUD.GetComponent<StyleOptionHUDManager>().updateTouchRetGiveupNo();
    }
    #endregion

    #region [========== Style Infomation Function ==========]
    /// <summary>
    /// Activates the box before setting the text; HideInfobar works in the reverse order, clearing
    /// the text before hiding the box.
    /// </summary>
    public void ShowInfobar( string message ) {
        InfomationBox.gameObject.SetActiveRecursively( true );
        InfomationText.guiText.text = message;
    }
    public void HideInfobar() {
        InfomationText.guiText.text = string.Empty;
        InfomationBox.gameObject.SetActiveRecursively( false );
    }
    #endregion

    #region [========== Style All Function ==========]

    /// <summary>
    /// Deactivates every style HUD, including result and retry; the tab buttons and the information
    /// bar are left as they are.
    /// </summary>
    public void HideAllStyleHUD() {
        StyleBattleHUD.SetActiveRecursively( false );
        StyleSkillHUD.SetActiveRecursively( false );
        StyleItemHUD.SetActiveRecursively( false );
        StyleSlotHUD.SetActiveRecursively( false );
        StyleOptionHUD.SetActiveRecursively( false );
        StyleResult.SetActiveRecursively( false );
        StyleRetryHUD.SetActiveRecursively( false );
    }
    /// <summary>
    /// Option visibility is handled inside its own manager rather than by activating the object
    /// here.
    /// </summary>
    public void ShowStyleOption( bool flag ) {
        StyleOptionHUD.GetComponent<StyleOptionHUDManager>().ShowOption( flag );
    }

    #endregion

    #region [========== Style Skill Function ==========]
    /// <summary>
    /// The skill information is hidden and the icons refreshed after visibility is set, even when
    /// flag is false.
    /// </summary>
    public void ShowStyleSkill( bool flag ) {
        StyleSkillHUD.SetActiveRecursively( flag );
        StyleSkillHUD.GetComponent<StyleSkillHUDManager>().HideSkillInfomation();
        this.updateStyleSkillIcon();
    }
    public void updateStyleSkillIcon() {
        StyleSkillHUD.GetComponent<StyleSkillHUDManager>().updateSkillIcon();
    }
    public int updateStyleSkillTouchSkill() {
        return StyleSkillHUD.GetComponent<StyleSkillHUDManager>().updateTouchSkill();
    }
    public void ShowStyleSkillInfomation( string skillCode, CharacterAccesser ac ) {
        StyleSkillHUD.GetComponent<StyleSkillHUDManager>().ShowSkillInfomation( skillCode, ac );
    }
    public bool updateStyleSkillOkButton() {
        return StyleSkillHUD.GetComponent<StyleSkillHUDManager>().updateTouchSkillOK();
    }
    #endregion

    #region [========== Style Item Function ==========]
    /// <summary>
    /// When showing, HideItemInfomation runs after activation so the cleared detail view is what
    /// remains; when hiding, it runs before deactivation. Icons are refreshed only when showing.
    /// </summary>
    public void ShowStyleItem( bool flag ) {
        if ( flag == true ) {
            StyleItemHUD.SetActiveRecursively( flag );
            StyleItemHUD.GetComponent<StyleItemHUDManager>().HideItemInfomation();
            this.updateTextureItemIcon();
        } else {
            StyleItemHUD.GetComponent<StyleItemHUDManager>().HideItemInfomation();
            StyleItemHUD.SetActiveRecursively( flag );
        }
    }
    /// <summary>
    /// When flag is false, itemCode is ignored.
    /// </summary>
    public void ShowStyleItemInfomation( bool flag, string itemCode ) {
        if ( flag == true ) {
            StyleItemHUD.GetComponent<StyleItemHUDManager>().ShowItemInfomation( itemCode );
        } else {
            StyleItemHUD.GetComponent<StyleItemHUDManager>().HideItemInfomation();
        }
    }
    public bool updateTouchItemOK() {
        return StyleItemHUD.GetComponent<StyleItemHUDManager>().updateTouchItemOK();
    }
    /// <summary>
    /// Fetches the owned list on every call so the touch check matches current holdings; the result
    /// is an index into that list, or -1.
    /// </summary>
    public int updateTouchItemIcon() {
        string[] codeList = Owner.GetComponent<OwnerManager>().getHaveItem();
        return StyleItemHUD.GetComponent<StyleItemHUDManager>().updateTouchItemIcon( codeList );
    }
    public void updateTextureItemIcon() {
        string[] codeList = Owner.GetComponent<OwnerManager>().getHaveItem();
        StyleItemHUD.GetComponent<StyleItemHUDManager>().updateTextureItemIcon( codeList );
    }
    #endregion

    #region [========== Style Result Function ==========]
    /// <summary>
    /// Only a true flag has an effect; passing false leaves the result view as it is.
    /// </summary>
    public void ShowResult( bool flag ) {
        if ( flag == true ) {
            StyleResult.SetActiveRecursively( true );
            StyleResult.GetComponent<StyleResultManager>().ShowResult( true );
        }
    }
    public void ShowResultViewNext() {
        StyleResult.GetComponent<StyleResultManager>().ShowResultViewNext();
    }
    public void setTotalNum( int num ) {
        StyleResult.GetComponent<StyleResultManager>().setTotalNum( num );
    }
    public bool updateTouchNextResultView() {
        return StyleResult.GetComponent<StyleResultManager>().updateTouchNextButton();
    }
    public bool updateTouchResultOK() {
        return StyleResult.GetComponent<StyleResultManager>().updateTouchOkButton();
    }
    /// <summary>
    /// Passes the code array straight to the result manager to build icons; getMotionEndResultIcon
    /// reports when their motion has ended.
    /// </summary>
    public void StyleResultCreateResultIcon( string[] DestroyCharaCode ) {
        StyleResult.GetComponent<StyleResultManager>().CreateResultIcon( DestroyCharaCode );
    }
    public bool getMotionEndResultIcon() {
        return StyleResult.GetComponent<StyleResultManager>().getMotionEndByResultIcon();
    }
    public void setBaseNum( int num ) {
        StyleResult.GetComponent<StyleResultManager>().setBaseNum( num );
    }
    /// <summary>
    /// These overloads let the number and rank be set together or separately; each one forwards to
    /// the same result setters.
    /// </summary>
    public void setBattleNumAndRank( int num, string rank ) {
        StyleResult.GetComponent<StyleResultManager>().setBattleNum( num );
        StyleResult.GetComponent<StyleResultManager>().setBattleRank( rank );
    }
    public void setBattleNumAndRank( int num ) {
        StyleResult.GetComponent<StyleResultManager>().setBattleNum( num );
    }
    public void setBattleNumAndRank( string rank ) {
        StyleResult.GetComponent<StyleResultManager>().setBattleRank( rank );
    }
    public void setSlotNumAndRank( int num, string rank ) {
        StyleResult.GetComponent<StyleResultManager>().setSlotNum( num );
        StyleResult.GetComponent<StyleResultManager>().setSlotRank( rank );
    }
    public void setSlotNumAndRank( int num ) {
        StyleResult.GetComponent<StyleResultManager>().setSlotNum( num );
    }
    public void setSlotNumAndRank( string rank ) {
        StyleResult.GetComponent<StyleResultManager>().setSlotRank( rank );
    }
    #endregion

    #region [========== Style Battle Function ==========]
    /// <summary>
    /// Showing activates the battle HUD first and then refreshes the character textures, the
    /// action, HP and SP bars, and the item icons; hiding only deactivates.
    /// </summary>
    public void ShowStyleBattle( bool flag ) {
        if ( flag == true ) {
            StyleBattleHUD.SetActiveRecursively( flag );
            StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updateCharaTex();
            this.updateStyleBattleHUDBarAct();
            this.updateStyleBattleHUDBarHP();
            this.updateStyleBattleHUDBarSP();
            this.updateStyleBattleItemIconTexture();
        } else {
            StyleBattleHUD.SetActiveRecursively( flag );
        }
    }

    public void updateStyleBattleHUDBarAct() {
        StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updateBarAct();
    }

    public void updateStyleBattleHUDBarHP() {
        StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updatBarHP();
    }

    public void updateStyleBattleHUDBarSP() {
        StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updateBarSP();
    }

    /// <summary>
    /// Passes the owned item list from Owner, which StyleBattleHUDManager applies only if it holds
    /// exactly four codes.
    /// </summary>
    public void updateStyleBattleItemIconTexture() {
        StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updateTextureItemIcon(
            Owner.GetComponent<OwnerManager>().getHaveItem() );
    }

    public int updateStyleBattleTouchItemIcon() {
        return StyleBattleHUD.GetComponent<StyleBattleHUDManager>().updateTouchItemIcon();
    }
    #endregion

    #region [========== Button Function ==========]
    /// <summary>
    /// Each tab poll returns the ButtonRequester result and, on true, highlights that tab; it does
    /// not switch any HUD itself.
    /// </summary>
    public bool updateTabButtonSkill() {
        bool flag = TabButtonSkill.GetComponent<ButtonRequester>().updateRequest();
        if ( flag == true ) {
            this.setTabButtonTex( BUTTON_KIND_SKILL );
        }
        return flag;
    }
    public bool updateTabButtonItem() {
        bool flag = TabButtonItem.GetComponent<ButtonRequester>().updateRequest();
        if ( flag == true ) {
            this.setTabButtonTex( BUTTON_KIND_ITEM );
        }
        return flag;
    }
    public bool updateTabButtonSlot() {
        bool flag = TabButtonSlot.GetComponent<ButtonRequester>().updateRequest();
        if ( flag == true ) {
            this.setTabButtonTex( BUTTON_KIND_SLOT );
        }
        return flag;
    }

    public bool updateTabButtonOption() {
        bool flag = TabButtonOption.GetComponent<ButtonRequester>().updateRequest();
        if ( flag == true ) {
            this.setTabButtonTex( BUTTON_KIND_OPTION );
        }
        return flag;
    }

    /// <summary>
    /// Resets all four tabs to their off texture and then sets the chosen one on. A kind outside 1
    /// to 4 leaves every tab off.
    /// </summary>
    private void setTabButtonTex( int kind ) {
        TabButtonSkill.guiTexture.texture = TabOffButtonTextureSkill;
        TabButtonItem.guiTexture.texture = TabOffButtonTextureItem;
        TabButtonSlot.guiTexture.texture = TabOffButtonTextureSlot;
        TabButtonOption.guiTexture.texture = TabOffButtonTextureOption;
        switch ( kind ) {
        case TabViewManager.BUTTON_KIND_SKILL:
            TabButtonSkill.guiTexture.texture = TabOnButtonTextureSkill;
            break;
        case TabViewManager.BUTTON_KIND_ITEM:
            TabButtonItem.guiTexture.texture = TabOnButtonTextureItem;
            break;
        case TabViewManager.BUTTON_KIND_SLOT:
            TabButtonSlot.guiTexture.texture = TabOnButtonTextureSlot;
            break;
        case TabViewManager.BUTTON_KIND_OPTION:
            TabButtonOption.guiTexture.texture = TabOnButtonTextureOption;
            break;
        }
    }

    /// <summary>
    /// Highlights the slot tab without polling its button, as if it had been pressed.
    /// </summary>
    public void setTabButtonSlot() {
        this.setTabButtonTex( BUTTON_KIND_SLOT );
    }
    #endregion

    #region [========== Maneger Structure ==========]
    public GameObject BossPaper;
    public GameObject FeedPaper;
    /// <summary>
    /// Its OwnerManager supplies the owned item code list used by the item and battle views.
    /// </summary>
    public GameObject Owner;
    /// <summary>
    /// The battle HUD managers reach PartyManager through this field.
    /// </summary>
    public GameObject Party;
    public GameObject StyleBattleHUD;
    public GameObject StyleSkillHUD;
    public GameObject StyleItemHUD;
    public GameObject StyleSlotHUD;
    public GameObject StyleOptionHUD;
    public GameObject StyleResult;
    public GameObject StyleRetryHUD;
    public GameObject InfomationText;
    public GameObject InfomationBox;
    public GameObject TabButtonSkill;
    public GameObject TabButtonItem;
    public GameObject TabButtonSlot;
    public GameObject TabButtonOption;
    private int SelectButton;
    #endregion

    #region [========== Texture ==========]
    /// <summary>
    /// On textures mark the selected tab and off textures mark the rest, so each tab needs both
    /// assigned.
    /// </summary>
    public Texture TabOnButtonTextureSkill;
    public Texture TabOnButtonTextureItem;
    public Texture TabOnButtonTextureSlot;
    public Texture TabOnButtonTextureOption;

    public Texture TabOffButtonTextureSkill;
    public Texture TabOffButtonTextureItem;
    public Texture TabOffButtonTextureSlot;
    public Texture TabOffButtonTextureOption;
    #endregion
    #endregion
}
