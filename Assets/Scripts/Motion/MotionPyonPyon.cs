/*
 * Bounces the object PyonNum times from a recorded position, each hop a linear rise of
 * PyonDistance and fall over PyonTime, in Update after setLaunch. PyonCount counts finished hops,
 * and MotionEnd is set after the last one.
 */
using UnityEngine;

public class MotionPyonPyon : MonoBehaviour {
	public int PyonNum;
	public float PyonDistance;
	public float PyonTime;
	
	private bool Launch;	
	private float Timer;
	private bool MotionEnd;

	private int PyonCount;

	
	//参照変数
	private Vector3 RecPosition;
	
	
	public void setLaunch(Vector3 getPosition){
		Timer = 0;
		MotionEnd = false;
		PyonCount = 0;
		this.Launch = true;
		this.RecPosition = getPosition;
		
	}
	
	public bool getMotionEnd(){
		return this.MotionEnd;
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		if (Launch) {
			Timer += Time.deltaTime;
			// Timer restarts with each hop. With PyonTime 0.4, at 0.1 seconds the object is at
			// half PyonDistance.
			if (this.Timer < PyonTime / 2) {
				float maxTime = PyonTime / 2;
				float per = Timer/maxTime;
				float Ypos = PyonDistance * per;
				
				
				float setX  = this.RecPosition.x;
				float setY  = this.RecPosition.y + Ypos;
				float setZ  = this.RecPosition.z;
				gameObject.transform.position = new Vector3(setX,setY,setZ);
				
			} else if (Timer < PyonTime) {
				float maxTime = PyonTime / 2;
				float per = (Timer-maxTime)/maxTime;
				float Ypos = PyonDistance-(PyonDistance * per);
				
				float setX  = this.RecPosition.x;
				float setY  = this.RecPosition.y + Ypos;
				float setZ  = this.RecPosition.z;
				gameObject.transform.position = new Vector3(setX,setY,setZ);
				
				
			} else {
				PyonCount ++;
				Timer = 0;
				
				// A PyonNum of 0 or less still gives one hop, because the count is checked only
				// after a hop ends.
				if(PyonCount >= PyonNum){
					Launch = false;
					MotionEnd = true;

                }
				

                


                
                // Each hop ends snapped to RecPosition, so the next hop starts from the base.
                gameObject.transform.position = RecPosition;
			}
			
		}
	}
}
