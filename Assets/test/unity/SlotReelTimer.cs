/*
 * Holds one reel's elapsed time, which the roller advances each frame and the checker and box
 * manager reset or carry over.
 */
using UnityEngine;

public class SlotReelTimer : MonoBehaviour {
	
	private float Timer;

	
	public float getTimer(){
		return Timer;
		}
	public void updateTimer(){
		Timer += Time.deltaTime;	
		}
	public void setTimer(float time){
		Timer = time;
		}

}
