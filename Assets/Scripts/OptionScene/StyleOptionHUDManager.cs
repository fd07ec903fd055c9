/*
 * Runs the options panel: three game speed buttons, BGM and SE toggles, and a give-up button
 * behind a confirmation window. Each update method polls its ButtonRequester. On a touch it writes
 * the change to the OptionParameter found by the "Option" tag in Start and changes the button's
 * texture or alpha. The confirmation window is hidden in Awake and again whenever the panel is
 * shown.
 */
using UnityEngine;

public class StyleOptionHUDManager : MonoBehaviour {
	private OptionParameter OPTION;

	[SerializeField]
	public Texture ButtonOnTexture;
	//ボタン押したときの灰色テクスチャ
	[SerializeField]
	public Texture ButtonOffTexture;

	/*
	ゲーム速度変更ボタンの一群
	*/
	[SerializeField]
	public GameObject ButtonSpeedNormal;

	[SerializeField]
	public GameObject ButtonSpeedHigh;

	[SerializeField]
	public GameObject ButtonSpeedHighest;

	/*
		BGMとSEの音量を調節するオンオフボタン
	*/
	[SerializeField]
	public GameObject ButtonBGMOnOff;

	[SerializeField]
	public GameObject ButtonSEOnOff;


	[SerializeField]
	public GameObject ButtonGiveup;

	//降参確認ウィンドウ（初期状態は見えない状態で格納しておく）
	[SerializeField]
	public GameObject WindowRetGiveup;
	//降参確認ウィンドウのボタンYesのボタン
	[SerializeField]
	public GameObject ButtonGiveupYes;
	//降参確認ウィンドウのボタンNoのボタン
	[SerializeField]
	public GameObject ButtonGiveupNo;

	void Awake(){
		WindowRetGiveup.SetActiveRecursively(false);
	}

	// Use this for initialization
	void Start () {
		OPTION = GameObject.FindGameObjectWithTag("Option").GetComponent<OptionParameter>();
	}

	public void ShowOption( bool getBool ) {
		if (getBool) {
			this.gameObject.SetActiveRecursively(true);
			WindowRetGiveup.SetActiveRecursively(false);
		} else {
			this.gameObject.SetActiveRecursively(false);
		}
	}

	private void setSpeedButtonAlpha(float getValue){
		Color buff = new Color( 0.5f, 0.5f, 0.5f, getValue );
		ButtonSpeedNormal.guiTexture.color = buff;
		ButtonSpeedHighest.guiTexture.color = buff;
		ButtonSpeedHigh.guiTexture.color = buff;

	}

	public void updateTouchSpeed(){
		// Buttons are checked in this order, so if several report a touch in one frame the last
		// one's level is stored.
		updateTouchSpeedObject( ButtonSpeedNormal, 0 );
		updateTouchSpeedObject( ButtonSpeedHigh, 1 );
		updateTouchSpeedObject( ButtonSpeedHighest, 2 );
	}
	private void updateTouchSpeedObject( GameObject ButtonObject, int setSpeedLv ){

		bool isTouch = ButtonObject.GetComponent<ButtonRequester>().updateRequest();
		if (isTouch) {
			// All three dim to alpha 0.2, then the touched one goes to 0.5, so only the chosen
			// speed stands out.
			setSpeedButtonAlpha(0.2f);
			ButtonObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			OPTION.setSpeedLv(setSpeedLv);
		}
	}

	public void updateTouchBGM(){
		bool isTouch = ButtonBGMOnOff.GetComponent<ButtonRequester>().updateRequest();
		if (isTouch) {
			// The toggle flips the stored setting. Off sets the off texture and alpha 0.2; on sets
			// the on texture and alpha 0.5.
			bool isPlayBGM = OPTION.getSoundBGM();
			if(isPlayBGM){
				OPTION.setBgm(false);
				ButtonBGMOnOff.guiTexture.texture = ButtonOffTexture;
				ButtonBGMOnOff.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
			}else{
				OPTION.setBgm(true);
				ButtonBGMOnOff.guiTexture.texture = ButtonOnTexture;
				ButtonBGMOnOff.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
		}
	}
	public void updateTouchSE(){
		bool isTouch = ButtonSEOnOff.GetComponent<ButtonRequester>().updateRequest();
		if (isTouch) {

			// Same toggle pattern as the BGM button.
			bool isPlaySE = OPTION.getSoundEffect();
			if(isPlaySE){
				OPTION.setSE(false);
				ButtonSEOnOff.guiTexture.texture = ButtonOffTexture;
				ButtonSEOnOff.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
			}else{
				OPTION.setSE(true);
				ButtonSEOnOff.guiTexture.texture = ButtonOnTexture;
				ButtonSEOnOff.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
		}
	}
	public bool updateTouchGiveup(){
		bool isTouch = ButtonGiveup.GetComponent<ButtonRequester>().updateRequest();
		// While the confirmation window is open, give-up touches are ignored and return false. The
		// first touch opens the window and returns true.
		if(!WindowRetGiveup.active){
			if(isTouch){
				WindowRetGiveup.SetActiveRecursively(true);
			}
			return isTouch;
		}else{
			return false;
		}
	}
	//降参を確認するボタンのYESボタンにタッチされたか監視
	public bool updateTouchRetGiveupYes(){
		return ButtonGiveupYes.GetComponent<ButtonRequester>().updateRequest();
	}
	//降参を確認するボタンのNOボタンにタッチされたか監視
	public bool updateTouchRetGiveupNo(){
		return ButtonGiveupNo.GetComponent<ButtonRequester>().updateRequest();
	}
}
