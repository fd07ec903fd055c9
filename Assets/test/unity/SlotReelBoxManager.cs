/*
 * Owns a reel's four symbol cells and its roll state, which the other components on the same
 * object read and write: 0 stopped, 3 starting, 1 rolling, 2 stopping. setRolling is the guarded
 * entry for starting and stopping; SlotReelRoller advances whichever state is set each update.
 * RockReel blocks further requests until the roller finishes a transition and clears it. Both
 * resets put every cell back at its Awake position showing the first four list codes.
 */
using UnityEngine;

public class SlotReelBoxManager : MonoBehaviour {

	public GameObject Manager;
	public int State;
	public int NextReelListIndex;
	public bool RockReel;

	public GameObject[] ReelBox = new GameObject[4];
	private Vector3[] InitReelPosition = new Vector3[4];

	void Awake () {
		
		// Start positions are captured before any movement so both resets can return to them.
		for(int i = 0; i < ReelBox.Length;i++){
			InitReelPosition[i] = ReelBox[i].transform.position;
			}
		InitializeSlotReelBox();
		// The window shows four cells, so a shorter list cannot fill it; this only logs and does
		// not stop the setup.
		if(GetComponent<SlotReelList>().getReelListLength()<4){
			Debug.LogError(gameObject.name + "ReelList.Length is Short!!");
			}
		}
	//初期化する
	//初期化時、リセット時に使用する
	public void InitializeSlotReelBox(){
		GetComponent<SlotReelTimer>().setTimer(0);
		for(int i = 0; i < ReelBox.Length;i++){
			ReelBox[i].transform.position = InitReelPosition[i];
			ReelBox[i].GetComponent<SlotReelBox>().RecordPosition = InitReelPosition[i];
			// SCROLL and LISTINDEX restart from the cells' array order, so cell 2 holds the center
			// symbol.
			ReelBox[i].GetComponent<SlotReelBox>().SCROLL = i;
			ReelBox[i].GetComponent<SlotReelBox>().LISTINDEX = i;
			string setCode = GetComponent<SlotReelList>().getReelListCode(i);
			ReelBox[i].GetComponent<SlotReelBox>().SetTexture(setCode);
			}
		// The next code loaded onto a wrapped cell is the fifth list entry, index 4.
		NextReelListIndex = ReelBox.Length;
		State = 0;
		
		}
	//ストップ時のみに使用されるメソッド。初期化メソッドとの違いはSCROLLを初期化しない点。
	public void updateReplaceSlotReelBox(){
		GetComponent<SlotReelTimer>().setTimer(0);
		for(int i = 0; i < ReelBox.Length;i++){
			ReelBox[i].transform.position = InitReelPosition[i];
			ReelBox[i].GetComponent<SlotReelBox>().RecordPosition = InitReelPosition[i];
			string setCode = GetComponent<SlotReelList>().getReelListCode(i);
			ReelBox[i].GetComponent<SlotReelBox>().SetTexture(setCode);
			}
		NextReelListIndex = ReelBox.Length;
		State = 0;
		}
	
	public void updateReelRoll(){
		GetComponent<SlotReelRoller>().updateReelRoll();
		}
	
	public int getState(){
		return State;
		}
	
	/// <summary>
	/// The center symbol belongs to whichever cell has SCROLL 2; if none does, this logs and
	/// returns "none".
	/// </summary>
	public string getReelCenterCode(){
		for(int i = 0; i < ReelBox.Length;i++){
			if(ReelBox[i].GetComponent<SlotReelBox>().SCROLL == 2){
				return ReelBox[i].GetComponent<SlotReelBox>().CODE;
				}
			}
			Debug.LogError("not found id"); return "none";
		}
	//パフォーマンス用
	public int getReelCenterBoxIndex(){
		for(int i = 0; i < ReelBox.Length;i++){
			if(ReelBox[i].GetComponent<SlotReelBox>().SCROLL == 2){
				return ReelBox[i].GetComponent<SlotReelBox>().LISTINDEX;
				}
			}
			Debug.LogError("not found index"); return -1;
		}
	
	public void setReelList(string[] reelList){
		GetComponent<SlotReelList>().setReelListCode(reelList);
		}
	
	public void setReelLV(int getValue){
		GetComponent<SlotReelLV>().setLV(getValue);
		}
	public int getReelLV(){
		return GetComponent<SlotReelLV>().getLV();
		}
	public int getReelLVMAX(){
		return GetComponent<SlotReelLV>().getLVMAX();
		}
		
	//ロールの状態が停止から実行中になる場合、またはその逆。
	//おそらく多重なる判定なので直接ステータスをコントロールしているが、
	//ほかのメソッドがステータスを都合の悪い状態にした場合停止しないためこの処理を書いた。
	public void setRolling(bool getBool){
		// Stopping is accepted only from rolling (1 to 2) and starting only from stopped (0 to 3).
		// Each accepted change sets RockReel, and any call made while locked is ignored without a
		// log.
		if(!RockReel){
			if(!getBool){
				if(State == 1){
					State = 2;
					RockReel = true;
					}else{Debug.LogWarning(gameObject.name + " Cant Change Roll State");}
				}else{
					if(State == 0){
						State = 3;
						RockReel = true;
						}else{Debug.LogError(gameObject.name + "Cant Change Roll State");}
		}
		}
		}
}
