/*
 * Runs one update of the reel's state machine held in SlotReelBoxManager.State, and does nothing
 * while stopped (0). Each active state adds frame time to SlotReelTimer and draws movement until
 * the timer reaches the level interval, then completes the step through SlotReelChecker.
 */
using UnityEngine;

public class SlotReelRoller : MonoBehaviour {

	public void updateReelRoll(){
		switch(GetComponent<SlotReelBoxManager>().State){
			case 1:
				updateRoll2Roll();
				break;
			case 2:
				updateRoll2Stop();
				break;
			case 3:
				updateStop2Roll();
				break;
			}
		}
		
	//停止状態から稼働状態に移動
	//スタート状態のため、スロットの取替は行わない。
	private void updateStop2Roll(){
		GetComponent<SlotReelTimer>().updateTimer();
		float Timer = GetComponent<SlotReelTimer>().getTimer();
		float intVal = GetComponent<SlotReelLV>().getIntervalTime();
	
	
		// Starting ends after one full interval: the reel becomes rolling and unlocked, and that
		// step is completed.
		if(Timer >= intVal){
			GetComponent<SlotReelBoxManager>().State = 1;
			GetComponent<SlotReelBoxManager>().RockReel = false;
			GetComponent<SlotReelChecker>().updateReelCheckTime();
		}else{
			GetComponent<SlotReelMover>().updateReelMove();
			}
	
		}

	
	//稼働状態から解除状態に移動
	private void updateRoll2Stop(){
		GetComponent<SlotReelTimer>().updateTimer();
		float Timer = GetComponent<SlotReelTimer>().getTimer();
		float intVal = GetComponent<SlotReelLV>().getIntervalTime();
	
		
			if(Timer >= intVal){
			// Stopping ends at the next step boundary; the timer is pinned to exactly the interval
			// so the checker carries no leftover time into the stopped reel.
			GetComponent<SlotReelBoxManager>().State = 0;
			GetComponent<SlotReelBoxManager>().RockReel = false;
			GetComponent<SlotReelTimer>().setTimer(intVal);
			GetComponent<SlotReelChecker>().updateReelCheckTime();
		}else{
			GetComponent<SlotReelMover>().updateReelMove();
			}
		}


	//稼働状態のループ
	private void updateRoll2Roll(){
		GetComponent<SlotReelTimer>().updateTimer();
		float Timer = GetComponent<SlotReelTimer>().getTimer();
		float intVal = GetComponent<SlotReelLV>().getIntervalTime();
		
		
		// While rolling, this repeats until setRolling(false) moves the reel to state 2.
		if(Timer >= intVal){
			GetComponent<SlotReelChecker>().updateReelCheckTime();
		}else{
			GetComponent<SlotReelMover>().updateReelMove();
			}
		
		}
		
	}
