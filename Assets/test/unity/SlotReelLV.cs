/*
 * Holds a reel's speed level, clamped to 0..IntervalTime.Length-1, and gives the seconds one
 * scroll step takes at that level. With the default table, level 0 is the fastest.
 */
using UnityEngine;

public class SlotReelLV : MonoBehaviour {

	private int LV;
	private int LVMAX;
	private int LVMIN;

	//レベル毎のスロットのスクロール間隔を指定する。
	//値が小さいほど調整される間隔が短くなり、回転が速度なる
	//配列の最大値がLVMAX	LVMINは0固定
	public float[] IntervalTime = {0.06f, 0.1f ,0.18f, 0.30f , 0.48f ,0.6f ,0.78f ,0.84f, 1.0f};

	void Awake(){
		LVMIN = 0;
		// LVMAX follows the array length as it stands when Awake runs.
		LVMAX = IntervalTime.Length-1;
		}

	public int getLVMAX(){
		return LVMAX;
		}
		
	public int getLV(){
		return LV;
		}
	public float getIntervalTime(){
		return IntervalTime[LV];
		}
	public void setLV(int getValue){
		
		LV = getValue;
		if(LV < LVMIN){LV = LVMIN;}
		if(LV > LVMAX){LV = LVMAX;}
		}
	
}
