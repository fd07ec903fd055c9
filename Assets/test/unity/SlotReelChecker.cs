/*
 * Completes one scroll step of a reel once SlotReelTimer reaches the level's interval. Every
 * cell's SCROLL advances one slot and its rest position drops by BetweenDistance. The cell leaving
 * slot 3 instead wraps to slot 0, moves its rest position up three steps and takes the next code
 * from the list. Time past the interval is carried into the timer and into the drawn offset.
 */
using UnityEngine;

public class SlotReelChecker : MonoBehaviour {

	//停止時のドランクの移動量を決めている。
	//値が大きくなると移動量が増える
	public float BetweenDistance = 0.1f;
	
	
	//移動が完了した場合に、静的な位置に調整する。
	//次のリールの取替を行い終了する。
	public void updateReelCheckTime(){
		float Timer = GetComponent<SlotReelTimer>().getTimer();
		float intVal = GetComponent<SlotReelLV>().getIntervalTime();
		
		if(Timer >= intVal){
			
			// Example: interval 0.1, Timer 0.13 and BetweenDistance 0.1 leave 0.03 in the timer
			// and shift each cell a further 0.03 down.
			float surplusTimer = Timer - intVal;
			float surplusDistance = (surplusTimer/intVal)*BetweenDistance;

			GetComponent<SlotReelTimer>().setTimer(surplusTimer);
			for(int i = 0; i < GetComponent<SlotReelBoxManager>().ReelBox.Length;i++){
				Vector3 gameObjectPosition = GetComponent<SlotReelBoxManager>().ReelBox[i].transform.position;
				SlotReelBox reelBox = GetComponent<SlotReelBoxManager>().ReelBox[i].GetComponent<SlotReelBox>();
				reelBox.SCROLL ++;
				
				if(reelBox.SCROLL >= 4){
					reelBox.SCROLL = 0;
					// Rising three steps cancels the three single-step drops since the cell last
					// sat in slot 0.
					reelBox.RecordPosition.y += BetweenDistance * 3;
					replaceTexture(reelBox);
					}else{
						reelBox.RecordPosition.y -= BetweenDistance;
						gameObjectPosition.y = reelBox.RecordPosition.y;
						
						}
					gameObjectPosition.y -= surplusDistance;
					GetComponent<SlotReelBoxManager>().ReelBox[i].transform.position = gameObjectPosition;
			}
		}
			
		

	}
	//取替を行う
	private void replaceTexture(SlotReelBox box){
		// NextReelListIndex cycles through the list and wraps to 0 after the last entry; with 6
		// codes it goes 4, 5, 0, 1.
		int ListIndex = GetComponent<SlotReelBoxManager>().NextReelListIndex;
		
		box.SetTexture(GetComponent<SlotReelList>().getReelListCode(ListIndex));
		box.LISTINDEX = ListIndex;				
		
		if(ListIndex+1 >= GetComponent<SlotReelList>().getReelListLength()){
			GetComponent<SlotReelBoxManager>().NextReelListIndex = 0;
			}else{
				GetComponent<SlotReelBoxManager>().NextReelListIndex++;
				}
				
			}

}
