/*
 * A three-step state machine that runs once per attack. The first call starts the spin motion of
 * the acting character, later calls wait for that motion to end, and the call after that resets
 * Phase and switches the flow to DamageEffect.
 */
using UnityEngine;

public class HandlerBattleAttackEffect : MonoBehaviour
{
	private const string TRANS_FLOW_NAME = "DamageEffect";
	
	public GameObject ParentObject;
	
	private HandlerBattle PARENT;
	private GameManager GM;
	private PolyFieldViewManager FIELD;
	
	private int Phase;

	void Start ()
	{
		this.GM = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		this.PARENT = ParentObject.GetComponent<HandlerBattle> ();
		this.FIELD = GM.PolyField.GetComponent<PolyFieldViewManager> ();
	}
	
	public void updateHandler ()
	{
		switch (Phase) {
		case (0):
			//くるくる回るモーションを呼び出す
			FIELD.setMotionKururi (PARENT.ActionActivePlayer, PARENT.ActionActiveIndex);
			Phase = 1;
			break;
		case (1):
			if (FIELD.getMotionKururiEnd (PARENT.ActionActivePlayer, PARENT.ActionActiveIndex)) {
				Phase = 2;
			}
			break;
		default:
			// Resetting before the switch lets the next attack start its motion from step 0.
			Phase = 0;
			//次に進むループとしてダメージエフェクトを代入
			PARENT.setFlowID (TRANS_FLOW_NAME);
			break;
		}
	}
}
