/*
 * Drives one dropped field item through a delayed fall to GroundY, a jelly squash and a single
 * bounce, all in Update. Awake deactivates the object. setLaunch stores the parameters, raises the
 * object DropDistance above GroundY and re-activates it. Launch stays false until the item's delay
 * LaunchTime passes, and then a sound plays. The phases then advance on Timer: fall, record
 * position and scale, squash and restore, bounce up, bounce down, finish. getEnd turns true once
 * the last phase pins the item to GroundY.
 */
using UnityEngine;

public class MotionFieldItemFall : MonoBehaviour {

	//状態管理
	private bool Launch; //起動中
	private bool End;//終了
	
	private float GroundY;//地面のY座標

	private float DropDistance;
	private float BoundDistance;

	private float DropTime;
	private float BoundTime;
	private float LaunchTime;//開始までの時間
	private float Timer;//タイマー

	//パラメータ
	private int Phase;//フェーズ管理
	
	//ゼリー用
	private float ZerryXTime = 0f;//潰し時間
	private float ZerryXScale = 0f;//潰し量

	private Vector3 ZerryRecPosition;
	private Vector3 ZerryRecScale;



	void Awake(){
		//リソース整理
		this.gameObject.SetActiveRecursively(false);

	}
	/// <summary>
	/// Launch is cleared so Update counts the delay first. X and Z from instantiation are kept;
	/// only Y is reset.
	/// </summary>
	public void setLaunch(float getGroundY,float getDropDistance,float getBoundDistance,float getDropTime,float getBoundTime,float getLaunchTimeLater){
		GroundY = getGroundY;
		DropDistance = getDropDistance;
		BoundDistance = getBoundDistance;
		DropTime = getDropTime;
		BoundTime = getBoundTime;
		LaunchTime = getLaunchTimeLater;

		Timer = 0;//タイマー初期化
		Launch = false;
		End = false;
		Phase = 0;

		//高さを再度初期化
		this.gameObject.transform.position = new Vector3 (gameObject.transform.position.x, GroundY+DropDistance, gameObject.transform.position.z);


		this.gameObject.SetActiveRecursively(true);


	}
	public bool getEnd(){
		return this.End;
	}
	void Update () {
		if (Launch) {
			if(!End){

				Timer += Time.deltaTime;

				if(Phase == 0){
					//落下
					updateByFall();
					
					// The frame that passes DropTime may already have placed the item a little
					// below GroundY through updateByFall; the snap corrects that.
					if(this.Timer > this.DropTime ){
						Phase ++;

						Timer = 0;
						
						//地面に貼り着ける
						this.gameObject.transform.position = new Vector3(gameObject.transform.position.x,GroundY,gameObject.transform.position.z);
					}

				}else if(Phase == 1){
					//ゼリー化の前に位置を記録
					ZerryRecPosition = gameObject.transform.position;
					ZerryRecScale = gameObject.transform.localScale;


					//潰し値を算出
					ZerryXScale = gameObject.transform.localScale.x*0.5f;
					ZerryXTime = 0.1f;
					Phase ++;

				}else if(Phase == 2){
					//バウンドへ
					if(updateZerryMotion()){
						Timer = 0;
						Phase ++;
					}

				}else if(Phase ==3){
					//バウンド上がり
					updateByBoundUp();
					if(this.Timer > this.BoundTime/2){
						Timer = 0;
						Phase ++;
					}
				}else if(Phase == 4){
					//バウンド下がり
					updateByBoundDown();
					if(this.Timer > this.BoundTime/2){
						Timer = 0;
						Phase ++;
					}

				}else{

					// Phase 5 sets End and pins the item to GroundY with zero rotation. End then
					// blocks further phase updates.
					End = true;

					this.gameObject.transform.position = new Vector3(gameObject.transform.position.x,GroundY,gameObject.transform.position.z);
					this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
				}
			}
			
			
		}else{
			// Before launch, Timer counts this item's delay. With LaunchTimeBetween 0.2, item 3
			// waits 0.6 seconds.
			Timer += Time.deltaTime;
			if(Timer > LaunchTime){
				GameManager mClass = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
				mClass.SoundEffect.GetComponent<SoundEffectPlayer>().PlaySE("poyon");
				Timer = 0f;
				Launch = true;
				
			}
			
		}
	}

	/// <summary>
	/// Linear fall: at per 0.5, Y is GroundY plus half DropDistance.
	/// </summary>
	private void updateByFall(){
		float per = Timer / this.DropTime;
		float fullD = DropDistance;
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,GroundY+fullD-fullD*per,this.gameObject.transform.position.z );
		
		
		
		
	}

	private void updateByBoundUp(){
		float per = this.Timer/(this.BoundTime/2);
		float fullD = this.BoundDistance;
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,GroundY+fullD*per,this.gameObject.transform.position.z );
		
		
	}
	/// <summary>
	/// Mirrors updateByBoundUp, moving from GroundY plus BoundDistance back down to GroundY.
	/// </summary>
	private void updateByBoundDown(){
		float per = this.Timer/(this.BoundTime/2);
		float fullD = this.BoundDistance;
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, GroundY+BoundDistance - fullD*per,this.gameObject.transform.position.z );
		
	}

	/// <summary>
	/// Over ZerryXTime, X widens and Y shrinks by ZerryXScale, and over the next ZerryXTime both
	/// return. The Y position is scaled by the same ratio as the Y scale. For example, scale 1 and
	/// Y 0.5 with ZerryXScale 0.5 give scale 1.5 by 0.5 and Y 0.25 at full squash.
	/// </summary>
	private bool updateZerryMotion(){

		Vector3 tPos = this.ZerryRecPosition;
		Vector3 tScale = this.ZerryRecScale;

		if (Timer < this.ZerryXTime) {
			float per = this.Timer/this.ZerryXTime;
			float rangeScale = this.ZerryXScale * per;

			float trgScaleY = tScale.y-rangeScale;
			gameObject.transform.localScale = new Vector3(tScale.x+rangeScale , trgScaleY , tScale.z);



			float localy = tPos.y * (trgScaleY / tScale.y);

			gameObject.transform.position = new Vector3(tPos.x,localy,tPos.z);

		} else if (Timer < this.ZerryXTime * 2) {

			float per = (Timer - this.ZerryXTime)/this.ZerryXTime;
			float rangeScale = this.ZerryXScale * per;

			float trgScaleX = tScale.x + this.ZerryXScale-rangeScale;
			float trgScaleY = tScale.y - this.ZerryXScale+rangeScale;
			gameObject.transform.localScale = new Vector3(trgScaleX , trgScaleY , tScale.z);

			float localy = tPos.y * (trgScaleY / tScale.y);
			gameObject.transform.position = new Vector3(tPos.x,localy,tPos.z);


		} else {
			gameObject.transform.localScale = this.ZerryRecScale;

			gameObject.transform.position = this.ZerryRecPosition;

			return true;
		}
		return false;
	}



}
