/*
 * Drives the screen shown after login, where the player sees the chosen server and enters the
 * game. InitWindow sets up buttons for the current SDK platform and region. InitServerView fills
 * the server row and saves its zone id. ShowPublicNotice fetches a per-zone maintenance notice and
 * opens the notice window at most once per open. Clicks are routed by widget name, and entering
 * the game requires the agreement flag m_hasSelect. LoginSvrCoroutine then waits for packs, fires
 * the login event and polls the game state for up to ten seconds; the static m_whiteLimit flag,
 * cleared before that wait, suppresses the timeout error if it is true when the wait ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lorlano;
using zenrelin;
using LitJson;

public class LoginedWindow : WindowRoot
{
    public UILabel m_serverNameLabel;
    /// <summary>
    /// Cleared at the start of each login attempt in LoginSvrCoroutine; if it is true when the
    /// ten-second wait runs out, the timeout error window is not shown.
    /// </summary>
    public static bool m_whiteLimit = false;
    /// <summary>
    /// Seconds of frame time counted while the game stays in LoginState after the login event;
    /// reaching 10 counts as a timeout.
    /// </summary>
    private float m_loginUseTime = 0;
    public Dictionary<DirServerDesc, Transform> m_trans_ico_tags = new Dictionary<DirServerDesc, Transform>();
    private Dictionary<DirServerLoad, string> m_pointSpriteName = new Dictionary<DirServerLoad, string>();
    /// <summary>
    /// Guards the automatic notice popup. ShowPublicNotice clears it after opening the notice
    /// window once, and closing this window through InitWindow(false) sets it back, so each open
    /// can pop the notice again.
    /// </summary>
    private bool m_openWin = true;

    //用户协议选中
    private bool m_hasSelect = true;

    // 区服公告
    string m_zoneNotice = "";
    /// <summary>
    /// InitCamera runs before the base call. With open true the platform-specific layout is rebuilt
    /// on every open; with open false the only extra work is re-arming the notice popup.
    /// </summary>
    public override void InitWindow(bool open = true,int m_state = 0)
    {
        this.InitCamera(open);
        base.InitWindow(open,m_state); 
        if (open)
        {
            this.ShowAccCenterBtn();
            Transform transMultilingual = GetTrans("switchLang");//多语言设置入口
            SetLabel(GetTrans(transMultilingual, "Label"), TextData.GetText(500001));
            // The language switch entry is visible only on the SMT build.
            if(LocalSys.Instance.IsSMT())
            {
                SetActive(transMultilingual, true);
            }else
            {
                SetActive(transMultilingual, false);
            }
            // For these overseas-style builds, Chinese shows btn_enterZN and other languages show
            // btn_enter; both names reach OnBtnEnterClicked, and the agreement row is hidden.
            if (LocalSys.Instance.IsSMT()
                || LocalSys.Instance.IsOverSea()
                || LocalSys.Instance.IsHuaWeiOverSea()
                || LocalSys.Instance.IsArab)
            {
                var sysLang = MultilingualSys.Instance.GetLang();
                if (sysLang == LangEnum.ZN)//中文才创角  其他语言也是进游戏
                {
                    SetActive(GetTrans("btn_enter"), false);
                    SetActive(GetTrans("btn_enterZN"), true);
                }else
                {
                    SetActive(GetTrans("btn_enter"), true);
                    SetActive(GetTrans("btn_enterZN"), false);
                }
                SetActive(GetTrans("agreements"), false);
            }
            if (LocalSys.Instance.IsOverSea())
            {
                SetActive(GetTrans("btn_enter/label_enter/label_enter1"), false);//海外 进入游戏隐藏一行文本
            }
            //用户协议是否选中
            HandleClickAgreeBtn(true);
            if (LocalSys.Instance.IsOverSea())
            {
                SetCRYInfo();
            }
            VerifiedName();//初始化防沉迷实名认证系统
        }
        else
        {
            m_openWin = true;
        }
    }

    public void VerifiedName()
    {
        VerifiedNameSys.Instance.DoVerfiedInfo();
    }

    /// <summary>
    /// Besides drawing the server row, stores the server's sid as the client zone id and saves the
    /// login data. ShowPublicNotice reads that zid to build the notice URL, so the assignment has
    /// to come before the notice call.
    /// </summary>
    public void InitServerView(SCDirServer server)
    {
        this.InitSvrItem(GetTrans("svrItem"), server);
        CNetSys.Instance.m_stClientData.zid = server.sid;
        CNetSys.Instance.SaveLoginData();
        this.ShowPublicNotice(server.stat.load);
    }

    /// <summary>
    /// Registers the logout handler: while the window is open it runs the full logout in
    /// OnClickPlayCenter, otherwise it only asks the SDK to switch account.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        EventSys.Instance.AddHander(EEventType.UI_Msg_LoginOut, (eventId, p1, p2) => 
        {
            if (m_open)
            {
                this.OnClickPlayCenter();
            }
            else
            {
                SwitchAccount();
            }
        });
        // The agreement row is hidden for languages other than zn and the enum default, and for
        // debug SDK builds whatever the language.
        if (LocalSys.Instance.Language != EnumLocalLanguage.zn && LocalSys.Instance.Language != default(EnumLocalLanguage)
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
        {
            SetActive(GetTrans("agreements"), false);
        }
        this.SetLabel(this.GetTrans("agreemLabel"), TextData.GetText(60));
        SetActive(GetTrans("Share"), false);
    }

    /// <summary>
    /// CheckBtnCanClick can reject the click before the base handler runs. Dispatch is by
    /// GameObject name, so renaming a widget in the prefab stops its case from matching.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_change":
                this.OnBtnChangeClicked();
                break;
            case "btn_enter":
            case "btn_enterZN":
                this.OnBtnEnterClicked();
                break;
            case "accoutBtn":
                this.OnBtnEnterAccCenter();
                break;
            case "setbtn":
                this.OnClickPlayCenter();
                break;
            case "gongGaoBtn":
                // The notice window is opened only inside the callback, after the notice data has
                // been generated.
                serverNoticeWindow.GeneralNoticeData(delegate()
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window, RessType.RT_Window, true, 0, "", null);
                });
                break;
            case "noticeTitle":
                this.SetActive(this.GetTrans("noticeTitle"), false);
                break;
            case "switchLang":
                MultilingualSys.Instance.ShowSelectLangWindow(1);
                break;
            case "agreeBtn":
                HandleClickAgreeBtn();
                break;
            case "userAgreements":
                HandleUserAgreementsBtn();
                break;
            case "agreemLabel":
                HandleUserAgreementsBtn();
                break;
            default:
                break;
        }
    }

    void OnBtnChangeClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerChangeServer , null, null);
    }

    /// <summary>
    /// Login starts only while the agreement is selected; otherwise text 61 is shown as a tip and
    /// nothing else happens.
    /// </summary>
    void OnBtnEnterClicked()
    {
        if(m_hasSelect)
        {
            StartCoroutine(LoginSvrCoroutine());
        }else
        {
            WindowRoot.ShowTips(61);
        }
        
    }

    /// <summary>
    /// Logout path in order: clear the token, close this window (which also re-arms the notice
    /// popup), close the load thread, reopen the login window, log out of the SDK, then ask the SDK
    /// to switch account.
    /// </summary>
    private void OnClickPlayCenter()
    {
        CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();
        netSys.ResetToken();

        this.InitWindow(false);
        GameRoot.Instance.m_loadThrad.Close();

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
        CSDKData.SDKLogout();
        SwitchAccount();
    }
    /// <summary>
    /// Only the listed SDK platforms have an account switch call; on every other platform this does
    /// nothing.
    /// </summary>
    public void SwitchAccount()
    {
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
                p1767SDKSys.SwitchAccount();
                break;
            case ENUM_SDK_PLATFORM.ESP_za57k:
                za57KSDKSys.SwitchAccount();
                break;
        }
    }

    /// <summary>
    /// The listed platforms open a secondary login window instead; all others fall back to the full
    /// logout in OnClickPlayCenter.
    /// </summary>
    private void OnBtnEnterAccCenter()
    {
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_LantaVex:
            case ENUM_SDK_PLATFORM.ESP_IPAY:
            case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
            case ENUM_SDK_PLATFORM.ESP_kaopu:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_sec_ui_window, RessType.RT_Window, true, 0, "", null);
                break;
            default:
                this.OnClickPlayCenter();
                break;
        }
    }
    /// <summary>
    /// Shows the wait window, then polls until packs are loaded before firing the login event and a
    /// registration report. After that it counts time while the state stays LoginState: leaving
    /// that state ends the loop quietly, while reaching 10 seconds closes the wait window and shows
    /// the network error window unless m_whiteLimit is set.
    /// </summary>
    IEnumerator LoginSvrCoroutine()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3, "", null);

        while (!GameRoot.Instance.m_loadThrad.CheckPackDone())
        {
            // Waiting Time.deltaTime yields roughly one frame per check.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginToSvr, null, null) ;
      
        //发送数据上线成功
        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_Regist);
        LoginedWindow.m_whiteLimit = false;

        m_loginUseTime = 0;
        while (GameRoot.Instance.GetCurStateType() == EGameStateType.LoginState && m_loginUseTime < 10)
        {
            // At 60 fps each pass adds about 0.0167, so roughly 600 passes reach the 10 second
            // limit.
            m_loginUseTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }

        //登陆超时
        if (m_loginUseTime >= 10 && !LoginedWindow.m_whiteLimit)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
            CNetSys.Instance.ShowErrorWindow(true);
            yield break;
        }
    }

    /// <summary>
    /// Only a maintenance load fetches a zone notice, from NOTICE_URL + "zoneNotice/" + zid +
    /// ".json"; with zid 12 that is zoneNotice/12.json under the notice base. The title is hidden
    /// first and shown only after valid JSON with a context field is parsed.
    /// </summary>
    public void ShowPublicNotice(DirServerLoad svrLoad)
    {
        if (svrLoad == DirServerLoad.maintenance)
        {
            string noticeUrl = Constants.NOTICE_URL + "zoneNotice/";

            this.SetActive(this.GetTrans("noticeTitle"), false);

            string name = noticeUrl + CNetSys.Instance.m_stClientData.zid + ".json";
            CABLoadSys.Instance.StartWWW(name, new ReadWWW(delegate(string txt)
            {
                // The loader's "-1" text is treated as no notice, so the title stays hidden.
                if (txt == "-1")
                {
                    SetActive(GetTrans("noticeTitle"), false);
                }
                else
                {
                    // A parse failure or a missing context key lands in the catch, which hides the
                    // title instead of letting the exception leave the callback.
                    try
                    {
                        JsonData data = JsonMapper.ToObject(txt);
                        m_zoneNotice = data["context"].ToString();

                        SetActive(GetTrans("noticeTitle"), true);
                        string txtString = MultilingualSys.GetLangContent(m_zoneNotice);
                        SetLabel(GetTrans("noticeTitle"), txtString);
                    }
                    catch
                    {
                        SetActive(GetTrans("noticeTitle"), false);
                    }
                }
            })
            );
        }
        else
        {
            this.SetActive(this.GetTrans("noticeTitle"), false);
        }
        // Notice data is refreshed for every load status; the notice window pops up by itself only
        // if this window is still open and m_openWin has not been cleared since the last close.
        serverNoticeWindow.RefreshNoticeData(delegate()
        {
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window) && m_openWin)
            {
                m_openWin = false;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window, RessType.RT_Window, true, 0, "", null);
            }
        });

    }

    /// <summary>
    /// Sets which top-left buttons are visible for the current platform, lays out the active ones,
    /// then sets the agreement mark and the yybOther and notice buttons.
    /// </summary>
    public void ShowAccCenterBtn()
    {
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_MI:
            case ENUM_SDK_PLATFORM.ESP_coolpad:
            case ENUM_SDK_PLATFORM.ESP_wdj:
            case ENUM_SDK_PLATFORM.ESP_dianxin:
            case ENUM_SDK_PLATFORM.ESP_vivo:
                this.SetActive(this.GetTrans("accoutBtn"), false);
                break;
            default:
                this.SetActive(this.GetTrans("accoutBtn"), true);
                break;
        }
        this.SetActive(this.GetTrans("setbtn"), false);
        Transform topTrans = this.GetTrans("topLeft");
        // Active children are placed from (-66,-54) leftwards, 90 apart or 105 in English; three
        // active children in English land at x -66, -171 and -276.
        Vector3 pos = new Vector3(-66, -54, 0);
        for (int i = 0; i < topTrans.childCount;i++ )
        {
            Transform t = topTrans.GetChild(i);
            if (t.gameObject.activeSelf)
            {
                t.localPosition = pos;
                pos.x -= 90; 
                LangEnum lang = MultilingualSys.Instance.GetLang();
                if (lang == LangEnum.EN)
                {
                    pos.x -= 15;
                }
            }
        }
		
        SetActive(GetTrans("select"), m_hasSelect);
		
        // yybOther is shown for the listed MSDK platforms, llSDK and builds that pass the DFZR
        // official check.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byz
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_bayws
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_banyws
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dzcf
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dsfm
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dzfml
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dzcs
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_qtzb
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_dxt
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_llSDK
            || TortadorVersion.Instance.CheckIsGuanWangDFZR())
        {
            this.SetActive(this.GetTrans("yybOther"), true);
        }
        else if( TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS )
        {
            SetActive(this.GetTrans("gongGaoBtn"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("yybOther"), false);
        }


        if ( Constants.IsSmallTw )
        {
            SetActive(this.GetTrans("gongGaoBtn"), false);
        }

        // This last block decides the notice button: hidden for the two SMT GV iOS platforms in
        // pre-publish and for small-TW builds, shown in every other case.
        if((TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP)
            && TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetActive(this.GetTrans("gongGaoBtn"), false);
        }
        else if(Constants.IsSmallTw)
        {
            SetActive(this.GetTrans("gongGaoBtn"), false);
        }
        else
        {
            SetActive(this.GetTrans("gongGaoBtn"), true);
        }
    }

    //用户协议
    void HandleClickAgreeBtn( bool forceAgree= false)
    {
        // forceAgree sets the flag to selected; a normal click toggles it. The select mark then
        // follows the flag.
        if(forceAgree)
        {
            m_hasSelect = true;
        }else
        {
            m_hasSelect = !m_hasSelect;
        }
        
        SetActive(GetTrans("select"), m_hasSelect);
    }

    void HandleUserAgreementsBtn()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.user_agreement_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
    }
    
    /// <summary>
    /// 添加或者修改防沉迷实名认证文本
    /// </summary>
    void SetCRYInfo()
    {
        // Uses a fixed text table ID for the CRY label; InitWindow calls this only for overseas
        // builds.
        int cryTextID = 302000;
        SetLabel(GetTrans("CRYLabel"), TextData.GetText(cryTextID));
    }
}
