/*
 * Controls server selection after account login and the connection that follows. OnLogined takes
 * the current zone as both the last and the selected server and shows the logged-in window. Change
 * and select events move between the server list and that window, and m_curWindow records which
 * one is open so it can be closed. PlayerLoginToSvr connects to m_selServer and sends an init
 * request. A success loads account and config data; a "no created user" error routes to character
 * creation or straight into the game state.
 */
using tortador;
using lorlano;
using System.Collections.Generic;
using UnityEngine;

public class AuthServer
{
    public SCDirServer m_lastServer;//最近登录的服务器
    public SCDirServer m_selServer;//有没有正在选的服务器
    /// <summary>
    /// The window this flow currently shows. SelectServer and the new-user error path close it.
    /// </summary>
    public TortaDorWindowEnum m_curWindow;
    public void Init()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            eventSys.AddHander(EEventType.PlayerLoginSuc, OnLogined);
            eventSys.AddHander(EEventType.PlayerChangeServer, PlayerChangeServer);
            eventSys.AddHander(EEventType.OnCloseSelectServerWindow, OnCloseSelectServerWindow);
            eventSys.AddHander(EEventType.OnSelectServer, SelectServer);
            eventSys.AddHander(EEventType.PlayerLoginToSvr, PlayerLoginToSvr);
        }
    }

    public void Reset()
    {
        EventSys.Instance.RemoveHander(this);
    }

    public void Release()
    {
        GameRoot.GetGameSystem<EventSys>().RemoveHander(this);
    }

    //登陆成功 选择服务器
    void OnLogined(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Logined_ui_window, RessType.RT_CommonWindow, true);
        m_curWindow = TortaDorWindowEnum.Logined_ui_window;
        // The last and selected servers both start as the current zone node.
        m_lastServer = CNetSys.Instance.getCurZoneNode();
        m_selServer = m_lastServer;
        // The page comes from the server ID. Overseas builds replace it with the server time-zone
        // ID.
        int curpageID = CNetSys.Instance.GetServerPageID(m_selServer.sid);
        if (LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            curpageID = CNetSys.Instance.GetServerTimeZoneID();
        }
        SetLoginedWindow(curpageID);
    }

    /// <summary>
    /// Stores the page in client data and saves it before showing the selected server. When the
    /// window is missing, it logs and returns without saving.
    /// </summary>
    void SetLoginedWindow(int pageID)
    {
        LoginedWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.Logined_ui_window) as LoginedWindow;
        if (win == null)
        {
            CDebug.LogError("loginedwindow null");
            return;
        }
        CNetSys.Instance.m_stClientData.m_zPage = pageID;
        CNetSys.Instance.SaveLoginData();
        win.InitServerView(m_selServer);
    }


    //换区
    void PlayerChangeServer(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SelectServer_ui_window, RessType.RT_CommonWindow, true);
        m_curWindow = TortaDorWindowEnum.SelectServer_ui_window;
        SetSelectServerWindow();
    }

    void SetSelectServerWindow()
    {
        SelectServerWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.SelectServer_ui_window) as SelectServerWindow;
        if (win == null)
        {
            CDebug.LogError("selectserverwindow null");
            return;
        }
        CNetSys.Instance.GetTotalNumOfServer();
        // The page is derived from the last server, not from the selected one.
        int curpageID = CNetSys.Instance.GetServerPageID(m_lastServer.sid);
        if (LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            curpageID = CNetSys.Instance.GetServerTimeZoneID();
        }
        CDebug.LogError("pageID == " + curpageID);
        win.InitServerListPage(curpageID);
        win.InitLastServer(m_lastServer, curpageID);
    }

    //关闭角色列表
    void OnCloseSelectServerWindow(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SelectServer_ui_window, false);
        m_curWindow = TortaDorWindowEnum.Logined_ui_window;
    }

    //选择服务器
    void SelectServer(EEventType eventId, object param1, object param2)
    {
        // Both parameters must be boxed ints. A server ID of −1 means "keep the last server".
        int serverID = (int)param1;
        int pageID = (int)param2;
        if (serverID == -1)
        {
            m_selServer = m_lastServer;
        }
        else
        {
            // The last server stays selected if no listed server matches. With duplicate IDs the
            // last match wins, because the loop does not break.
            m_selServer = m_lastServer;//备用
            List<SCDirServer> _serverList = CNetSys.Instance.GetServerList();
            if (_serverList != null)
                foreach (SCDirServer curServer in _serverList)
                {
                    if (curServer.sid == serverID)
                        m_selServer = curServer;
                }
        }

        //close server window && account window
        TortaDorWindowMgr.Instance.SetWindowStatus(m_curWindow, false);
        // Closes whichever window was current, then reopens the logged-in window.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Logined_ui_window, RessType.RT_CommonWindow, true);
        //refresh view
        SetLoginedWindow(pageID);
        m_curWindow = TortaDorWindowEnum.Logined_ui_window;
    }



    //连接服务器
    void PlayerLoginToSvr(EEventType eventID, object p1, object p2)
    {
        // Requires m_selServer to be set, so OnLogined or SelectServer must have run first.
        int serverID = m_selServer.sid;
        TortaDorTools.LogCampTime("LoginSvr");
        // Once LoginByDebug calls back, the init request is sent without checking bConnected.
        GameRoot.GetGameSystem<CNetSys>().LoginByDebug(serverID, (bool bConnected, ulong UID) =>
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_INIT_NET, null, delegate (SCPackage msg)
            {

                TortaDorTools.LogCampTime("LoginSvr");

                //get account info
                CAccMgr accMgr = GameRoot.GetGameSystem<CAccMgr>();
                accMgr.InitInfo(msg.body.accInfoRsp);

                EventSys.Instance.AddEventNow(EEventType.DataEyeLogin);
                LantaVexSDKSys.LoginGame();

                // The success event and the closing of the wait and reconnect windows happen only
                // after the report data refresh completes. The config and dynamic-table calls
                // below run immediately.
                DataEyeSys.Instance.UpdateReportedEvtDataFromSvr(() =>
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginToSvrSuc);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, false);
                });
                CSvrConfigSys.Instance.InitData(msg);
                CDynamicTableSys.Instance.GetDynamicTableStr();
            }, true, delegate (SCPackage errMsg)
            {
                // Only ERRNO_NO_CREATE_USER is handled; any other error does nothing here.
                if (errMsg.head.errno == CS_ERRNO.ERRNO_NO_CREATE_USER)
                {
                    EventSys.Instance.AddEventNow(EEventType.DataEyeLogin);
                    LantaVexSDKSys.LoginGame();
                    //get new acc
                    CAccMgr.Instance.m_firstLogin = true;
                    TortaDorWindowMgr.Instance.SetWindowStatus(m_curWindow, false);

                    DataEyeSys.Instance.UpdateReportedEvtDataFromSvr(() =>
                    {
                        // A pre-publish build, or any run that is not the first, opens the
                        // character creation window. Otherwise the game moves to GameState with
                        // the "yinzi" argument.
                        if(LocalSys.Instance.CheckIsPrePublish() || (CCutSceneSys.ms_isFirstRun==false))//可以区分是否首次运行
                        {
                            GameRoot.Instance.InitOhterSys();
                            CABLoadSys.Instance.OpenCreateCharacterWindow();
                            return;
                        }
                        EventSys.Instance.AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, "yinzi");
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                    });

                    CSvrConfigSys.Instance.InitData(errMsg);
                }
            }, true, false);
        }, (msg)=> { }, false);
    }
}
