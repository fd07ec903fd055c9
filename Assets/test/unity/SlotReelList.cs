/*
 * Stores a reel's symbol codes in order and resets the reel's cells through SlotReelBoxManager
 * after every change, so each edit shows from the start of the list. Removal shrinks the list only
 * while it has more than ReelArrayMin entries. At that size the entry is replaced with "suka"
 * instead.
 */
using UnityEngine;

public class SlotReelList : MonoBehaviour {

	private const int ReelArrayMin = 5;

	//現在のリールリストコード
	//期待値　最少値	ロード開始時に設定した値を入れている
	//						リール状態は停止した場合のみこのリストを入れ替え
	//						＝　常時入れ替わるものではない
	private string[] ReelListCode = new string[64];

	public void setReelListCode(string[] reelListCode){
		ReelListCode = null;
		// The caller's array is kept, not copied, so later changes to it show through.
		ReelListCode = reelListCode;
		GetComponent<SlotReelBoxManager>().InitializeSlotReelBox();
		}


	public void setReelListCode(string reelCode,int index){
		ReelListCode[index] = reelCode;
		GetComponent<SlotReelBoxManager>().InitializeSlotReelBox();
		}

	public void setSukaReelListByIndex(int index){
		ReelListCode[index] = "suka";
		GetComponent<SlotReelBoxManager>().InitializeSlotReelBox();
		}

	public void setRemoveReelListByIndex(int index){
		// Example: with 6 codes, removing index 2 leaves 5; with 5 codes, index 2 becomes "suka"
		// and the length stays 5.
		if(ReelListCode.Length > ReelArrayMin){
			string[] copy = new string[ReelListCode.Length -1];
			int j = 0;
			for(int i = 0;i <ReelListCode.Length;i++){
				if(i != index){
					copy[j] = ReelListCode[i];
					j++;
					}
				}
			ReelListCode = null;
			ReelListCode = copy;
			}else{
				for(int i = 0;i <ReelListCode.Length;i++){
					if(i == index){
						ReelListCode[i] = "suka";
						break;
						}
					}
				}
			GetComponent<SlotReelBoxManager>().InitializeSlotReelBox();
		}
	

	public int getReelListLength(){
		return ReelListCode.Length;
		}
	public string getReelListCode(int index){
		return ReelListCode[index];
		}
	public string[] getReelListCode(){
		return ReelListCode;
		}


}
