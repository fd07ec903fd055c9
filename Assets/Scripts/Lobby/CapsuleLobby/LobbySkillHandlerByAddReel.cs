/*
 * Applies a slot-reel skill: it splices extra symbol codes into each of the three reels,
 * optionally turns "encount" symbols on the outer reels into "suka", and optionally lowers reel
 * speed. The first updateHandler call applies all changes and plays a sound. The second shows the
 * doron effect only when neither the speed nor the encounter option is set. The third returns true
 * and resets.
 */
using UnityEngine;

public class LobbySkillHandlerByAddReel : MonoBehaviour {

	public string[] ADD_REELCODE_LEFT;
	public string[] ADD_REELCODE_CENTER;
	public string[] ADD_REELCODE_RIGHT;
	public int ADD_SLOTSPEED;
	public bool ENCOUNT_STEP;
	private int Phase = 0;
	private GameManager GM;
	private SlotReelManager SLOT;
	private SoundEffectPlayer SE;
	
	public bool updateHandler(){
		switch(Phase){
		case 0 :
			SkillProccess();
			Phase++;
			SE.PlaySE("skillSlot");
			break;
			
		case 1 :
			if(ADD_SLOTSPEED < 1 && !ENCOUNT_STEP){
				SLOT.CreateDoronEffect();
			}
			Phase++;
			break;
			
		default :
			Phase = 0;
			return true;
		}
		return false;
	}


	
	void SkillProccess(){
		string[] left = SLOT.getSlotReelList(0);
		string[] center = SLOT.getSlotReelList(1);
		string[] right = SLOT.getSlotReelList(2);
		setReelList(0,left,ADD_REELCODE_LEFT);
		setReelList(1,center,ADD_REELCODE_CENTER);
		setReelList(2,right,ADD_REELCODE_RIGHT);	
		// This runs after the insertions and rereads reels 0 and 2, so inserted codes are
		// converted too; the center reel is left as is.
		if(ENCOUNT_STEP){
			setEncountRemove(0,SLOT.getSlotReelList(0));
			setEncountRemove(2,SLOT.getSlotReelList(2));
		}
		if(ADD_SLOTSPEED > 0){
			SLOT.setMinusReelSpeed(ADD_SLOTSPEED);
		}
	}

	void setEncountRemove(int index,string[] baseListArray){
		string[] baseList = baseListArray;
		string[] newList = new string[baseList.Length];
		for(int i = 0; i < baseList.Length; i++){
			if(baseList[i] == "encount"){
				newList[i] = "suka";
			}else{
				newList[i] = baseList[i];
			}
		}
		SLOT.setSlotReelList(index,newList);
	}

	void setReelList(int index,string[] baseListArray,string[] addListArray){
		// New codes go after the first two base entries: base a, b, c, d plus x, y becomes a, b,
		// x, y, c, d. The base list needs at least two entries whenever codes are added.
		int writeSpace = 2;

		string[] addList = addListArray;
		string[] baseList = baseListArray;
		if(addList.Length > 0){
			string[] newList = new string[baseList.Length+addList.Length];
			int newDex = writeSpace;
			int hold = baseList.Length;
			for(int i = 0; i < addList.Length; i++){
				newList[newDex] = addList[i];
				newDex++;
			}
			for(int i = 0; i < writeSpace; i++){
				newList[i] = baseList[i];
				hold--;
			}
			newDex = addList.Length+writeSpace;
			int baseDex = writeSpace;
			for(int i = hold; i > 0; i--){
				newList[newDex] = baseList[baseDex];
				baseDex++;
				newDex++;
			}
			SLOT.setSlotReelList(index,newList);
		}else{
			SLOT.setSlotReelList(index,baseList);
		}
	}
	
	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		SLOT = GM.SlotReel.GetComponent<SlotReelManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();	
	}
}
