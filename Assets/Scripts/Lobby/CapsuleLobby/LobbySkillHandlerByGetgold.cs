/*
 * Grants money as a sequence driven by repeated updateHandler calls: show a coin icon with a
 * sound, wait for its motion to end, add GET_MONEY_VALUE to the owner's money, then return true
 * and reset.
 */
using UnityEngine;

public class LobbySkillHandlerByGetgold : MonoBehaviour {

	public int GET_MONEY_VALUE;
	private int Phase = 0;
	private GameManager GM;
	private OwnerManager OWNER;
	private SoundEffectPlayer SE;

	public bool updateHandler(){
		switch(Phase){
		case 0 :
			OWNER.CreateItemIcon("coin");
			SE.PlaySE("coin");
			Phase++;
			break;
			
		case 1 :
			if(OWNER.getMotionEndItemIcon()){
				Phase++;
			}
			break;

		case 2 :
			SkillProccess();
			Phase++;
			break;
			
		default :
			Phase = 0;
			return true;
		}
		return false;
	}


	public void SkillProccess(){
		OWNER.setMoney(OWNER.getMoney()+GET_MONEY_VALUE);
	}


	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
