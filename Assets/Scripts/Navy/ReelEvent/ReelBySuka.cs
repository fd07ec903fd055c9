/*
 * Shows an info bar message, keeps it up for the configured wait time, hides it and then reports
 * completion. updateHandler must be called repeatedly because Timer adds Time.deltaTime on each
 * call; it ignores getHitNum and changes no game state.
 */
using UnityEngine;
public class ReelBySuka : MonoBehaviour {

	//リーク先ハンドラの中処理用
	private int Phase = 0;
	OptionParameter OPTION;
	TabViewManager TAB;
	private float Timer = 0f;

	void Start () {
		TAB = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().TabView.GetComponent<TabViewManager>();
		OPTION = GameObject.FindWithTag("Option").GetComponent<OptionParameter>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0:
			TAB.ShowInfobar("スカ");
			Phase++;
			break;
		case 1:
			if(Timer > OPTION.getReelEventWaitMsgTime()){
				TAB.HideInfobar();
				Timer = 0f;
				Phase++;
			}else{
				Timer+= Time.deltaTime;
			}
			break;
		default:
			Phase=0;
			return true;
		}
		return false;
	}

}
