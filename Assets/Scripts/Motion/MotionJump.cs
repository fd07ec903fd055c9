/*
 * Moves the object up JumpDistance and back down to GroundY over UseTime on a linear up-and-down
 * path. It advances only when a caller invokes updateMotion each frame. Awake fixes the base from
 * the object's X and Z plus GroundY, so later moves of the object are replaced by that base.
 */
using UnityEngine;

public class MotionJump : MonoBehaviour {

	public float UseTime;

	public float JumpDistance;
	public bool flag;
	private Vector3 myPosition;
	public float GroundY;
	
	private float Timer;
	private bool end;


	private void Awake(){
		//計算上最低になるポジションの取得
		this.myPosition = new Vector3 (this.gameObject.transform.position.x, GroundY,this.gameObject.transform.position.z);

	}



	public void setLaunch(){
		flag = true;
		this.Timer = 0;
		this.end = false;
	}


	public bool getEnd(){
		return end;
	}
	
	public void updateMotion(){
		if (flag == true) {
			Timer += Time.deltaTime;
			float myY = myPosition.y;
			
			float per = this.Timer/this.UseTime;
			
			
			// The first half of UseTime rises and the second half falls. With UseTime 1, Y is
			// GroundY plus half JumpDistance at both 0.25 and 0.75 seconds.
			if (per < 0.5) {
				float newper = per / 0.5f;
				myY = myPosition.y + JumpDistance*newper;
			} else {
				
				float newper = (per-0.5f)/0.5f;
				newper = 1-newper;
				
				myY = myPosition.y + JumpDistance*newper;
			}
			
			this.gameObject.transform.position = new Vector3(myPosition.x,myY,myPosition.z);
			// Snapping to the base in the same call hides a last-frame Y below GroundY.
			if (this.Timer > this.UseTime) {
				
				this.gameObject.transform.position  = myPosition;
				flag = false;
				end = true;
				this.Timer = 0;
			}
		}
		
	}
	
	
	
}
