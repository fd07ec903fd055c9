/*
 * Plays a one-shot icon effect. The object starts hidden; setLaunch stores a start position and
 * timings. The icon then rises by MotionDistance over the first half of MotionTime and falls back
 * over the second half, spinning MotionNum full turns about Y. It then snaps to its start pose and
 * destroys itself after AfterViewTime more seconds. A single Timer drives both phases and is reset
 * to zero between them.
 */
using UnityEngine;

public class EffectIconMotion : MonoBehaviour {

	public GameObject Front;
	public GameObject Back;

	private Vector3 RecordPositon;
	private float MotionTime;
	private float MotionDistance;
	private int MotionNum;
	private float AfterViewTime;

	private bool Launch;
	private bool MotionEnd;

	private float Timer;

	/// <summary>
	/// Hidden from the start so nothing shows until setLaunch reactivates it.
	/// </summary>
	void Awake(){
		this.gameObject.SetActiveRecursively(false);
		}
	public void setLaunch(Vector3 CreatePosition,float gMotionTime,float gMotionDistance,int gMotionNum,float gAfterViewTime){
		gameObject.SetActiveRecursively(true);
		Launch = true;
		Timer = 0.0f;
		MotionEnd = false;
		RecordPositon = CreatePosition;
		MotionTime = gMotionTime;
		MotionDistance = gMotionDistance;
		MotionNum = gMotionNum;
		AfterViewTime = gAfterViewTime;
		}
	void Update () {
		if(Launch){
			if(MotionEnd == false){
				Timer += Time.deltaTime;
				// With MotionTime 1 and MotionDistance 2, Timer 0.25 gives riseRatio 0.5 and the
				// icon sits 1 unit above the start; at Timer 0.75 fallRatio is 0.5 and it is again
				// 1 unit up.
				if(Timer < MotionTime / 2){
					float halfTime = MotionTime / 2;
					float riseRatio = Timer / halfTime;
					float gX = RecordPositon.x;
					float gZ = RecordPositon.z;
					float gY = RecordPositon.y + MotionDistance * riseRatio;
					gameObject.transform.position = new Vector3(gX,gY,gZ);
					}else if(Timer < MotionTime){
						float halfTime = MotionTime / 2;
						float fallRatio = (Timer - halfTime) / halfTime;
						float gX = RecordPositon.x;
						float gZ = RecordPositon.z;
						float gY = (RecordPositon.y + MotionDistance) - (MotionDistance * fallRatio);
						gameObject.transform.position = new Vector3(gX,gY,gZ);
						}else{
							gameObject.transform.position = RecordPositon;
							gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
							
							//向きがランダムなので初期化
							
							MotionEnd = true;
							Timer = 0.0f;
							}
				// Runs after the position step; on the frame the else branch resets Timer to 0
				// this still passes and sets a Y angle of 0, matching the reset pose.
				if(Timer < MotionTime){
					float gY = (MotionNum * 360) * (Timer / MotionTime);
					gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,gY,0));
					}
				}else{
						// Timer now counts the linger time after the motion, and the object
						// destroys itself once it passes AfterViewTime.
						Timer += Time.deltaTime;
						if( Timer > AfterViewTime){
							Launch = false;
							Destroy(gameObject);
							}
					}
			}
		}
}
