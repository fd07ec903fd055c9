/*
 * Runs the stage-select screen's four tabs: Phase 0 to 3 picks stage, Gatya, shop or extra. Update
 * forwards each frame to that tab's handler component on this object. Handlers call
 * updateTabButton when nothing else was pressed. A tab press then changes Phase, shows only that
 * tab's frame and redraws the tab textures. Phase is set only here and in updateTabButton, so it
 * always stays within 0 to 3.
 */
using UnityEngine;

public class StageSelectGameManager : MonoBehaviour {

	private int Phase = 0;

	public GameObject StageEnter;	//Stage移動用GameObject
	public GameObject ViewerStage;	//ステージ選択持ち
	public GameObject ViewerGatya;	//ガチャ選択持ち
	public GameObject ViewerShop;	//ショップ選択持ち
	public GameObject ViewerExtra;	//エクストラ選択持ち
	public GameObject SoundEffect;	//SE音再生Object
	public GameObject BGMPlayer;	//BGM再生オブジェクト
	public GameObject TabButtonStage;	//タブボタン
	public GameObject TabButtonGatya;	//タブボタン
	public GameObject TabButtonItem;	//タブボタン
	public GameObject TabButtonExtra;	//タブボタン
	public Texture[] TabButtonOn;
	public Texture[] TabButtonOff;

	/// <summary>
	/// Starts on the stage tab, showing its frame and hiding the other three.
	/// </summary>
	void Start () {
		this.Phase = 0;
		updateTabButtonTexture();
		ViewerStage.GetComponent<SelecterFrameStage>().ShowFrame(true);
		ViewerGatya.GetComponent<SelecterFrameGatya>().ShowGatyaFrame(false);
		ViewerShop.GetComponent<SelecterFrameShop>().ShowFrame(false);
		ViewerExtra.GetComponent<SelecterFrameExtra>().ShowFrame(false);
		this.BGMPlayer.GetComponent<SoundBackPlayer>().PlaySound();
	}

	void Update () {
		switch(Phase){
		case 0:
			base.GetComponent<SelecterHandlerStage>().updateHandler();
			break;
		case 1:
			base.GetComponent<SelecterHandlerGatya>().updateHandler();
			break;
		case 2:
			this.GetComponent<SelecterHandlerShop>().updateHandler();
			break;
		case 3:
			this.GetComponent<SelecterHandlerExtra>().updateHandler();
			break;
		default:break;
		}
	}

	/// <summary>
	/// All four buttons are polled before any result is checked; if several report a press, stage
	/// wins over Gatya, then item, then extra.
	/// </summary>
	public void updateTabButton(){
		bool pressStage = TabButtonStage.GetComponent<ButtonRequester>().updateRequest();
		bool pressGatya = TabButtonGatya.GetComponent<ButtonRequester>().updateRequest();
		bool pressItem = TabButtonItem.GetComponent<ButtonRequester>().updateRequest();
		bool pressExtra = TabButtonExtra.GetComponent<ButtonRequester>().updateRequest();
		bool exchange = true;
		if(pressStage){
			Phase = 0;
		}else if(pressGatya){
			Phase = 1;
		}else if(pressItem){
			Phase = 2;
		}else if(pressExtra){
			Phase = 3;
		}else{
			exchange = false;
		}
		// Frames and textures are redrawn only when some tab was pressed, even if it is the
		// current one.
		if(exchange){
			updateShowFrame();
			updateTabButtonTexture();
		}
	}

	private void updateShowFrame(){
		// Hides all four frames first, so exactly one is visible after the switch.
		ViewerStage.GetComponent<SelecterFrameStage>().ShowFrame(false);
		ViewerGatya.GetComponent<SelecterFrameGatya>().ShowGatyaFrame(false);
		ViewerShop.GetComponent<SelecterFrameShop>().ShowFrame(false);
		ViewerExtra.GetComponent<SelecterFrameExtra>().ShowFrame(false);
		switch(Phase){
		case 0:
			ViewerStage.GetComponent<SelecterFrameStage>().ShowFrame(true);
			break;
		case 1:
			ViewerGatya.GetComponent<SelecterFrameGatya>().ShowGatyaFrame(true);
			break;
		case 2:
			ViewerShop.GetComponent<SelecterFrameShop>().ShowFrame(true);
			break;
		case 3:
			ViewerExtra.GetComponent<SelecterFrameExtra>().ShowFrame(true);
			break;
		}
	}

	private void updateTabButtonTexture(){
		// TabButtonOn and TabButtonOff are indexed in tab order (stage, Gatya, item, extra) and
		// need at least four entries.
		TabButtonStage.guiTexture.texture = TabButtonOff[0];
		TabButtonGatya.guiTexture.texture = TabButtonOff[1];
		TabButtonItem.guiTexture.texture = TabButtonOff[2];
		TabButtonExtra.guiTexture.texture = TabButtonOff[3];
		switch(Phase){
		case 0:
			TabButtonStage.guiTexture.texture = TabButtonOn[Phase];
			break;
		case 1:
			TabButtonGatya.guiTexture.texture = TabButtonOn[Phase];
			break;
		case 2:
			TabButtonItem.guiTexture.texture = TabButtonOn[Phase];
			break;
		case 3:
			TabButtonExtra.guiTexture.texture = TabButtonOn[Phase];
			break;
		}
	}
}
