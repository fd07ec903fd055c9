/*
 * Handles the extra tab. In Phase 0, the BGM, SE and title-cut buttons flip their saved flags and
 * button textures, and the manual button moves to Phase 1, where the manual is paged or closed.
 * Tab switching is polled on every call before the phase is checked, so it works in both phases.
 */
using UnityEngine;

public class SelecterHandlerExtra : MonoBehaviour {
    public GameObject GameManager;
    private StageSelectGameManager GM;
    private SelecterFrameExtra FRAME;
    private SoundEffectPlayer SE;

    /// <summary>
    /// 0 is the options view and 1 is the open manual.
    /// </summary>
    private int Phase = 0;

    void Awake()
    {
        GM = GameManager.GetComponent<StageSelectGameManager>();
        FRAME = GameManager.GetComponent<StageSelectGameManager>().ViewerExtra.GetComponent<SelecterFrameExtra>();
        SE = GameManager.GetComponent<StageSelectGameManager>().SoundEffect.GetComponent<SoundEffectPlayer>();
    }

    public void updateHandler()
    {
        GM.updateTabButton();
        if (Phase == 0)
        {
            if (FRAME.updateButtonByBGM())
            {
                SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                // The old value is read first and the negated value is stored. Texture and music
                // follow the new state, so turning the flag off stops the BGM and shows TabOffTex.
                bool isPlayBGM = sDataShip.getOptionPlayBGM();
                sDataShip.setOptionPlayBGM(!isPlayBGM);
                if (isPlayBGM)
                {
                    GM.BGMPlayer.GetComponent<SoundBackPlayer>().StopSound();
                    FRAME.ButtonBGM.guiTexture.texture = FRAME.TabOffTex;
                }
                else
                {
                    GM.BGMPlayer.GetComponent<SoundBackPlayer>().PlaySound();
                    FRAME.ButtonBGM.guiTexture.texture = FRAME.TabOnTex;
                }
            }
            else if (FRAME.updateButtonBySE())
            {
                SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                bool isPlaySE = sDataShip.getOptionPlaySE();
                sDataShip.setOptionPlaySE(!isPlaySE);
                    if (isPlaySE)
                    {
                        FRAME.ButtonSE.guiTexture.texture = FRAME.TabOffTex;
                    }
                    else
                    {
                        FRAME.ButtonSE.guiTexture.texture = FRAME.TabOnTex;
                    }
            }
            else if (FRAME.updateButtonTitleCut())
            {
                SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
                bool isCut = sDataShip.getTitleCut();
                sDataShip.setTitleCut(!isCut);
                if (isCut)
                {
                    FRAME.ButtonTitleCut.guiTexture.texture = FRAME.TabOffTex;
                }
                else
                {
                    FRAME.ButtonTitleCut.guiTexture.texture = FRAME.TabOnTex;
                }
            }
            else if (FRAME.updateButtonManual())
            {
                // ShowFrameManual sets page 1, then updateManualPage loads it and shows only the
                // right arrow.
                Phase = 1;
                FRAME.ShowFrameManual(true);
                FRAME.updateManualPage();
            }
        }
        else if(Phase == 1)
        {
            if (FRAME.updateButtonManualCancel())
            {
                Phase = 0;
                FRAME.ShowFrameManual(false);
            }
            else if (FRAME.updateButtonManualLeft())
            {
                // Paging relies on setViewPage's clamp, and the arrow at an end is hidden anyway
                // and reports no press.
                FRAME.setViewPage(FRAME.getViewPage() - 1);
                FRAME.updateManualPage();
            }
            else if (FRAME.updateButtonManualRight())
            {
                FRAME.setViewPage(FRAME.getViewPage() + 1);
                FRAME.updateManualPage();
            }
        }
	}
}
