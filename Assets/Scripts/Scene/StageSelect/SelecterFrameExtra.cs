/*
 * Drives the extra tab's option buttons and its paged manual. ShowFrame activates the frame and
 * paints each option button with TabOnTex or TabOffTex from the saved BGM, SE and title-cut flags.
 * The manual keeps its page in ViewPage; setViewPage clamps it to 1–10, and updateManualPage must
 * be called afterward to load the matching texture and show only the arrows that can move. Every
 * button check returns false while its object is inactive.
 */
using UnityEngine;



public class SelecterFrameExtra : MonoBehaviour {

    /// <summary>
    /// Inclusive page bounds. setViewPage clamps to them, and updateManualPage hides the arrow at
    /// each end.
    /// </summary>
    private const int ViewPageMax = 10;
    private const int ViewPageMin = 1;

    public GameObject ButtonBGM;
    public GameObject ButtonSE;
    public GameObject ButtonTitleCut;
    public GameObject ButtonManual;
    public Texture TabOnTex;
    public Texture TabOffTex;

    //マニュアル処理
    public GameObject ManualWindow;
    public GameObject ManualPage;
    public GameObject ButtonManualCancel;
    public GameObject ButtonManualRight;
    public GameObject ButtonManualLeft;


    /// <summary>
    /// Stays 0 until ShowFrameManual(true) sets it to ViewPageMin.
    /// </summary>
    private int ViewPage = 0;

    //マニュアルを表示するかどうか
    public void ShowFrameManual(bool flag)
    {
        if (flag)
        {
            ManualWindow.SetActiveRecursively(true);
            // Opening always starts on the first page. The arrows are not set here, so the caller
            // runs updateManualPage next.
            ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual01"); 
            ViewPage = ViewPageMin;
        }
        else
        {
            ManualWindow.SetActiveRecursively(false);
        }
    }
    //マニュアルのページめくり
    //現在のページはViewPageに記録されている
    public void updateManualPage()
    {
        // Each page number maps to a Resources path with a two-digit suffix: page 7 loads
        // Manual/Manual07.
        switch (ViewPage)
        {
            case 1:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual01");
                break;
            case 2:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual02");
                break;
            case 3:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual03");
                break;

            case 4:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual04");
                break;
            case 5:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual05");
                break;
            case 6:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual06");
                break;

            case 7:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual07");
                break;
            case 8:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual08");
                break;
            case 9:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual09");
                break;

            case 10:
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual10");
                break;

            //この処理は通らない予定
            default:
                // Any value outside 1–10 falls back to the first page's texture.
                ManualPage.guiTexture.texture = (Texture)Resources.Load("Manual/Manual01");
                break;
        }

        //矢印ボタンの表示を更新
        if (ViewPage == ViewPageMin)
        {
            ButtonManualRight.SetActiveRecursively(true);
            ButtonManualLeft.SetActiveRecursively(false);
        }
        else if(ViewPage == ViewPageMax)
        {
            ButtonManualRight.SetActiveRecursively(false);
            ButtonManualLeft.SetActiveRecursively(true);
        }
        else
        {
            ButtonManualRight.SetActiveRecursively(true);
            ButtonManualLeft.SetActiveRecursively(true);
        }
    }
    //マニュアルメニューが開いている状態でボタンを押したかどうか
    public bool updateButtonManualLeft()
    {
        // A hidden button returns false without asking its ButtonRequester, so presses are ignored
        // while it is off.
        if (!ButtonManualLeft.active)
        {
            return false;
        }
        return ButtonManualLeft.GetComponent<ButtonRequester>().updateRequest();
    }
    //マニュアルメニューが開いている状態でボタンを押したかどうか
    public bool updateButtonManualRight()
    {
        if (!ButtonManualRight.active)
        {
            return false;
        }
        return ButtonManualRight.GetComponent<ButtonRequester>().updateRequest();
    }
    //マニュアルメニューが開いている状態でボタンを押したかどうか
    public bool updateButtonManualCancel()
    {
        if (!ButtonManualCancel.active)
        {
            return false;
        }
        return ButtonManualCancel.GetComponent<ButtonRequester>().updateRequest();
    }
    //マニュアルのページを設定する
    public void setViewPage(int getValue)
    {
        // Out-of-range requests are clamped: 11 becomes 10, and 0 becomes 1.
        ViewPage = getValue;
        if (ViewPage > ViewPageMax)
        {
            ViewPage = ViewPageMax;
        }
        if (ViewPage < ViewPageMin)
        {
            ViewPage = ViewPageMin;
        }
    }
    //マニュアルのページを返す
    public int getViewPage()
    {
        return ViewPage;
    }

    //フレマの表示状態の切り替えを要求する
    //ボタンの入力等はこちらに要求を行う
    public void ShowFrame(bool flag)
    {
        // Activating recursively turns on every child, the manual window included, so the window
        // is hidden again straight after.
        if (flag)
        {
            //アクティベイト開始
            this.gameObject.SetActiveRecursively(true);
            //エディタ上の設定を非表示にしておく
            ManualWindow.SetActiveRecursively(false);
            SaveDataShip sDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
            // Each option button shows TabOnTex when its saved flag is set and TabOffTex
            // otherwise; later toggles change the texture through the handler.
            if (sDataShip.getTitleCut())
            {
                ButtonTitleCut.guiTexture.texture = TabOnTex;
            }
            else
            {
                ButtonTitleCut.guiTexture.texture = TabOffTex;
            }

            if (sDataShip.getOptionPlaySE())
            {
                ButtonSE.guiTexture.texture = TabOnTex;
            }
            else
            {
                ButtonSE.guiTexture.texture = TabOffTex;
            }

            if (sDataShip.getOptionPlayBGM())
            {
                ButtonBGM.guiTexture.texture = TabOnTex;
            }
            else
            {
                ButtonBGM.guiTexture.texture = TabOffTex;
            }

        }
        else
        {
            //非アクティベイト
            this.gameObject.SetActiveRecursively(false);
        }
    }

    //ボタン入力を確認
    public bool updateButtonByBGM()
    {
        // These use the same rule as the manual buttons: an inactive button reports no press.
        if (!ButtonBGM.active)
        {
            return false;
        }
        return ButtonBGM.GetComponent<ButtonRequester>().updateRequest();
    }
    //ボタン入力を確認
    public bool updateButtonBySE()
    {
        if (!ButtonSE.active)
        {
            return false;
        }
        return ButtonSE.GetComponent<ButtonRequester>().updateRequest();
    }
    //ボタン入力を確認
    public bool updateButtonTitleCut()
    {
        if (!ButtonTitleCut.active)
        {
            return false;
        }
        return ButtonTitleCut.GetComponent<ButtonRequester>().updateRequest();
    }
    //ボタン入力を確認
    public bool updateButtonManual()
    {
        if (!ButtonManual.active)
        {
            return false;
        }
        return ButtonManual.GetComponent<ButtonRequester>().updateRequest();
    }
}
