/*
 * Runs one item use in battle. setLaunch takes the item out of the owner's slot; updateHandler,
 * polled by the battle handler, then shows the item icon and waits for its motion. Next it hands
 * control to the item's own heal or enchant handler until that reports done, and finally returns
 * the battle flow to WaitActiveBar. ItemCode is the only link between setLaunch and the phases,
 * and it is cleared at the end.
 */
using UnityEngine;

public class HandlerBattleItemUse : MonoBehaviour {

	/// <summary>
	/// Flow id handed back to the parent HandlerBattle when the item finishes.
	/// </summary>
	private const string TRANS_FLOW_NAME = "WaitActiveBar";
	/// <summary>
	/// Item codes matched against the codes the owner stores; each maps to one handler object
	/// below.
	/// </summary>
	private const string POTION1 = "potion1";
	private const string POTION2 = "potion2";
	private const string POTION3 = "potion3";
	private const string POTION4 = "potion4";
	private const string POTION5 = "potion5";
	private const string ETEL1 = "etel1";
	private const string ETEL2 = "etel2";
	private const string ETEL3 = "etel3";
	private const string ETEL4 = "etel4";
	private const string ETEL5 = "etel5";	
	private const string REZARECT = "rase";
	private const string HORN = "horn";
	private const string ENCHANT_MAGIC = "magicenchant";
	private const string ENCHANT_NINJA = "ninjaenchant";
	private const string ENCHANT_EAGLE = "eagleenchant";

	public GameObject ParentObject;
	public GameObject Potion1;
	public GameObject Potion2;
	public GameObject Potion3;
	public GameObject Potion4;
	public GameObject Potion5;
	public GameObject Etel1;
	public GameObject Etel2;
	public GameObject Etel3;
	public GameObject Etel4;
	public GameObject Etel5;
	public GameObject Rezarect;
	public GameObject Horn;
	public GameObject Assasin;
	public GameObject Eagle;
	public GameObject Magic;

	private int Phase;
	private string ItemCode = string.Empty;
	private HandlerBattle PARENT;
	private GameManager GM;
	private OwnerManager OWNER;
	private TabViewManager TAB;
	private SoundEffectPlayer SE;

	/// <summary>
	/// The slot is emptied before the effect runs, so the item is spent even if no handler matches
	/// its code.
	/// </summary>
	public void setLaunch(int itemIndex){
		ItemCode = OWNER.getHaveItem(itemIndex);
		OWNER.setHaveItemIndex(itemIndex,string.Empty);
		TAB.updateStyleBattleItemIconTexture();
	}

	public void updateHandler(){
		switch(Phase){
		case 0:
			// Stays here, warning every frame, until setLaunch has set a code.
			if(ItemCode != string.Empty){
				Phase++;
			}else{
				Debug.LogWarning("no launch item handler");
			}
			break;
		case 1:
			OWNER.CreateItemIcon(ItemCode);
			SE.PlaySE("useitem");
			Phase++;
			break;
		case 2:
			if(OWNER.getMotionEndItemIcon()){
				Phase++;
			}
			break;
		case 3:
			// The item's handler is polled every frame until it returns true.
			if(this.updateItemHandler()){
				Phase++;
			}
			break;
		// Resetting Phase and ItemCode lets the next setLaunch start again from phase 0.
		default:
			Phase = 0;
			ItemCode = string.Empty;
			PARENT.setFlowID(TRANS_FLOW_NAME);
			break;
		}
	}

	/// <summary>
	/// Each code routes to its own GameObject; ninjaenchant uses the Assasin object. An unknown
	/// code logs an error and returns false, so phase 3 repeats.
	/// </summary>
	private bool updateItemHandler(){
		switch(ItemCode){
		case POTION1:
			return Potion1.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case POTION2:
			return Potion2.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case POTION3:
			return Potion3.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case POTION4:
			return Potion4.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case POTION5:
			return Potion5.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case ETEL1:
			return Etel1.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case ETEL2:
			return Etel2.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case ETEL3:
			return Etel3.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case ETEL4:
			return Etel4.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case ETEL5:
			return Etel5.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case REZARECT:
			return Rezarect.GetComponent<BattleItemHandlerByHeal>().updateHandler();
		case HORN:
			return Horn.GetComponent<BattleItemHandlerByEnchant>().updateHandler();
		case ENCHANT_MAGIC:
			return Magic.GetComponent<BattleItemHandlerByEnchant>().updateHandler();
		case ENCHANT_NINJA:
			return Assasin.GetComponent<BattleItemHandlerByEnchant>().updateHandler();
		case ENCHANT_EAGLE:
			return Eagle.GetComponent<BattleItemHandlerByEnchant>().updateHandler();
		default:break;
		}
		Debug.LogError("no item handler : "+ItemCode);
		return false;
	}

	void Start(){
		PARENT = this.ParentObject.GetComponent<HandlerBattle>();
		GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		OWNER = GM.Owner.GetComponent<OwnerManager>();
		TAB = GM.TabView.GetComponent<TabViewManager>();
		SE = GM.SoundEffect.GetComponent<SoundEffectPlayer>();
	} 
}
