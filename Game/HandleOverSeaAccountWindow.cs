/*
 * Drives the overseas account window, which has three panels: an account summary, a bind page and
 * a switch page. The m_windType field picks the panel, and InitWindowDetail shows that panel's
 * root, hides the other two and fills its labels and buttons from the bind state in
 * OverSeaBindAccountSys. InitWindow resets to the summary page whenever the window opens. Clicks
 * change m_windType and redraw through InitWindowDetail. Bind clicks send a BindAccountReq and
 * redraw only after a successful callback. The switch button opens a confirmation dialog whose OK
 * posts a logout event.
 */
using UnityEngine;


public class HandleOverSeaAccountWindow : WindowRoot
{
    /// <summary>
    /// Plain data holder pairing a default name string for Facebook, Game Center and Google+ with a
    /// bound flag for each, plus an overall status flag.
    /// </summary>
    public class AccountInfo
    {
        public string m_faceAccount = "facebook";
        public string m_gameCenterAccount = "gameCenter";
        public string m_googlePlusBind = "google+";
        public bool m_isFaceBookBind;
        public bool m_isGameCenterBind;
        public bool m_isGooglePlusBind;
        public bool m_accountStatus;
    }

    /// <summary>
    /// Each value selects which one of the three root transforms InitWindowDetail makes active and
    /// fills.
    /// </summary>
    public enum WindType
    {
        account = 0,
        bindAcc,
        switchAcc
    }


    /// <summary>
    /// Current panel, shared by the click handler and InitWindowDetail; click handlers and
    /// InitWindow assign it.
    /// </summary>
    WindType m_windType = HandleOverSeaAccountWindow.WindType.account;

    /// <summary>
    /// Public entry point for opening and closing the window through the window manager.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        /////////必须首先初始化窗口摄像机//////////  
        InitCamera(open);
        base.InitWindow(open, state);

        // Opening always starts on the summary page, even if the window was last closed from
        // another panel; closing skips the rebuild entirely.
        if (open)
        {
            m_windType = WindType.account;
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Static helper so callers can open this window through the window manager by its enum id,
    /// without holding an instance.
    /// </summary>
    public static void OpenOverSeaAccountWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.bindaccount_ui_window, true);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }


    /// <summary>
    /// Activates exactly one of the three roots and then fills only that root, so the content of
    /// hidden panels is left untouched until the panel is shown again.
    /// </summary>
    void InitWindowDetail()
    {
        switch (m_windType)
        {
            case WindType.account:
                {
                    SetActive(GetTrans("account_root"), true);
                    SetActive(GetTrans("bindaccount_root"), false);
                    SetActive(GetTrans("switchaccount_root"), false);

                    SetAccountRoot();
                }
                break;

            case WindType.bindAcc:
                {
                    SetActive(GetTrans("account_root"), false);
                    SetActive(GetTrans("bindaccount_root"), true);
                    SetActive(GetTrans("switchaccount_root"), false);

                    SetBindAccountRoot();
                }
                break;

            case WindType.switchAcc:
                {
                    SetActive(GetTrans("account_root"), false);
                    SetActive(GetTrans("bindaccount_root"), false);
                    SetActive(GetTrans("switchaccount_root"), true);

                    SetSwitchAccountRoot();
                }
                break;
        }
    }

    /// <summary>
    /// Fills three provider rows and an overall status line. Each row follows the same rule: if the
    /// provider is bound, show its user name, or text 1192023 when the name is null or empty;
    /// otherwise show text 1192016. The local facebookName is reused for every row.
    /// </summary>
    void SetAccountRoot()
    {
        Transform accTrans = GetTrans("account_root");
        SetLabel(GetTrans(accTrans, "label_title"), TextData.GetText(1192008));
        SetLabel(GetTrans(accTrans, "acc_label1"), TextData.GetText(1192009));

        string facebookName = TextData.GetText(1192016);
        if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.Facebook))
        {
            facebookName = OverSeaBindAccountSys.Instance.GetAccountUserNameByType(OverSeaLoginType.Facebook);
            if (string.IsNullOrEmpty(facebookName))
            {
                facebookName = TextData.GetText(1192023);
            }
        }
        else
        {
            facebookName = TextData.GetText(1192016);
        }
        SetLabel(GetTrans(accTrans, "acc_info1"), facebookName);


        // The second row depends on the build. Overseas iOS builds show Game Center, and all other
        // builds show Google. The label text changes along with the provider.
        if (TortadorVersion.Instance.CheckIsOverSeaiOS())
        {///ios海外版
            SetLabel(GetTrans(accTrans, "acc_label2"), TextData.GetText(1192010));

            if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.GameCenter))
            {
                facebookName = OverSeaBindAccountSys.Instance.GetAccountUserNameByType(OverSeaLoginType.GameCenter);
                if (string.IsNullOrEmpty(facebookName))
                {
                    facebookName = TextData.GetText(1192023);
                }
            }
            else
            {
                facebookName = TextData.GetText(1192016);
            }

            SetLabel(GetTrans(accTrans, "acc_info2"), facebookName);
        }
        else
        {
            SetLabel(GetTrans(accTrans, "acc_label2"), TextData.GetText(1192011));

            if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.Google))
            {
                facebookName = OverSeaBindAccountSys.Instance.GetAccountUserNameByType(OverSeaLoginType.Google);
                if (string.IsNullOrEmpty(facebookName))
                {
                    facebookName = TextData.GetText(1192023);
                }
            }
            else
            {
                facebookName = TextData.GetText(1192016);
            }

            SetLabel(GetTrans(accTrans, "acc_info2"), facebookName);
        }

        SetLabel(GetTrans(accTrans, "acc_label3"), TextData.GetText(2850));

        // The third row is always VK, whatever the platform.
        if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.VK))
        {
            facebookName = OverSeaBindAccountSys.Instance.GetAccountUserNameByType(OverSeaLoginType.VK);
            if (string.IsNullOrEmpty(facebookName))
            {
                facebookName = TextData.GetText(1192023);
            }
        }
        else
        {
            facebookName = TextData.GetText(1192016);
        }
        SetLabel(GetTrans(accTrans, "acc_info3"), facebookName);


        // The status line reflects IsSave, not any one provider's bind flag.
        if (OverSeaBindAccountSys.Instance.IsSave())
        {
            ////已绑定
            SetLabel(GetTrans(accTrans, "acc_status"), TextData.GetText(1192012));
        }
        else
        {
            ////未绑定
            SetLabel(GetTrans(accTrans, "acc_status"), TextData.GetText(1192013));
        }

        // These buttons are looked up from the window root rather than from account_root, so their
        // labels are set regardless of which panel is active.
        Transform bindTrans = GetTrans("bind_btn");
        Transform switchTrans = GetTrans("switch_btn");
        SetLabel(GetTrans(bindTrans, "label"), TextData.GetText(1192014));
        SetLabel(GetTrans(switchTrans, "label"), TextData.GetText(1192015));
    }


    /// <summary>
    /// Builds the bind page with a Facebook row, a VK row and one platform-dependent row. When a
    /// provider is unbound, only its bind button shows, labelled 1192006. When it is bound, both
    /// buttons are hidden, though the unbind button's label is still filled with 1192022.
    /// </summary>
    void SetBindAccountRoot()
    {
        Transform bindTrans = GetTrans("bindaccount_root");
        SetLabel(GetTrans(bindTrans, "label_title"), TextData.GetText(1192005));

        ////////FB绑定
        Transform FBbindTrans = GetTrans(bindTrans, "FB_root");
        SetSprite(GetTrans(FBbindTrans, "icon"), "ico_facebook");
        SetLabel(GetTrans(FBbindTrans, "fb_info"), TextData.GetText(1192002));

        // For example, a Facebook account that is already bound leaves fbbind_btn and fbunbind_btn
        // both inactive, so the row offers no click target.
        if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.Facebook))
        {
            SetActive(GetTrans(FBbindTrans, "fbunbind_btn"), false);
            SetLabel(GetTrans(GetTrans(FBbindTrans, "fbunbind_btn"), "label"), TextData.GetText(1192022));
            SetActive(GetTrans(FBbindTrans, "fbbind_btn"), false);
        }
        else
        {
            SetActive(GetTrans(FBbindTrans, "fbbind_btn"), true);
            SetLabel(GetTrans(GetTrans(FBbindTrans, "fbbind_btn"), "label"), TextData.GetText(1192006));
            SetActive(GetTrans(FBbindTrans, "fbunbind_btn"), false);
        }

        
        Transform VKbindTrans = GetTrans(bindTrans, "VK_root");
        SetLabel(GetTrans(VKbindTrans, "vk_info"), TextData.GetText(2850));

        if (OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.VK))
        {
            SetActive(GetTrans(VKbindTrans, "vkunbind_btn"), false);
            SetLabel(GetTrans(GetTrans(VKbindTrans, "vkunbind_btn"), "label"), TextData.GetText(1192022));
            SetActive(GetTrans(VKbindTrans, "vkbind_btn"), false);
        }
        else
        {
            SetActive(GetTrans(VKbindTrans, "vkbind_btn"), true);
            SetLabel(GetTrans(GetTrans(VKbindTrans, "vkbind_btn"), "label"), TextData.GetText(1192006));
            SetActive(GetTrans(VKbindTrans, "vkunbind_btn"), false);
        }
        

        TortadorVersion.Instance.GetCurrentSdkPlatform();

        Transform othertrans = GetTrans(bindTrans, "other_root");

        bool otherIsBind = false;

        // The overseas-iOS check picks Game Center or Google for the icon, text and bound flag.
        // The shared otherIsBind then drives the same show/hide rule as the Facebook and VK rows.
        if (TortadorVersion.Instance.CheckIsOverSeaiOS())
        {
            SetSprite(GetTrans(othertrans, "icon"), "ico_gamecenter");
            SetLabel(GetTrans(othertrans, "other_info"), TextData.GetText(1192003));
            otherIsBind = OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.GameCenter);
        }
        else
        {
            SetSprite(GetTrans(othertrans, "icon"), "icon_google");
            SetLabel(GetTrans(othertrans, "other_info"), TextData.GetText(1192004));
            otherIsBind = OverSeaBindAccountSys.Instance.CheckIsBind(OverSeaBindType.Google);
        }

        if (otherIsBind)
        {
            SetActive(GetTrans(othertrans, "otunbind_btn"), false);
            SetLabel(GetTrans(GetTrans(othertrans, "otunbind_btn"), "label"), TextData.GetText(1192022));
            SetActive(GetTrans(othertrans, "otbind_btn"), false);
        }
        else
        {
            SetActive(GetTrans(othertrans, "otbind_btn"), true);
            SetLabel(GetTrans(GetTrans(othertrans, "otbind_btn"), "label"), TextData.GetText(1192006));
            SetActive(GetTrans(othertrans, "otunbind_btn"), false);
        }


        // The tips text is chosen by the runtime platform (Application.platform), not by the
        // overseas-iOS check used for the row above.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SetLabel(GetTrans(bindTrans, "label_tips"), TextData.GetText(1192007));
        }
        else
        {
            SetLabel(GetTrans(bindTrans, "label_tips"), TextData.GetText(1192102));
        }
    }


    /// <summary>
    /// Builds the switch page. It shows no bind state: the Facebook row and the platform-dependent
    /// row each show their bind button labelled 1192020, with the unbind button hidden.
    /// </summary>
    void SetSwitchAccountRoot()
    {
        Transform switchTrans = GetTrans("switchaccount_root");

        ////////FB账号
        Transform FBbindTrans = GetTrans(switchTrans, "FB_root");
        SetSprite(GetTrans(FBbindTrans, "icon"), "ico_facebook");
        SetLabel(GetTrans(FBbindTrans, "fb_info"), TextData.GetText(1192017));

        SetActive(GetTrans(FBbindTrans, "fbbind_btn"), true);
        SetLabel(GetTrans(GetTrans(FBbindTrans, "fbbind_btn"), "label"), TextData.GetText(1192020));
        SetActive(GetTrans(FBbindTrans, "fbunbind_btn"), false);


        TortadorVersion.Instance.GetCurrentSdkPlatform();

        Transform othertrans = GetTrans(switchTrans, "other_root");

        // This page uses CheckIS_OverSea_IOS to choose between Game Center and Google, while the
        // bind and summary pages use CheckIsOverSeaiOS.
        if (TortadorVersion.Instance.CheckIS_OverSea_IOS())
        {
            SetSprite(GetTrans(othertrans, "icon"), "ico_gamecenter");
            SetLabel(GetTrans(othertrans, "other_info"), TextData.GetText(1192018));
        }
        else
        {
            SetSprite(GetTrans(othertrans, "icon"), "icon_google");
            SetLabel(GetTrans(othertrans, "other_info"), TextData.GetText(1192019));
        }

        SetActive(GetTrans(othertrans, "otbind_btn"), true);
        SetLabel(GetTrans(GetTrans(othertrans, "otbind_btn"), "label"), TextData.GetText(1192020));
        SetActive(GetTrans(othertrans, "otunbind_btn"), false);

        // As on the bind page, the tips text follows the runtime platform.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SetLabel(GetTrans(switchTrans, "label_tips"), TextData.GetText(1192021));
        }
        else
        {
            SetLabel(GetTrans(switchTrans, "label_tips"), TextData.GetText(1192101));
        }
    }

    /// <summary>
    /// Routes clicks by the GameObject name. CheckBtnCanClick runs first, so a rejected click never
    /// reaches the base handler or any case below.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string widgetName = gb.name;
        switch (widgetName)
        {
            case "btn_close":
                {
                    // Close acts as "back" only on the bind page, returning to the summary. On any
                    // other page it closes the whole window through InitWindow(false).
                    if (m_windType == WindType.bindAcc)
                    {
                        m_windType = WindType.account;
                        InitWindowDetail();
                    }
                    else
                    {
                        InitWindow(false);
                    }
                    break;
                }

            // Switching to the bind page only changes m_windType and redraws; no request is sent
            // until a provider button is clicked.
            case "bind_btn":
                {
                    m_windType = WindType.bindAcc;
                    InitWindowDetail();
                    break;
                }

            // The switch button keeps the current panel. It only opens a confirmation dialog.
            case "switch_btn":
                {
                    ////切换账户
                    string warnStr = TextData.GetText(EnumText.ET_Portrait1159);

                    // HandleErrorWindow is configured through static fields, so the text and both
                    // callbacks are assigned before SetWindowStatus opens it below.
                    HandleErrorWindow.m_contentStr = warnStr;
                    // Confirming posts UI_Msg_LoginOut and closes the dialog. Declining only
                    // closes the dialog.
                    HandleErrorWindow.m_okCallBack = (p1, p2) => 
                    {
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                    };

                    HandleErrorWindow.m_noCallBack = (p1, p2) =>
                    { 
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
                    };

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                    break;
                }
            case "fbbind_btn":
                {
                    // The request result arrives through the callback. On success, tip 120005 is
                    // shown and InitWindowDetail redraws the current panel, so the Facebook bind
                    // button disappears once it is bound. On failure, tip 1192025 is shown and the
                    // panel is left as it was.
                    OverSeaBindAccountSys.Instance.BindAccountReq(OverSeaBindType.Facebook, (suc) =>
                        {
                            if (suc)
                            {
                                WindowRoot.ShowTips(TextData.GetText(120005));
                                InitWindowDetail();
                            }
                            else
                            {
                                WindowRoot.ShowTips(TextData.GetText(1192025));
                            }
                        });
                    break;
                }
            
            case "vkbind_btn":
                {
                    // Same success and failure handling as the Facebook case, for VK.
                    OverSeaBindAccountSys.Instance.BindAccountReq(OverSeaBindType.VK, (suc) =>
                        {
                            if (suc)
                            {
                                WindowRoot.ShowTips(TextData.GetText(120005));
                                InitWindowDetail();
                            }
                            else
                            {
                                WindowRoot.ShowTips(TextData.GetText(1192025));
                            }
                        });
                    break;
                }
            
            // The provider is chosen by Application.platform: Game Center on an iPhone player,
            // Google otherwise. This differs from the overseas-iOS check that chose the row's icon
            // and text when it was drawn.
            case "otbind_btn":
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // Same success and failure handling as the Facebook case, for Game Center.
                        OverSeaBindAccountSys.Instance.BindAccountReq(OverSeaBindType.GameCenter, (suc) =>
                            {
                                if (suc)
                                {
                                    WindowRoot.ShowTips(TextData.GetText(120005));
                                    InitWindowDetail();
                                }
                                else
                                {
                                    WindowRoot.ShowTips(TextData.GetText(1192025));
                                }
                            });
                    }
                    else
                    {
                        // Same success and failure handling as the Facebook case, for Google.
                        OverSeaBindAccountSys.Instance.BindAccountReq(OverSeaBindType.Google, (suc) =>
                            {
                                if (suc)
                                {
                                    WindowRoot.ShowTips(TextData.GetText(120005));
                                    InitWindowDetail();
                                }
                                else
                                {
                                    WindowRoot.ShowTips(TextData.GetText(1192025));
                                }
                            });
                    }
                    break;
                }
        }
    }
}
