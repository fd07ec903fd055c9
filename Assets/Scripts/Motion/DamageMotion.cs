/*
 * Animates one damage digit through phases run by Update: wait MotionStartTime, hop PopupDistance
 * up and back over PopupTime, hold for AfterViewTime, then set MotionEnd. Nothing moves until
 * setLaunch sets Launch, and calling setLaunch again restarts from phase 0.
 */
using UnityEngine;

public class DamageMotion : MonoBehaviour {
	
	//ダメージ演出用

	private float PopupDistance;
	private float PopupTime;
	private float MotionStartTime;
	private float AfterViewTime;
	
	//制御変数
	private int Phase;
	private float Timer;
	private bool Launch;
	private bool MotionEnd;
	
	//参照変数
	private Vector3 RecPosition;
	
	
	public void setLaunch(Vector3 getPosition,float getDistance, float getTime, float getStartTime,float getAfterTime){
		this.Launch = true;
		this.MotionEnd = false;
		this.Phase = 0;
		this.Timer = 0;
		
		this.RecPosition = getPosition;

		this.PopupDistance = getDistance;
		this.PopupTime = getTime;
		this.MotionStartTime = getStartTime;
		this.AfterViewTime = getAfterTime;
		
		
	}
	
	public bool getMotionEnd(){
		return this.MotionEnd;
	}
	
	// Update is called once per frame
	void Update () {	
		
		if (Launch) {
			Timer += Time.deltaTime;
			if(this.Phase == 0){
				if(Timer > MotionStartTime){
					Timer = 0;
					Phase ++;
				}
				
			}else if(this.Phase == 1){
				// The first half of PopupTime rises linearly and the second half falls. With
				// PopupTime 0.1 and distance 1, at Timer 0.025 the digit is 0.5 above RecPosition.
				if(Timer < PopupTime/2){
					float per = Timer/(PopupTime/2);
					
					float setX  = this.RecPosition.x;
					float setY  = this.RecPosition.y + PopupDistance*per;
					float setZ  = this.RecPosition.z;
					gameObject.transform.position = new Vector3(setX,setY,setZ);
					
					
				} else if (Timer < PopupTime) {
					float per = (Timer-PopupTime/2)/(PopupTime/2);
					
					float setX  = this.RecPosition.x;
					float setY  = this.RecPosition.y + PopupDistance-PopupDistance*per;
					float setZ  = this.RecPosition.z;
					gameObject.transform.position = new Vector3(setX,setY,setZ);
					
					
				}else{
					// The snap to RecPosition ends the hop exactly at the base, however the last
					// frame fell.
					Timer = 0;
					Phase ++;
					
					gameObject.transform.position = RecPosition;
					
				}
				
			}else if(Phase ==2){
				if(Timer > this.AfterViewTime){
					Timer = 0;
					Phase ++;
				}
			}else if(Phase ==3){
				// Phase 3 costs one more frame after the hold. Clearing Launch stops all updates
				// until setLaunch.
				MotionEnd = true;
				Launch = false;
				return;
			}
			
			
			
			
		}
		
	}
}
