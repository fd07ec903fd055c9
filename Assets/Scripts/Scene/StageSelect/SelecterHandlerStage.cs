/*
 * Handles the stage tab. The arrow buttons move the saved selected stage number by one and redraw
 * the frame. The enter button records that number as the stage to play and loads the scene named
 * Stage plus the number. Once loading starts, Update logs the stream progress of that scene.
 */
using UnityEngine;

public class SelecterHandlerStage : MonoBehaviour {

    public GameObject GameManager;
    private StageSelectGameManager GM;
    private SelecterFrameStage FRAME;
    private SoundEffectPlayer SE;

    private bool IsLoad;
    private string LoadStageName;

    private void Awake()
    {
        //各メンバの初期化
        GM = GameManager.GetComponent<StageSelectGameManager>();
        FRAME = GameManager.GetComponent<StageSelectGameManager>().ViewerStage.GetComponent<SelecterFrameStage>();
        SE = GameManager.GetComponent<StageSelectGameManager>().SoundEffect.GetComponent<SoundEffectPlayer>();
    }

    private void Update()
    {
        // Only logs progress; the load itself is started in updateHandler.
        if (IsLoad)
        {
            float progres = Application.GetStreamProgressForLevel(LoadStageName);
            Debug.Log("LoadingPercent : "+progres);
        }
    }

    //フレーム毎のハンドラを呼び出すメソッド
    public void updateHandler()
    {
        if (FRAME.updateButtonByStageArrowRight())
        {
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            int hStage = sDataShip.getSelectedStage();
            // The frame is redrawn with the new number before the save is changed.
            FRAME.updateStageArrow(hStage+1);
            sDataShip.setSelectedStage(hStage + 1);
        }
        else if (FRAME.updateButtonByStageArrowLeft())
        {
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            int hStage = sDataShip.getSelectedStage();
            FRAME.updateStageArrow(hStage - 1);
            sDataShip.setSelectedStage(hStage - 1);
        }
        else if (FRAME.updateButtonByStageEnter())
        {
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            int hStage = sDataShip.getSelectedStage();
            sDataShip.setPlayStage(hStage);
            // Example: selected stage 3 loads the scene "Stage3".
            LoadStageName = "Stage" + hStage;
            IsLoad = true;
            Debug.Log("LoadScene : " + LoadStageName);
            Application.LoadLevel(LoadStageName);
        }
        //タブ切り替え処理
        else
        {
            // Tab switching runs only when no stage button was pressed on this call.
            GM.updateTabButton();
        }

        
    }
}
