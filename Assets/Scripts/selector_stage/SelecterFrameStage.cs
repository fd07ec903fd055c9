/*
 * Draws the stage-select panel. updateStageArrow reads the cleared-stage count from SaveDataShip
 * and, for the selected stage, sets the shown stage chips, a pointer on the selected chip, its
 * encounter plate and clear flag when cleared, its name and sky and ground textures, and which
 * arrow buttons appear. Stages are numbered from 1, while the chip and plate arrays start at 0.
 * The button methods are polled by the stage handler.
 */
using UnityEngine;

public class SelecterFrameStage : MonoBehaviour{

	private const int STAGE_MAX = 30;
	private const int STAGE_MIN = 1;
	public GameObject ButtonStageEnter;
	public GameObject ButtonStageArrowRight;
	public GameObject ButtonStageArrowLeft;
	public GameObject OccupFlag;
	public GameObject StageName;
	public Material StageSky;
	public Material StageGround;
	public GameObject[] EncountPlate;
	public GameObject[] StageChip;
	public GameObject StagePointer;
	public GameObject PolyStageBackTexture;

	public bool updateButtonByStageEnter(){
		return ButtonStageEnter.GetComponent<ButtonRequester>().updateRequest();
	}

	/// <summary>
	/// A hidden arrow never reports a press.
	/// </summary>
	public bool updateButtonByStageArrowLeft(){
			return ButtonStageArrowLeft.active && ButtonStageArrowLeft.GetComponent<ButtonRequester>().updateRequest();
	}

	public bool updateButtonByStageArrowRight(){
		return ButtonStageArrowRight.active && ButtonStageArrowRight.GetComponent<ButtonRequester>().updateRequest();
	}

	private void updateStageTexture(string code){
		DatabaseStage dataStage = GameObject.FindGameObjectWithTag("DbStage").GetComponent<DatabaseStage>();
		StageName.guiText.text = dataStage.getName(code);
		this.StageSky.mainTexture = dataStage.getTextureSky(code);
		this.StageGround.mainTexture = dataStage.getTextureGround(code);
		PolyStageBackTexture.guiTexture.texture = dataStage.getTextureSky(code);
	}

	private void updateStagePointer(int selectStage, int clear){
		for(int i = 0; i < StageChip.Length; i++){
			// Shows chips 0 through clear, which are the cleared stages plus the next one; with
			// clear 3, chips 0 to 3 appear.
			if(i <= clear){
				StageChip[i].SetActiveRecursively(true);
			}else{
				StageChip[i].SetActiveRecursively(false);
			}
		}
		// The pointer is hidden first and shown only over an active chip. Any exception, such as
		// selectStage lying beyond the chip array, is swallowed and leaves the pointer hidden.
		try{
			StagePointer.SetActiveRecursively(false);
			if(StageChip[selectStage - 1].active){
				StagePointer.SetActiveRecursively(true);
				StagePointer.transform.position = new Vector3(StageChip[selectStage - 1].transform.position.x,StageChip[selectStage - 1].transform.position.y,StagePointer.transform.position.z);
			}
		}catch{}
	}

	private void updateEncountPlate(int selectStage, int clearStage){
		for(int i = 0; i < EncountPlate.Length; i++){
			EncountPlate[i].SetActiveRecursively(false);
		}
		// Plates appear only for cleared stages, so EncountPlate needs an entry at selectStage - 1
		// for every stage that can be cleared.
		if(selectStage <= clearStage){
			EncountPlate[selectStage - 1].SetActiveRecursively(true);
		}
	}

	public void updateStageArrow(int selectStage){
		SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();

		//クリアステージの取得
		int clearStage = saveData.getClearStage();

		updateStagePointer(selectStage, clearStage);
		updateEncountPlate(selectStage, clearStage);

		//選択ステージ背景とステージ名を変更
		updateStageTexture("Stage" + selectStage);

		//完了フラグ
		if(selectStage <= clearStage){
			this.OccupFlag.SetActiveRecursively(true);
		}else{
			this.OccupFlag.SetActiveRecursively(false);
		}

		//矢印ボタンの表示非表示切り替え
		if(selectStage == STAGE_MAX){
			//最大
			this.ShowButtonArrowRight(false);
			this.ShowButtonArrowLeft(true);
		}else if(selectStage == STAGE_MIN){
			//最小
			if(clearStage == 0){
				this.ShowButtonArrowRight(false);
				this.ShowButtonArrowLeft(false);
			}else{
				this.ShowButtonArrowRight(true);
				this.ShowButtonArrowLeft(false);
			}
		}else{
			//中間
			if(selectStage > clearStage){
				this.ShowButtonArrowRight(false);
				this.ShowButtonArrowLeft(true);
			}else if(selectStage <= clearStage){
				this.ShowButtonArrowRight(true);
				this.ShowButtonArrowLeft(true);
			}
		}
	}

	public void ShowFrame(bool flag){
		// Activating the whole hierarchy turns on every child, so updateStageArrow must run
		// afterwards to hide the pointer, plates, flag and arrows that should stay off.
		this.gameObject.SetActiveRecursively(flag);
		if(flag){
			SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			this.updateStageArrow(saveData.getSelectedStage());
		}
	}

	public void ShowButtonArrowLeft(bool flag){
		this.ButtonStageArrowLeft.SetActiveRecursively(flag);
	}

	public void ShowButtonArrowRight(bool flag){
		this.ButtonStageArrowRight.SetActiveRecursively(flag);
	}
}
