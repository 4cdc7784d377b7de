/*
 * Lets the player choose a payment route: the store button for the platform, btn_onecard or
 * btn_cashu. Callers store the action for each route in the three static fields before opening. A
 * click runs the matching action, closes the window and clears all three fields, so the next open
 * needs them set again. InitWindowDetail decides which store button shows from the current SDK
 * platform.
 */
using System;
using UnityEngine;

public class HandleChooseChargeWindow : WindowRoot
{
    #region public variate
    /// <summary>
    /// Set by the caller; a route whose action is null does nothing when clicked.
    /// </summary>
    public static Action m_originalPay;
    public static Action m_onecardPay;
    public static Action m_cashuPay;
    #endregion
    #region mono function
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    //按键事件处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string goName = gb.name;
        switch (goName)
        {
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;
            // Both store buttons share one action, and the window closes only when that action
            // exists.
            case "btn_google":
            case "btn_ios":
                {
                    if (m_originalPay != null)
                    {
                        m_originalPay();
                        InitWindow(false);
                        m_originalPay = null;
                        m_onecardPay = null;
                        m_cashuPay = null;
                    }
                }
                break;
            case "btn_onecard":
                {
                    // The onecard and cashu routes are first checked against their function
                    // switches. When a switch is off, a tip shows, the window stays open and no
                    // action is cleared.
                    if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.OneCard))
                    {
                        WindowRoot.ShowTips(TextData.GetText(510003));
                        return;
                    }
                    if (m_onecardPay != null)
                    {
                        m_onecardPay();
                        InitWindow(false);
                        m_originalPay = null;
                        m_onecardPay = null;
                        m_cashuPay = null;
                    }
                }
                break;
            case "btn_cashu":
                {
                    if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.CashU))
                    {
                        WindowRoot.ShowTips(TextData.GetText(510004));
                        return;
                    }
                    if (m_cashuPay != null)
                    {
                        m_cashuPay();
                        InitWindow(false);
                        m_originalPay = null;
                        m_onecardPay = null;
                        m_cashuPay = null;
                    }
                }
                break;
            default:
                break;
        }
    }

    void InitWindowDetail()
    {        
        // Shows one store button on the four listed platforms. On the two ME platforms, the store
        // button moves to the onecard button's position and both btn_onecard and btn_cashu are
        // hidden. Any other platform hides both store buttons and leaves the rest as the prefab
        // set them.
        ENUM_SDK_PLATFORM platform=TortadorVersion.Instance.GetCurrentSdkPlatform();

        if (platform == ENUM_SDK_PLATFORM.ESP_Arab_Google)
        {
            SetActive(GetTrans("btn_ios"), false);
            SetActive(GetTrans("btn_google"), true);
        }
        else if (platform == ENUM_SDK_PLATFORM.ESP_Arab_IOS)
        {
            SetActive(GetTrans("btn_ios"), true);
            SetActive(GetTrans("btn_google"), false);
        }
        else if (platform == ENUM_SDK_PLATFORM.ESP_ME_IOS)
        {
            Transform iosButton = GetTrans("btn_ios");
            SetActive(iosButton, true);
            SetActive(GetTrans("btn_google"), false);
            Transform onecardButton = GetTrans("btn_onecard");
            iosButton.position = onecardButton.position;
            SetActive(GetTrans("btn_cashu"), false);
            SetActive(onecardButton, false);
        }
        else if (platform == ENUM_SDK_PLATFORM.ESP_ME_Google)
        {
            Transform googleButton = GetTrans("btn_google");
            SetActive(googleButton, true);
            SetActive(GetTrans("btn_ios"), false);
            Transform onecardButton = GetTrans("btn_onecard");
            googleButton.position = onecardButton.position;
            SetActive(GetTrans("btn_cashu"), false);
            SetActive(onecardButton, false);
        }
        else
        {
            SetActive(GetTrans("btn_ios"), false);
            SetActive(GetTrans("btn_google"), false);
        }
    }
    #endregion
}
