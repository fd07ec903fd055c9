/*
 * Runs a three-step reel event through repeated updateHandler calls. The first call shows an info
 * bar message and cross-fades the background music. The second spawns enemies according to the hit
 * number. The third resets Phase to 0 and returns true so the event can run again.
 */
using UnityEngine;
public class ReelByEncount : MonoBehaviour {

	//リーク先ハンドラの中処理用
	private int Phase = 0;
	GameManager GM;
	TabViewManager      TAB;
	EnemyManager        ENEMY;
	SoundBackPlayer BGM;

	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		ENEMY = GM.Enemy.GetComponent<EnemyManager>();
		BGM = GM.BGM.GetComponent<SoundBackPlayer>();
	}

	//---------------------------------------------------------------
	//リールイベントの操作をする
	//リールイベントが終わったらtrueを返す
	public bool updateHandler( int getHitNum ){
		switch(Phase){
		case 0: 
			TAB.ShowInfobar("エンカウント！");
			BGM.CrossFeedPlaySound(true,false); //ボス戦BGMのONにする
			Phase++;
			break;
		case 1: 
			resultProccess(getHitNum) ;
			Phase++;
			break;
		default:
			Phase=0;
			return true;
		}
		return false;
	}

	//ハンドラの結果を処理する
	void resultProccess( int getHitNum){
		Debug.Log(gameObject.name + " run Handler process By ENCOUNT : " + getHitNum);
		// Hit numbers 1 to 3 go straight to CreateEnemy; any other value only logs an error and
		// spawns nothing.
		switch( getHitNum ){
		case 1:
			ENEMY.CreateEnemy(1);
			break;
		case 2:
			ENEMY.CreateEnemy(2);
			break;
		case 3:
			ENEMY.CreateEnemy(3);
			break;
		default:
			Debug.LogError(gameObject.name + " : not found hit num ");
			break;
		}
	}

}
