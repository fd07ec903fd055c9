/*
 * Battle item effect that turns on the battle handler's field flags for each of its enabled public
 * booleans, then plays a power-up sound.
 */
using UnityEngine;

public class BattleItemHandlerByEnchant : MonoBehaviour {

	public bool ENCHANT_SKILLUSE;
	public bool ENCHANT_ASSASIN;
	public bool ENCHANT_EAGLE;
	public bool ENCHANT_MAGIC;

	private int Phase;
	private GameManager GM;
	private HandlerBattle HANDLER_BATTLE;
	private SoundEffectPlayer SE;

	/// <summary>
	/// Two-call step: the first call applies the flags and returns false, and the next resets Phase
	/// to 0 and returns true, so the caller polls until true and the object can be reused.
	/// </summary>
	public bool updateHandler(){
		switch(Phase){
		case 0:
			if(this.ENCHANT_SKILLUSE){
				HANDLER_BATTLE.FieldStateSkillUse = true;
			}
			if(this.ENCHANT_ASSASIN){
				HANDLER_BATTLE.FieldStateCritical = true;
			}
			if(this.ENCHANT_EAGLE){
				HANDLER_BATTLE.FieldStateAbsoluteHit = true;
			}
			if(this.ENCHANT_MAGIC){
				HANDLER_BATTLE.FieldStateEnchantMagic = true;
			}
			SE.PlaySE("powerup");
			Phase++;
			break;
		default:
			Phase = 0;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Both references are looked up through the GameManager tag and must exist before
	/// updateHandler runs.
	/// </summary>
	void Start () {
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		HANDLER_BATTLE = GameObject.FindGameObjectWithTag("GameManager").GetComponent<HandlerManager>().Battle.GetComponent<HandlerBattle>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	}
}
