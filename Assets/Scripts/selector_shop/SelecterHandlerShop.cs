/*
 * Drives the shop tab of the stage-select screen as a three-state machine held in a string.
 * ShopWait waits for a tap on a shop item or an owned item. BuyWait runs the buy window's confirm,
 * cancel or another pick, and SellWait runs the sell window. Each confirm changes money and the
 * owned-item list in SaveDataShip, writes the save, then redraws the frame's money and icons. When
 * no shop button is pressed, StageSelectGameManager's tab buttons are polled so the player can
 * switch tabs.
 */
using UnityEngine;

public class SelecterHandlerShop : MonoBehaviour {

	public GameObject GameManager;	//Inspectorから指定

	private StageSelectGameManager GM;
	private SelecterFrameShop FRAME;
	/// <summary>
	/// Holds one of PhaseName's entries; updateHandler compares by value, so the order ShopWait,
	/// BuyWait, SellWait must match the indices used below.
	/// </summary>
	private string Phase = "ShopWait";
	private string[] PhaseName = {"ShopWait","BuyWait","SellWait"};
	/// <summary>
	/// Code of the item shown in the open buy or sell window; it is set before either window opens.
	/// </summary>
	private string SelectItemCode;
	private SoundEffectPlayer SE; 

	/// <summary>
	/// Shop items, owned items and money are drawn once here; later changes redraw only the parts
	/// they touch.
	/// </summary>
	void Start () {
		GM = this.GameManager.GetComponent<StageSelectGameManager>();
		FRAME = this.GameManager.GetComponent<StageSelectGameManager>().ViewerShop.GetComponent<SelecterFrameShop>();
		SE = this.GameManager.GetComponent<StageSelectGameManager>().SoundEffect.GetComponent<SoundEffectPlayer>();
		FRAME.updateTextureShopItem();
		FRAME.updateTextureHaveItem();
		FRAME.updateHaveMoney();
	}

	public void updateHandler(){
		if(Phase == PhaseName[0]){
			updateByShopWait();
		}else if(Phase == PhaseName[1]){
			updateByBuyWait();
		}else if(Phase == PhaseName[2]){
			updateBySellWait();
		}
	}

	private void updateBySellWait(){
		// Selling credits the item's full database price, empties the first slot holding its code,
		// then packs the list.
		if(FRAME.updateButtonBySell()){
			SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			DatabaseItem dataItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
			int price = dataItem.getPrice(SelectItemCode);
			saveData.setMoney(saveData.getMoney() + price);
			string[] haveItemCode;
			haveItemCode = saveData.getHaveItemCode();
			int index;
			for(index = 0; index < haveItemCode.Length; index++){
				if(haveItemCode[index] == SelectItemCode){
					haveItemCode[index] = string.Empty;
					break;
				}
			}
			// Rebuilds the list with the non-empty codes moved to the front in their order: [a, b,
			// c, empty] after selling b becomes [a, c, empty, empty].
			string[] reset = new string[haveItemCode.Length];
			int count = 0;
			for(int i = 0; i < reset.Length; i++){
				reset[i] = string.Empty;
			}
			for(int i = 0; i < haveItemCode.Length; i++){
				if(haveItemCode[i] != string.Empty){
					reset[count] = haveItemCode[i];
					count++;
				}
			}
			saveData.setHaveItemCode(reset);
			saveData.SaveDateWrite();
			SE.PlaySE("coin");
			FRAME.updateHaveMoney();
			FRAME.updateTextureHaveItem();
			FRAME.ShowFrameByWindowSell(false);
			Phase = PhaseName[0];
		}else if(FRAME.updateButtonBySellCancel()){
			SE.PlaySE("select");
			FRAME.ShowFrameByWindowSell(false);
			Phase = PhaseName[0];
		}
	}

	//購入窓によるボタン処理
	private void updateByBuyWait(){
		if(FRAME.updateButtonByBuy()){
			// The shop-level-up entry is never stored as an item. It costs a rank-dependent price
			// and raises the shop rank, so the shop list is redrawn for the new rank.
			if(SelectItemCode == "shoplevelup"){
				SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
				int nowShopRank = saveData.getShopRank();
				int nowPrice = FRAME.getShopLevelUpPrice(nowShopRank);
				if(nowPrice <= saveData.getMoney()){
					SE.PlaySE("coin");
					saveData.setMoney(saveData.getMoney() - nowPrice);
					saveData.setShopRank(saveData.getShopRank() + 1);	//ショップランクのアップ
					saveData.SaveDateWrite();
					FRAME.updateHaveMoney();
					FRAME.updateTextureShopItem();
					FRAME.ShowFrameByWindowBuy(false);
					FRAME.setPolyItem(string.Empty);
					Phase = PhaseName[0];
				}else{
					SE.PlaySE("miss");
				}
			}else{
				SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
				DatabaseItem dataItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
				int price = dataItem.getPrice(this.SelectItemCode);
				// A purchase needs both enough money and an empty slot; if either fails, the miss
				// sound plays and the buy window stays open.
				if(price <= saveData.getMoney()){
					string[] haveItemCode;
					haveItemCode = saveData.getHaveItemCode();
					bool hasEmptySlot = false;
					for(int i = 0; i < haveItemCode.Length; i++){
						if(haveItemCode[i] == string.Empty){hasEmptySlot = true; break;}	//購入可能
					}
					if(hasEmptySlot){
						// The item goes into the first empty slot.
						for(int i = 0; i < haveItemCode.Length; i++){
							if(haveItemCode[i] == string.Empty){
								haveItemCode[i] = this.SelectItemCode; break;
							}	//購入可能
						}
						saveData.setHaveItemCode(haveItemCode);
						SE.PlaySE("coin");
						saveData.setMoney(saveData.getMoney() - price);
						saveData.SaveDateWrite();
						FRAME.ShowFrameByWindowBuy(false);
						FRAME.setPolyItem(string.Empty);
						FRAME.updateTextureHaveItem();
						FRAME.updateHaveMoney();
						Phase = PhaseName[0];
					}else{
						SE.PlaySE("miss");
					}
				}else{
					SE.PlaySE("miss");
				}
			}
		}else if(FRAME.updateButtonByBuyCancel()){
			this.FRAME.ShowFrameByWindowBuy(false);
			FRAME.setPolyItem(string.Empty);
			this.Phase = PhaseName[0];
			this.SE.PlaySE("miss");
		}else{
			int shopIndex = FRAME.updateButtonByShopItem();
			if(shopIndex != -1){
				SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
				int shopRank = saveData.getShopRank();
				string[] shopItemCode = FRAME.getShopItemCode(shopRank);
				if(shopItemCode[shopIndex] != string.Empty){
					SE.PlaySE("select");
					this.SelectItemCode = shopItemCode[shopIndex];
					FRAME.setPolyItem(this.SelectItemCode);
					this.FRAME.ShowFrameByWindowBuy(true);
					this.Phase = PhaseName[1];
				}
			}else{
				GM.updateTabButton();
			}
		}
	}

	//ショップ窓のボタン処理
	private void updateByShopWait(){
		// Both lists are polled every frame. A shop tap is handled before an owned-item tap, and
		// tapping an empty slot does nothing.
		int shopIndex = FRAME.updateButtonByShopItem();
		int haveIndex = FRAME.updateButtonByHaveItem();
		if(shopIndex != -1){
			//商品購入窓
			SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			int shopRank = saveData.getShopRank();
			string[] shopItemCode = FRAME.getShopItemCode(shopRank);
			if(shopItemCode[shopIndex] != string.Empty){
				SE.PlaySE("select");
				this.SelectItemCode = shopItemCode[shopIndex];
				FRAME.setPolyItem(this.SelectItemCode);
				this.FRAME.ShowFrameByWindowBuy(true);
				this.Phase = PhaseName[1];
			}	
		}else if(haveIndex != -1){
			//アイテム売却窓
			SaveDataShip saveData = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
			string haveItemCode = saveData.getHaveItemCodeByIndex(haveIndex);
			if(haveItemCode != string.Empty){
				SE.PlaySE("select");
				this.SelectItemCode = haveItemCode;
				FRAME.setPolyItem(this.SelectItemCode);
				this.FRAME.ShowFrameByWindowSell(true);
				this.Phase = PhaseName[2];
			}
		}else{
			GM.updateTabButton();
		}
	}
}
