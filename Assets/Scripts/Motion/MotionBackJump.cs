/*
 * Spins the object one full turn around Z over useTime. It advances only when a caller invokes
 * updateMotion each frame, not through Update. Awake records the starting rotation, which
 * setLaunch and the finish restore, and getEnd reports completion.
 */
using UnityEngine;

public class MotionBackJump : MonoBehaviour {


	public float useTime = 0.5f;
	private float rotAngle = 360f;

	public bool flag;
	private Vector3 myRotate;
	
	private float Timer;
	private float myZ;
	private bool end;
	
	
	
	// Use this for initialization
	void Awake () {
		
		myRotate = new Vector3(gameObject.transform.rotation.eulerAngles.x,gameObject.transform.rotation.eulerAngles.y,gameObject.transform.rotation.eulerAngles.z);
		
	}
	
	public void setLaunch(){
		flag = true;
		Timer = 0;
		end = false;
		gameObject.transform.rotation = Quaternion.Euler(myRotate.x, myRotate.y,myRotate.z);
		
	}
	
	
	public bool getEnd(){
		return end;
	}
	
	public void updateMotion(){
		if (flag == true) {
			Timer += Time.deltaTime;
			float per = Timer/useTime;
			// The angle grows linearly. With useTime 0.5, after 0.25 seconds the Z offset is 180
			// degrees.
			myZ = (rotAngle*per);
			
			gameObject.transform.rotation = Quaternion.Euler(myRotate.x, myRotate.y, myZ+myRotate.z);
			// The restore happens in the same call, so any overshoot past 360 on the last frame is
			// never shown.
			if(Timer >= useTime){
				myZ=0;
				this.Timer = 0;
				flag = false;
				end = true;
				gameObject.transform.rotation = Quaternion.Euler(myRotate.x, myRotate.y,myRotate.z);
				
				
			}
		}
		
	}
}
