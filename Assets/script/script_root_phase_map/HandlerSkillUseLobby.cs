/*
 * Runs a party member's skill on the field outside battle, as a per-frame phase machine. setLaunch
 * records which member acts and which flow to return to. updateHandler then checks that the member
 * is alive, has enough SP and has a skill of an accepted element, and spends the SP. Next it moves
 * the camera, plays the hop, icon, info bar and sound, and polls the matching skill object's
 * handler each frame until it reports completion. Whether the skill runs or is refused, control
 * returns to the stored flow.
 */
using UnityEngine;

public class HandlerSkillUseLobby : MonoBehaviour {
#region inspector setting
					/// <summary>
					/// One object per skill code and level, each holding the component SkillHandler
					/// looks up for that code. Heal, cure and reza codes use the healing handler,
					/// farm codes the gold handler, and the rest the reel-adding handler.
					/// </summary>
					public GameObject Heal1;
					public GameObject Heal2;
					public GameObject Heal3;
					public GameObject Heal4;
					public GameObject Heal5;
					public GameObject Cure1;
					public GameObject Cure2;
					public GameObject Cure3;
					public GameObject Cure4;
					public GameObject Cure5;
					public GameObject Rezarect1;
					public GameObject Rezarect2;
					public GameObject Rezarect3;
					public GameObject Rezarect4;
					public GameObject Rezarect5;
					public GameObject Farm1;
					public GameObject Farm2;
					public GameObject Farm3;
					public GameObject Farm4;
					public GameObject Farm5;
					public GameObject Slow1;
					public GameObject Slow2;
					public GameObject Slow3;
					public GameObject Slow4;
					public GameObject Slow5;
public GameObject Potion1;
public GameObject Potion2;
public GameObject Potion3;
public GameObject Potion4;
public GameObject Potion5;
public GameObject Etel1;
public GameObject Etel2;
public GameObject Etel3;
public GameObject Etel4;
public GameObject Etel5;
public GameObject Weapon1;
public GameObject Weapon2;
public GameObject Weapon3;
public GameObject Weapon4;
public GameObject Weapon5;
public GameObject Deffence1;
public GameObject Deffence2;
public GameObject Deffence3;
public GameObject Deffence4;
public GameObject Deffence5;
public GameObject Provoc1;
public GameObject Provoc2;
public GameObject Provoc3;
public GameObject Provoc4;
public GameObject Provoc5;
public GameObject Step;
#endregion
#region inner variable
					/// <summary>
					/// Party slot of the acting member, used for the SP and death checks and for
					/// the field box position of the icon.
					/// </summary>
					private int UseCharaIndex;
					private string UseSkillCode;
					private string UseSkillName;
					/// <summary>
					/// Flow resumed when the skill finishes or is refused; HandlerWaitRoll passes
					/// its own current flow here.
					/// </summary>
					private string ReturnFlowName;
					private int Phase;
#endregion
#region Cache Component
					private GameManager GM;
					private PartyManager PARTY;
					private TabViewManager TAB;
					private PolyFieldViewManager FIELD;
					private DatabaseSkill DBSKILL;
					private SoundEffectPlayer SE;
#endregion

#region public call method
/// <summary>
/// Must be called before the flow switches to this handler, because it resets Phase to 0 and fixes
/// the skill code and display name that the later phases read.
/// </summary>
public void setLaunch(int getCharaIndex ,string returnFlowName) {
    Debug.Log("LaunchLobbySkill");
    CharacterAccesser DATA =PARTY.getPlayerAccesser(getCharaIndex);
    UseCharaIndex = getCharaIndex;
    UseSkillCode = DATA.getSkillCode();
    UseSkillName = DBSKILL.getName(UseSkillCode);
    ReturnFlowName =returnFlowName;
    Phase = 0;
}
#endregion
#region private call method
    /// <summary>
    /// Returns true only when the user is alive, has at least the skill's SP cost, and the element
    /// matches one of the two accepted strings; any other element refuses the skill. On success the
    /// SP is spent here: a cost of 5 from 8 leaves 3, and SP equal to the cost is enough.
    /// </summary>
    private bool DoCanSkill() {
        bool isCheck =true;
        bool isDead =PARTY.getPlayerFunction(UseCharaIndex).getIsDead();
        int needSP =DBSKILL.getSp(UseSkillCode);
        int haveSP =PARTY.getPlayerAccesser( UseCharaIndex).getSP();
        string skillElement =DBSKILL.getElement(UseSkillCode);
        if(isDead ) isCheck = false;
        Debug.Log("isCheck : " + isCheck);
        if(needSP > haveSP) isCheck = false;
        Debug.Log("isCheck : " + isCheck);
        if(skillElement == "スロット") {
        }
                                                                                                        else if(skillElement == "回復") {
                                                                                                        }
                                                                                                        else {
            isCheck = false;
        }
        Debug.Log("isCheck : " + isCheck);
        if(isCheck) {
            PARTY.getPlayerAccesser(UseCharaIndex).setSP(haveSP - needSP);
            TAB.updateStyleSkillIcon();
        }
        return isCheck;
    }
#endregion private call method

public void updateHandler() {
    switch(Phase) {
    case 0:
        // A refused skill sets Phase to -1, which falls through to the default branch and returns
        // to the stored flow with no camera move or effects.
        if(DoCanSkill()) {
            Phase ++;
        }
        else{
            Debug.Log("can not lobby skill");
            Phase = -1;
        }
        break;
    case 1:
        // Camera position 2 is requested once; the next phase waits for the move to end.
        FIELD.CameraMove(2);
        Phase ++;
        break;
    case 2:
        if(FIELD.CameraMoveEnd()) {
            Phase ++;
        }
        break;
    case 3:
        // The icon, hop motion, info bar text and sound all start in the same frame. Phase 4 waits
        // until both the hop and the icon motion report that they have finished.
        FIELD.CreateSkillIcon( FIELD.PolyPlayerBox[UseCharaIndex].transform.position ,UseSkillCode );
        FIELD.setMotionPyon(true ,UseCharaIndex );
        TAB.ShowInfobar("スキル "+UseSkillName);
        SE.PlaySE("pyoko");
        Phase ++;
        break;
    case 4:
        if(FIELD.getMotionEndPyon(true ,UseCharaIndex ) &&FIELD.getMotionEndSkillIcon()) {
            Phase ++;
        }
        break;
    case 5:
        // The skill's own handler is polled each frame until it returns true. Then the info bar is
        // hidden, the camera goes back to position 0 and the stored flow resumes.
        if(SkillHandler() ) {
            Phase = 0;
            TAB.HideInfobar();
            FIELD.CameraMove(0);
            GM.setFlowByName( ReturnFlowName );
            Phase ++;
        }
        break;
    default:
        Phase = 0;
        GM.setFlowByName( ReturnFlowName );
        break;
    }
}
/// <summary>
/// Dispatches on the exact skill code string to that level's object and returns its handler's
/// completion flag. Potion, etel, weapon, defence, provoc and step codes all use the reel-adding
/// handler type. An unknown code logs an error and returns true, so the sequence ends instead of
/// waiting.
/// </summary>
private bool SkillHandler() {
    switch( UseSkillCode ) {
    case "heal1":
        return Heal1.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "heal2":
        return Heal2.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "heal3":
        return Heal3.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "heal4":
        return Heal4.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "heal5":
        return Heal5.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "cure1":
        return Cure1.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "cure2":
        return Cure2.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "cure3":
        return Cure3.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "cure4":
        return Cure4.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "cure5":
        return Cure5.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "reza1":
        return Rezarect1.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "reza2":
        return Rezarect2.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "reza3":
        return Rezarect3.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "reza4":
        return Rezarect4.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "reza5":
        return Rezarect5.GetComponent<LobbySkillHandlerByHealing>().updateHandler();
    case "farm1":
        return Farm1.GetComponent<LobbySkillHandlerByGetgold>().updateHandler();
    case "farm2":
        return Farm2.GetComponent<LobbySkillHandlerByGetgold>().updateHandler();
    case "farm3":
        return Farm3.GetComponent<LobbySkillHandlerByGetgold>().updateHandler();
    case "farm4":
        return Farm4.GetComponent<LobbySkillHandlerByGetgold>().updateHandler();
    case "farm5":
        return Farm5.GetComponent<LobbySkillHandlerByGetgold>().updateHandler();
    case "slow1":
        return Slow1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
    case "slow2":
        return Slow2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
    case "slow3":
        return Slow3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
    case "slow4":
        return Slow4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
    case "slow5":
        return Slow5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "potion1":
        return Potion1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "potion2":
        return Potion2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "potion3":
        return Potion3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "potion4":
        return Potion4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "potion5":
        return Potion5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "etel1":
        return Etel1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "etel2":
        return Etel2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "etel3":
        return Etel3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "etel4":
        return Etel4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "etel5":
        return Etel5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "weapon1":
        return Weapon1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "weapon2":
        return Weapon2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "weapon3":
        return Weapon3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "weapon4":
        return Weapon4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "weapon5":
        return Weapon5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "defence1":
        return Deffence1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "defence2":
        return Deffence2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "defence3":
        return Deffence3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "defence4":
        return Deffence4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "defence5":
        return Deffence5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "provoc1":
        return Provoc1.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "provoc2":
        return Provoc2.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "provoc3":
        return Provoc3.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "provoc4":
        return Provoc4.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "provoc5":
        return Provoc5.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
case "step":
        return Step.GetComponent<LobbySkillHandlerByAddReel>().updateHandler();
    default:
        Debug.LogError("Not found skill : "+UseSkillCode);
        break;
    }
    return true;
}
#region call Start
    /// <summary>
    /// Caches the managers and the skill database; setLaunch reads PARTY and DBSKILL, so it depends
    /// on Start having run.
    /// </summary>
    void Start(){
        GM      = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        PARTY    =GM.Party.GetComponent<PartyManager>();
        TAB = GM.TabView.GetComponent<TabViewManager>();
        FIELD = GM.PolyField.GetComponent<PolyFieldViewManager>();
        DBSKILL = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
        SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
    }

#endregion Start
}
