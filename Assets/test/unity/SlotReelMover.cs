/*
 * Draws a reel between scroll steps. Each cell is placed below its rest position by the elapsed
 * fraction of the interval times BetweenDistance, so the offset grows from 0 toward
 * BetweenDistance as the timer nears the interval.
 */
using UnityEngine;

public class SlotReelMover : MonoBehaviour {

	//リールの移動量を調整している
	//値が大きくなると移動量は増加する。
	public float BetweenDistance = 0.2f;

	//ロールとスト状態の二つで使用される
	public void updateReelMove(){
		
		float Timer = GetComponent<SlotReelTimer>().getTimer();
		float intVal = GetComponent<SlotReelLV>().getIntervalTime();
		// Example: Timer 0.05 of a 0.1 interval with the default 0.2 gives an offset of 0.1.
		float percent = Timer / intVal;
		float setDistance = percent * BetweenDistance;
	
		for(int i =0;i<GetComponent<SlotReelBoxManager>().ReelBox.Length;i++){  
			Vector3 gameObjectPosition = GetComponent<SlotReelBoxManager>().ReelBox[i].transform.position;
			gameObjectPosition.y = GetComponent<SlotReelBoxManager>().ReelBox[i].GetComponent<SlotReelBox>().RecordPosition.y - setDistance;
			GetComponent<SlotReelBoxManager>().ReelBox[i].transform.position = gameObjectPosition;
			}
		}
}
