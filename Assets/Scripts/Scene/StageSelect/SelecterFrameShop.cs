/*
 * Presents the item shop tab. It maps the saved shop rank to a 15-slot list of item codes, paints
 * the shop and held-item slots from the item database, and shows a chosen item's picture, name,
 * price and description. Codes are plain strings: string.Empty marks an empty slot, and
 * "shoplevelup" marks the rank-up slot. That slot uses ShopLevelUpTexture and a price from
 * getShopLevelUpPrice instead of the database. The slot checks return a slot index, or -1 when
 * nothing was pressed.
 */
using UnityEngine;

public class SelecterFrameShop : MonoBehaviour {

    public Texture ShopLevelUpTexture;
    private string SelectItemCode;
    //確認テキスト（値段・説明）
    public GameObject TextItemInfo;
    //商品絵
    public GameObject PolyItemPlane;
    //住人の所持金
    public GameObject NumMoney;
    //購入ウィンドウ
    public GameObject WindowBuy;
    //売却ウィンドウ
    public GameObject WindowSell;
    //購入ボタン
    public GameObject ButtonBuy;
    //購入キャンセルボタン
    public GameObject ButtonBuyCancel;
    //売却ボタン
    public GameObject ButtonSell;
    //売却キャンセルボタン
    public GameObject ButtonSellCancel;

    /// <summary>
    /// Each rank list has 15 entries, one per ShopButton. Ranks 1 to 4 put "shoplevelup" in the
    /// last slot, while rank 5 puts an item there, so no further rank-up is offered.
    /// </summary>
    private string[] ITEM_LIST_LV1 = { "potion1", "etel1", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "shoplevelup" };
    private string[] ITEM_LIST_LV2 = { "potion2", "etel2", "horn", "timer", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "shoplevelup" };
    private string[] ITEM_LIST_LV3 = { "potion3", "etel3", "horn", "timer", "coin", "eagleenchant", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "shoplevelup" };
    private string[] ITEM_LIST_LV4 = { "potion4", "etel4", "rase", "horn", "meet", "magic", "coin", "magicenchant", "eagleenchant", "timer", string.Empty, string.Empty, string.Empty, string.Empty, "shoplevelup" };
    private string[] ITEM_LIST_LV5 = { "potion5", "etel5", "rase", "horn", "weapon", "deffence", "shoose", "meet", "magic", "coin", "stepshoose", "magicenchant", "ninjaenchant", "eagleenchant", "timer" };

    /// <summary>
    /// Cost of raising the shop from the named rank to the next one; rank 5 has no entry.
    /// </summary>
    private int LEVELUP_MONEY_LV1 = 1000;
    private int LEVELUP_MONEY_LV2 = 3000;
    private int LEVELUP_MONEY_LV3 = 5000;
    private int LEVELUP_MONEY_LV4 = 20000;

    //ショップ枠の操作
    public GameObject[] ShopButton = new GameObject[15];
    /// <summary>
    /// Slot arrays are indexed alongside the rank lists, so slot i shows the code at index i of the
    /// current list.
    /// </summary>
    public GameObject[] ShopItemTexture = new GameObject[15];

    //手持ち枠の操作
    public GameObject[] HaveItemButton = new GameObject[4];
    public GameObject[] HaveItemTexture = new GameObject[4];
        

    

    //フレマを操作する メソッドはフレマの表示状態の切り替えを要求する
    //ボタンの入力等はこちらに要求を行う

    //フレマ全体の表示状態を切り替える
    public void ShowFrame(bool flag)
    {
        // Recursive activation also shows the buy and sell windows placed in the scene, so both
        // are hidden again on every call.
        this.gameObject.SetActiveRecursively(flag);
        //編集上配置される可能性のある表示ウィンドウを初期化
        WindowBuy.SetActiveRecursively(false);
        WindowSell.SetActiveRecursively(false);
        if (flag)
        {
            updateHaveMoney();
        }
    }

    //ウィンドウを表示
    public void ShowFrameByWindowBuy(bool flag)
    {
        WindowBuy.SetActiveRecursively(flag);
    }

    //ウィンドウを表示
    public void ShowFrameByWindowSell(bool flag)
    {
        WindowSell.SetActiveRecursively(flag);
    }

    //購入実行ボタンが押されたかどうか
    public bool updateButtonByBuy()
    {
        return ButtonBuy.GetComponent<ButtonRequester>().updateRequest();
    }

    //購入キャンセルボタンが押されたかどうか
    public bool updateButtonByBuyCancel()
    {
        return ButtonBuyCancel.GetComponent<ButtonRequester>().updateRequest();
    }

    //売却実行ボタンが押されたかどうか
    public bool updateButtonBySell()
    {
        return ButtonSell.GetComponent<ButtonRequester>().updateRequest();
    }

    //売却キャンセルボタンが押されたかどうか
    public bool updateButtonBySellCancel()
    {
        return ButtonSellCancel.GetComponent<ButtonRequester>().updateRequest();
    }

    public void updateHaveMoney()
    {
        SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        NumMoney.GetComponent<GUINumberViewer>().updateNumber(sDataShip.getMoney());
    }

    public void updateTextureHaveItem()
    {
        SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        DatabaseItem dItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
        string[] hItems = sDataShip.getHaveItemCode();
        for(int i=0;i<hItems.Length;i++)
        {
            // An empty held entry sets the texture to null, so the slot shows nothing.
            if (hItems[i] != string.Empty)
            {
                HaveItemTexture[i].guiTexture.texture = dItem.getTexture(hItems[i]);
            }
            else
            {
                HaveItemTexture[i].guiTexture.texture = null;
            }
        }
    }

    //ショップ段のアイテムのテクスチャー表示を更新する
    public void updateTextureShopItem()
    {
        SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
        DatabaseItem dItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
        int rank = sDataShip.getShopRank();
        string[] sItems = getShopItemCode(rank);
        for (int i = 0; i < sItems.Length; i++)
        {
            // "shoplevelup" is tested first because it is not a database code.
            if (sItems[i] == "shoplevelup")
            {
                ShopItemTexture[i].guiTexture.texture = ShopLevelUpTexture;
            }
            else if (sItems[i] != string.Empty)
            {
                ShopItemTexture[i].guiTexture.texture = dItem.getTexture(sItems[i]);
            }
            else
            {
                ShopItemTexture[i].guiTexture.texture = null;
            }
        }
    }

    //ショップ段のボタンを押したか
    public int updateButtonByShopItem()
    {
        // Slots are checked in order and the first pressed one wins; later slots are not polled on
        // that call.
        for (int i = 0; i < ShopButton.Length; i++)
        {
            if (ShopButton[i].GetComponent<ButtonRequester>().updateRequest())
            {
                //返り値はショップ段の番号
                return i;
            }
        }

        return -1;
    }

    //アイテム段のボタンを押したか
    public int updateButtonByHaveItem()
    {
        for (int i = 0; i < HaveItemButton.Length; i++)
        {
            if (HaveItemButton[i].GetComponent<ButtonRequester>().updateRequest())
            {
                //返り値は手持ちアイテムの番号
                return i;
            }
        }

        return -1;
    }

    public void setPolyItem(string code)
    {
        // The rank-up price comes from the current rank; rank 2, for example, shows 3000 G.
        if (code == "shoplevelup")
        {
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            PolyItemPlane.renderer.material.mainTexture = ShopLevelUpTexture;
            int rank = sDataShip.getShopRank();
            int rankPrice = getShopLevelUpPrice(rank);
            TextItemInfo.guiText.text = "かいちく\n" + rankPrice +" G\n" + "アイテムショップをかいちくする";
        }
        else if (code != string.Empty)
        {
            DatabaseItem dItem = GameObject.FindGameObjectWithTag("DbItem").GetComponent<DatabaseItem>();
            PolyItemPlane.renderer.material.mainTexture = dItem.getTexture(code);
            TextItemInfo.guiText.text = dItem.getName(code)+"\n"+dItem.getPrice(code)+" G\n"+dItem.getInfo(code);         
        }
        else
        {
            PolyItemPlane.renderer.material.mainTexture = null;
            TextItemInfo.guiText.text = string.Empty;
        }
    }

    public string[] getShopItemCode(int getLevel)
    {
        switch (getLevel)
        {
            case 1:
                return ITEM_LIST_LV1;
            case 2:
                return ITEM_LIST_LV2;
            case 3:
                return ITEM_LIST_LV3;
            case 4:
                return ITEM_LIST_LV4;
            case 5:
                return ITEM_LIST_LV5;
        }
        // Any rank outside 1–5 gets the rank 1 list.
        return ITEM_LIST_LV1;

    }

    public int getShopLevelUpPrice(int getLevel)
    {
        int hPrice = 0;
        switch (getLevel)
        {
            case 1:
                hPrice = LEVELUP_MONEY_LV1;
                break;
            case 2:
                hPrice = LEVELUP_MONEY_LV2;
                break;
            case 3:
                hPrice = LEVELUP_MONEY_LV3;
                break;
            case 4:
                hPrice = LEVELUP_MONEY_LV4;
                break;
        }
        // Ranks outside 1–4, rank 5 included, give 0.
        return hPrice;
    }
}
