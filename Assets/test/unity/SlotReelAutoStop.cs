/*
 * Stops reels automatically, one per call to updateAutoStop after a delay of AutoStopReelTime plus
 * a random extra. Only the reels at SlotReel index 0 and 2 are handled, 0 first; state 0 means
 * stopped. The method returns true once both are stopped, and also resets the timer and the random
 * extra then.
 */
using UnityEngine;

public class SlotReelAutoStop : MonoBehaviour {

	public float AutoStopReelTime = 0.4f;
	public float AutoStopReelTimeAddMax = 0.5f;
	public float AutoStopReelTimeAddMin = 0.1f;
	private float AutoStopAddTime;
	private float Timer;
	
	void Awake(){
		// With float bounds, Random.Range can return any value from min to max inclusive.
		AutoStopAddTime = Random.Range(AutoStopReelTimeAddMin,AutoStopReelTimeAddMax);
		}
		
	public bool updateAutoStop(){
		Timer += Time.deltaTime;
		if(Timer > AutoStopReelTime + AutoStopAddTime){
			// setRolling(false) acts only when that reel is rolling and unlocked; otherwise the
			// timer still restarts, and reel 2 isn't tried while reel 0 is not yet stopped.
			if(GetComponent<SlotReelManager>().SlotReel[0].GetComponent<SlotReelBoxManager>().getState()!=0){
				Timer = 0.0f;
				AutoStopAddTime = Random.Range(AutoStopReelTimeAddMin,AutoStopReelTimeAddMax);
				GetComponent<SlotReelManager>().SlotReel[0].GetComponent<SlotReelBoxManager>().setRolling(false);
				return false;
				}else if(GetComponent<SlotReelManager>().SlotReel[2].GetComponent<SlotReelBoxManager>().getState()!=0){
					Timer = 0.0f;
					AutoStopAddTime = Random.Range(AutoStopReelTimeAddMin,AutoStopReelTimeAddMax);
					GetComponent<SlotReelManager>().SlotReel[2].GetComponent<SlotReelBoxManager>().setRolling(false);
					return false;
					}
				}
				
			if(GetComponent<SlotReelManager>().SlotReel[0].GetComponent<SlotReelBoxManager>().getState()==0 && GetComponent<SlotReelManager>().SlotReel[2].GetComponent<SlotReelBoxManager>().getState()==0){
				Timer = 0.0f;
				AutoStopAddTime = Random.Range(AutoStopReelTimeAddMin,AutoStopReelTimeAddMax);
				return true;
				}
				return false;
		}
}
