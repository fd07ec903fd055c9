/*
 * Drops the object onto a recorded position and bounces it once, in phases run by Update. It waits
 * MotionStartTime and plays a sound, falls DropDistance over DropTime, then bounces BoundDistance
 * up and back over BoundTime with a temporary -20 degree Z tilt. Finally it holds for
 * AfterViewTime before reporting MotionEnd. setLaunch places the object DropDistance above the
 * target and restarts every phase.
 */
using UnityEngine;

public class MotionFall : MonoBehaviour {

	public float DropDistance;
	public float BoundDistance;//+値(+,-地面を含む全方向への突き抜け防止のため)

	public float DropTime;
	public float BoundTime;

	public float AfterViewTime;//後の停止時間


	//パラメータ管理変数
	private float MotionStartTime;
	private int Phase;
	private float Timer;
	private bool Launch;
	private bool MotionEnd;
	private bool Change;


	//参照変数
	private Vector3 RecPosition;
	
	
	public void setLaunch(Vector3 getPosition,float getStartTime){
		
		
		//パラメータセット
		RecPosition = getPosition;

		MotionStartTime = getStartTime;
		
		this.Phase = 0;
		this.Timer = 0;
		this.Launch = true;
		this.MotionEnd = false;
		this.Change =false;
		

		//出現高さ開始点をセットします
		float setX  = this.RecPosition.x;
		// Placing the object at the drop start right away keeps it from showing at the target
		// during the start delay.
		float setY  = this.RecPosition.y + this.DropDistance;
		float setZ  = this.RecPosition.z;
		gameObject.transform.position = new Vector3(setX,setY,setZ);
		
		
	}
	
	
	public bool getMotionEnd(){
		return this.MotionEnd;
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		if (Launch) {
			
			
			Timer += Time.deltaTime;
			
			if(Phase == 0){//フェーズ0
				if(this.Timer > MotionStartTime){
					
					// The lookup runs at this moment, so an object tagged GameManager must exist,
					// and its SoundEffect must carry a SoundEffectPlayer.
					GameManager mClass = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
					mClass.SoundEffect.GetComponent<SoundEffectPlayer>().PlaySE("poyon");
					Timer = 0f;
					
					this.Phase++;
				}
				
				
			}else if(Phase == 1){//フェーズ1
				if(this.Timer < DropTime){
					float per = Timer/DropTime;
					
					float setX  = this.RecPosition.x;
					// Linear fall from DropDistance above the target down to it. Halfway through
					// DropTime the object is at half DropDistance.
					float setY  = this.RecPosition.y + DropDistance- DropDistance*per;
					float setZ  = this.RecPosition.z;
					gameObject.transform.position = new Vector3(setX,setY,setZ);
					
				}else{
					Timer = 0;
					gameObject.transform.position = RecPosition;
					this.Phase ++;
					
				}
				
			}else if(Phase == 2){//フェーズ2
				if(Timer < BoundTime/2){
					// Change makes the tilt apply only on the first bounce frame of each launch.
					if(!Change){
						this.Change = true;
						gameObject.transform.rotation = Quaternion.Euler(0, 0f, -20f);
					}
					
					
					
					float per = Timer/(BoundTime/2);
					
					float setX  = this.RecPosition.x;
					float setY  = this.RecPosition.y + BoundDistance*per;
					float setZ  = this.RecPosition.z;
					gameObject.transform.position = new Vector3(setX,setY,setZ);
					
					
				} else if (Timer < BoundTime) {
					float per = (Timer-BoundTime/2)/(BoundTime/2);
					
					float setX  = this.RecPosition.x;
					float setY  = this.RecPosition.y + BoundDistance-BoundDistance*per;
					float setZ  = this.RecPosition.z;
					gameObject.transform.position = new Vector3(setX,setY,setZ);
					
					
				}else{
					// Rotation is reset to all zero, so a rotation the object had before launch is
					// not kept.
					this.Phase ++;
					Timer = 0;
					gameObject.transform.position = RecPosition;
					gameObject.transform.rotation = Quaternion.Euler(0, 0f, 0f);
				}
				
			}else if(Phase == 3){//フェーズ3
				// MotionEnd is set only after the hold, so anything polling it also waits
				// AfterViewTime.
				if(Timer > AfterViewTime){
					MotionEnd = true;
					Launch = false;
				}
				
				
			}
			
		}
		
		
	}


}
